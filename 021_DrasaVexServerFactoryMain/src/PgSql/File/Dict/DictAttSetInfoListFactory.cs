/*
 * Builds a read-only list of attachment-type dictionary entries from the B2NDictAttachmentType
 * table, one item per row. The stored numbers are cast to the B2WAttachmentType and
 * AttachedFileType enums.
 */
using Csla;
using Csla.Server;

using Npgsql;
using NpgsqlTypes;
using System.Data.SqlClient;
using Csla.Data;
using Csla.Data.EF6;

using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.File.Dict;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.File.Dict
{
    public class DictAttSetInfoListFactory : ObjectFactory
    {
        public DictAttSetInfoList Fetch()
        {
            DictAttSetInfoList list = new DictAttSetInfoList() ;
            this.SetIsReadOnly(list, false);
            // List-changed events are suppressed while items are added and switched back on before
            // return, so listeners get no per-item notifications.
            list.RaiseListChangedEvents = false;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var DictAttSetInfoItems = ctx.DbContext.B2NDictAttachmentType;
                // Rows stream from the open context, so this loop must stay inside the using
                // block.
                foreach (var DictAttSetInfoItem in DictAttSetInfoItems)
                {
                    DictAttSetInfo itm = new DictAttSetInfo();
                    this.LoadProperty(itm, DictAttSetInfo.IdProperty, DictAttSetInfoItem.Id);
                    // A null column leaves the property at its default. Any non-null number is
                    // cast, even one the enum defines no member for.
                    if (DictAttSetInfoItem.AttachmentType != null)
                        this.LoadProperty(itm, DictAttSetInfo.AttTypeProperty, (B2WAttachmentType)DictAttSetInfoItem.AttachmentType);
                    if (DictAttSetInfoItem.FileTypeId != null)
                        this.LoadProperty(itm, DictAttSetInfo.FileTypeProperty, (AttachedFileType)DictAttSetInfoItem.FileTypeId);
                    list.Add(itm);
                }
            }
            list.RaiseListChangedEvents = true;
            this.SetIsReadOnly(list, true);
            return list;
        }
    }
}
