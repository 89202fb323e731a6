/*
 * Resolves ITotalRefresh from the Unity container through the service locator on first use, caches
 * it in a static field and forwards each TotalRefresh call to its Refresh.
 */
using DrasaVex.Client.Interface;
using CommonServiceLocator;
using Unity;

namespace DrasaVex.Client.Solver.Common
{
    internal static class TotalRefresher
    {
        private static ITotalRefresh fInstance = null;

        private static void EnsureInstanceCreated()
        {
            if (fInstance == null)
            {
                var vParent = ServiceLocator.Current.GetInstance<IUnityContainer>();
                var vLocInstance = vParent.Resolve<ITotalRefresh>();

                // The instance is stored only if the field is still empty after resolution.
                if (fInstance == null)
                    fInstance = vLocInstance;
            }
        }

        public static void TotalRefresh()
        {
            EnsureInstanceCreated();
            fInstance.Refresh();
        }
    }
}
