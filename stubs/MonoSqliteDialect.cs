// Part of the stand-in for SQL Server (with MonoSqliteDriver): SQLiteDialect declares Double columns
// REAL, which Mono.Data.Sqlite reads back as single precision; SQL Server keeps them as doubles, and
// Mono.Data.Sqlite reads a column declared DOUBLE as System.Double.
using System.Data;

namespace NHibernate.Dialect
{
    public class MonoSqliteDialect : SQLiteDialect
    {
        protected override void RegisterColumnTypes()
        {
            base.RegisterColumnTypes();
            RegisterColumnType(DbType.Double, "DOUBLE");
        }
    }
}
