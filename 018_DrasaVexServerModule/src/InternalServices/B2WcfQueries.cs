using System;
using System.ServiceModel;
using DrasaVex.Core;

namespace DrasaVex.InternalServices
{
    /// <summary>
    /// The server side of IB2WcfQueries: SingleCall goes to the query catalogue of the configured database edition
    /// (WcfSqlServerPortal of the PostgreSQL or SQL Server factory assembly), SingleSolverCall to the licence engine's WcfSolverPortal (002).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class B2WcfQueries : IB2WcfQueries
    {
        private static Func<int, object, object> fPortal, fSolverPortal;

        public object SingleCall(int aQueryType, object aArgs) => Portal(aQueryType, aArgs);

        public object SingleSolverCall(int aQueryType, object aArgs)
        {
            if (fSolverPortal == null)
                fSolverPortal = Load("DrasaVex.Server.Solver", "DrasaVex.Server.Solver.WcfQueryDispatcher.WcfSolverPortal");
            return fSolverPortal(aQueryType, aArgs);
        }

        /// <summary>The static SingleCall(int, object) of a dispatcher class, found by name as SolverToServerPortal finds its server.</summary>
        private static Func<int, object, object> Load(string aAssembly, string aType) =>
            (Func<int, object, object>)Delegate.CreateDelegate(typeof(Func<int, object, object>),
                Type.GetType(aType + ", " + aAssembly, true).GetMethod("SingleCall", new[] { typeof(int), typeof(object) }));

        private static Func<int, object, object> Portal
        {
            get
            {
                if (fPortal == null)
                {
                    string vAsm = B2LocalContext.IsMsSql ? "DrasaVex.Server.Factory.Main.SqlServer"
                        : B2LocalContext.IsPgSql ? "DrasaVex.Server.Factory.Main.PgSql"
                        : throw new InvalidOperationException("B2WcfQueries: B2LocalContext не инициализирован.");
                    fPortal = Load(vAsm, vAsm + ".WcfQueryDispatcher.WcfSqlServerPortal");
                }
                return fPortal;
            }
        }
    }
}
