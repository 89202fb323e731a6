using System;
using System.ServiceModel;
using DrasaVex.Core;
using DrasaVex.Server.Solver.WcfQueryDispatcher;

namespace DrasaVex.InternalServices
{
    /// <summary>
    /// The server side of IB2WcfQueries: SingleCall goes to the query catalogue of the configured database edition
    /// (WcfSqlServerPortal of the PostgreSQL or SQL Server factory assembly), SingleSolverCall to the licence engine.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class B2WcfQueries : IB2WcfQueries
    {
        private static Func<int, object, object> fPortal;

        public object SingleCall(int aQueryType, object aArgs) => Portal(aQueryType, aArgs);

        public object SingleSolverCall(int aQueryType, object aArgs) => WcfSolverPortal.SingleCall(aQueryType, aArgs);

        private static Func<int, object, object> Portal
        {
            get
            {
                if (fPortal == null)
                {
                    string vAsm = B2LocalContext.IsMsSql ? "DrasaVex.Server.Factory.Main.SqlServer"
                        : B2LocalContext.IsPgSql ? "DrasaVex.Server.Factory.Main.PgSql"
                        : throw new InvalidOperationException("B2WcfQueries: B2LocalContext не инициализирован.");
                    Type vType = Type.GetType(vAsm + ".WcfQueryDispatcher.WcfSqlServerPortal, " + vAsm, true);
                    fPortal = (Func<int, object, object>)Delegate.CreateDelegate(typeof(Func<int, object, object>),
                        vType.GetMethod("SingleCall", new[] { typeof(int), typeof(object) }));
                }
                return fPortal;
            }
        }
    }
}
