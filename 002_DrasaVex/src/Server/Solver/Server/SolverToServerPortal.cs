using System;
using System.Runtime.Remoting;
using DrasaVex.Core;
using DrasaVex.Domain.Solver;

namespace DrasaVex.Server.Solver.Server
{
    internal static class SolverToServerPortal
    {
        // Переменная, содержащая ссылку на интерфейс для доступа к функциям (методам) сервера
        // Создается автоматически при необходимости (первое обращение к Server)
        private static ISolverToServerQueries fServer = null;
        private static Object fLocker = new Object();

        // Реализация доступа к интерфейсу для доступа к функциям (методам) сервера
        public static ISolverToServerQueries Server
        {
            get
            {
                // fServer is not volatile; the null check here is only a shortcut, and creation is
                // re-checked under the lock.
                if (fServer == null)
                    CreateServerInstance();
                return fServer;
            }
        } // Server

        // Для получения экземпляра интерфейса ISolverToServerQueries
        // почему-то недостаточно выборки по имени интерфейса, 
        // нужно в этом случае фильтровать по имени класса. 
        // Его и указываем в строках ниже!
        // Здесь необходимо указать местопложение класса !конкретного! реляционного провайдера !клиентских запросов!.
        // Провайдер должен принимать по подключению соказующить местоположение !конкретного! реляционного провайдера !контроллера сессий!.
        private static void CreateServerInstance()
        {
            if (fServer == null)
            {
                Boolean vIsMsSql = B2LocalContext.IsMsSql;
                Boolean vIsPgSql = B2LocalContext.IsPgSql;
                // The provider kind is read before locking, so an uninitialised context fails
                // without taking the lock.
                if (!vIsMsSql && !vIsPgSql)
                    throw new InvalidOperationException("SolverToServerPortal: B2LocalContext не инициализирован.");

                lock (fLocker)
                {
                    if (fServer == null)
                    {
                        ISolverToServerQueries vS = null;
                        // MS SQL takes precedence if both flags are set.
                        if (vIsMsSql)
                        {
                            // The provider is loaded by assembly and type name at run time, so
                            // those assemblies must be deployable beside this one.
                            ObjectHandle vH = Activator.CreateInstance(
                                "DrasaVex.Server.Factory.Main.SqlServer",
                                "DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.Solver.SolverToServerQueries"
                            );
                            vS = vH.Unwrap() as ISolverToServerQueries;
                            if (vS == null)
                                throw new InvalidOperationException("MsSql: Не удается получить интерфейс доступа к серверной компоненте DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.Solver.SolverToServerQueries.");
                        }
                        else if (vIsPgSql)
                        {
                            ObjectHandle vH = Activator.CreateInstance(
                                "DrasaVex.Server.Factory.Main.PgSql",
                                "DrasaVex.Server.Factory.Main.PgSql.WcfQueries.Solver.SolverToServerQueries"
                            );
                            vS = vH.Unwrap() as ISolverToServerQueries;
                            if (vS == null)
                                throw new InvalidOperationException("PgSql: Не удается получить интерфейс доступа к серверной компоненте DrasaVex.Server.Factory.Main.SqlServer.WcfQueries.Solver.SolverToServerQueries.");
                        }
                        else
                            throw new InvalidOperationException("SolverToServerPortal: B2LocalContext не инициализирован.");


                        // The instance is published only after a successful unwrap; any exception
                        // above leaves fServer null so the next access retries.
                        if (fServer == null) 
                            fServer = vS;
                    } // if fServer == null
                } // lock
            } // if fServer == null
        } // CreateServerInstance

    } // class SolverToServerPortal

} // namespace
