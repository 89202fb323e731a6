/*
 * Builds a read-only summary of one document from its database row, or returns null when no row
 * has the given Id. Fetch loads the document row together with its form row, closes the context,
 * and then passes the row to LoadFromDto. LoadFromDto copies the columns into the business
 * object's properties one by one. Status and Unit are stored as integers and converted to enums,
 * and some fields come from the related form row rather than the document.
 */
using System;
using System.Linq;
using System.Data.Entity;

using Csla;
using Csla.Data.EF6;
using Csla.Server;
using Csla.Reflection;

using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Server.Factory.Main.SqlServer.DocumentLight.Info
{
    public class DocumentLightInfoFactory : ObjectFactory
    {
        /// <summary>
        /// Include pulls in the related form in the same query, so the form is already loaded when
        /// LoadFromDto reads it after the context is disposed; FirstOrDefault gives null for an
        /// unknown Id, and that null passes straight through.
        /// </summary>
        [RunLocal]
        public DocumentLightInfo Fetch(Guid aID)
        {
            B2NDocument newDataPortal_FetchResult = null;
            using (var ctx = ServerUtils.GetDbManager())
            {
                newDataPortal_FetchResult = ctx.DbContext.B2NDocument.Include(i => i.B2NDocForm)
                                            .FirstOrDefault(x => x.Id == aID);
            }
            return LoadFromDto(newDataPortal_FetchResult);
        }

        private DocumentLightInfo LoadFromDto(B2NDocument aDto)
        {
            // A missing row yields null rather than an empty object, so callers must check the
            // result.
            if (aDto == null) return null;

            DocumentLightInfo result = new DocumentLightInfo();
            // LoadProperty writes the backing fields directly, so the object's business rules do
            // not run while it is being filled.
            this.LoadProperty(result, DocumentLightInfo.IdProperty, aDto.Id);
            this.LoadProperty(result, DocumentLightInfo.DocFormIdProperty, aDto.DocFormId);
            // The form row is dereferenced without a check, so this assumes every document has a
            // form; a document without one throws here.
            this.LoadProperty(result, DocumentLightInfo.DocFormNameProperty, aDto.B2NDocForm.AltName);
            this.LoadProperty(result, DocumentLightInfo.DocFormNumProperty, aDto.B2NDocForm.DocFormNum);
            this.LoadProperty(result, DocumentLightInfo.PeriodIdProperty, aDto.ReportPeriodId);
            this.LoadProperty(result, DocumentLightInfo.ReportStreamIdProperty, aDto.ReportStreamId);
            // The integer is cast without a range check; a stored value with no matching
            // DocumentStatus member becomes an unnamed enum value instead of causing an error.
            this.LoadProperty(result, DocumentLightInfo.StatusProperty, (DocumentStatus)aDto.Status);
            this.LoadProperty(result, DocumentLightInfo.IsHeadSignProperty, aDto.IsHeadSign);
            this.LoadProperty(result, DocumentLightInfo.HeadSignIdProperty, aDto.HeadSignId);
            this.LoadProperty(result, DocumentLightInfo.IsEnvoySignProperty, aDto.IsEnvoySign);
            this.LoadProperty(result, DocumentLightInfo.EnvoySignIdProperty, aDto.EnvoySignId);
            this.LoadProperty(result, DocumentLightInfo.EnvoyWarrantIdProperty, aDto.EnvoyWarrantId);
            this.LoadProperty(result, DocumentLightInfo.IsAccGeneralSignProperty, aDto.IsAccGeneralSign);
            this.LoadProperty(result, DocumentLightInfo.AccGeneralSignIdProperty, aDto.AccGeneralSignId);
            this.LoadProperty(result, DocumentLightInfo.AccGeneralWarrantIdProperty, aDto.AccGeneralWarrantId);
            this.LoadProperty(result, DocumentLightInfo.IsExecutorSignProperty, aDto.IsExecutorSign);
            this.LoadProperty(result, DocumentLightInfo.ExecutorSignIdProperty, aDto.ExecutorSignId);
            this.LoadProperty(result, DocumentLightInfo.SignDateProperty, aDto.SigningDate);
            this.LoadProperty(result, DocumentLightInfo.CorrectionNumberProperty, aDto.CorrectionNumber);
            this.LoadProperty(result, DocumentLightInfo.InstanceNumberProperty, aDto.InstanceNumber);
            this.LoadProperty(result, DocumentLightInfo.DocNumberProperty, aDto.DocNumber);
            this.LoadProperty(result, DocumentLightInfo.RegDateProperty, aDto.RegDate);
            this.LoadProperty(result, DocumentLightInfo.UnitProperty, (DocumentUnit)aDto.Unit);
            this.LoadProperty(result, DocumentLightInfo.DbNoProperty, aDto.DbNo);
            this.LoadProperty(result, DocumentLightInfo.TbNoProperty, aDto.TableNo);
            this.LoadProperty(result, DocumentLightInfo.DocNoteProperty, aDto.DocNote);
            this.LoadProperty(result, DocumentLightInfo.TaxPayerIdProperty, aDto.TaxPayerId);
            // A form with no receiver maps to 0, so 0 also means "none" to consumers of
            // DocFormReceiver.
            this.LoadProperty(result, DocumentLightInfo.DocFormReceiverProperty, aDto.B2NDocForm.DocFormReceiverId ?? 0);
            
            return result;
        }
    }
}
