using System.Linq;
using Npgsql;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>039 creates and updates the PostgreSQL database from its scripts, 023 removes it; 041 (SQL Server) only starts.</summary>
    public class DatabaseToolsTests
    {
        const string PgTool = "B2NextPgSqlManagement.exe";
        // The tools exit 20000 on a mistake; a Linux process keeps its low byte.
        const int Refused = 20000 & 0xFF;

        static string[] Admin(string db, params string[] rest)
        {
            var args = new System.Collections.Generic.List<string> { "-h", "127.0.0.1", "-d", db, "-U", db + "_app", "-W", "app-secret",
                "-AU", "drasavex", "-AP", "drasavex", "-co", "C.UTF-8", "-ct", "C.UTF-8", "-verysilent" };
            args.AddRange(rest);
            return args.ToArray();
        }

        static object Scalar(string db, string sql)
        {
            using (var c = new NpgsqlConnection(Programs.PgConnectionString(db) + "Pooling=false;"))
            {
                c.Open();
                using (var cmd = new NpgsqlCommand(sql, c)) return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void ToolsRefuseToStartWithoutArguments()
        {
            Assert.Equal(Refused, Programs.Run(PgTool, null).Code);
            Assert.Equal(Refused, Programs.Run("DrasaVex.SqlServerManagement.exe", null).Code);
        }

        [Fact]
        public void WrongAdminPasswordIsRefused()
        {
            var args = Admin("dvt_wrongpw");
            args[args.Length - 6] = "wrong";
            Assert.Equal(Refused, Programs.Run(PgTool, null, args).Code);
            Assert.Null(Scalar("postgres", "SELECT 1 FROM pg_database WHERE datname = 'dvt_wrongpw'"));
        }

        [Fact]
        public void CreateUpdateAndRemoveTheDatabase()
        {
            const string db = "dvt_tools";
            Programs.Run("DrasaVex.DbUninstall.exe", null, "/b2_rdbms=pgsql", "-s", "127.0.0.1", "-db", db, "-u", db + "_app", "-AU", "drasavex", "-AP", "drasavex");

            Programs.Succeeds(PgTool, null, Admin(db));
            Assert.True((long)Scalar(db, "SELECT count(*) FROM information_schema.tables WHERE table_schema = 'balance2n'") > 100);
            Assert.NotNull(Scalar(db, "SELECT version_number FROM balance2n.b2n_version LIMIT 1"));
            // Every table and view that 021's mappings name stands with its columns.
            var builder = new System.Data.Entity.DbModelBuilder();
            DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext.CreateModel(builder, "balance2n");
            var model = builder.Build(new System.Data.Entity.Infrastructure.DbProviderInfo("Npgsql", "15"));
            var missing = new System.Collections.Generic.List<string>();
            foreach (var set in model.StoreModel.Container.EntitySets)
                foreach (var column in set.ElementType.Properties)
                    if (Scalar(db, $"SELECT 1 FROM information_schema.columns WHERE table_schema = '{set.Schema}' AND table_name = '{set.Table}' AND column_name = '{column.Name}'") == null)
                        missing.Add(set.Table + "." + column.Name);
            Assert.True(model.StoreModel.Container.EntitySets.Count() > 100);
            Assert.Empty(missing);
            // A second run finds the database populated and updates it, bringing the functions it lacks: len, which the operator poll's
            // given SQL calls (020 Auto_KE.first_sent).
            Scalar(db, "DROP FUNCTION balance2n.len(text)");
            // It also moves FATCA 739, which an earlier catalogue put on the FNS stream type, to the OFR stream type whose form holds the GIIN.
            const string fatca = "FROM balance2n.b2n_report_profile p JOIN balance2n.b2n_report_stream_type t ON t.id = p.report_stream_type_id WHERE p.id = '00000000-0000-0000-0005-000000073916'";
            Scalar(db, "UPDATE balance2n.b2n_report_profile SET report_stream_type_id = (SELECT id FROM balance2n.b2n_report_stream_type WHERE code = 0) WHERE id = '00000000-0000-0000-0005-000000073916'");
            Programs.Succeeds(PgTool, null, Admin(db));
            Assert.Equal("6", Scalar(db, "SELECT t.code::text " + fatca));
            Assert.Null(Scalar(db, "SET search_path = balance2n; SELECT KonDC_GUID FROM b2n_document WHERE len(kondc_guid)=73"));
            Assert.Equal(2, Scalar(db, "SELECT balance2n.len('ab  ')"));

            Programs.Succeeds("DrasaVex.DbUninstall.exe", null, "/b2_rdbms=pgsql", "-s", "127.0.0.1", "-db", db, "-u", db + "_app", "-AU", "drasavex", "-AP", "drasavex");
            Assert.Null(Scalar("postgres", $"SELECT 1 FROM pg_database WHERE datname = '{db}'"));
        }
    }
}
