// Stand-in for Microsoft SQL Server, which can't be had here: an ADO.NET provider that takes the
// T-SQL that LINQ to SQL sends for dbo.MobileActive and runs it on SQLite through Microsoft.Data.Sqlite.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection()
        {
            return new StandInConnection();
        }
    }

    /// <summary>
    /// Derived rather than wrapped: LINQ to SQL refuses a transaction whose Connection is not the
    /// connection that it was handed.
    /// </summary>
    public class StandInConnection : SqliteConnection
    {
        /// <summary>
        /// LINQ to SQL makes its commands through DbConnection.CreateCommand, which lands here, and
        /// sets their Transaction itself; the provider's own commands still come from CreateCommand.
        /// </summary>
        protected override DbCommand CreateDbCommand()
        {
            StandInCommand command = new StandInCommand();
            command.Connection = this;
            return command;
        }
    }

    public class StandInCommand : SqliteCommand
    {
        /// <summary>
        /// SQLite takes the [brackets] and @p parameters as they stand; only the dbo schema and the
        /// identity read-back after an insert are rewritten.
        /// </summary>
        public override string CommandText
        {
            get
            {
                return base.CommandText;
            }
            set
            {
                base.CommandText = value.Replace("[dbo].", "").Replace("SELECT CONVERT(BigInt,SCOPE_IDENTITY()) AS [value]", ";SELECT last_insert_rowid()");
            }
        }
    }
}
