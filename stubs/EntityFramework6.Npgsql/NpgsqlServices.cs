// Stand-in for EntityFramework6.Npgsql (EF6 provider for PostgreSQL): the provider services EF6 loads by the
// invariant name "Npgsql" (config: <provider invariantName="Npgsql" type="Npgsql.NpgsqlServices, EntityFramework6.Npgsql"/>).
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using EntityFramework6.Npgsql;
using NpgsqlTypes;

namespace Npgsql
{
    public sealed class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        /// <summary>
        /// Returns a fixed token without opening or reading the connection, while the real provider
        /// takes the token from the server version it reads from the connection.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) => "pg";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) => new PgManifest();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var gen = new PgSql();
            var cmd = new NpgsqlCommand(gen.Generate(commandTree));
            foreach (var p in commandTree.Parameters)
                cmd.Parameters.Add(MakeParameter(p.Key, p.Value, null));
            foreach (var c in gen.Constants)
                cmd.Parameters.Add(MakeParameter(c.Item1, c.Item2, c.Item3));
            return CreateCommandDefinition(cmd);
        }

        static NpgsqlParameter MakeParameter(string name, TypeUsage type, object value)
        {
            var p = new NpgsqlParameter { ParameterName = name, Value = value ?? DBNull.Value };
            var t = PgSql.DbTypeOf(type);
            if (t.HasValue) p.NpgsqlDbType = t.Value;
            return p;
        }
    }
}
