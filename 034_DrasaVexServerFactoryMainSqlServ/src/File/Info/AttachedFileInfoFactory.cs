/*
 * Builds read-only file info objects from the file rows through an EF6 context. One fetch returns
 * a single file by Id. The other returns every file of a document as a list. The list is unlocked
 * while it is filled and locked again before it is returned. Both fetches share one mapping
 * method, which reads the binary content only on request.
 */
using System;
using System.Linq;
using System.Collections.Generic;


using Csla.Server;

using DrasaVex.Domain.File.Info;
using DrasaVex.Domain.File.Criteria;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.File.Info
{
    public class AttachedFileInfoFactory : ObjectFactory
    {
        #region Classe em Teste ============================================

        /// <summary>
        /// Cria uma [AttachedFile] com base em [AttachedFileId]
        /// </summary>
        /// <param name="aID">Id do [AttachedFile]</param>
        /// <returns>Objeto do tipo AttachedFileInfo</returns>

        public AttachedFileInfo Fetch(Guid aID)
        {
            B2NFile retVal = null;

            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                retVal = ctx.DbContext.B2NFile.FirstOrDefault(a => a.Id == aID);
            }

            // The mapping returns null for a null row, so an unknown Id gives a null result rather
            // than an exception.
            return LoadFromDto(retVal);
        }

        public AttachedFilesList Fetch(AttachedFilesListCriteria aCriteria)
        {
            AttachedFilesList retVal = new AttachedFilesList();
            // The list is read-only once built, so it is unlocked for the additions and locked
            // again at the end.
            SetIsReadOnly(retVal, false);

            List<B2NFile> lstAddRemoved;

            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                lstAddRemoved = ctx.DbContext.B2NFile.Where(a => a.DocumentId == aCriteria.DocId).
                                                     ToList();

                foreach (var m in lstAddRemoved)
                {
                    // The rows come in database order, with no sorting. WithContent decides for
                    // every item whether FileData is loaded.
                    retVal.Add(LoadFromDto(m, aCriteria.WithContent));
                }
            }

            SetIsReadOnly(retVal, true);
            return retVal;
        }

        /// <summary>
        /// withContent defaults to false, so the single fetch by Id never fills FileData.
        /// </summary>
        private AttachedFileInfo LoadFromDto(B2NFile aDto, bool withContent = false)
        {
            if (aDto == null) return null;

            AttachedFileInfo retVal = new AttachedFileInfo();

            LoadProperty(retVal, AttachedFileInfo.IdProperty, aDto.Id);
            LoadProperty(retVal, AttachedFileInfo.DocIdProperty, aDto.DocumentId);
            LoadProperty(retVal, AttachedFileInfo.FileNameProperty, aDto.FileName);
            LoadProperty(retVal, AttachedFileInfo.FileTypeProperty, (AttachedFileType)aDto.FileType);
            LoadProperty(retVal, AttachedFileInfo.AttachmentTypeProperty, (B2WAttachmentType)aDto.AttachmentType);
            if (withContent) { LoadProperty(retVal, AttachedFileInfo.FileDataProperty, aDto.FileData); }

            return retVal;
        }


    }
    #endregion

}
