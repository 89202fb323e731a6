/*
 * Supplies the cache used while filling new sections. In batch mode, one instance is created on
 * first use and stored in the caller's aBatchCache slot, so later calls in that batch reuse its
 * loaded data. Outside batch mode, one static instance per derived type is cleared through
 * MakeNonLoaded and then returned.
 */
namespace DrasaVex.Client.Main.Pfr.SDCore
{
    /// <summary>Кэш данных для заполнения новых разделов (в пакетном режиме - один на пакет)</summary>
    internal abstract class PopulateNewSubdocCacheBase<TDerived> where TDerived : PopulateNewSubdocCacheBase<TDerived>, new()
    {
        /// <summary>
        /// Being static in a generic class, this field exists once per closed TDerived, so each
        /// derived cache type has its own instance.
        /// </summary>
        protected static readonly TDerived fNonBatchCache = new TDerived();

        /// <summary>Сбросить загруженные данные</summary>
        protected abstract void MakeNonLoaded();

        public static TDerived GetPopulateCache(bool aBatchMode, ref object aBatchCache)
        {
            if (aBatchMode)
            {
                // If aBatchCache holds an object of another type, the cast yields null and the
                // slot is replaced with a new TDerived.
                TDerived lCache = aBatchCache as TDerived;
                if (lCache == null)
                {
                    lCache = new TDerived();
                    aBatchCache = lCache;
                }
                return lCache;
            }

            fNonBatchCache.MakeNonLoaded();
            return fNonBatchCache;
        }
    }
}
