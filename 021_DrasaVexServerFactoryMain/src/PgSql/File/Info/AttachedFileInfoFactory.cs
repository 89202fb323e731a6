/*
 * Reads attached-file rows and turns them into info objects, either one by id or all files of one
 * document. Both fetch paths open the named context manager, query the file set and pass each row
 * to the shared mapper, which copies the scalar fields and casts the two type codes to domain
 * enums.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Policy;
using Csla.Data.EF6;
using DrasaVex.Domain.File.Criteria;
using DrasaVex.Domain.File.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.File.Info
{
    public class AttachedFileInfoFactory: Csla.Server.ObjectFactory
    {
        public AttachedFileInfo Fetch(Guid aID)
        {
            B2NFile dto = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
				// FirstOrDefault yields null when no row has this id, and LoadFromDto passes that
				// null through, so callers get null rather than an exception; file bytes are never
				// loaded on this path.
				dto = ctx.DbContext.B2NFile.FirstOrDefault(a=> a.Id == aID);
            }

            var result = LoadFromDto(dto);

            return result;
        }

        public AttachedFilesList Fetch(AttachedFilesListCriteria aCriteria)
        {
            var result = new AttachedFilesList();

            // The list is unlocked only while rows are added and is locked again before it is
            // returned; a document with no files yields an empty, locked list.
            SetIsReadOnly(result, false);

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                List<B2NFile> files = ctx.DbContext.B2NFile.Where(a => a.DocumentId == aCriteria.DocId).ToList();
                foreach (var file in files)
                {
                    result.Add(LoadFromDto(file, aCriteria.WithContent));
                }
            }

            SetIsReadOnly(result, true);

            return result;
        }

        private AttachedFileInfo LoadFromDto(B2NFile aDto, bool withContent = false)
        {
            if (aDto == null) return null;

            var result = new AttachedFileInfo();
            LoadProperty(result, AttachedFileInfo.IdProperty, aDto.Id);
            LoadProperty(result, AttachedFileInfo.DocIdProperty, aDto.DocumentId);
            LoadProperty(result, AttachedFileInfo.FileNameProperty, aDto.FileName);
            LoadProperty(result, AttachedFileInfo.FileTypeProperty, (Domain.Enums.AttachedFileType)aDto.FileType);
            LoadProperty(result, AttachedFileInfo.AttachmentTypeProperty, (Domain.Enums.B2WAttachmentType)aDto.AttachmentType);
            if (withContent) LoadProperty(result, AttachedFileInfo.FileDataProperty, aDto.FileData);

            return result;
        }

    }

}
