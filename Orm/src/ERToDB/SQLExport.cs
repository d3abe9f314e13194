/*
 * Writes a list of DDL statements to a script file, runs them against a database, or both. Execute
 * merges the dialect's default properties with the properties given to the constructor. When
 * export is requested it opens a connection through NHibernate's connection provider. It then
 * walks the statements in order, optionally pretty-printing create-table statements with Format,
 * appending the Delimiter, writing each line and executing each statement. A failing statement is
 * reported and skipped so the rest still run. Delimiter and DDLOutputFile must be set before
 * Execute for them to take effect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NHibernate.Connection;
using NHibernate.Dialect;
using NHibernate.Util;

namespace ERToDB
{
    /// <summary>
    /// Enables the SQL Export facility to run the sql produced by DDL creation
    /// </summary>
    /// 
    public class SQLExport
    {
        /// <summary>
        /// These properties choose the dialect and override the dialect's defaults when Execute
        /// builds the connection settings.
        /// </summary>
        private IDictionary<string, string> _connProperties;
        private Dialect _dialect;
        /// <summary>
        /// When not null, this is appended only to the text written to the file; it is never sent
        /// to the database.
        /// </summary>
        private string _delimiter;
        private string _ddlOutputFile;

        public SQLExport(IDictionary<string,string> properties)
        {
            // The dialect is picked from the same property set that later configures the
            // connection.
            this._dialect = Dialect.GetDialect(properties);
            this._connProperties = properties;
        }

        ///<summary>
        /// SQL Statement delimiter
        ///</summary>
        public string Delimiter
        {
            set { _delimiter = value; }
            get { return _delimiter; }
        }

        public string DDLOutputFile
        {
            set { _ddlOutputFile = value; }
            get { return _ddlOutputFile; }
        }

		///<summary>
        /// Main method of the class - write the output and/or execute the ddl
        ///</summary>
        public void Execute(string[] sqls, bool writeFile, bool export)
        {
            // A failure to connect is written to the console and thrown to the caller, before any
            // statement is written or run.
            IDbConnection connection = null;
            IConnectionProvider provider = null;
            IDbCommand statement = null;

            // Dialect defaults are copied first and connection properties second, so a key present
            // in both takes the connection value.
            IDictionary<string,string>  props = new Dictionary<string,string>();
            foreach (KeyValuePair<string,string> en in _dialect.DefaultProperties)
            {
                props[en.Key] = en.Value;
            }
            if (_connProperties != null)
            {

                foreach (KeyValuePair<string,string> en in _connProperties)
                {
                    props[en.Key] = en.Value;
                }
            }
            if (export)
            {
                try
                {
                    // The connection is opened only for export; with export false, provider,
                    // connection and statement stay null and nothing is executed.
                    provider = ConnectionProviderFactory.NewConnectionProvider(props);
                    connection = provider.GetConnection();
                    statement = connection.CreateCommand();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message + ":" + e.StackTrace);
                    // If the provider was created but GetConnection or CreateCommand failed, the
                    // provider is disposed before the rethrow.
                    if (provider != null)
                    {
                        provider.Dispose();
                    }
                    throw;
                }
            }

            StreamWriter scriptFile = null;
            if (writeFile && _ddlOutputFile != null)
            {
                // No file is written when DDLOutputFile is null, even if writeFile is true. In
                // that case scriptFile stays null and the statements are only run.
                scriptFile = new StreamWriter(_ddlOutputFile);
            }

            for (int j = 0; j < sqls.Length; j++)
            {
                try
                {
                    string formatted;
                    if (writeFile)
                    {
                        // Formatting applies only to the written text; the command below always
                        // executes the raw sqls[j].
                        formatted = Format(sqls[j]);
                    }
                    else
                    {
                        formatted = sqls[j];
                    }
                    if (_delimiter != null) { formatted += _delimiter; }
                    if (scriptFile != null) { scriptFile.WriteLine(formatted); }
                    // A statement that is just "go", in any letter case, can still be written to
                    // the file but is never sent to the database.
                    if (export && !"go".Equals(sqls[j].ToLower()))
                    {
                        statement.CommandText = sqls[j];
                        statement.CommandType = CommandType.Text;
                        statement.ExecuteNonQuery();
                    }
                }
                catch (Exception e)
                {
                    // A failing statement is printed with its stack trace and the loop moves on,
                    // so one bad statement does not stop the others.
                    Console.WriteLine(e.Message+" : "+e.StackTrace);
                }
            }

            try
            {
                if (statement != null)
                {
                    statement.Dispose();
                }
                if (connection != null)
                {
                    // The cast requires the provider's connection to be a DbConnection; the
                    // provider is disposed after the connection is handed back.
                    provider.CloseConnection((System.Data.Common.DbConnection)connection);
                    provider.Dispose();
                }
                if (scriptFile != null)
                {
                    scriptFile.Close();
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Could not close connection: " + e.Message);
            }
        }

        private static string Format(string sql)
        {
            // A statement containing a quote character after its first position is returned as is,
            // so commas or parentheses inside quoted text are never broken across lines.
            if (sql.IndexOf("\"") > 0 || sql.IndexOf("\'") > 0)
            {
                return sql;
            }
            string formatted;
            if (sql.ToLower().StartsWith("create table"))
            {
                System.Text.StringBuilder result = new System.Text.StringBuilder(60);
                // The tokenizer returns the delimiters "(", "," and ")" as tokens of their own,
                // which is what the depth tracking below relies on.
                StringTokenizer tokens = new StringTokenizer(sql, "(,)", true);

                // Depth counts open parentheses, and only commas at depth 1 break the line. For
                // example, "create table t (a int, b numeric(19,0))" becomes "create table t (\n
                // a int,\n   b numeric(19,0)\n)", with the inner comma kept inline.
                int depth = 0;
                foreach (string tok in tokens)
                {
                    if (")".Equals(tok))
                    {
                        depth--;
                        if (depth == 0)
                        {
                            result.Append("\n");
                        }
                    }
                    result.Append(tok);
                    if (",".Equals(tok) && depth == 1)
                    {
                        result.Append("\n  ");
                    }
                    if ("(".Equals(tok))
                    {
                        depth++;
                        if (depth == 1)
                        {
                            result.Append("\n  ");
                        }
                    }
                }
                formatted = result.ToString();
            }
            else
            {
                formatted = sql;
            }
            return formatted;
        }
    }
}
