/*
 * Loads the whole attachment-type dictionary table into a read-only DictAttSetInfoList and casts
 * the stored numbers to the B2WAttachmentType and AttachedFileType enums.
 */
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.File.Dict;

namespace DrasaVex.Server.Factory.Main.SqlServer.File.Dict
{
    public class DictAttSetInfoListFactory : ObjectFactory
    {
        public DictAttSetInfoList Fetch()
        {
            var result = new DictAttSetInfoList();
            using (var db = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var dictAttSetsDtos = db.DbContext.B2NDictAttachmentType;

                SetIsReadOnly(result, false);
                // List-changed events are switched off while rows are added and turned back on
                // afterwards, so handlers do not fire once per row.
                result.RaiseListChangedEvents = false;
                // The table is queried as this loop enumerates it, so the loop must stay inside
                // the using block.
                foreach (var lAttSetDto in dictAttSetsDtos)
                {
                    var lAttSetInfo = new DictAttSetInfo();
                    LoadProperty(lAttSetInfo, DictAttSetInfo.IdProperty, lAttSetDto.Id);

                    // A null AttachmentType or FileTypeId leaves that property at its default
                    // instead of being cast.
                    if (lAttSetDto.AttachmentType != null) LoadProperty(lAttSetInfo, DictAttSetInfo.AttTypeProperty, (B2WAttachmentType)lAttSetDto.AttachmentType.Value);
                    if (lAttSetDto.FileTypeId != null) LoadProperty(lAttSetInfo, DictAttSetInfo.FileTypeProperty, (AttachedFileType)lAttSetDto.FileTypeId.Value);
                    result.Add(lAttSetInfo);
                }
                result.RaiseListChangedEvents = true;
                SetIsReadOnly(result, true);

            }
            return result;
        }
    }
}
