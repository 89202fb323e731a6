using System;

namespace DrasaVex.Domain.Dicts
{
    /// <summary>
    /// Maintain cache of references in static field. If item we need is absent get if from DB once.
    /// </summary>
    /// <typeparam name="TDerived">Type of manager itself due to recurring generic</typeparam>
    /// <typeparam name="TItem">Type of item of dictionary</typeparam>
    /// <typeparam name="IdType">Type of dictionary's primary key</typeparam>
    public abstract class DictManager<TDerived, TItem, IdType> : DictManagerBase<TDerived, TItem, IdType> 
        where TDerived: DictManager<TDerived, TItem, IdType>, new()        
        where TItem: class, new()
        where IdType: struct, IEquatable<IdType>
    {
        /// <summary>
        /// Get item from cache by key. If none, get it by call FetchItem
        /// </summary>
        /// <param name="aID">Primary key of item</param>
        /// <returns>dict item</returns>
        public TItem GetItem(IdType aID)
        {
            // The first call for an id fetches it from the database; later calls return the cached
            // item.
            return IntGetItem(aID);
        } 
        
        /// <summary>
        /// have additional method which accepts nullable value
        /// </summary>
        public TItem GetItem(IdType? aID)
        {
            // A null id returns the shared default item without any database fetch.
            if (aID != null) 
            {
                return IntGetItem(aID.Value);
            }
            return DefaultItem();
        }
    }
}
