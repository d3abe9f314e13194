/*
 * Builds DDL strings for one EREntity against an NHibernate dialect: a full create-table
 * statement, create-index statements, a drop statement, alter-table add-column statements for
 * columns a table description lacks, and separate comment-on statements. Column types come from
 * GetColumnTypeString, which maps the column's type id through DBTypeUtil for the database number
 * derived from the dialect's class name. It applies Sybase and Informix special cases and a length
 * or scale suffix. Defaults pass through quoteDefaultValue, and every identifier is quoted through
 * DDLGeneratorUtil with the model's quote flag. The methods only return strings and never touch a
 * database.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using NHibernate.Dialect;
using ERModel;
using Orm.Util;
using Ormtypemapper;


namespace ERToDB
{
    public class TableDDLGenerator
    {
        public TableDDLGenerator()
        {
        }

        /// <summary>
        /// Emits in order: each column definition, one primary key clause, named unique keys,
        /// table-level unique constraints for columns the dialect cannot mark inline, named check
        /// constraints, then the table comment, the dialect's table type string and any extra
        /// clause.
        /// </summary>
        public string generateCreateDDL(
                EREntity entity,
                Dialect dialect)
        {
            #region create statement
            StringBuilder buf = new StringBuilder("create table ");
            // The model-wide quote flag is passed to every name-quoting call, so table, column and
            // constraint names are quoted consistently.
            int quoteSQLIdentifier = entity.GetModel().getQuoteSQLIdentifier();

            buf.Append(DDLGeneratorUtil.GetQualifiedName(entity.Schema, entity.GetName(), dialect, quoteSQLIdentifier));
            buf.Append(" (");
            #endregion

            #region add columns
            // Names of unique columns that the dialect cannot mark inline are collected here and
            // emitted later as table-level unique constraints.
            ArrayList uniqueColumnsWithoutKey = new ArrayList();
            IEnumerator columns = entity.GetElementsEnumerator();
            // index counts the columns only, so a comma goes before every column except the
            // first, whatever elements come before it.
            int index = 0;
            while (columns.MoveNext())
            {
                ERElement element = (ERElement)columns.Current;
                if (element is ERColumn)
                {
                    ERColumn column = element as ERColumn;

                    if (index != 0)
                    {
                        buf.Append(", ");
                    }
                    buf.Append(DDLGeneratorUtil.QuoteName(column.GetName(),dialect,quoteSQLIdentifier)).Append(' ');

                    // The database number depends only on the dialect's class name, so it is the
                    // same for every column; it selects the type mapping used by
                    // GetColumnTypeString.
                    int dbType = DialectDBTypeMapper.Instance().GetDBType(dialect.GetType().Name);
                    //for supporting for auto-incremental column.

                    if (column.PrimaryKey && IsIdentityColumn(column, dialect))
                    {
                        // An identity primary key gets the dialect's identity string instead of
                        // default and nullability clauses; the type is written before it only when
                        // the dialect asks for one.
                        if (dialect.HasDataTypeInIdentityColumn)
                        {
                            buf.Append(GetColumnTypeString(column, dbType, dialect));
                        }
                        //get identity string specified by dialect database.
                        buf.Append(' ').Append(dialect.IdentityColumnString);
                    }
                    else
                    {
                        buf.Append(GetColumnTypeString(column, dbType, dialect));
                        //get default value;
                        string defaultValue = quoteDefaultValue(column, dialect);

                        if (defaultValue != null && defaultValue.Length > 0)
                        {
                            buf.Append(" default ").Append(defaultValue);
                        }
                        // A primary key column is always written "not null", even when it is
                        // marked nullable.
                        if (column.Nullable && (!column.PrimaryKey))
                        {
                            buf.Append(dialect.NullColumnString);
                        }
                        else
                        {
                            buf.Append(" not null");
                        }
                    }

                    if (column.Unique)
                    {
                        if (dialect.SupportsUnique)
                        {
                            buf.Append(" unique");
                        }
                        else
                        {
                            uniqueColumnsWithoutKey.Add(column.GetName());
                        }
                    }

                    // A column-level check is written only when the dialect supports column
                    // checks; otherwise it is left out of this statement.
                    if (column.HasCheckConstraint() && dialect.SupportsColumnCheck)
                    {
                        buf.Append(" check(").Append(column.CheckConstraint).Append(")");
                    }

                    //output comment of specified column.
                    string columnComment = column.Comment;
                    if (columnComment != null && columnComment.Length > 0)
                    {
                        buf.Append(dialect.GetColumnComment(columnComment));
                    }
                    index++;
                }
            }
            #endregion

            #region add primary keys
            // The first qualifying key column opens the clause, with the optional named
            // constraint, and later ones add only a comma. For example, key columns id and code
            // with constraint PK_T give ",  constraint PK_T primary key (id, code)".
            bool hasPK = false;
            foreach (ERElement element in entity.Elements)
            {
                if (element is ERColumn)
                {
                    ERColumn column = element as ERColumn;
                    // An identity column whose dialect declares the key in the identity string
                    // itself (SQLite) is left out here.
                    if (column.PrimaryKey && (dialect.GenerateTablePrimaryKeyConstraintForIdentityColumn || !IsIdentityColumn(column, dialect)))
                    {
                        if (!hasPK)
                        {
                            string pkName = entity.PKConstraintName;
                            buf.Append(", ");
                            if (pkName != null)
                            {
                                buf.Append(" constraint ");
                                buf.Append(DDLGeneratorUtil.QuoteName(pkName,dialect,quoteSQLIdentifier));
                            }
                            buf.Append(" primary key (");
                            hasPK = true;
                        }
                        else
                        {
                            buf.Append(", ");
                        }
                        buf.Append(DDLGeneratorUtil.QuoteName(column.GetName(), dialect, quoteSQLIdentifier));
                    }
                }
            }
            // The key list is closed only if it was opened; a table without key columns gets no
            // primary key clause.
            if (hasPK)
            {
                buf.Append(")");
            }
            #endregion

            #region create unique keys
            // Each named unique key becomes "constraint name unique (col, ...)", with its columns
            // in the order the entity enumerates them.
            IEnumerator uniqueKeys = entity.uniqueKeysEnumerator();
            while (uniqueKeys.MoveNext())
            {
                buf.Append(",");
                string uniqueKeyName = (string)uniqueKeys.Current;
                buf.Append(" constraint ");
                buf.Append(DDLGeneratorUtil.QuoteName(uniqueKeyName, dialect, quoteSQLIdentifier));
                buf.Append(" unique (");
                IEnumerator uniqueKeyColumns = entity.UniqueKeyColumnsEnumerator(uniqueKeyName);
                int i = 0;
                while (uniqueKeyColumns.MoveNext())
                {
                    if (i > 0)
                    {
                        buf.Append(", ");
                    }
                    buf.Append(DDLGeneratorUtil.QuoteName((string)uniqueKeyColumns.Current,dialect,quoteSQLIdentifier));
                    i++;
                }
                buf.Append(")");
            }

            // One unnamed "unique (col)" constraint per column collected above.
            IEnumerator cols = uniqueColumnsWithoutKey.GetEnumerator();
            while (cols.MoveNext())
            {
                buf.Append(", unique (");
                buf.Append(DDLGeneratorUtil.QuoteName((string)cols.Current, dialect, quoteSQLIdentifier));
                buf.Append(")");
            }
            #endregion

            #region add check constraints
            // Named check constraints are written only when the dialect supports column checks;
            // otherwise they are omitted.
            if (dialect.SupportsColumnCheck)
            {
                IEnumerator checkConstraints = entity.CheckConstraintKeysEnumerator();
                while (checkConstraints.MoveNext())
                {
                    buf.Append(",");
                    buf.Append(" constraint ");
                    string constraintName = checkConstraints.Current as string;
                    buf.Append(DDLGeneratorUtil.QuoteName(constraintName, dialect,quoteSQLIdentifier));
                    buf.Append(" check(").Append(entity.GetCheckConstraints(constraintName)).Append(")");
                }
            }
            // Closes the column list opened by " (" at the start.
            buf.Append(")");
            #endregion

            //add table comment.
            if (entity.Comment != null && entity.Comment.Length > 0)
            {
                // This is the dialect's inline table comment; generateComment builds the separate
                // comment-on statements.
                buf.Append(dialect.GetTableComment(entity.Comment));
            }
            //add table type.
            buf.Append(dialect.TableTypeString);
            //add other clause.
            if (entity.ExtraDDLClause != null && entity.ExtraDDLClause.Length > 0)
            {
                buf.Append(" ").Append(entity.ExtraDDLClause);
            }
            return buf.ToString();
        }

        /// <summary>
        /// generate create index SQL DDL.
        /// </summary>
        /// <param name="entity"> </param>
        /// <param name="dialect"></param>
        /// <param name="indexName"> </param>
        public string GenerateIndex(
                EREntity entity,
                Dialect dialect,
                string indexName)
        {
            StringBuilder buf = new StringBuilder("CREATE INDEX ");

            //quote identifier.
            int quoteFlag = entity.GetModel().getQuoteSQLIdentifier();
            // The index columns are joined by commas without spaces, e.g. "CREATE INDEX IX_A ON
            // T(a,b)" before quoting.
            buf.Append(DDLGeneratorUtil.QuoteName(indexName, dialect, quoteFlag));
            buf.Append(" ON ");

            buf.Append(DDLGeneratorUtil.GetQualifiedName(entity.Schema, entity.GetName(), dialect, quoteFlag));
            buf.Append("(");

            //retrieve columns list for index.
            IEnumerator columns = entity.indexKeyColumnsEnumerator(indexName);
            // i counts emitted columns so that a comma goes before every column except the first.
            int i = 0;
            while (columns.MoveNext())
            {
                if (i > 0)
                {
                    buf.Append(",");
                }
                buf.Append(DDLGeneratorUtil.QuoteName((string)columns.Current, dialect, quoteFlag));
                i++;
            }
            buf.Append(")");
            return buf.ToString();
        }

        private bool IsIdentityColumn(ERColumn column,Dialect dialect)
        {
            // The generator is resolved from the column's setting, the dialect and whether the
            // column type is an integer type; only a non-null result equal to IDG_IDENTITY counts
            // as identity.
            string idGenerator = DDLGeneratorUtil.GetIDGenerator(column.IdGenerator, dialect, DBTypeUtil.isIntType(column.Type));
            return (idGenerator != null) && idGenerator.Equals(ERModel.ERModelConstants.IDG_IDENTITY);
        }

        //get String representation of the type of column specified with.
        private string GetColumnTypeString(
                ERColumn aColumn,
                int aDatabaseType,
                Dialect aDialect)
        {
            //if user configured a user defined type,this type will be output directly.
            string userDefinedType = aColumn.GetUserType(aDatabaseType);
            // A user type configured for this database number is returned directly, so it skips
            // the Sybase, Informix and length handling below.
            if (userDefinedType != null)
                return userDefinedType;


            //custom type will be mapped to general type such as string ,int and long int ,etc.
            //And then the general type will be mapped to the type of specified database according to mapping
            //definition in .txt file.
            //As to the more explanation of the part ,please refer
            //to ERTypeMapper.cs and mappingtable.txt.
            DBType type = DBTypeUtil.getDBTypeByID(aColumn.Type);
            string typeName = type.getDBType(aDatabaseType);
            
            //Sybase
            if (aDatabaseType == DBType.DBTYPE_SYBASE)
            {
                //numeric(n,0),n>19 is identity column for Sybase.
                if (aColumn.PrimaryKey && !typeName.Equals("numeric") && IsIdentityColumn(aColumn, aDialect))
                {
                    // Sybase identity keys are forced to numeric(19,0), unless the mapped name
                    // is already "numeric".
                    return "numeric(19,0)";
                }

                //Sybase,incremental type for table which FK is foreign key for must be bigint.
                if (aColumn.ForeignKey)
                {
                    // A foreign key that points at a Sybase identity column also becomes
                    // numeric(19,0) so both types match. The type checked here is the referenced
                    // column's.
                    ERColumn referencedColumn = aColumn.GetModel().GetColumnByFullName(aColumn.ReferencedColumn);
                    // If the referenced column cannot be found, the foreign key keeps its normally
                    // mapped type.
                    if (referencedColumn != null)
                    {
                        DBType refColumnType = DBTypeUtil.getDBTypeByID(referencedColumn.Type);
                        string refTypeName = refColumnType.getDBType(aDatabaseType);
                        if (!refTypeName.Equals("numeric") && IsIdentityColumn(referencedColumn, aDialect))
                        {
                            return "numeric(19,0)";
                        }
                    }
                }
            }
            //Informix
            else if (aDatabaseType == DBType.DBTYPE_INFORMIX)
            {
                //Float Type Problem
                //float in Informix leads to Accuracy Lost
                //Mapping for float type should be "informix_float" In DBTypeMapping.txt
                if (typeName.Equals("informix_float"))
                {
                    // The mapping name informix_float is emitted as the real Informix type name
                    // float.
                    typeName = "float";
                }
            }

            // A database length of 0 means the type takes no size suffix at all.
            int dbLength = type.getDBLength(aDatabaseType);
            if (dbLength != 0)
            {
                int length = aColumn.Length;
                if (length == 0)
                {
                    // A column length of 0 falls back to the type's default length.
                    length = type.DefaultLength;
                }
                String tempStr = "(";
                tempStr = tempStr + length;

                if (type.Decimal)
                {
                    // Decimal types add the column's scale, e.g. length 10 and scale 2 give the
                    // suffix "(10,2)".
                    tempStr = tempStr + "," + aColumn.Scale;
                }
                tempStr += ")";
                // A "($l)" placeholder inside the mapped name is replaced by the suffix; otherwise
                // the suffix is appended, e.g. "varchar" with length 50 becomes "varchar(50)".
                if (typeName.IndexOf("($l)")>0)
                {
                    typeName = typeName.Replace("($l)", tempStr);
                }
                else
                {
                    typeName += tempStr;
                }
            }
            return typeName;
        }

        public string GenerateDropSQL(EREntity entity, Dialect dialect)
        {
            // Only the qualified table name is built here; the dialect supplies the whole drop
            // statement around it.
            return dialect.GetDropTableString(DDLGeneratorUtil.GetQualifiedName(entity.Schema, entity.GetName(), dialect,entity.GetModel().getQuoteSQLIdentifier()));
        }

        /// <summary>
        /// Returns one add-column statement per entity column whose name matches no row's
        /// ColumnName value in dataTable. Existing columns are never altered, and an empty array
        /// means every column already exists.
        /// </summary>
        public string[] generateAlterDDL(
                EREntity aEntity,
                DataTable dataTable,
                Dialect aDialect)
        {
            int quoteFlag = aEntity.GetModel().getQuoteSQLIdentifier();
            ArrayList results = new ArrayList();
            // The shared "alter table name add" prefix is built once and copied for each missing
            // column.
            StringBuilder alterTableString = new StringBuilder("alter table ")
                    .Append(DDLGeneratorUtil.GetQualifiedName(aEntity.Schema, aEntity.GetName(), aDialect, quoteFlag))
                    .Append(' ')
                    .Append(aDialect.AddColumnString);

            foreach (ERElement element in aEntity.Elements)
            {
                if (element is ERColumn)
                {
                    ERColumn column = (ERColumn)element;
                    bool found = false;

                    foreach (DataRow row in dataTable.Rows)
                    {
                        // The name comparison is exact and case-sensitive, so a row "ID" does not
                        // match an entity column named "id".
                        if (row["ColumnName"].ToString().Equals(column.GetName()))
                        {
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        int dbType = DialectDBTypeMapper.Instance().GetDBType(aDialect.GetType().Name);

                        StringBuilder addColumnString = new StringBuilder(alterTableString.ToString()).Append(' ')
                                                                    .Append(DDLGeneratorUtil.QuoteName(column.GetName(), aDialect, quoteFlag)).Append(' ')
                                                                    .Append(GetColumnTypeString(column, dbType, aDialect));
                        //get default value;
                        string defaultValue = quoteDefaultValue(column, aDialect);

                        if (defaultValue != null && defaultValue.Length > 0)
                        {
                            addColumnString.Append(" default ").Append(defaultValue);
                        }

                        // Here nullability follows only the Nullable flag, with no primary key
                        // override as in the create statement.
                        if (column.Nullable)
                        {
                            addColumnString.Append(aDialect.NullColumnString);
                        }
                        else
                        {
                            addColumnString.Append(" not null");
                        }
                        if (column.Unique && aDialect.SupportsUnique)
                        {
                            addColumnString.Append(" unique");
                        }
                        if (column.HasCheckConstraint())
                        {
                            addColumnString.Append(" check(").Append(column.CheckConstraint).Append(")");
                        }
                        //add comment string.
                        string commentString = column.Comment;
                        if (commentString != null && commentString.Length > 0)
                        {
                            addColumnString.Append(aDialect.GetColumnComment(commentString));
                        }

                        results.Add(addColumnString.ToString());
                    }
                }
            }
            return results.ToArray(typeof(string)) as string[];
        }

        //quote default value if needed.
        private string quoteDefaultValue(ERColumn aColumn, Dialect aDialect)
        {
            // The numeric type groups, tinyint to decimal, keep their default exactly as written.
            // Any other group is quoted, unless the value is already quoted or names a dialect
            // function.
            string defaultValue = aColumn.DefaultValue;
            // A null or empty default is returned unchanged, and callers skip it.
            if (defaultValue != null && defaultValue.Length > 0)
            {
                DBType columnDBType = DBTypeUtil.getDBTypeByID(aColumn.Type);
                int columnTypeGroup = columnDBType.TypeGroup;
                //quoted value for column type:string,character or raw.
                if (columnTypeGroup != DBType.GROUP_INTEGER
                        && columnTypeGroup != DBType.GROUP_LONG
                        && columnTypeGroup != DBType.GROUP_FLOAT
                        && columnTypeGroup != DBType.GROUP_DOUBLE
                        && columnTypeGroup != DBType.GROUP_DECIMAL
                        && columnTypeGroup != DBType.GROUP_SMALLINT
                        && columnTypeGroup != DBType.GROUP_TINYINT)
                {
                    // A value already wrapped in single quotes, such as 'abc', is kept as written.
                    if (defaultValue.StartsWith("'") && defaultValue.EndsWith("'") )
                    {
                        return defaultValue;
                    }
                    //look default value as DB characteristic function in  dialect's dictionary.
                    string defaultValueFunctionName = defaultValue.ToLower();
                    // The function lookup uses the lowercased text before the first "(", e.g.
                    // "GETDATE()" is looked up as "getdate"; a match leaves the value unquoted.
                    if (defaultValueFunctionName.IndexOf('(') > 0)
                    {
                        defaultValueFunctionName = defaultValueFunctionName.Substring(0, defaultValueFunctionName.IndexOf('('));
                    }
                    if (aDialect.Functions.ContainsKey(defaultValueFunctionName))
                    {
                        return defaultValue;
                    }
                    //quote and replace the quote character in the origin string with two-double-character.
                    defaultValue = defaultValue.Replace("'", "''");
                    defaultValue = "'" + defaultValue + "'";
                }
            }
            return defaultValue;
        }

        //table's comment string because not all the database support two kind of comment which one is for table and the other
        //is for field,we use invalid syntax to judge whether database supports this feature.
        public string[] generateComment(EREntity aEntity, Dialect aDialect)
        {
            // When the dialect lacks comment-on support the result is empty. Otherwise the table
            // comment comes first, followed by column comments in element order.
            ArrayList results = new ArrayList();
            if (aDialect.SupportsCommentOn)
            {
                int quoteFlag = aEntity.GetModel().getQuoteSQLIdentifier();
                string tableName = DDLGeneratorUtil.GetQualifiedName(aEntity.Schema, aEntity.GetName(), aDialect, quoteFlag);

                //comment on the table
                string tableCommentString = aEntity.Comment;
                if (tableCommentString != null && tableCommentString.Length > 0)
                {
                    // Doubling single quotes keeps the comment text inside its string literal.
                    tableCommentString = tableCommentString.Replace("'", "''");
                    StringBuilder tableCommentStatement = new StringBuilder()
                        .Append("comment on table ")
                        .Append(tableName).Append(" is '")
                        .Append(tableCommentString).Append("'");
                    results.Add(tableCommentStatement.ToString());
                }

                //comments on the columns
                foreach (ERElement element in aEntity.Elements)
                {
                    if (element is ERColumn)
                    {
                        ERColumn column = (ERColumn)element;
                        string columnComment = column.Comment;
                        if (columnComment != null && columnComment.Length > 0)
                        {
                            columnComment = columnComment.Replace("'", "''");
                            // Column comments use the qualified table name, a dot and the quoted
                            // column name, e.g. "comment on column T.a is 'text'".
                            StringBuilder columnCommentStatement = new StringBuilder().Append("comment on column ")
                                .Append(tableName)
                                .Append('.')
                                .Append(DDLGeneratorUtil.QuoteName(column.GetName(), aDialect, quoteFlag))
                                .Append(" is '")
                                .Append(columnComment)
                                .Append("'");
                            results.Add(columnCommentStatement.ToString());
                        }
                    }
                }
            }
            return results.ToArray(typeof(string)) as string[];
        }

    }
}
