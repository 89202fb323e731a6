/*
 * Loads, saves and creates the signing data of a document as a Csla editable object. Fetch reads
 * one document row with its report stream, taxpayer and form through an Entity Framework context,
 * copies values in with LoadProperty, and pulls employee, envoy and warrant details through
 * DataPortal. Update picks a path from the object's Csla state: an existing deleted object goes to
 * Delete, a new one to InsertObject, and a dirty one to UpdateObject. InsertObject adds entities
 * and saves them, then records big-data parts for qualifying forms. UpdateObject calls the
 * UpdateDocument stored procedure inside a transaction; all database work uses the
 * "B2SqlDbContext" manager name.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.BigData.Utils;
using DrasaVex.Domain.DocumentLight.Criteria;
using DrasaVex.Domain.DocumentLight.Edit;
using DrasaVex.Domain.Enums;
using CalcStatusEnum = DrasaVex.Domain.Enums.enumTemplateCheckStatus;
using CheckStatusEnum = DrasaVex.Domain.Enums.enumTemplateCheckStatus;
using XsdCheckStatusEnum = DrasaVex.Domain.Enums.enumTemplateCheckStatus;
using DrasaVex.Domain.Envoy.Criteria;
using DrasaVex.Domain.Envoy.Info;
using DrasaVex.Domain.Employee.Info;
using DrasaVex.Domain.Warrant.Criteria;
using DrasaVex.Domain.Warrant.Info;
using DrasaVex.Server.Solver;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Edit
{
  /// <summary>
  /// Фабрика редактирования документа основных сведений
  /// </summary>
  public partial class DocumentLightEditFactory : ObjectFactory
  {

    /// <summary>
    /// Builds the edit object for criteria.DocId. LoadProperty is used throughout so that values go
    /// in without running business rules or marking the object dirty. MarkOld at the end lets
    /// Update treat the result as an existing row.
    /// </summary>
    public DocumentLightEdit Fetch(DocSigningCriteria criteria)
    {
      DocumentLightEdit tempDocumentLightEdit = new DocumentLightEdit();
      B2NDocument b2NDocument;
      using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // The Include paths eagerly load the report stream's taxpayer, its subject's branch-office
        // children and the document form. The following lines read all of these and assume a
        // matching row exists.
        b2NDocument = (from s in ctx.DbContext.B2NDocument
                       .Include(s => s.B2NReportStream.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId)
                       .Include(s => s.B2NDocForm)
          where s.Id == criteria.DocId
          select s
          ).FirstOrDefault();
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IdProperty, b2NDocument.Id);
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.DocTypeIdProperty, b2NDocument.DocTypeId);
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.ReportStreamIdProperty, b2NDocument.ReportStreamId);
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.TaxPayerSubjectIdProperty, b2NDocument.B2NReportStream.B2NTaxPayer.SubjectId);
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.TaxPayerIdProperty, b2NDocument.B2NReportStream.B2NTaxPayer.Id);
        // IsBranch is true when the subject has at least one B2NBranchOffice_ChildId record, so
        // one child row is enough.
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsBranchProperty, b2NDocument.B2NReportStream.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.Any());
        // A missing receiver id is loaded as 0. The same 0 fallback is sent in the warrant
        // criteria further down.
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.DocFormReceiverProperty,
          (int) (b2NDocument.B2NDocForm.DocFormReceiverId ?? 0));
        if (b2NDocument.B2NReportStream.B2NTaxPayer.TaxPayerType.HasValue)
        {
          TaxPayerTypeEnum taxPayerType;
          // TaxPayerType is loaded only when its text form is accepted by Enum.TryParse for
          // TaxPayerTypeEnum. Otherwise the property keeps its default.
          if (Enum.TryParse(b2NDocument.B2NReportStream.B2NTaxPayer.TaxPayerType.ToString(), out taxPayerType))
            LoadProperty(tempDocumentLightEdit, DocumentLightEdit.TaxPayerTypeProperty,
              b2NDocument.B2NReportStream.B2NTaxPayer.TaxPayerType);
        }
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.UnitProperty, b2NDocument.Unit);
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.RegDateProperty, b2NDocument.RegDate);
        // IsNotChecked is true for CheckStatus 0 or 3, the same two codes that produce a warning
        // text below. Update later sends its inverse as @IS_VERIFIED.
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsNotCheckedProperty,
          b2NDocument.CheckStatus == 0 || b2NDocument.CheckStatus == 3);

        // Any other CheckStatus leaves errorText empty, so ErrorText is not loaded and keeps its
        // default.
        var errorText = "";
        switch (b2NDocument.CheckStatus)
        {
          case 0:
            errorText = "Внимание! Проверка документа не производилась.";
            break;
          case 3:
            errorText = "Внимание! Документ содержит ошибки.";
            break;
        }
        if (!string.IsNullOrWhiteSpace(errorText))
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.ErrorTextProperty, errorText);

        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.SignExecProperty, b2NDocument.B2NDocForm.SignExec);
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.DocFormNumProperty, b2NDocument.B2NDocForm.DocFormNum);
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsNotFizikProperty,
          b2NDocument.B2NTaxPayer.B2NSubject.Type != 0);
        //  Если документ новый - берём значения из отчётного потока
        if (!b2NDocument.IsHeadSign && !b2NDocument.IsEnvoySign
            && !b2NDocument.IsAccGeneralSign && !b2NDocument.IsExecutorSign)
        {
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsHeadSignProperty,
            b2NDocument.B2NReportStream.IsHeadSign);
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.HeadSignIdProperty,
            b2NDocument.B2NReportStream.HeadSignId);
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsEnvoySignProperty,
            b2NDocument.B2NReportStream.IsEnvoySign);
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.EnvoySignIdProperty,
            b2NDocument.B2NReportStream.EnvoySignId);
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsAccGeneralSignProperty,
            b2NDocument.B2NReportStream.IsAccGeneralSign);
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.AccGeneralSignIdProperty,
            b2NDocument.B2NReportStream.AccGeneralSignId);
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsExecutorSignProperty,
            b2NDocument.B2NReportStream.IsExecutorSign);
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.ExecutorSignIdProperty,
            b2NDocument.B2NReportStream.ExecutorSignId);
          // The signing date is always the current moment here, because a document with no signers
          // stored has no signing date of its own to use.
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.SigningDateProperty,
            (DateTime?)DateTime.Now);
          //  Если не заполнено Лицо, принявшее вид отчётности
          if (b2NDocument.B2NReportStream.IsAccGeneralSign)
          {
            if (b2NDocument.B2NReportStream.AccGeneralSignId != null)
            {
              // The employee is fetched only to get its SubjectId and Id. Together with the
              // taxpayer's subject and the form receiver, these select the signer's warrant.
              var ai = DataPortal.Fetch<EmployeeInfo>(b2NDocument.B2NReportStream.AccGeneralSignId.Value);
              var signerNameWarrant = DataPortal.Fetch<WarrantInfo>(
                new WarrantInfoCriteria(b2NDocument.B2NReportStream.B2NTaxPayer.SubjectId, ai.SubjectId, true, ai.Id,
                  b2NDocument.B2NDocForm.DocFormReceiverId ?? 0));

              // When no warrant is found, both warrant properties are left at their defaults.
              if (signerNameWarrant != null)
              {
                LoadProperty(tempDocumentLightEdit, DocumentLightEdit.AccGeneralWarrantIdProperty,
                  signerNameWarrant.Id);
                LoadProperty(tempDocumentLightEdit, DocumentLightEdit.AccGeneralWarrantNameProperty,
                  signerNameWarrant.TitName);
              }
            }
          }
          //  Если не заполнено Лицо, уполномоченное на подписание
          if (b2NDocument.B2NReportStream.IsEnvoySign)
          {
            if (b2NDocument.B2NReportStream.EnvoySignId != null)
            {
              // The envoy's active warrant, when present, supplies both the warrant id and its
              // title. The title needs a second fetch by that id.
              EnvoyInfo envoyInfo = DataPortal.Fetch<EnvoyInfo>(
                new EnvoyByIdCriteria(b2NDocument.B2NReportStream.EnvoySignId.Value));
              if (envoyInfo != null)
                if (envoyInfo.ActiveWarantId != null)
                {
                  LoadProperty(tempDocumentLightEdit, DocumentLightEdit.EnvoyWarrantIdProperty,
                    envoyInfo.ActiveWarantId);
                  LoadProperty(tempDocumentLightEdit, DocumentLightEdit.EnvoyWarantNameProperty,
                    DataPortal.Fetch<WarrantInfo>(envoyInfo.ActiveWarantId).TitName);
                }
            }
          }
        }
        else
        {
          //  Иначе - из документа
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsHeadSignProperty, b2NDocument.IsHeadSign);
          // Each signer id is loaded only when its flag is set. This matches UpdateObject, which
          // sends NULL for any id whose flag is off.
          if (b2NDocument.IsHeadSign) LoadProperty(tempDocumentLightEdit, DocumentLightEdit.HeadSignIdProperty, b2NDocument.HeadSignId);

          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsEnvoySignProperty, b2NDocument.IsEnvoySign);
          if (b2NDocument.IsEnvoySign)
          {
            LoadProperty(tempDocumentLightEdit, DocumentLightEdit.EnvoySignIdProperty, b2NDocument.EnvoySignId);
            // The warrant id is copied even when null. The title lookup below runs only for a
            // non-null id.
            LoadProperty(tempDocumentLightEdit, DocumentLightEdit.EnvoyWarrantIdProperty, b2NDocument.EnvoyWarrantId);
            if (b2NDocument.EnvoyWarrantId != null)
            {
              var w = DataPortal.Fetch<WarrantInfo>(b2NDocument.EnvoyWarrantId.Value);
              LoadProperty(tempDocumentLightEdit, DocumentLightEdit.EnvoyWarantNameProperty, w.TitName);
            }

          }

          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsAccGeneralSignProperty, b2NDocument.IsAccGeneralSign);
          if (b2NDocument.IsAccGeneralSign)
          {
            LoadProperty(tempDocumentLightEdit, DocumentLightEdit.AccGeneralSignIdProperty, b2NDocument.AccGeneralSignId);
            LoadProperty(tempDocumentLightEdit, DocumentLightEdit.AccGeneralWarrantIdProperty, b2NDocument.AccGeneralWarrantId);
            if (b2NDocument.AccGeneralWarrantId != null)
            {
              var w = DataPortal.Fetch<WarrantInfo>(b2NDocument.AccGeneralWarrantId.Value);
              LoadProperty(tempDocumentLightEdit, DocumentLightEdit.AccGeneralWarrantNameProperty, w.TitName);
            }
          }

          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.IsExecutorSignProperty, b2NDocument.IsExecutorSign);
          if (b2NDocument.IsExecutorSign)
          {
            LoadProperty(tempDocumentLightEdit, DocumentLightEdit.ExecutorSignIdProperty, b2NDocument.ExecutorSignId);
          }

          // A stored signing date wins. A document with signers but no date gets the current time,
          // e.g. SigningDate null gives DateTime.Now.
          LoadProperty(tempDocumentLightEdit, DocumentLightEdit.SigningDateProperty,
            (DateTime?)(b2NDocument.SigningDate ?? DateTime.Now));
        }

        // The three status codes are loaded unchanged, so that UpdateObject can write them back as
        // they were read.
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.CalcStatusProperty, b2NDocument.CalcStatus);
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.CheckStatusProperty, b2NDocument.CheckStatus);
        LoadProperty(tempDocumentLightEdit, DocumentLightEdit.XsdCheckStatusProperty, b2NDocument.XsdCheckStatus);
      }

      MarkOld(tempDocumentLightEdit);
      return tempDocumentLightEdit;
    }

    /// <summary>
    /// RunLocal makes the Csla data portal run this method in the calling process instead of
    /// routing it to a remote server.
    /// </summary>
    [RunLocal]
    public DocumentLightEdit Update(DocumentLightEdit obj)
    {
      // Csla state picks exactly one branch: deleted first, then new, then dirty. A clean,
      // existing object falls through and is returned untouched.
      if (obj.IsDeleted)
      {
        //  Ничего не делаем, если объект был вновь создан, и сразу удалён.
        if (!obj.IsNew)
        {
          // BypassPropertyChecks lets the save code read properties without authorization and rule
          // checks. It is disposed right after the database call.
          using (BypassPropertyChecks(obj))
          {
            Delete(obj.Id);
          }
          //  Помечаем объект как новый, чтобы предотвратить
          //  его удаление из List<T>
          MarkNew(obj);
        }
      }
      else if (obj.IsNew)
      {
        using (BypassPropertyChecks(obj))
        {
          InsertObject(obj);
        }
        // MarkOld clears the new and dirty flags, so a second Update on the same object takes the
        // dirty branch only after further edits.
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

    /// <summary>
    /// Writes the edited fields through the UpdateDocument stored procedure. The command is
    /// enlisted in the manager's transaction, and Commit runs only after ExecuteNonQuery returns,
    /// so an exception leaves nothing committed.
    /// </summary>
    private void UpdateObject(DocumentLightEdit obj)
    {
      using (var mgr = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
      using (SqlCommand command = new SqlCommand("UpdateDocument", mgr.Connection))
      {
        command.CommandType = System.Data.CommandType.StoredProcedure;
        command.Transaction = mgr.Transaction;
        var documentId =
          new SqlParameter();
        {
          documentId.ParameterName = "@ID";
          documentId.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
          documentId.Direction = System.Data.ParameterDirection.Input;
          documentId.Value = obj.Id;
        }
        var status =
          new SqlParameter();
        {
          status.ParameterName = "@STATUS";
          status.SqlDbType = System.Data.SqlDbType.SmallInt;
          status.Direction = System.Data.ParameterDirection.Input;
          status.Value = obj.Status;
          status.Precision = 5;
          status.Scale = 0;
        }
        var isHeadSign =
          new SqlParameter();
        {
          isHeadSign.ParameterName = "@IS_HEAD_SIGN";
          isHeadSign.SqlDbType = System.Data.SqlDbType.Bit;
          isHeadSign.Direction = System.Data.ParameterDirection.Input;
          isHeadSign.Value = obj.IsHeadSign;
        }
        var headSignId =
          new SqlParameter();
        {
          headSignId.ParameterName = "@HEAD_SIGN_ID";
          headSignId.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
          headSignId.Direction = System.Data.ParameterDirection.Input;
          headSignId.Value = obj.HeadSignId.GetValueOrDefault();
          // A signer id is sent as NULL when it is missing or when its flag is off. For example,
          // IsHeadSign false with HeadSignId set still writes NULL. The envoy, accountant and
          // executor ids below follow the same rule.
          if (obj.HeadSignId == null || !obj.IsHeadSign)
            headSignId.Value = System.DBNull.Value;
        }
        var isEnvoySign =
          new SqlParameter();
        {
          isEnvoySign.ParameterName = "@IS_ENVOY_SIGN";
          isEnvoySign.SqlDbType = System.Data.SqlDbType.Bit;
          isEnvoySign.Direction = System.Data.ParameterDirection.Input;
          isEnvoySign.Value = obj.IsEnvoySign;
        }
        var envoySignId =
          new SqlParameter();
        {
          envoySignId.ParameterName = "@ENVOY_SIGN_ID";
          envoySignId.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
          envoySignId.Direction = System.Data.ParameterDirection.Input;
          envoySignId.Value = obj.EnvoySignId.GetValueOrDefault();
          if (obj.EnvoySignId == null || !obj.IsEnvoySign)
            envoySignId.Value = System.DBNull.Value;
        }
        var isAccGeneralSign =
          new SqlParameter();
        {
          isAccGeneralSign.ParameterName = "@IS_ACC_GENERAL_SIGN";
          isAccGeneralSign.SqlDbType = System.Data.SqlDbType.Bit;
          isAccGeneralSign.Direction = System.Data.ParameterDirection.Input;
          isAccGeneralSign.Value = obj.IsAccGeneralSign;
        }
        var accGeneralSignId =
          new SqlParameter();
        {
          accGeneralSignId.ParameterName = "@ACC_GENERAL_SIGN_ID";
          accGeneralSignId.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
          accGeneralSignId.Direction = System.Data.ParameterDirection.Input;
          accGeneralSignId.Value = obj.AccGeneralSignId.GetValueOrDefault();
          if (obj.AccGeneralSignId == null || !obj.IsAccGeneralSign)
            accGeneralSignId.Value = System.DBNull.Value;
        }
        var isExecutorSign =
          new SqlParameter();
        {
          isExecutorSign.ParameterName = "@IS_EXECUTOR_SIGN";
          isExecutorSign.SqlDbType = System.Data.SqlDbType.Bit;
          isExecutorSign.Direction = System.Data.ParameterDirection.Input;
          isExecutorSign.Value = obj.IsExecutorSign;
        }
        var executorSignId =
          new SqlParameter();
        {
          executorSignId.ParameterName = "@EXECUTOR_SIGN_ID";
          executorSignId.SqlDbType = System.Data.SqlDbType.UniqueIdentifier;
          executorSignId.Direction = System.Data.ParameterDirection.Input;
          executorSignId.Value = obj.ExecutorSignId.GetValueOrDefault();
          if (obj.ExecutorSignId == null || !obj.IsExecutorSign)
            executorSignId.Value = System.DBNull.Value;
        }
        var signingDateProperty =
          new SqlParameter();
        {
          signingDateProperty.ParameterName = "@SIGNING_DATE";
          signingDateProperty.SqlDbType = System.Data.SqlDbType.Date;
          signingDateProperty.Direction = System.Data.ParameterDirection.Input;
          signingDateProperty.Value = obj.SigningDate.GetValueOrDefault();
          // A null SigningDate becomes DBNull. Otherwise the date is sent with SqlDbType.Date,
          // which keeps only the day part.
          if (obj.SigningDate == null)
            signingDateProperty.Value = System.DBNull.Value;
          else
            signingDateProperty.Value = obj.SigningDate.Value;
        }
        var unitProperty =
          new SqlParameter();
        {
          unitProperty.ParameterName = "@UNIT";
          unitProperty.SqlDbType = System.Data.SqlDbType.TinyInt;
          unitProperty.Direction = System.Data.ParameterDirection.Input;
          // Unit is sent as TinyInt, so its value must fit 0–255 for the database to accept it.
          unitProperty.Value = obj.Unit;
        }
        var regDateProperty =
          new SqlParameter();
        {
          regDateProperty.ParameterName = "@REG_DATE";
          regDateProperty.SqlDbType = System.Data.SqlDbType.Date;
          regDateProperty.Direction = System.Data.ParameterDirection.Input;
          regDateProperty.Value = obj.RegDate.GetValueOrDefault();
          // RegDate follows the same null-to-DBNull rule as the signing date. A non-null value is
          // the one already set from GetValueOrDefault.
          if (obj.RegDate == null)
            regDateProperty.Value = System.DBNull.Value;
        }

        command.Parameters.AddRange(new SqlParameter[]
        {
          documentId,
          status,
          isHeadSign,
          headSignId,
          isEnvoySign,
          envoySignId,
          isAccGeneralSign,
          accGeneralSignId,
          isExecutorSign,
          executorSignId,
          signingDateProperty,
          unitProperty,
          regDateProperty,

        });
        // @IS_VERIFIED is the inverse of IsNotChecked. A document loaded with CheckStatus 0 or 3
        // is therefore written as not verified unless the flag was changed.
        command.Parameters.Add("@IS_VERIFIED", SqlDbType.Bit).Value = !obj.IsNotChecked;

        var accGeneralWarId =
          new SqlParameter
          {
            ParameterName = "@ACC_GENERAL_WAR_ID",
            SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
            Direction = System.Data.ParameterDirection.Input,
            Value = obj.AccGeneralWarrantId.GetValueOrDefault()
          };
        // Warrant ids are sent as NULL only when they are null. Unlike the signer ids, they do not
        // depend on the sign flags.
        if (obj.AccGeneralWarrantId == null)
          accGeneralWarId.Value = System.DBNull.Value;
        command.Parameters.Add(accGeneralWarId);

        var envoyWarId =
          new SqlParameter
          {
            ParameterName = "@ENVOY_WAR_ID",
            SqlDbType = System.Data.SqlDbType.UniqueIdentifier,
            Direction = System.Data.ParameterDirection.Input,
            Value = obj.EnvoyWarrantId.GetValueOrDefault()
          };
        if (obj.EnvoyWarrantId == null)
          envoyWarId.Value = System.DBNull.Value;
        command.Parameters.Add(envoyWarId);

        // The three status codes go back as TinyInt. On a fetched object they are the values read
        // in Fetch.
        command.Parameters.Add("@CALC_STATUS", SqlDbType.TinyInt).Value = obj.CalcStatus;
        command.Parameters.Add("@CHECK_STATUS", SqlDbType.TinyInt).Value = obj.CheckStatus;
        command.Parameters.Add("@XSD_CHECK_STATUS", SqlDbType.TinyInt).Value = obj.XsdCheckStatus;

        command.ExecuteNonQuery();
        mgr.Commit();
      }
    }

    /// <summary>
    /// Creates the document row and an optional doc-circle row in one SaveChanges call. For
    /// big-data forms it first reserves a database or table number, and afterwards records the
    /// form's parts against the new document.
    /// </summary>
    private void InsertObject(DocumentLightEdit documentLightEdit)
    {
      // These start empty. For a form that is not big-data, DbNo and TableNo are stored as empty
      // strings.
      var docFormNum = "";
      var newBdNo = "";
      var newTableNo = "";
      using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
      {
        // The form number is read from B2NDocForm by DocFormId. It decides big-data handling both
        // before and after the insert.
        docFormNum = ctx.DbContext.B2NDocForm.Where(f => f.Id == documentLightEdit.DocFormId)
          .Select(f => f.DocFormNum).FirstOrDefault();

        if (TemplateUtils.IsBigData(docFormNum))
        {
          var workmode = RefreshWorkModeCommand.Execute();
          // The current work mode picks the allocation. In BigData_BDNO mode a database number is
          // allocated and TableNo stays empty; in any other mode a table number is allocated and
          // DbNo stays empty.
          if (workmode == BigDataDbType.BigData_BDNO)
            newBdNo = DataBaseBigDataCommand.Execute();
          else
            newTableNo = TableBigDataCommand.Execute(null, null);
        }
        // The object's own status values are ignored here. A new document always starts as
        // FlkUnknownStatus for calculation and FlkNotControlled for both checks.
        var newDoc = new B2NDocument
        {
          Id = documentLightEdit.Id,
          DocTypeId = documentLightEdit.DocTypeId,
          CorrectionNumber = documentLightEdit.CorrectionNo,
          AccGeneralSignId = documentLightEdit.AccGeneralSignId,
          AccGeneralWarrantId = documentLightEdit.AccGeneralWarrantId,
          CalcStatus = (byte)CalcStatusEnum.FlkUnknownStatus,
          CheckStatus = (byte)CheckStatusEnum.FlkNotControlled,
          XsdCheckStatus = (byte)XsdCheckStatusEnum.FlkNotControlled,
          DbNo = newBdNo,
          TableNo = newTableNo,
          DocFormId = documentLightEdit.DocFormId,
          DocNumber = documentLightEdit.DocNumber,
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
          KonDcGuid = documentLightEdit.KonDcGuid,
          FssStatus = documentLightEdit.FssStatus,
          DocNote = documentLightEdit.Notes
        };
        // DocNumberB2W is assigned only when non-zero, so a 0 on the object leaves the entity's
        // default in place.
        if (documentLightEdit.DocNumberB2W != 0)
        {
          newDoc.DocNumberB2W = documentLightEdit.DocNumberB2W;
        }
        ctx.DbContext.B2NDocument.Add(newDoc);
        // The doc-circle row is linked to the new document by documentLightEdit.Id and gets a
        // fresh Guid of its own.
        if (documentLightEdit.DocCircle != null)
        {
          var docCircle = new B2NFssDocCircles
          {
            Id = Guid.NewGuid(),
            DocId = documentLightEdit.Id,
            ServerAddress = documentLightEdit.DocCircle.ServerAddress,
            SrvFileId = documentLightEdit.DocCircle.SrvFileId
          };
          // SendDate is copied only when its year is after 1900. A default DateTime, year 1, is
          // therefore skipped, and the entity's SendDate stays unset.
          if (documentLightEdit.DocCircle.SendDate.Year > 1900)
            docCircle.SendDate = documentLightEdit.DocCircle.SendDate;

          ctx.DbContext.B2NFssDocCircles.Add(docCircle);
        }
        // One SaveChanges call writes the document and the optional doc-circle together.
        ctx.DbContext.SaveChanges();
      } // using

      // This runs after the context is disposed and the document is saved, using the number chosen
      // above. One of newBdNo or newTableNo is filled and the other is empty.
      if (TemplateUtils.IsBigData(docFormNum))
        SaveListPartBigDataCommand.Execute(documentLightEdit.Id, newBdNo, newTableNo, PartList.GetPartList(docFormNum));
    }
  }
}
