/*
 * Records one favorite entry: optional Guids for an item, its parent, a tax payer and a document,
 * plus type names, display names, an insert date, an image index and a hash code. Only the Guid Id
 * is non-nullable.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public partial class B2NFavorite
    {
        public System.Guid Id { get; set; }
        public Nullable<System.Guid> ItemId { get; set; }
        public Nullable<System.Guid> ParentItemId { get; set; }
        public Nullable<System.Guid> TaxPayerId { get; set; }
        public string NavigatorItemType { get; set; }
        public string ParentNavItemType { get; set; }
        public string ItemName { get; set; }
        public string ItemFullName { get; set; }
        public Nullable<System.DateTime> InsDate { get; set; }
        public Nullable<short> ImageIndex { get; set; }
        public Nullable<int> ItemHashCode { get; set; }
        public Nullable<System.Guid> DocumentId { get; set; }
    }
}
