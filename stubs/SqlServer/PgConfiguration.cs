// Stands in for SQL Server: points EF's provider name System.Data.SqlClient at Npgsql and PostgreSQL.
using System.Data.Entity;
using Npgsql;

namespace SqlServer
{
    public class PgConfiguration : DbConfiguration
    {
        public PgConfiguration()
        {
            SetProviderFactory("System.Data.SqlClient", NpgsqlFactory.Instance);
            SetProviderServices("System.Data.SqlClient", PgProviderServices.Instance);
        }
    }
}
