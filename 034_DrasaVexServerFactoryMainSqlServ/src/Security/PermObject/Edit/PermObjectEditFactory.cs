/*
 * Builds a PermObjectEdit from a B2NPermObject entity that is already loaded, without touching the
 * database. Id, ObjectId and PermBlockId are copied through LoadProperty, and MarkOld flags the
 * result as stored and unchanged.
 */
using Csla.Server;
using Csla;
using Csla.Core;
using DrasaVex.Domain.Security.PermObject.Edit;
using Csla.Data;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Security.PermObject.Edit
{
	public class PermObjectEditFactory : ObjectFactory
	{
		#region Fetch

        [RunLocal]
        public PermObjectEdit Fetch(B2NPermObject dto)
        {
            var bo = new PermObjectEdit();
            LoadProperty(bo, PermObjectEdit.IdProperty, dto.Id);
            LoadProperty(bo, PermObjectEdit.ObjectIdProperty, dto.ObjectId);
            LoadProperty(bo, PermObjectEdit.PermBlockIdProperty, dto.PermBlockId);
            MarkOld(bo);
            return bo;
        }

		#endregion
	}
}
