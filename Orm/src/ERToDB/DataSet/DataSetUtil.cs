using System;
using System.Collections;
using System.Data;
using ERModel;
using Orm.Util;
using NHibernate.Dialect;

namespace ERToDB.DataSet
{
    ///<summary>
    /// This is an utility class that will create a dataset depending on the schemaName and connection
    ///</summary>
    public class DataSetUtil
    {

        private IDbConnection _conn;

        private Dialect _dialect;

        /// <summary>
        /// This will initialize the Sequence List
        /// </summary>
        private readonly IList sequences = new ArrayList();

        /// <summary>
        /// Constructor
        /// </summary>
        public DataSetUtil(IDbConnection conn, Dialect dialect)
        {
            _dialect = dialect;
            _conn = conn;
        }

        /// <summary>
        /// This will populate the DataSet with DataTable structures
        /// </summary>
        /// <param name="conn">SQLConnection object</param>
        /// <param name="schema"> related Schema</param>
        /// <param name="tableName">Source table name</param>
        /// <returns>Datatable </returns>
        public DataTable GetDataTable(
            IDbConnection conn, string schema, string tableName, Dialect dialect, ERModel.ERModel model)
        {
            // Only column schema metadata is returned. Rows are never read.
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = "SELECT * FROM " + DDLGeneratorUtil.GetQualifiedName(
                                                     schema, tableName, dialect, model.getQuoteSQLIdentifier());
            // Any failure, such as a missing table, is printed and turned into null. IsTable
            // relies on that null. The reader and the command are released on every path.
            IDataReader reader = null;
            try
            {
                reader = cmd.ExecuteReader();
                DataTable schemaTable = reader.GetSchemaTable();
                Console.WriteLine(schemaTable.ExtendedProperties.Count);
                Console.WriteLine("*******************************************");
                Console.WriteLine("constraints : " + schemaTable.Constraints.Count);
                Console.WriteLine("Parent relation : " + schemaTable.ParentRelations.Count);
                Console.WriteLine("child relation : " + schemaTable.ChildRelations.Count);
                Console.WriteLine("*******************************************");
                reader.Close();

                return schemaTable;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message + e.StackTrace);
                return null;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Check whether the inner primary key is a sequence or not.
        /// </summary>
        /// <param name="key">database object</param>
        /// <returns>true if sequence</returns>
        public bool IsSequence(Object key)
        {
            // The key is upper-cased before lookup, so entries in sequences must be stored in
            // upper case.
            return (key is string && sequences.Contains(((string) key).ToUpper()));
        }

        /// <summary>
        /// Check whether the inner primary key is a table or not.
        /// </summary>
        /// <param name="key">database object</param>
        /// <returns>true if table</returns>
        public bool IsTable(Object key, ERModel.ERModel model)
        {
            // Runs SELECT * on the table with no schema, using this instance's connection and
            // dialect. Any error at all counts as the table not existing.
            return (key is string && 
                    (GetDataTable(_conn, null, (string) key, _dialect, model)) != null);
        }
    }
}
