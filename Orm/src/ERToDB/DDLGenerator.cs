/*
 * Turns an ER model into ordered lists of DDL strings for four jobs: create, drop, drop and
 * recreate, and update against a live connection. Each public method reads a dialect from the
 * properties and walks model.Elements one or more times. Tables, foreign keys, views, procedures
 * and triggers go to the five sub-generators held in fields, and the private helpers add sequence
 * or hilo objects for single-column keys. The finished list goes to SQLExport, which writes and or
 * runs it, and the same statements are returned. The create and drop helpers for generator objects
 * share one rule for which key columns need an object and for skipping repeated keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Orm.Util;
using ERModel;
using Ormtypemapper;
using NHibernate.Cfg;
using NHibernate.Dialect;
using ERToDB.DataSet;

namespace ERToDB
{
    /// <summary>
    /// Builds the DDL statements for a model, writes them to a file when a path is given and runs
    /// them when asked, then returns them.
    /// </summary>
    public class DDLGenerator
    {
        /// <summary>
        /// These sub-generators are built once per instance and reused by every call. The procedure
        /// and trigger ones get the current dialect through setDialect just before they generate,
        /// so calls made with different properties each set it again.
        /// </summary>
        private TableDDLGenerator _tableDDLGenerator;
        private ForeignKeyDDLGenerator _foreignKeyDDLGenerator;
        private ViewDDLGenerator _viewDDLGenerator;
        private ProcedureDDLGenerator _procedureDDLGenerator;
        private TriggerDDLGenerator _triggerDDLGenerator;
        public DDLGenerator()
        {
            _tableDDLGenerator = new TableDDLGenerator();
            _foreignKeyDDLGenerator = new ForeignKeyDDLGenerator();
            _viewDDLGenerator = new ViewDDLGenerator();
            _procedureDDLGenerator = new ProcedureDDLGenerator();
            _triggerDDLGenerator = new TriggerDDLGenerator();
        }

        /// <summary>
        /// Order is tables with comments and indexes, then views, then foreign keys, then
        /// key-generator tables, then procedures, then triggers, so each statement finds the
        /// objects it refers to.
        /// </summary>
        public string[] createSchema(ERModel.ERModel model,
            IDictionary<string, string> properties,
            string outputPath,
            bool export)
        {
            // The same properties choose the dialect here and configure SQLExport at the end, so
            // the statements are built for the dialect of the connection they may run on.
            Dialect dia = Dialect.GetDialect(properties);
            // These capacities are only starting sizes; each list grows as needed.
            List<string> ddls = new List<string>(30);
            List<ERView> views = new List<ERView>(5);
            List<ERProcedure> procedures = new List<ERProcedure>(5);
            List<ERTrigger> triggers = new List<ERTrigger>(5);
            // Views, procedures and triggers are only collected here, so they are created after
            // all tables exist.
            foreach (ERElement element in model.Elements)
            {
                // Each entity adds its create statement, then its comment statements, then one
                // index statement per index key. Each index therefore comes after its own table's
                // create statement.
                if (element is EREntity)
                {
                    ddls.Add(_tableDDLGenerator.generateCreateDDL((EREntity)element, dia));
                    string[] comments = _tableDDLGenerator.generateComment((EREntity)element, dia);
                    for (int i = 0; i < comments.Length; i++)
                    {
                        ddls.Add(comments[i]);
                    }

                    // A null enumerator counts as no indexes; indexes are only read from the keys
                    // the entity returns.
                    IEnumerator indexKeys = ((EREntity)element).indexKeysEnumerator();
                    if (indexKeys != null)
                    {
                        while (indexKeys.MoveNext())
                        {
                            string indexKey = (string)indexKeys.Current;
                            string indexSQL = _tableDDLGenerator.GenerateIndex((EREntity)element, dia, indexKey);
                            ddls.Add(indexSQL);
                        }
                    }
                }
                else if (element is ERView)
                {
                    views.Add((ERView)element);
                }
                else if (element is ERProcedure)
                {
                    procedures.Add((ERProcedure)element);
                }
                else if (element is ERTrigger)
                {
                    triggers.Add((ERTrigger)element);
                }
            }
            // Views keep model order, so a view that selects from another view needs that view
            // earlier in model.Elements.
            foreach (ERView view in views)
            {
                ddls.Add(view.CreateStmt);
            }

            // Foreign keys get a second pass so every table they join already has its create
            // statement earlier in the list.
            foreach (ERElement element in model.Elements)
            {
                // Without ALTER TABLE support foreign keys are left out.
                if (element is ERForeignKey && dia.SupportsForeignKeyConstraintInAlterTable)
                {
                    // A null result from the foreign key generator is skipped, so no empty
                    // statement reaches SQLExport.
                    string fkSql = _foreignKeyDDLGenerator.GenerateDDL((ERForeignKey)element, dia);
                    if (fkSql != null)
                    {
                        ddls.Add(fkSql);
                    }
                }
            }

            // for id generator table
            string[] genTables = GenerateTablesForIDGenerator(model, dia, null);
            // The null DataSetUtil means no database lookup is made, so every needed sequence or
            // hilo table is created. An empty result adds nothing.
            if (genTables != null)
            {
                for (int i = 0; i < genTables.Length; i++)
                {
                    ddls.Add(genTables[i]);
                }
            }

            // for procedure
            _procedureDDLGenerator.setDialect(dia);
            // genTables is reused for the procedure statements. The model's quote setting is
            // passed along, and a null or empty result adds nothing.
            genTables = _procedureDDLGenerator.GenerateCreateDDL(procedures.ToArray(), model.getQuoteSQLIdentifier());
            if (genTables != null && genTables.Length > 0)
            {
                for (int i = 0; i < genTables.Length; i++)
                {
                    ddls.Add(genTables[i]);
                }
            }

            // for create trigger
            _triggerDDLGenerator.setDialect(dia);
            // Triggers come last, after the tables they may refer to and after the procedures.
            genTables = _triggerDDLGenerator.GenerateCreateDDL(triggers.ToArray(), model.getQuoteSQLIdentifier());
            if (genTables != null && genTables.Length > 0)
            {
                for (int i = 0; i < genTables.Length; i++)
                {
                    ddls.Add(genTables[i]);
                }
            }

            // The second Execute argument is true only when outputPath was given and DDLOutputFile
            // has been set. The third passes export through unchanged.
            SQLExport sqlExport = new SQLExport(properties);
            // With a path the script also goes to that file; export chooses whether it runs on the
            // database.
            if (outputPath != null)
            {
                sqlExport.DDLOutputFile = outputPath;
                sqlExport.Execute(ddls.ToArray(), true, export);
            }
            else
            {
                sqlExport.Execute(ddls.ToArray(), false, export);
            }
            // The returned array is a fresh copy of the list, with the same statements given to
            // SQLExport whether or not they were run.
            return ddls.ToArray();
        }

        /// <summary>
        /// Drops constraints first so no key blocks a table drop; any exception is passed on to
        /// the caller.
        /// </summary>
        public string[] DropSchema(ERModel.ERModel model,
            IDictionary<string, string> properties,
            string outputPath,
            bool export)
        {
            // Here the dialect also decides, through DropConstraints, whether foreign keys are
            // dropped before the tables.
            Dialect dia = Dialect.GetDialect(properties);
            List<string> dropDDLs = new List<string>(30);
            List<ERProcedure> procedures = new List<ERProcedure>(5);
            List<ERTrigger> triggers = new List<ERTrigger>(5);
            // The catch rethrows each exception unchanged. A failure in any generator or in
            // SQLExport ends the call without returning statements.
            try
            {
                // for drop constraint
                if (dia.DropConstraints)
                {
                    foreach (ERElement element in model.Elements)
                    {
                        if (element is ERForeignKey && dia.SupportsForeignKeyConstraintInAlterTable)
                        {
                            ERForeignKey fk = element as ERForeignKey;
                            // The constraint name is quoted with the model's quote setting before
                            // it goes to the foreign key generator, so the drop names the
                            // constraint as it was created.
                            String fkDropSql = _foreignKeyDDLGenerator.GenerateDropSQL(fk, dia, DDLGeneratorUtil.QuoteName(fk.GetName(), dia, model.getQuoteSQLIdentifier()));
                            if (fkDropSql != null)
                            {
                                dropDDLs.Add(fkDropSql);
                            }
                        }
                    }
                }
                
                // Tables and views are dropped in one pass in model order, and their drop
                // statements are always added, even when null. Procedures and triggers are only
                // collected here for the later steps.
                foreach (ERElement element in model.Elements)
                {
                    // for drop table
                    if (element is EREntity)
                    {
                        EREntity entity = element as EREntity;
                        dropDDLs.Add(_tableDDLGenerator.GenerateDropSQL(entity, dia));
                    }
                    // for drop view
                    else if (element is ERView)
                    {
                        ERView view = element as ERView;
                        dropDDLs.Add(_viewDDLGenerator.GenerateDropSQL(view, dia));
                    }
                    else if (element is ERProcedure)
                    {
                        procedures.Add((ERProcedure)element);
                    }
                    else if (element is ERTrigger)
                    {
                        triggers.Add((ERTrigger)element);
                    }
                }

                // for id generator table
                string[] dropTables = dropTablesForIDGenerator(model, dia);
                // The generator sequences and hilo tables are dropped after all table drops, using
                // the same key rules as on create.
                if (dropTables != null)
                {
                    for (int i = 0; i < dropTables.Length; i++)
                    {
                        dropDDLs.Add(dropTables[i]);
                    }
                }

                // for procedure
                _procedureDDLGenerator.setDialect(dia);
                // The procedure drop statements are added after the tables and generator objects;
                // null or empty results add nothing.
                dropTables = _procedureDDLGenerator.GenerateDropDDL(procedures.ToArray(), model.getQuoteSQLIdentifier());

                if (dropTables != null && dropTables.Length > 0)
                {
                    for (int i = 0; i < dropTables.Length; i++)
                    {
                        dropDDLs.Add(dropTables[i]);
                    }
                }

                // for drop trigger
                _triggerDDLGenerator.setDialect(dia);
                // Trigger drops come last; the trigger generator gets the dialect again through
                // setDialect first.
                dropTables = _triggerDDLGenerator.GenerateDropDDL(triggers.ToArray(), model.getQuoteSQLIdentifier());
                if (dropTables != null && dropTables.Length > 0)
                {
                    for (int i = 0; i < dropTables.Length; i++)
                    {
                        dropDDLs.Add(dropTables[i]);
                    }
                }

                // The file and run handling here is the same as in createSchema.
                SQLExport sqlExport = new SQLExport(properties);
                if (outputPath != null)
                {
                    sqlExport.DDLOutputFile = outputPath;
                    sqlExport.Execute(dropDDLs.ToArray(), true, export);
                }
                else
                {
                    sqlExport.Execute(dropDDLs.ToArray(), false, export);
                }
                // The returned array holds the drop statements in the order they were handed to
                // SQLExport.
                return dropDDLs.ToArray();

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Drops and recreates tables, views, foreign keys and generator objects only; procedures
        /// and triggers are not touched. Any exception is passed on to the caller.
        /// </summary>
        public string[] DropAndCreateSchema(ERModel.ERModel model,
            IDictionary<string, string> properties,
            string outputPath,
            bool export)
        {
            // Everything goes into one list, drops first and creates after, so a single Execute
            // call replays the whole script.
            Dialect dia = Dialect.GetDialect(properties);
            List<string> ddls = new List<string>();
            try
            {
                // for drop constraint
                if (dia.DropConstraints)
                {
                    foreach (ERElement element in model.Elements)
                    {
                        // Unlike DropSchema, SupportsForeignKeyConstraintInAlterTable is not checked
                        // and null results are added too.
                        if (element is ERForeignKey)
                        {
                            ERForeignKey fk = element as ERForeignKey;
                            ddls.Add(_foreignKeyDDLGenerator.GenerateDropSQL(fk, dia, DDLGeneratorUtil.QuoteName(fk.GetName(), dia, model.getQuoteSQLIdentifier())));
                        }
                    }
                }

                // This drop phase matches DropSchema for tables and views, but procedures and
                // triggers are not collected.
                foreach (ERElement element in model.Elements)
                {
                    // for drop table
                    if (element is EREntity)
                    {
                        EREntity entity = element as EREntity;
                        ddls.Add(_tableDDLGenerator.GenerateDropSQL(entity, dia));
                    }
                    // for drop view
                    else if (element is ERView)
                    {
                        ERView view = element as ERView;
                        ddls.Add(_viewDDLGenerator.GenerateDropSQL(view, dia));
                    }
                }

                // for id generator table
                string[] dropTables = dropTablesForIDGenerator(model, dia);
                // The generator objects are dropped here and created again near the end of the
                // list.
                if (dropTables != null)
                {
                    for (int i = 0; i < dropTables.Length; i++)
                    {
                        ddls.Add(dropTables[i]);
                    }
                }

                // Unlike createSchema, the recreated tables get no comment or index statements
                // here.
                List<ERView> views = new List<ERView>();
                foreach (ERElement element in model.Elements)
                {
                    // for table
                    if (element is EREntity)
                    {
                        ddls.Add(_tableDDLGenerator.generateCreateDDL((EREntity)element, dia));
                    }
                    // for view, after all tables
                    else if (element is ERView)
                    {
                        views.Add((ERView)element);
                    }
                }
                // Views follow all tables so the tables they select from exist first.
                foreach (ERView view in views)
                {
                    ddls.Add(view.CreateStmt);
                }

                // Foreign keys come after all create statements so both joined tables exist.
                foreach (ERElement element in model.Elements)
                {
                    // for foreign key
                    if (element is ERForeignKey)
                    {
                        // The GenerateDDL result is added without a null check, and the dialect's
                        // ALTER TABLE support is not checked either.
                        ddls.Add(_foreignKeyDDLGenerator.GenerateDDL((ERForeignKey)element, dia));
                    }
                }

                // for id generator table
                string[] genTables = GenerateTablesForIDGenerator(model, dia, null);
                // The null DataSetUtil means all needed generator objects are created again, after
                // the drops above removed them.
                if (genTables != null)
                {
                    for (int i = 0; i < genTables.Length; i++)
                    {
                        ddls.Add(genTables[i]);
                    }
                }

                // SQLExport handles this list the same way as in createSchema.
                SQLExport sqlExport = new SQLExport(properties);
                if (outputPath != null)
                {
                    sqlExport.DDLOutputFile = outputPath;
                    sqlExport.Execute(ddls.ToArray(), true, export);
                }
                else
                {
                    sqlExport.Execute(ddls.ToArray(), false, export);
                }
                // The returned array holds drops followed by creates, in execution order.
                return ddls.ToArray();

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Compares the model with the live database: missing tables are created, existing ones
        /// altered.
        /// </summary>
        public string[] UpdateSchema(ERModel.ERModel model,
            IDbConnection conn,
            IDictionary<string, string> properties,
            string outputPath, 
            bool export)
        {
            List<string> ddls = new List<string>();
            Dialect dia = Dialect.GetDialect(properties);
            // DataSetUtil reads table and sequence metadata for the given connection and dialect.
            // It is shared by the table and foreign key lookups and by the generator helper.
            DataSetUtil util = new DataSetUtil(conn, dia);
            List<ERProcedure> procedures = new List<ERProcedure>(5);
            List<ERTrigger> triggers = new List<ERTrigger>(5);
            // Only entities, procedures and triggers are handled in this pass; views are not
            // compared or created during an update.
            foreach (ERElement element in model.Elements)
            {
                if (element is EREntity)
                {
                    EREntity entity = element as EREntity;
                    // A null table means it does not exist in the database yet.
                    DataTable table = util.GetDataTable(conn, entity.Schema, entity.GetName(), dia, model);
                    if (table == null)
                    {
                        ddls.Add(_tableDDLGenerator.generateCreateDDL(entity, dia));
                    }
                    else
                    {
                        // generateAlterDDL compares the entity with the DataTable read from the
                        // database. An empty array means nothing changed and adds nothing.
                        string[] alterStatements = _tableDDLGenerator.generateAlterDDL(entity, table, dia);
                        for (int i = 0; i < alterStatements.Length; i++)
                        {
                            ddls.Add(alterStatements[i]);
                        }
                    }
                    // Comment statements are added for both new and altered tables, after that
                    // table's create or alter statements.
                    string[] comments = _tableDDLGenerator.generateComment((EREntity)element, dia);
                    for (int i = 0; i < comments.Length; i++)
                    {
                        ddls.Add(comments[i]);
                    }
                }
                else if (element is ERProcedure)
                {
                    procedures.Add((ERProcedure)element);
                }
                else if (element is ERTrigger)
                {
                    triggers.Add((ERTrigger)element);
                }
            }

            // Foreign keys are handled in a second pass, after every create and alter statement,
            // so a table created above already comes earlier in the list.
            foreach (ERElement element in model.Elements)
            {
                if (element is ERForeignKey)
                {
                    ERForeignKey foreignKey = element as ERForeignKey;
                    // The foreign key is looked up by name among the referenced table's
                    // constraints; it is added when that table or constraint is missing.
                    DataTable referencedTable = util.GetDataTable(conn, foreignKey.ReferencedSchema, foreignKey.ReferencedTable, dia, model);
                    // Without ALTER TABLE support no foreign key is added at all, though the
                    // referenced table is still looked up.
                    if (dia.SupportsForeignKeyConstraintInAlterTable)
                    {
                        // For example, when the referenced table exists and already has a
                        // constraint named like this foreign key, nothing is added. When that
                        // table or constraint is missing, the create statement is added.
                        if (referencedTable == null || referencedTable.Constraints[foreignKey.GetName()] == null)
                        {
                            ddls.Add(_foreignKeyDDLGenerator.GenerateDDL(foreignKey, dia));
                        }
                    }
                }
            }

            // for id generator table
            string[] genTables = GenerateTablesForIDGenerator(model, dia, util);
            // With util passed in, a sequence or table that already exists under the generator key
            // is not created again.
            if (genTables != null)
            {
                for (int i = 0; i < genTables.Length; i++)
                {
                    ddls.Add(genTables[i]);
                }
            }

            // for procedure
            _procedureDDLGenerator.setDialect(dia);
            // Procedures use GenerateUpdateDDL, not the create method; null or empty results add
            // nothing.
            genTables = _procedureDDLGenerator.GenerateUpdateDDL(procedures.ToArray(), model.getQuoteSQLIdentifier());
            if (genTables != null && genTables.Length > 0)
            {
                for (int i = 0; i < genTables.Length; i++)
                {
                    ddls.Add(genTables[i]);
                }
            }

            // for trigger
            _triggerDDLGenerator.setDialect(dia);
            // Triggers also use GenerateUpdateDDL, and their statements come last in the update
            // script.
            genTables = _triggerDDLGenerator.GenerateUpdateDDL(triggers.ToArray(), model.getQuoteSQLIdentifier());
            if (genTables != null && genTables.Length > 0)
            {
                for (int i = 0; i < genTables.Length; i++)
                {
                    ddls.Add(genTables[i]);
                }
            }

            // The script is written and or run the same way as in the other three methods.
            SQLExport sqlExport = new SQLExport(properties);
            if (outputPath != null)
            {
                sqlExport.DDLOutputFile = outputPath;
                sqlExport.Execute(ddls.ToArray(), true, export);
            }
            else
            {
                sqlExport.Execute(ddls.ToArray(), false, export);
            }
            // The returned statements are built from the database state read at the start of this
            // call.
            return ddls.ToArray();
        }
        /// <summary>
        /// Makes one set of generator objects per distinct key, only for entities with exactly one
        /// primary key column that is not also a foreign key.
        /// </summary>
        private string[] GenerateTablesForIDGenerator(ERModel.ERModel aModel, Dialect aDialect, DataSetUtil dataSetUtil)
        {
            // list gathers statements in model order. keyList holds the keys already handled
            // during this call only, so it starts empty each time.
            List<string> list = new List<string>();
            IList<string> keyList = new List<string>();
            foreach (ERElement element in aModel.Elements)
            {
                if (element is EREntity)
                {
                    IList<ERColumn> priKeyList = new List<ERColumn>();
                    // All child elements of the entity are walked, and anything that is not a
                    // column is skipped.
                    IEnumerator<ERElement> itt = ((EREntity)element).GetElementsEnumerator();
                    while (itt.MoveNext())
                    {
                        ERElement tmp = itt.Current;
                        if (tmp is ERColumn)
                        {
                            ERColumn t = (ERColumn)tmp;
                            // A primary key that is also a foreign key takes its value from the
                            // parent row, so it needs no generator.
                            if (t.PrimaryKey && !t.ForeignKey)
                            {
                                priKeyList.Add(t);
                            }
                        }
                    }

                    // Composite keys and tables without a key get no generator.
                    if (priKeyList.Count == 1)
                    {
                        ERColumn c = priKeyList[0];
                        // The strategy depends on the dialect and on whether the column's type is
                        // an integer type.
                        string cStrategy = DDLGeneratorUtil.GetIDGenerator(c.IdGenerator, aDialect, DBTypeUtil.isIntType(c.Type));
                        if (NeedTableForGenerator(cStrategy, aDialect))
                        {
                            // The quote flags for the entity and column names are worked out first
                            // and passed into the key, so the key can change with the quoting
                            // choice as well as with the names.
                            bool entityQuote = DDLGeneratorUtil.isQuote(c.GetEntity().GetName(), aDialect, aModel.getQuoteSQLIdentifier());
                            bool columnQuote = DDLGeneratorUtil.isQuote(c.GetName(), aDialect, aModel.getQuoteSQLIdentifier());
                            // The key is built from the entity's schema, entity name, column name,
                            // strategy, the column's own IdGeneratorKey, the dialect and both
                            // quote flags. It names the sequence or hilo table.
                            string cKey = Orm.Util.DDLGeneratorUtil.GetIDGeneratorKey(c.GetEntity().Schema, c.GetEntity().GetName(), c.GetName(), cStrategy, c.IdGeneratorKey, aDialect, entityQuote, columnQuote);

                            // Several entities may share one generator key; keyList keeps it from
                            // being created twice.
                            if (!keyList.Contains(cKey))
                            {
                                // With a live database, an existing sequence or table of that name
                                // is skipped.
                                if (dataSetUtil == null || (!dataSetUtil.IsSequence(cKey) && !dataSetUtil.IsTable(cKey, aModel)))
                                {
                                    // Every hilo table uses the same default column name from
                                    // DDLGeneratorUtil, whatever the entity.
                                    string[] genTable = GenerateTableForIDGenerator(cStrategy, cKey, DDLGeneratorUtil.GetDefaultIDTableColumnName(), aDialect);

                                    if (genTable != null)
                                    {
                                        for (int i = 0; i < genTable.Length; i++)
                                        {
                                            list.Add(genTable[i]);
                                        }
                                    }
                                    // Recorded even when nothing was generated, so the key is not
                                    // tried again.
                                    keyList.Add(cKey);
                                }
                            }
                        }
                    }
                }
            }

            // An empty array, not null, is returned when no entity needs a generator object.
            return list.ToArray();
        }
        /// <summary>
        /// Only hilo, sequence and seqhilo need their own database object.
        /// </summary>
        private bool NeedTableForGenerator(string aStrategy, Dialect aDialect)
        {
            // The strategy is compared with the model constants by case-sensitive Equals; any
            // other strategy returns false and gets no object.
            if (aStrategy.Equals(ERModel.ERModelConstants.IDG_HILO)
                || aStrategy.Equals(ERModel.ERModelConstants.IDG_SEQUENCE)
                || aStrategy.Equals(ERModel.ERModelConstants.IDG_SEQ_HILO))
            {
                return true;
            }
            return false;
        }

        private string[] GenerateTableForIDGenerator(string aStrategy, string aGeneratorKey, string aColumn, Dialect aDialect)
        {
            // This is only reached after NeedTableForGenerator returned true for the strategy.
            if (aStrategy.Equals("sequence") || aStrategy.Equals("seqhilo"))
            {
                // Sequence and seqhilo both get the dialect's create-sequence statements, with 1
                // passed for both numeric arguments. The dialect may return more than one string,
                // and all of them are added by the caller.
                return aDialect.GetCreateSequenceStrings(aGeneratorKey, 1, 1);
            }
            else if (aStrategy.Equals("hilo"))
            {
                // A hilo table has one integer column and is seeded with a single row of 0, the
                // value the generator starts from; the insert is a statement of its own.
                return new string[] {
				"create table " + aGeneratorKey + " ( " + aColumn + " " + aDialect.GetTypeName(NHibernate.SqlTypes.SqlTypeFactory.Int32)
				+ " )", "insert into " + aGeneratorKey + " values ( 0 )" };
            }
            // Any other strategy needs no object and gives null.
            return null;
        }

        /// <summary>
        /// Mirrors GenerateTablesForIDGenerator, with the same key rules and duplicate check, but
        /// makes drop statements and never looks at the database.
        /// </summary>
        private string[] dropTablesForIDGenerator(ERModel.ERModel aModel, Dialect aDialect)
        {
            // The same list and keyList pattern as the create helper, so each generator key gets
            // at most one set of drop statements per call.
            List<string> list = new List<string>();
            IList<string> keyList = new List<string>();
            foreach (ERElement element in aModel.Elements)
            {
                if (element is EREntity)
                {
                    IList<ERColumn> priKeyList = new List<ERColumn>();
                    EREntity e = element as EREntity;
                    // The columns are read through e.Elements, with the same filter: primary key
                    // and not foreign key.
                    foreach (ERElement tmp in e.Elements)
                    {
                        if (tmp is ERColumn)
                        {
                            ERColumn t = tmp as ERColumn;
                            if (t.PrimaryKey && !t.ForeignKey)
                            {
                                priKeyList.Add(t);
                            }
                        }
                    }

                    // Only an entity with exactly one such column can have a generator object to
                    // drop.
                    if (priKeyList.Count == 1)
                    {
                        ERColumn c = priKeyList[0];
                        // The strategy is resolved the same way as on create, so a drop targets
                        // the same kind of object that was created.
                        string cStrategy = DDLGeneratorUtil.GetIDGenerator(c.IdGenerator, aDialect, DBTypeUtil.isIntType(c.Type));
                        if (NeedTableForGenerator(cStrategy, aDialect))
                        {
                            bool entityQuote = DDLGeneratorUtil.isQuote(c.GetEntity().GetName(), aDialect, aModel.getQuoteSQLIdentifier());
                            bool columnQuote = DDLGeneratorUtil.isQuote(c.GetName(), aDialect, aModel.getQuoteSQLIdentifier());
                            // The key is built with the same arguments as on create, so the drop
                            // names the same sequence or table.
                            string cKey = Orm.Util.DDLGeneratorUtil.GetIDGeneratorKey(c.GetEntity().Schema, c.GetEntity().GetName(), c.GetName(), cStrategy, c.IdGeneratorKey, aDialect, entityQuote, columnQuote);

                            if (!keyList.Contains(cKey))
                            {
                                // No database check is made here, so a drop is added even when the
                                // object may not exist.
                                string[] table = dropTableForIDGenerator(cStrategy, cKey, DDLGeneratorUtil.GetDefaultIDTableColumnName(), aDialect);

                                if (table != null)
                                {
                                    for (int i = 0; i < table.Length; i++)
                                    {
                                        list.Add(table[i]);
                                    }
                                }
                                // The key is recorded after its first drop, so entities sharing it
                                // add no second drop.
                                keyList.Add(cKey);
                            }
                        }
                    }
                }
            }

            // An empty array is returned when no generator objects apply.
            return list.ToArray();
        }
        /// <summary>
        /// This is the drop counterpart of GenerateTableForIDGenerator, with the same strategy
        /// strings and the same null result for others.
        /// </summary>
        private string[] dropTableForIDGenerator(string aStrategy, string aGeneratorKey, string aColumn, Dialect aDialect)
        {
            if (aStrategy.Equals("sequence") || aStrategy.Equals("seqhilo"))
            {
                // Sequence and seqhilo give a single drop-sequence statement from the dialect.
                return new string[] { aDialect.GetDropSequenceString(aGeneratorKey) };
            }
            else if (aStrategy.Equals("hilo"))
            {
                // A hilo table is dropped whole, so its seed row goes with it and needs no
                // separate delete.
                return new string[] { aDialect.GetDropTableString(aGeneratorKey) };
            }
            return null;
        }
    }
}
