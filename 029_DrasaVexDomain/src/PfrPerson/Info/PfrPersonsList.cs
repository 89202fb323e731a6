/*
 * Holds a read-only list of person rows as plain serializable items inside one managed property;
 * the ObjectFactory attribute points the data portal at a server-side factory class, which is
 * expected to fill the list.
 */
namespace DrasaVex.Domain.PfrPerson.Info
{
    using System;
    using System.Collections.Generic;

    using Csla;

    /// <summary>
    /// Class    : PfrPersonsList<br/>
    /// InfoType : RO_List<br/>
    /// DB Prefix: ref<br/>
    /// DB Table : ref.PfrPerson_View<br/>
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.PfrPerson.Info.PfrPersonsListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PfrPersonsList : ReadOnlyBase<PfrPersonsList>
    {
        /// <summary>
        /// The whole list is registered as a single property value, so its items are plain objects
        /// rather than CSLA child objects.
        /// </summary>
        public static readonly PropertyInfo<List<PfrPersonsListItem>> ItemsProperty = RegisterProperty<List<PfrPersonsListItem>>(c => c.Items);
        public List<PfrPersonsListItem> Items
        {
            get { return GetProperty(ItemsProperty); }
        }
    }
}
