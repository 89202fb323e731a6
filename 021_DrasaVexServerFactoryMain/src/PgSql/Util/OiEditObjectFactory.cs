namespace DrasaVex.Server.Factory.Main.PgSql.Util
{
    using Csla;
    using Csla.Server;
    using Csla.Data.EF6;
    using System.ComponentModel.DataAnnotations;

    using DrasaVex.Server.Factory.Main.PgSqlServer;

    public partial class OiEditObjectFactory<TRecord> : ObjectFactory
         where TRecord : BusinessBase<TRecord>
    {
    }
}
