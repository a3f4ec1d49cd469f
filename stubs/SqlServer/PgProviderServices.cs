// Stands in for SQL Server: EF's own SqlProviderServices gives the provider manifest and writes
// the T-SQL for each command tree; this rewrites the few forms that the project's queries
// produce into PostgreSQL and runs them through Npgsql.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServer
{
    public class PgProviderServices : DbProviderServices
    {
        public static readonly PgProviderServices Instance = new PgProviderServices();

        /// <summary>
        /// Returns a fixed manifest token whatever the connection. EF's own SqlProviderServices
        /// instead opens the connection and picks the token from the server's version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "2012";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sql = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();
            return new PgCommandDefinition(ToPostgres(sql.CommandText), sql.Parameters);
        }

        public static string ToPostgres(string tsql)
        {
            string sql = tsql.Trim();
            Match insert = Regex.Match(sql, @"^INSERT (\[dbo\]\.\[\w+\])(.*?)\s+SELECT (\[\w+\])\s+FROM .*scope_identity\(\)$", RegexOptions.Singleline);
            if (insert.Success)
            {
                sql = "INSERT INTO " + insert.Groups[1].Value + insert.Groups[2].Value + " RETURNING " + insert.Groups[3].Value;
            }
            Match top = Regex.Match(sql, @"^SELECT TOP \((\d+)\)");
            if (top.Success)
            {
                sql = "SELECT" + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            }
            sql = Regex.Replace(sql, @"DATEPART \((\w+), ", "date_part('$1', ");
            sql = Regex.Replace(sql, @"\bN'", "'");
            return Regex.Replace(sql, @"\[(\w+)\]", "\"$1\"");
        }
    }

    public class PgCommandDefinition : DbCommandDefinition
    {
        private readonly string text;
        private readonly List<DbParameter> parameters = new List<DbParameter>();

        public PgCommandDefinition(string text, DbParameterCollection sqlParameters)
        {
            this.text = text;
            foreach (DbParameter p in sqlParameters)
            {
                parameters.Add(p);
            }
        }

        public override DbCommand CreateCommand()
        {
            NpgsqlCommand command = new NpgsqlCommand(text);
            foreach (DbParameter p in parameters)
            {
                NpgsqlParameter np = new NpgsqlParameter(p.ParameterName, p.Value ?? DBNull.Value);
                np.DbType = p.DbType;
                np.Direction = p.Direction;
                command.Parameters.Add(np);
            }
            return command;
        }
    }
}
