/*
 * Loads, inserts, updates and deletes document rows for `DocumentLightEdit` objects as a CSLA
 * `ObjectFactory` over `B2PgDbContext`. `Fetch` reads one document together with its report
 * stream, tax payer, subject branch offices and form. It fills a new object through `LoadProperty`
 * and fetches employee, envoy and warrant info through the data portal for signer details.
 * `Update` chooses a path from the object's state flags: `Delete` then `MarkNew`, `InsertObject`
 * then `MarkOld`, or `UpdateObject` then `MarkOld`. `InsertObject` may pick a big-data database or
 * table number before writing the row, then saves the form's list parts once the context is
 * closed.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLight.Edit
{
    using System;
    using System.Data.Entity;
    using Csla.Data.EF6;
    using Csla.Server;
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using Csla;
    using System.Linq;
    using DrasaVex.Domain.DocumentLight.Criteria;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.Warrant.Info;
    using DrasaVex.Domain.DocumentLight.Edit;
    using DrasaVex.Domain.BigData.Command;
    using DrasaVex.Core.Utils;
    using DrasaVex.Domain.BigData.Utils;
    using DrasaVex.Domain.BigData.Criteria;
    using DrasaVex.Domain.Employee.Info;
    using DrasaVex.Domain.Warrant.Criteria;
    using DrasaVex.Domain.Envoy.Criteria;
    using DrasaVex.Domain.Envoy.Info;
    using SubjectTypeEnum = DrasaVex.Domain.Enums.SubjectType;

    public partial class DocumentLightEditFactory : ObjectFactory
    {
        /// <summary>
        /// Returns a new object even when no document has `criteria.DocId`; in that case every
        /// property keeps its default and the object is still marked old.
        /// </summary>
        public DocumentLightEdit Fetch(DocSigningCriteria criteria)
        {
            var result = new DocumentLightEdit();

            // Every method here opens its context through the manager under the same name,
            // "B2PgDbContext", and the context is disposed at the end of the using block.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The `Include` paths load the report stream, tax payer, subject, branch-office
                // children and form with the document, so the navigation reads below need them in
                // memory.
                var docFromDb = ctx.DbContext.B2NDocument
                    .Include(s => s.B2NReportStream.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(s => s.B2NDocForm)
                    .FirstOrDefault(s => s.Id == criteria.DocId);
                if (docFromDb != null)
                {
                    LoadProperty(result, DocumentLightEdit.IdProperty, docFromDb.Id);
                    LoadProperty(result, DocumentLightEdit.DocTypeIdProperty, docFromDb.DocTypeId);
                    LoadProperty(result, DocumentLightEdit.ReportStreamIdProperty, docFromDb.ReportStreamId);                    
                    LoadProperty(result, DocumentLightEdit.TaxPayerSubjectIdProperty, docFromDb.B2NReportStream.B2NTaxPayer.SubjectId);
                    LoadProperty(result, DocumentLightEdit.TaxPayerIdProperty, docFromDb.B2NReportStream.B2NTaxPayer.Id);
                    // `IsBranch` is true when the tax payer's subject has at least one row in its
                    // `B2NBranchOffice_ChildId` collection.
                    LoadProperty(result, DocumentLightEdit.IsBranchProperty, docFromDb.B2NReportStream.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.Any());
                    // A missing form receiver is loaded as 0, and the same 0 is passed to the
                    // warrant lookup further down.
                    LoadProperty(result, DocumentLightEdit.DocFormReceiverProperty, docFromDb.B2NDocForm.DocFormReceiverId ?? 0);
                    // The tax payer type is loaded only when it is present and its text parses as
                    // `TaxPayerTypeEnum`. The parsed value is discarded and the raw database value
                    // is what gets loaded.
                    if (docFromDb.B2NReportStream.B2NTaxPayer.TaxPayerType.HasValue)
                    {
                        TaxPayerTypeEnum taxPayerType;
                        if (Enum.TryParse<TaxPayerTypeEnum>(docFromDb.B2NReportStream.B2NTaxPayer.TaxPayerType.ToString(), out taxPayerType))
                            LoadProperty(result, DocumentLightEdit.TaxPayerTypeProperty, docFromDb.B2NReportStream.B2NTaxPayer.TaxPayerType);
                    }
                    LoadProperty(result, DocumentLightEdit.UnitProperty, docFromDb.Unit);
                    LoadProperty(result, DocumentLightEdit.RegDateProperty, docFromDb.RegDate);
                    // `IsNotChecked` is derived only from `CheckStatus`. Codes 0 and 3 give true,
                    // and these are the same two codes that produce a warning text below.
                    LoadProperty(result, DocumentLightEdit.IsNotCheckedProperty, docFromDb.CheckStatus == 0 || docFromDb.CheckStatus == 3);

                    // `ErrorText` is set only for check status 0 or 3. For any other status the
                    // property keeps its default rather than being cleared.
                    var ss = "";
                    switch (docFromDb.CheckStatus)
	                {
                        case 0:
                            ss = "Внимание! Проверка документа не производилась.";
                            break;
                        case 3:
                            ss = "Внимание! Документ содержит ошибки.";
                            break;
	                }
                    if (!String.IsNullOrWhiteSpace(ss))                        
                        LoadProperty(result, DocumentLightEdit.ErrorTextProperty, ss);
                    
                    LoadProperty(result, DocumentLightEdit.SignExecProperty, docFromDb.B2NDocForm.SignExec);
                    LoadProperty(result, DocumentLightEdit.DocFormNumProperty, docFromDb.B2NDocForm.DocFormNum);
                    // This reads the document's own `B2NTaxPayer` navigation, not the report
                    // stream's tax payer loaded by the `Include` above; the flag is true for any
                    // subject type other than `PrivatePerson`.
                    LoadProperty(result, DocumentLightEdit.IsNotFizikProperty, !(docFromDb.B2NTaxPayer.B2NSubject.Type == (byte)SubjectTypeEnum.PrivatePerson));                        

                    // When the document has none of its four signer flags set, signers are taken
                    // from the report stream defaults and the signing date is the current time.
                    // Otherwise the document's own saved signer choices are used.
                    if (!docFromDb.IsHeadSign && !docFromDb.IsEnvoySign && !docFromDb.IsAccGeneralSign && !docFromDb.IsExecutorSign)
                    {                                   

                        LoadProperty(result, DocumentLightEdit.IsHeadSignProperty, docFromDb.B2NReportStream.IsHeadSign);
                        LoadProperty(result, DocumentLightEdit.HeadSignIdProperty, docFromDb.B2NReportStream.HeadSignId);

                        LoadProperty(result, DocumentLightEdit.IsEnvoySignProperty, docFromDb.B2NReportStream.IsEnvoySign);
                        LoadProperty(result, DocumentLightEdit.EnvoySignIdProperty, docFromDb.B2NReportStream.EnvoySignId);

                        LoadProperty(result, DocumentLightEdit.IsAccGeneralSignProperty, docFromDb.B2NReportStream.IsAccGeneralSign);
                        LoadProperty(result, DocumentLightEdit.AccGeneralSignIdProperty, docFromDb.B2NReportStream.AccGeneralSignId);

                        LoadProperty(result, DocumentLightEdit.IsExecutorSignProperty, docFromDb.B2NReportStream.IsExecutorSign);
                        LoadProperty(result, DocumentLightEdit.ExecutorSignIdProperty, docFromDb.B2NReportStream.ExecutorSignId);

                        LoadProperty(result, DocumentLightEdit.SigningDateProperty, DateTime.Now);

                        // For an accountant-general signer from the stream, the employee is
                        // fetched first. Its `SubjectId` and `Id`, the tax payer's subject, true
                        // and the receiver id then form the warrant criteria. Warrant id and title
                        // are loaded only if a warrant comes back.
                        if (docFromDb.B2NReportStream.IsAccGeneralSign && docFromDb.B2NReportStream.AccGeneralSignId.HasValue)
                        {
                            var accGenInfo = DataPortal.Fetch<EmployeeInfo>(docFromDb.B2NReportStream.AccGeneralSignId.Value);
                            var accGenWarrant = DataPortal.Fetch<WarrantInfo>(new WarrantInfoCriteria(docFromDb.B2NReportStream.B2NTaxPayer.SubjectId,
                                                                                                     accGenInfo.SubjectId,
                                                                                                     true,
                                                                                                     accGenInfo.Id,
                                                                                                     docFromDb.B2NDocForm.DocFormReceiverId ?? 0));
                            if (accGenWarrant != null)
                            {
                                LoadProperty(result, DocumentLightEdit.AccGeneralWarrantIdProperty, accGenWarrant.Id);
                                LoadProperty(result, DocumentLightEdit.AccGeneralWarrantNameProperty, accGenWarrant.TitName);
                            }
                        }

                        // The envoy is looked up by id, and its active warrant id and that
                        // warrant's title are loaded only when the envoy exists and has an active
                        // warrant.
                        if (docFromDb.B2NReportStream.IsEnvoySign && docFromDb.B2NReportStream.EnvoySignId.HasValue)
                        {
                            var envoyInfo = DataPortal.Fetch<EnvoyInfo>(new EnvoyByIdCriteria(docFromDb.B2NReportStream.EnvoySignId.Value));
                            if (envoyInfo != null && envoyInfo.ActiveWarantId.HasValue)
                                {
                                    LoadProperty(result, DocumentLightEdit.EnvoyWarrantIdProperty, envoyInfo.ActiveWarantId);
                                    LoadProperty(result, DocumentLightEdit.EnvoyWarantNameProperty, DataPortal.Fetch<WarrantInfo>(envoyInfo.ActiveWarantId).TitName);
                                }
                        }
                    }
                    else
                    {
                        // Each flag is always loaded, but a signer id is loaded only when its flag
                        // is true, so an unset signer leaves its id at the default.
                        LoadProperty(result, DocumentLightEdit.IsHeadSignProperty, docFromDb.IsHeadSign);
                        if (docFromDb.IsHeadSign)
                        {
                            LoadProperty(result, DocumentLightEdit.HeadSignIdProperty, docFromDb.HeadSignId);
                        }                        

                        LoadProperty(result, DocumentLightEdit.IsEnvoySignProperty, docFromDb.IsEnvoySign);
                        if (docFromDb.IsEnvoySign)
                        {
                            LoadProperty(result, DocumentLightEdit.EnvoySignIdProperty, docFromDb.EnvoySignId);
                            LoadProperty(result, DocumentLightEdit.EnvoyWarrantIdProperty, docFromDb.EnvoyWarrantId);
                            // The envoy warrant id is loaded even when null; the warrant's title
                            // is fetched only when an id is present.
                            if (docFromDb.EnvoyWarrantId.HasValue)
                            {
                                var envoyWarrant = DataPortal.Fetch<WarrantInfo>(docFromDb.EnvoyWarrantId.Value);
                                LoadProperty(result, DocumentLightEdit.EnvoyWarantNameProperty, envoyWarrant.TitName);
                            }
                        }

                        LoadProperty(result, DocumentLightEdit.IsAccGeneralSignProperty, docFromDb.IsAccGeneralSign);
                        if (docFromDb.IsAccGeneralSign)
                        {
                            LoadProperty(result, DocumentLightEdit.AccGeneralSignIdProperty, docFromDb.AccGeneralSignId);
                            LoadProperty(result, DocumentLightEdit.AccGeneralWarrantIdProperty, docFromDb.AccGeneralWarrantId);
                            if (docFromDb.AccGeneralWarrantId.HasValue)
                            {
                                var accGenWarrant = DataPortal.Fetch<WarrantInfo>(docFromDb.AccGeneralWarrantId.Value);
                                LoadProperty(result, DocumentLightEdit.AccGeneralWarrantNameProperty, accGenWarrant.TitName);
                            }
                        }

                        LoadProperty(result, DocumentLightEdit.IsExecutorSignProperty, docFromDb.IsExecutorSign);
                        if (docFromDb.IsExecutorSign)
                            LoadProperty(result, DocumentLightEdit.ExecutorSignIdProperty, docFromDb.ExecutorSignId);

                        // A document with saved signers but no stored signing date gets the
                        // current time.
                        LoadProperty(result, DocumentLightEdit.SigningDateProperty, docFromDb.SigningDate ?? DateTime.Now);                        
                    }
                    
                    // The three status codes are loaded on both branches, after the signer data.
                    LoadProperty(result, DocumentLightEdit.CalcStatusProperty, docFromDb.CalcStatus);                
                    LoadProperty(result, DocumentLightEdit.CheckStatusProperty, docFromDb.CheckStatus);                
                    LoadProperty(result, DocumentLightEdit.XsdCheckStatusProperty, docFromDb.XsdCheckStatus);                
                }
                // Marking old here also applies to the empty object returned for a missing
                // document. If such an object later becomes dirty, `Update` would send it to
                // `UpdateObject`, which finds no row and changes nothing.
                MarkOld(result);
                return result;
            }
        }

        [Csla.RunLocal]
        public DocumentLightEdit Update(DocumentLightEdit obj)
        {
            // Deletion is checked first, so an object that is both new and deleted is returned
            // without touching the database. Neither new nor dirty means it is returned unchanged.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // `BypassPropertyChecks` suppresses CSLA authorization and rule checks while
                    // the object's properties are read; `MarkNew` afterwards lets the same object
                    // be inserted again.
                    using (BypassPropertyChecks(obj))
                        Delete(obj.Id);
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                // After a successful insert the object is marked old, so its next save goes
                // through the update path.
                using (BypassPropertyChecks(obj))
                    InsertObject(obj); //insert
                MarkOld(obj);

            }  else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                    this.UpdateObject(obj); //update
                MarkOld(obj);
            }
            return obj;
        }

        /// <summary>
        /// Copies the editable fields onto the stored row with that id. If no row exists, nothing
        /// is changed, but `SaveChanges` still runs with no pending changes.
        /// </summary>
        private void UpdateObject(DocumentLightEdit documentLightEdit)
        {
            using (var ctxManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var DocDB = ctxManager.DbContext.B2NDocument
                 .FirstOrDefault(f => f.Id == documentLightEdit.Id);

                if (DocDB != null)
                {
                    // Status and unit are cast to the column types `short` and `byte` before
                    // assignment.
                    DocDB.Status = (short)documentLightEdit.Status;
                    DocDB.IsHeadSign = documentLightEdit.IsHeadSign;
                    // Each signer id is written as null whenever its flag is off, even if the
                    // object still holds an id. For example, `IsHeadSign` false stores null in
                    // `HeadSignId`.
                    DocDB.HeadSignId = (documentLightEdit.IsHeadSign) ? documentLightEdit.HeadSignId : null;

                    DocDB.IsAccGeneralSign = documentLightEdit.IsAccGeneralSign;
                    DocDB.AccGeneralSignId = (documentLightEdit.IsAccGeneralSign) ? documentLightEdit.AccGeneralSignId : null;

                    DocDB.IsEnvoySign = documentLightEdit.IsEnvoySign;
                    DocDB.EnvoySignId = (documentLightEdit.IsEnvoySign) ? documentLightEdit.EnvoySignId : null;

                    DocDB.IsExecutorSign = documentLightEdit.IsExecutorSign;
                    DocDB.ExecutorSignId = (documentLightEdit.IsExecutorSign) ? documentLightEdit.ExecutorSignId : null;
                    
                    // Warrant ids follow their signer's flag the same way, so turning off the
                    // envoy signer clears both `EnvoySignId` and `EnvoyWarrantId`.
                    DocDB.AccGeneralWarrantId = (documentLightEdit.IsAccGeneralSign) ? documentLightEdit.AccGeneralWarrantId : null;                   
                    DocDB.EnvoyWarrantId = (documentLightEdit.IsEnvoySign) ? documentLightEdit.EnvoyWarrantId : null;

                    DocDB.SigningDate = documentLightEdit.SigningDate;
                    DocDB.Unit = (byte)documentLightEdit.Unit;
                    DocDB.RegDate = documentLightEdit.RegDate;
                    // `IsChecked` is stored as the inverse of `IsNotChecked`, while `Fetch`
                    // recomputes `IsNotChecked` from the `CheckStatus` written two lines below.
                    DocDB.IsChecked = !documentLightEdit.IsNotChecked;
                    DocDB.CalcStatus = (short)documentLightEdit.CalcStatus;
                    DocDB.CheckStatus = (short)documentLightEdit.CheckStatus;
                    DocDB.XsdCheckStatus = (short)documentLightEdit.XsdCheckStatus;                    
                }
                   
                ctxManager.DbContext.SaveChanges();
            }         
        }
                       
        /// <summary>
        /// Inserts a new document row, plus an optional doc-circle row. When the form counts as big
        /// data, the form's list parts are also saved through a separate command.
        /// </summary>
        private void InsertObject(DocumentLightEdit documentLightEdit)
        {
            string listPart = "";
            string dbNo = "";
            string tableNo = "";

            using (var ctxManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // `listPart` is the form number of the document's form, or null if no form has
                // that `DocFormId`; the same value drives both big-data checks.
                listPart = ctxManager.DbContext.B2NDocForm
                    .Where(f => f.Id == documentLightEdit.DocFormId)
                    .Select(f => f.DocFormNum)
                    .FirstOrDefault();

                // For a big-data form the current work mode decides the storage location.
                // `DataBase` fills `dbNo` and `Table` fills `tableNo`, and any other mode leaves
                // both empty.
                if (TemplateUtils.IsBigData(listPart))
                {
                    switch (RefreshWorkModeCommand.Execute())
                    {
                        case BigDataDbType.DataBase:
                            dbNo = DataBaseBigDataCommand.Execute();
                            break;
                        case BigDataDbType.Table:
                            tableNo = TableBigDataCommand.Execute();
                            break;
                    }
                }

                // The three status columns always start as `NotChecked`, whatever the object
                // holds, and `DocVersion` is stamped with the current time.
                var documentDb = new B2NDocument
                                 {
                                     Id = documentLightEdit.Id,
                                     DocTypeId = documentLightEdit.DocTypeId,
                                     CorrectionNumber = documentLightEdit.CorrectionNo,
                                     AccGeneralSignId = documentLightEdit.AccGeneralSignId,
                                     AccGeneralWarrantId = documentLightEdit.AccGeneralWarrantId,
                                     CalcStatus = (short)enumTemplateCheckStatus.NotChecked,
                                     CheckStatus = (short)enumTemplateCheckStatus.NotChecked,
                                     XsdCheckStatus = (short)enumTemplateCheckStatus.NotChecked,
                                     DbNo = dbNo,
                                     TableNo = tableNo,
                                     DocFormId = documentLightEdit.DocFormId,
                                     DocNumber = documentLightEdit.DocNumber,
                                     DocNumberB2W = documentLightEdit.DocNumberB2W,
                                     EnvoySignId = documentLightEdit.EnvoySignId,
                                     EnvoyWarrantId = documentLightEdit.EnvoyWarrantId,
                                     ExecutorSignId = documentLightEdit.ExecutorSignId,
                                     HeadSignId = documentLightEdit.HeadSignId,
                                     InstanceNumber = documentLightEdit.InstanceNo,
                                     IsAccGeneralSign = documentLightEdit.IsAccGeneralSign,                                     
                                     IsEnvoySign = documentLightEdit.IsEnvoySign,
                                     IsExecutorSign = documentLightEdit.IsExecutorSign,
                                     IsHeadSign = documentLightEdit.IsHeadSign,
                                     RegDate = documentLightEdit.RegDate,
                                     ReportPeriodId = documentLightEdit.ReportPeriodId,
                                     ReportStreamId = documentLightEdit.ReportStreamId,
                                     SigningDate = documentLightEdit.SigningDate,
                                     Status = (short)documentLightEdit.Status,
                                     TaxPayerId = documentLightEdit.TaxPayerId,
                                     Unit = (byte)documentLightEdit.Unit,
                                     ObsoleteFormNotify = false,
                                     KonStatus = documentLightEdit.KonStatus,
                                     KondcGuid = documentLightEdit.KonDcGuid,
                                     FssStatus = documentLightEdit.FssStatus,
                                     DocNote = documentLightEdit.Notes,
                                     DocVersion = DateTime.Now
                                 };

                // The document row and the doc-circle row below are added to the same context and
                // written together by one `SaveChanges`.
                ctxManager.DbContext.B2NDocument.Add(documentDb);

                // A doc-circle row is created only when the object carries one, and it gets a
                // fresh Guid as its own key.
                if (documentLightEdit.DocCircle != null)
                {                    
                    var docCircle = new B2NFssDocCircles                    
                    {
                        Id = Guid.NewGuid(),
                        DocId = documentLightEdit.Id,
                        ServerAddress = documentLightEdit.DocCircle.ServerAddress,
                        SrvFileId = documentLightEdit.DocCircle.SrvFileId
                    };

                    // A send date is copied only when its year is after 1900, so a default
                    // `DateTime`, with year 1, leaves the column unset.
                    if (documentLightEdit.DocCircle.SendDate.Year > 1900)
                        docCircle.SendDate = documentLightEdit.DocCircle.SendDate;

                    ctxManager.DbContext.B2NFssDocCircles.Add(docCircle);
                }                

                // This save commits the document and its circle before the big-data step, so a
                // failure in that step leaves the document row already stored.
                ctxManager.DbContext.SaveChanges();                              
            }

            // Runs after the context is disposed. It passes the new id, the chosen database and
            // table numbers, which may be empty, and the parts parsed from the form number.
            if (TemplateUtils.IsBigData(listPart))
                SaveListPartBigDataCommand.Execute(documentLightEdit.Id, dbNo, tableNo, PartList.GetPartList(listPart));
        }

        /// <summary>Deletes the document, as DeleteDocumentCommand does.</summary>
        private void Delete(Guid id)
        {
            // The id is passed as the default `Guid` string, 32 hex digits in hyphenated groups.
            DrasaVex.Domain.Document.Command.DeleteDocumentCommand.Execute(id.ToString());
        }
    }
}
