/*
 * Persists and loads FileEdit business objects for CSLA through the B2PgDbContext. Update checks
 * the object's deleted, new and dirty flags, routes to Delete, InsertObject or UpdateObject, and
 * then resets the flags with MarkNew or MarkOld. Each data method gets its context from
 * DbContextManager under the same name, so nested calls share one context. Only the outermost
 * holder, with a RefCount of 1, calls SaveChanges. The two Fetch overloads find a file either by
 * document and type or by id, build a FileEdit through LoadProperty, and return null when no row
 * matches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.File.Criteria;
using DrasaVex.Domain.File.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.File.Edit
{
    using Domain.Enums;
    using System.Data.Entity;

    /// <summary>
    /// ObjectFactory - обеспечивает управление работой с объектом-Root - FileEdit
    /// </summary>
    public class FileEditObjectFactory : ObjectFactory
    {
        /// <summary>
        /// Returns the same instance it was given. An object that is deleted but was never saved,
        /// or one that is neither new nor dirty, passes through with no database access.
        /// </summary>
        public DrasaVex.Domain.File.Edit.FileEdit Update(DrasaVex.Domain.File.Edit.FileEdit obj)
        {
            // если объект помечен как запись на удаление пометим его как -новый-                     
            if (obj.IsDeleted)
            {
                // для несуществующих файлов ничего не делаем
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks switches off authorization and rule checks on property
                    // access, but only for the span of the using block.
                    using (BypassPropertyChecks(obj))
                        Delete(obj);
                    // Once the rows are removed, the object is marked new, which also clears its
                    // deleted flag. Saving it again would therefore insert it rather than update a
                    // row that no longer exists.
                    MarkNew(obj);
                }
            }
            // Если объект -новый- произведем вставку в базу
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                    InsertObject(obj);
                // MarkOld clears the new and dirty flags, so saving it again without changes does
                // nothing.
                MarkOld(obj);
            }
            // Если объект -грязный- произведем обновление в базе
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                    UpdateObject(obj);
                MarkOld(obj);
            }
            return obj;
        }

        private void UpdateObject(DrasaVex.Domain.File.Edit.FileEdit fileEdit)
        {
            // GetManager returns a shared, reference-counted context, so a call made inside an
            // outer manager joins that manager's context.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // When no row has this id, the method changes nothing and saves nothing, and
                // raises no error.
                var file = ctx.DbContext.B2NFile.FirstOrDefault(f => f.Id == fileEdit.Id);
                if (file != null)
                {
                    // Enum values are stored in the row as their integer values.
                    file.FileType = (int)fileEdit.FileType;
                    file.AttachmentType = (int)fileEdit.AttachmentType;
                    file.FileName = fileEdit.FileName;
                    file.DocumentId = fileEdit.DocId;
                    // A null FileData leaves the stored content untouched. An object fetched
                    // without content carries null here, so saving it keeps the existing bytes.
                    if (fileEdit.FileData != null)
                        file.FileData = fileEdit.FileData;
                    file.Modified = fileEdit.ModifiedUtc;
                    file.SubFolder = fileEdit.SubFolder;

                    // Only the outermost holder of the context saves. With a RefCount above 1, the
                    // changes wait for the outer caller's SaveChanges.
                    if (ctx.RefCount == 1)
                        ctx.DbContext.SaveChanges();
                }

            }
        }


        private void InsertObject(DrasaVex.Domain.File.Edit.FileEdit fileEdit)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Unless appending, an insert replaces every file of the same type on the
                // document. For example, if the document already has two files of this type, both
                // rows and their workflow documents are removed, and only the new row remains
                // after the save.
                if (!fileEdit.AppendOnInsert)
                {
                    // Workflow documents are matched by their file's type through the navigation
                    // property. They are queued for removal before the file rows they point to.
                    var wDocumentsToDelete = ctx.DbContext.B2NWorkflowDocument
                        .Include(i => i.B2NFile)
                        .Where(w => w.DocId == fileEdit.DocId
                                 && w.B2NFile.FileType == (int) fileEdit.FileType).ToList();

                    foreach (var item in wDocumentsToDelete)
                        ctx.DbContext.B2NWorkflowDocument.Remove(item);

                    var wfilesToDelete = ctx.DbContext.B2NFile.Where(w => w.DocumentId == fileEdit.DocId
                                                                       && w.FileType == (int) fileEdit.FileType).ToList();

                    foreach (var item in wfilesToDelete)
                        ctx.DbContext.B2NFile.Remove(item);
                }



                // The new row takes the id that is already assigned on the business object.
                ctx.DbContext.B2NFile.Add(new B2NFile
                                          {
                                              Id             = fileEdit.Id
                                            , AttachmentType = (int) fileEdit.AttachmentType
                                            , DocumentId     = fileEdit.DocId
                                            , FileName       = fileEdit.FileName
                                            , FileType       = (int) fileEdit.FileType
                                            , FileData       = fileEdit.FileData
                                            , Modified       = fileEdit.ModifiedUtc
                                            , SubFolder      = fileEdit.SubFolder
                                          });

                // The removals and the insert are committed together by this single SaveChanges,
                // but only when this call owns the context.
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }
        }

        private void Delete(DrasaVex.Domain.File.Edit.FileEdit fileEdit)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Workflow documents that reference this file id are removed together with the
                // file itself.
                var wdocumentsToDelete = ctx.DbContext.B2NWorkflowDocument.Where(w => w.DocFileId == fileEdit.Id).ToList();

                foreach (var item in wdocumentsToDelete)
                    ctx.DbContext.B2NWorkflowDocument.Remove(item);

                // Because Where is used rather than a single-row lookup, an id with no row simply
                // removes nothing instead of failing.
                var filesToDelete = ctx.DbContext.B2NFile.Where(w => w.Id == fileEdit.Id).ToList();

                foreach (var item in filesToDelete)
                    ctx.DbContext.B2NFile.Remove(item);
                    
                if (ctx.RefCount == 1)
                    ctx.DbContext.SaveChanges();
            }
        }

        #region Fetch

        /// <summary>
        /// Получает из критерия данные для точного определения прикреплённого файла: идентификатор документа, тип.
        /// </summary>
        public DrasaVex.Domain.File.Edit.FileEdit Fetch(AttachedFileCriteria criteria)
        {
            // Stays null when no row matches the document and type.
            DrasaVex.Domain.File.Edit.FileEdit result = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var tt = (int)criteria.FileType;

                // WithContent decides whether the FileData content column is read at all.
                if (criteria.WithContent)
                {
                    // здесь получаем информацию о файле со значением содержимого файла
                    var file = ctx.DbContext.B2NFile.FirstOrDefault(f => f.DocumentId == criteria.DocId
                                                                      && f.FileType == tt);
                    if (file != null)
                    {
                        result = FromDtoToEdit(file);
                        MarkOld(result);
                    }
                }
                else
                {
                    // Здесь получаем только информацию о файле, без его содержимого
                    var file = ctx.DbContext.B2NFile.Where(f => f.DocumentId == criteria.DocId
                                                             && f.FileType == tt)
                                                             .Select(f => new {f.Id, f.FileType, f.FileName, f.DocumentId, f.AttachmentType, f.Modified, f.SubFolder}).FirstOrDefault();

                    // The anonymous projection above leaves out FileData, so the resulting
                    // object's FileDataProperty keeps its default value.
                    if (file != null)
                    {
                        // Properties are set with LoadProperty, so no rules run and the object is
                        // not marked dirty. MarkOld then flags it as an existing, clean record.
                        result = new FileEdit();
                        LoadProperty(result, FileEdit.IdProperty, file.Id);
                        LoadProperty(result, FileEdit.FileTypeProperty, (AttachedFileType)file.FileType);
                        LoadProperty(result, FileEdit.AttachmentTypeProperty, (B2WAttachmentType)file.AttachmentType);
                        LoadProperty(result, FileEdit.FileNameProperty, file.FileName);
                        LoadProperty(result, FileEdit.DocIdProperty, file.DocumentId);
                        LoadProperty(result, FileEdit.ModifiedUtcProperty, file.Modified);
                        LoadProperty(result, FileEdit.SubFolderProperty, file.SubFolder);
                        MarkOld(result);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Получает из критерия данные для точного определения прикреплённого файла - идентификатор.
        /// </summary>
        public DrasaVex.Domain.File.Edit.FileEdit Fetch(FileWithContentCriteria criteria)
        {
            DrasaVex.Domain.File.Edit.FileEdit result = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Looks the row up by id and always loads the content.
                var file = ctx.DbContext.B2NFile.FirstOrDefault(f => f.Id == criteria.Id);
                if (file != null)
                {
                    result = FromDtoToEdit(file);
                    MarkOld(result);
                }
            }
            return result;
        }

        /// <summary>
        /// Copies every column, including FileData, and converts the integer type codes back to
        /// AttachedFileType and B2WAttachmentType. Callers must call MarkOld on the result
        /// themselves.
        /// </summary>
        private FileEdit FromDtoToEdit(B2NFile dto)
        {
            var result = new FileEdit();
            LoadProperty(result, FileEdit.IdProperty, dto.Id);
            LoadProperty(result, FileEdit.FileTypeProperty, (AttachedFileType)dto.FileType);
            LoadProperty(result, FileEdit.AttachmentTypeProperty, (B2WAttachmentType)dto.AttachmentType);
            LoadProperty(result, FileEdit.FileNameProperty, dto.FileName);
            LoadProperty(result, FileEdit.DocIdProperty, dto.DocumentId);
            LoadProperty(result, FileEdit.FileDataProperty, dto.FileData);
            LoadProperty(result, FileEdit.ModifiedUtcProperty, dto.Modified);
            LoadProperty(result, FileEdit.SubFolderProperty, dto.SubFolder);

            return result;
        }
        #endregion
    }
}
