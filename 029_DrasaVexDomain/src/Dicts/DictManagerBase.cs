using System;
using System.Collections.Generic;
using Csla;
using Csla.Data;
using Csla.Serialization;

namespace DrasaVex.Domain.Dicts
{
    /// <summary>
    /// Maintain cache of references in static field. If item we need is absent get if from DB once.
    /// </summary>
    /// <typeparam name="TDerived">Type of manager itself due to recurring generic</typeparam>
    /// <typeparam name="TItem">Type of item of dictionary</typeparam>
    /// <typeparam name="IdType">Type of dictionary's primary key</typeparam>
    public abstract class DictManagerBase<TDerived, TItem, IdType> 
        where TDerived: DictManagerBase<TDerived, TItem, IdType>, new()        
        where TItem: class, new()
        where IdType: IEquatable<IdType>
    {
        /// <summary>
        /// One instance per derived type. It is used only to call the virtual hooks from static
        /// code.
        /// </summary>
        protected static readonly TDerived fMe = new TDerived();
        /// <summary>
        /// Static fields belong to each closed generic type, so every derived dictionary keeps its
        /// own cache.
        /// </summary>
        protected static Dictionary<IdType, TItem> fCache = null;
        private static TItem fDefaultItem = null;
        private static bool fWasDefaultItemAsked = false;

        /// <summary>
        /// Get event from DB
        /// </summary>
        /// <param name="aID">primary key pf dict</param>
        /// <returns>Returns dictionary item</returns>
        protected abstract TItem FetchItem(IdType aID);
        
        /// <summary>
        /// Is all table contents is in memory after single read action?
        /// </summary>
        protected virtual bool IsCacheable()
        {
            return true;
        }
        
        /// <summary>
        /// The cache is created lazily on first use, without locking.
        /// </summary>
        protected static Dictionary<IdType, TItem> Cache() 
        {
            if (fCache == null) 
            {
                TDerived xme = fMe;
                fCache = xme.CreateCache();
            }
            return fCache;
        }

        protected virtual Dictionary<IdType, TItem> CreateCache() 
        {
            return new Dictionary<IdType, TItem>();
        }

        /// <summary>
        /// The default item is built once per dictionary type and then shared by all callers.
        /// </summary>
        protected static TItem DefaultItem() 
        {
            if (!fWasDefaultItemAsked)
            {
                TDerived xme = fMe;
                fDefaultItem = xme.GetDefaultItem();
                fWasDefaultItemAsked = true;
            }
            return fDefaultItem;
        }

        protected virtual TItem GetDefaultItem()
        {
            return new TItem();
        }

        /// <summary>
        /// Compare primitive objects. Override it if dictionary don't use IdType.Equals..
        /// </summary>
        protected virtual bool IdsEqual(ref IdType aId1, ref IdType aId2)
        {
            return aId1.Equals(aId2);
        }

        /// <summary>
        /// These fields hold the last lookup. In practice only the single fMe instance uses them,
        /// so they act as a per-type one-entry cache in front of the dictionary.
        /// </summary>
        private IdType fLastID = default(IdType);
        private TItem fLastItem = default(TItem); 
        private bool fIsLastSaved;
        private static readonly object fSync = new object();
        
        protected TItem IntGetItem(IdType aID) 
        {
            lock (fSync)
            {
                if (fIsLastSaved) 
                {
                    var xme = fMe;
                    if (xme.IdsEqual(ref fLastID, ref aID)) 
                    {
                        return fLastItem;
                    }
                }
            }
            var xresult = default(TItem);

            var xme2 = fMe;
            bool xkechable = xme2.IsCacheable();
            lock (fSync)
            {
                if (xkechable && Cache().TryGetValue(aID, out xresult))
                {
                    fLastID = aID;
                    fLastItem = xresult;
                    fIsLastSaved = true;
                    return xresult;
                }
            }

            var xme3 = fMe;
            // A null fetch is replaced by the shared default item. That default is cached as well,
            // so a missing id is not fetched again.
            xresult = xme3.FetchItem(aID);
            lock (fSync)
            {
                if (xresult == null) 
                {
                    xresult = DefaultItem();
                }
                // Another thread may have stored this id meanwhile; the indexer replaces that entry.
                if (xkechable) Cache()[aID] = xresult;
                fLastID = aID; 
                fLastItem = xresult; 
                fIsLastSaved = true;
            }
            return xresult;
        }
    }
}
