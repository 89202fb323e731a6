using System;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;

// Members the edit factories call that their files lack, as their SQL Server twins (034) have them.
namespace DrasaVex.Server.Factory.Main.PgSql.Favorite.Edit
{
    public partial class FavoriteEditFactory
    {
        // DataPortal.Create<FavoriteEdit>() without criteria: a new, empty favorite, as Create(null) makes it.
        [Csla.RunLocal]
        public DrasaVex.Domain.Favorite.Edit.FavoriteEdit Create() => Create(null);

        private void UpdateObject(DrasaVex.Domain.Favorite.Edit.FavoriteEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var row = ctx.DbContext.B2NFavorite.Find(obj.Id);
                if (row == null) return;
                row.ItemId = obj.ItemId; row.ParentItemId = obj.ParentItemId; row.TaxPayerId = obj.TaxPayerId;
                row.NavigatorItemType = obj.NavigatorItemType; row.ParentNavItemType = obj.ParentNavItemType;
                row.ItemName = obj.ItemName; row.ItemFullName = obj.ItemFullName; row.ImageIndex = (short)obj.ImageIndex;
                row.ItemHashCode = obj.ItemHashCode; row.DocumentId = obj.DocumentId;
                if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
            }
        }
    }
}

namespace DrasaVex.Server.Factory.Main.PgSql.DocForm.Changer
{
    // An item of the changer stands for a stored document: taking it off the list changes nothing stored, a new item
    // changes its document's form as an existing one does (saved by the list's Update).
    public partial class DocFormChangerEditListFactory
    {
        private void Delete() { }

        private DrasaVex.Domain.DocForm.Changer.DocFormChangerEdit InsertObject(DrasaVex.Domain.DocForm.Changer.DocFormChangerEdit obj)
        {
            using (var man = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext")) UpdateObject(obj, man);
            return obj;
        }
    }
}

namespace DrasaVex.Server.Factory.Main.PgSql.Security.User.Edit
{
    // A password change only writes the new password (InsertObject); the changer is never updated or deleted.
    public partial class PasswordChangerEditFactory
    {
        private void UpdateObject(DrasaVex.Domain.Security.User.Edit.PasswordChangerEdit obj) => throw new NotSupportedException();
        private void Delete(Guid id) => throw new NotSupportedException();
    }
}
