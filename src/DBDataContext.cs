using System.Configuration;
using System.Data.Common;
using System.Data.Linq;

namespace MOReceive
{
    public class DBDataContext : DataContext
    {
        public DBDataContext()
            : base(CreateConfiguredConnection())
        {
        }

        public Table<MobileActive> MobileActives
        {
            get
            {
                return this.GetTable<MobileActive>();
            }
        }

        /// <summary>
        /// The connection string named DB in the program's config; its providerName picks the
        /// ADO.NET provider that LINQ to SQL sends its T-SQL through.
        /// </summary>
        private static DbConnection CreateConfiguredConnection()
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["DB"];
            DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
            connection.ConnectionString = settings.ConnectionString;
            return connection;
        }
    }
}
