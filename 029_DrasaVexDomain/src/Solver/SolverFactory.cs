using System;
using System.Runtime.Remoting;

namespace DrasaVex.Domain.Solver
{
    /// <summary>
    /// Фабрика определяющая способ вычислений деклараций и отчетов
    /// </summary>
    public static class SolverFactory
    {
        private static ISolverFactory fCachedSolvFactory = null;
        private static object fCachedSolvFactoryLocker = new Object();  // для потокобезопасности

        /// <summary>
        /// Создай новый пустой проект
        /// </summary>
        public static ISolverRequest NewRequest()
        {
            //Активация фабрики
            ISolverFactory lSolvFactory = GetSolvFactory();
            //Получение заготовки проекта
            return lSolvFactory.NewRequest();

        }  // NewRequest

        /// <summary>
        /// Получи управляющий объект расчетов (движок)
        /// </summary>
        /// <returns>Объект управления расчетами</returns>
        public static ISolverEngine GetEngine()
        {
            //Активация фабрики
            ISolverFactory lSolvFactory = GetSolvFactory();
            //Получение движка расчетов
            return lSolvFactory.GetEngine();

        }	// GetEngine

        /// <summary>
        /// Получи фабрику регистра расчетов
        /// </summary>
        /// <returns></returns>
        private static ISolverFactory GetSolvFactory()
        {
            if (fCachedSolvFactory == null) // проверка для быстродействия
            { 
                // Loaded by assembly and type name at run time, so this project needs no
                // compile-time reference to the server solver. A missing assembly or type throws
                // here.
                ObjectHandle lobjHandle = Activator.CreateInstance("DrasaVex.Server.Solver", "DrasaVex.Server.Solver.Server.SolvFactory");
                // If the created object does not implement ISolverFactory, the cast yields null
                // and the exception below is thrown.
                var lSolvFactory = lobjHandle.Unwrap() as ISolverFactory;
                if (lSolvFactory == null)
                    throw new InvalidOperationException("Не удается получить доступ к функционалу DrasaVex.Server.Solver.Server.SolvFactory.");

                if (fCachedSolvFactory == null) // повторная проверка для потокобезопасности
                {
                    lock (fCachedSolvFactoryLocker)
                    {
                        fCachedSolvFactory = lSolvFactory;
                    } // lock
                } // if 
            } // if 
            // Once set, the cached factory is reused by every later NewRequest and GetEngine call.
            return fCachedSolvFactory;
        }	// GetSolvFactory
    }
}
