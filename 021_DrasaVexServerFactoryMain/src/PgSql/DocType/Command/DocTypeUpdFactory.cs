/*
 * Saves a document type from a DocTypeUpd command as an insert-or-update on the B2NDocType table,
 * keyed by the id in the command's info. Both branches copy the same fields from the info, and the
 * unit and group enums are stored as short values. The command is returned with its info carrying
 * the row's id.
 */
using System;
using System.Linq;

using Csla;
using Csla.Data.EF6;
using Csla.Server;

using DrasaVex.Domain.DocType.Command;
using DrasaVex.Domain.DocType.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.DocType.Command
{
    class DocTypeUpdFactory : ObjectFactory
    {
        public DocTypeUpd Execute(DocTypeUpd cmd)
        {
            using (var mgr = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // When no row matches, the else branch inserts a new one.
                var docType = mgr.DbContext.B2NDocType.FirstOrDefault(f => f.Id == cmd.info.Id);
                if (docType != null)
                {
                    docType.TypeName = cmd.info.TypeName;
                    docType.Description = cmd.info.Description;
                    docType.RegularName = cmd.info.RegularName;
                    docType.Knd = cmd.info.KND;
                    docType.Isaccumulable = cmd.info.IsAccumulable;
                    // DocumentUnit.All is stored as a null ScaleIndex and any other unit as its
                    // numeric value. DocTypeInfoFactory maps null back to All when reading.
                    if (cmd.info.UnitDefault == DocumentUnit.All)
                        docType.ScaleIndex = null;
                    else
                        docType.ScaleIndex = (short)cmd.info.UnitDefault;

                    docType.GroupNo = (short)cmd.info.DocTypeGroupNo;
                    docType.OrderNum = cmd.info.OrderNum;
                }
                else
                {
                    docType = new B2NDocType
                    {
                        TypeName = cmd.info.TypeName,
                        Description = cmd.info.Description,
                        RegularName = cmd.info.RegularName,
                        Knd = cmd.info.KND,
                        Isaccumulable = cmd.info.IsAccumulable,
                        GroupNo = (short)cmd.info.DocTypeGroupNo,
                        OrderNum = cmd.info.OrderNum
                    };
                    if (cmd.info.UnitDefault == DocumentUnit.All)
                        docType.ScaleIndex = null;
                    else
                        docType.ScaleIndex = (short)cmd.info.UnitDefault;

                    // A caller-supplied id is kept; without one, a new Guid is generated.
                    if (!cmd.info.Id.HasValue) docType.Id = Guid.NewGuid(); else
                        docType.Id = cmd.info.Id.Value;

                    mgr.DbContext.B2NDocType.Add(docType);
                    // Writes the id back into the info, so the returned command carries the new
                    // row's key.
                    LoadProperty(cmd.info, DocTypeInfo.propId, (Guid?)docType.Id);
                }
                // Only the outermost holder of the shared context saves. When an enclosing caller
                // holds the same manager, RefCount is higher and that caller's own save persists
                // this change.
                if (mgr.RefCount == 1) mgr.DbContext.SaveChanges();
            }
            return cmd;
        }
    }
}
