/*
 * Maps one B2NPermObject row onto a new PermObjectEdit by loading its Id, ObjectId and PermBlockId
 * directly. It then marks the object old, so a save treats it as an existing, unchanged row.
 */
using System.Data.Entity;

using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.Security.PermObject.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Expressions = System.Linq.Expressions.Expression;

namespace DrasaVex.Server.Factory.Main.PgSql.Security.PermObject.Edit
{
    public class PermObjectEditFactory : Csla.Server.ObjectFactory
    {
        [RunLocal]
        public PermObjectEdit Fetch(B2NPermObject dto)
        {
            var obj = new PermObjectEdit();

            LoadProperty(obj, PermObjectEdit.IdProperty, dto.Id);
            LoadProperty(obj, PermObjectEdit.ObjectIdProperty, dto.ObjectId);
            LoadProperty(obj, PermObjectEdit.PermBlockIdProperty, dto.PermBlockId);

            MarkOld(obj);
            return obj;
        }
    }
}
