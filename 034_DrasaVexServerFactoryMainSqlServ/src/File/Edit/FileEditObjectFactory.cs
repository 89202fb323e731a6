/*
 * Persists and loads file records through CSLA's object factory, mapping the FileEdit business
 * object to the B2NFile table. Update looks at the object's state flags and routes to one of three
 * paths: delete by id through a stored procedure, insert through stored procedures in a SQL
 * transaction, or change the tracked entity through the EF6 context. The two Fetch overloads read
 * through the same EF6 context and return null when no row matches. After each save or load, the
 * object's state flags are reset with MarkOld or MarkNew so that later Update calls take the right
 * path.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.IO;


using Csla.Server;
using Csla;
using Csla.Data;
using Csla.Data.EF6;


using DrasaVex.Domain.File.Edit;
using DrasaVex.Domain.File.Criteria;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.File.Edit
{
    public class FileEditObjectFactory : ObjectFactory
    {
        /// <summary>
        /// Update Operation
        /// </summary>
        /// <param name="obj"></param>
        
        public FileEdit Update(FileEdit obj)
        {
            // Objects that are both deleted and new were never stored, so they fall through and
            // are returned untouched. Objects that are neither new nor dirty are also returned as
            // they are.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj);
                    }
                    // After deletion the object no longer has a row, so it is flagged new and a
                    // later save would insert it again.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                { // this makes all the properties read-write regardless of CanWriteProperty result
                  // for now we want to be able to set values even if we are not authorized
                  // and CanWrite...= false
                    InsertObject(obj);
                }
                // The row now exists, so the object is flagged old and a later save takes the
                // update path instead of inserting again.
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                MarkOld(obj);
            }
            return obj;
        }
        private void UpdateObject(FileEdit fileEdit)
        {
            // The manager is shared by name, so nested callers reuse one context and one change
            // tracker.
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                B2NFile file = ctx.DbContext.B2NFile.FirstOrDefault(f => f.Id == fileEdit.Id);

                // When no row has this id, nothing is written and no error is raised.
                if (file != null)
                {
                    file.FileType = (int)fileEdit.FileType;
                    file.AttachmentType = (int)fileEdit.AttachmentType;
                    file.FileName = fileEdit.FileName;
                    file.DocumentId = fileEdit.DocId;
                    // A null FileData keeps the stored bytes. Objects fetched without content
                    // never have FileData loaded, so saving them does not wipe the content.
                    if (fileEdit.FileData != null)
                        file.FileData = fileEdit.FileData;
                    file.Modified = fileEdit.ModifiedUtc;
                    file.SubFolder = fileEdit.SubFolder;
                    // Changes are saved only by the outermost holder of the shared context
                    // (RefCount 1). Nested users leave saving to that holder.
                    if (ctx.RefCount == 1)
                    {
                        ctx.DbContext.SaveChanges();
                    }
                }
            }

        }
        private void InsertObject(FileEdit fileEdit)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                // Unless appending, every existing file for the same document and file type is
                // removed first, in the same transaction. The insert therefore replaces them.
                if (!fileEdit.AppendOnInsert) 
                {
                    using (SqlCommand cmd = new SqlCommand("DeleteFileByDocAndType", ctx.Connection))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 lets the delete run with no time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Transaction = ctx.Transaction;

                        cmd.Parameters.Add("@DOC_ID", SqlDbType.UniqueIdentifier).Value = fileEdit.DocId;
                        cmd.Parameters.Add("@FILE_TYPE", SqlDbType.Int).Value = (int)fileEdit.FileType;

                        cmd.ExecuteNonQuery();
                    }
                }

                using (SqlCommand cmd = new SqlCommand("CreateFile", ctx.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = ctx.Transaction;

                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = fileEdit.Id;
                    cmd.Parameters.Add("@DOC_ID", SqlDbType.UniqueIdentifier).Value = fileEdit.DocId;
                    // Only the last path segment is stored. For example, a FileName of
                    // "C:\docs\scan.pdf" is written as "scan.pdf".
                    cmd.Parameters.Add("@FILE_NAME", SqlDbType.VarChar, 500).Value = Path.GetFileName(fileEdit.FileName);
                    cmd.Parameters.Add("@FILE_TYPE", SqlDbType.Int).Value = (int)fileEdit.FileType;
                    cmd.Parameters.Add("@ATTACHMENT_TYPE", SqlDbType.Int).Value = (int)fileEdit.AttachmentType;
                    // The parameter size is the exact length of the byte array.
                    cmd.Parameters.Add("@FILE_DATA", SqlDbType.VarBinary, fileEdit.FileData.Length).Value = fileEdit.FileData;
                    // A missing ModifiedUtc is sent as a database NULL instead of a default date.
                    cmd.Parameters.Add("@MODIFIED", SqlDbType.DateTime).Value = (fileEdit.ModifiedUtc.HasValue ? (object)fileEdit.ModifiedUtc.Value : DBNull.Value);
                    cmd.Parameters.Add("@SUB_FOLDER", SqlDbType.VarChar, 500).Value = (fileEdit.SubFolder == null ? DBNull.Value : (object)fileEdit.SubFolder);


                    cmd.ExecuteNonQuery();
                }

                // commit the transaction
                ctx.Commit();

            }
        }

        /// <summary>
        /// Delete operation
        /// </summary>
        /// <param name="fileEdit"></param>
        private void Delete(FileEdit fileEdit)
        {
            // The delete runs in its own named transaction and is committed before Update flags
            // the object as new.
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand cmd = new SqlCommand("DeleteFileById", ctx.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = 0;
                    cmd.Transaction = ctx.Transaction;


                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = fileEdit.Id;

                    cmd.ExecuteNonQuery();
                }
                // commit the transaction
                ctx.Commit();

            }
        }

        /// <summary>
        /// Fetch operation
        /// </summary>
        public FileEdit Fetch(AttachedFileCriteria criteria)
        {
            FileEdit retVal = null;

            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                if (criteria.WithContent)
                {
                    // The whole entity is loaded, binary content included. If several rows share
                    // the document and file type, FirstOrDefault returns one of them, with no
                    // ordering applied.
                    B2NFile file = ctx.DbContext.B2NFile.FirstOrDefault(f => f.DocumentId == criteria.DocId && f.FileType == (int)criteria.FileType);

                    if (file != null)
                    {
                        retVal = FromDtoToEdit(file);
                        MarkOld(retVal);
                    }
                }
                else
                {
                    // Projecting to an anonymous type reads every column except FileData, so the
                    // binary content is never transferred.
                    var obj = ctx.DbContext.B2NFile.
                               Where(f => f.DocumentId == criteria.DocId && f.FileType == (int)criteria.FileType).
                               Select(f => new
                               {
                                   Id = f.Id,
                                   FileType = f.FileType,
                                   AttachmentType = f.AttachmentType,
                                   FileName = f.FileName,
                                   DocumentId = f.DocumentId,
                                   Modified = f.Modified,
                                   SubFolder = f.SubFolder
                               }).
                               FirstOrDefault();

                    if (obj != null)
                    {
                        // LoadProperty sets the values without triggering rules or authorization
                        // checks. FileData is never loaded on this path.
                        retVal = new FileEdit();
                        LoadProperty(retVal, FileEdit.IdProperty, obj.Id);
                        LoadProperty(retVal, FileEdit.FileTypeProperty, (AttachedFileType)obj.FileType);
                        LoadProperty(retVal, FileEdit.AttachmentTypeProperty, (B2WAttachmentType)obj.AttachmentType);
                        LoadProperty(retVal, FileEdit.FileNameProperty, obj.FileName);
                        LoadProperty(retVal, FileEdit.DocIdProperty, obj.DocumentId);
                        LoadProperty(retVal, FileEdit.ModifiedUtcProperty, obj.Modified);
                        LoadProperty(retVal, FileEdit.SubFolderProperty, obj.SubFolder);
                        // A freshly constructed object counts as new. MarkOld makes a later save
                        // update this row instead of inserting a duplicate.
                        MarkOld(retVal);
                    }
                }
            }
            // The result is null when no file matches the document and type.
            return retVal;

        }
        public FileEdit Fetch(FileWithContentCriteria criteria)
        {
            FileEdit retVal = null;

            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // This lookup is by primary key, so at most one row matches. The full content is
                // loaded.
                B2NFile file = ctx.DbContext.B2NFile.FirstOrDefault(f => f.Id == criteria.Id);

                if (file != null)
                {
                    retVal = FromDtoToEdit(file);
                    MarkOld(retVal);
                }
            }
            return retVal;

        }
        /// <summary>
        /// Copies every column of the entity into a new FileEdit without running property checks.
        /// The integer columns are cast back to their enum types.
        /// </summary>
        private FileEdit FromDtoToEdit(B2NFile dto)
        {
            FileEdit retVal = new FileEdit();

            LoadProperty(retVal, FileEdit.IdProperty, dto.Id);
            LoadProperty(retVal, FileEdit.FileTypeProperty, (AttachedFileType)dto.FileType);
            LoadProperty(retVal, FileEdit.AttachmentTypeProperty, (B2WAttachmentType)dto.AttachmentType);
            LoadProperty(retVal, FileEdit.FileNameProperty, dto.FileName);
            LoadProperty(retVal, FileEdit.DocIdProperty, dto.DocumentId);
            LoadProperty(retVal, FileEdit.FileDataProperty, dto.FileData);
            LoadProperty(retVal, FileEdit.ModifiedUtcProperty, dto.Modified);
            LoadProperty(retVal, FileEdit.SubFolderProperty, dto.SubFolder);

            return retVal;
        }

    }
}
