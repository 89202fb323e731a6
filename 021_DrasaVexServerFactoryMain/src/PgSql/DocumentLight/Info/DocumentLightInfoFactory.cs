/*
 * Loads a single lightweight document view by id. Fetch reads one document row together with its
 * document form from the PostgreSQL context. LoadFromDto then copies the scalar columns and three
 * form fields into a new DocumentLightInfo through LoadProperty. An id with no matching row gives
 * null rather than an exception.
 */
using System;
using System.Linq;
using DrasaVex.Domain;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.DocumentLight.Criteria;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.PgSql.DocumentLight.Info
{
    public class DocumentLightInfoFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal is the CSLA attribute that makes the data portal run this method in the calling
        /// process instead of sending the call to an application server.
        /// </summary>
        [RunLocal]
        public DocumentLightInfo Fetch(Guid aID)
        {
            B2NDocument b2nDocument = null;
            
            using (DbContextManager<B2PgDbContext> ctx = ServerUtils.GetDbManager())
            {
                // Include brings B2NDocForm back in the same query, so LoadFromDto can still read
                // the form's AltName, DocFormNum and DocFormReceiverId after the using block has
                // disposed the context. FirstOrDefault leaves b2nDocument null when no row has
                // this id.
                b2nDocument = ctx.DbContext.B2NDocument.Include(i => i.B2NDocForm).FirstOrDefault(x => x.Id == aID);
            }
            return LoadFromDto(b2nDocument);
             
        }

        private DocumentLightInfo LoadFromDto(B2NDocument aDto)
        {
            // A missing document passes null straight back to the caller of Fetch.
            if (aDto == null) return null;

            DocumentLightInfo item = new DocumentLightInfo();
            LoadProperty(item, DocumentLightInfo.IdProperty, aDto.Id);
            LoadProperty(item, DocumentLightInfo.DocFormIdProperty, aDto.DocFormId);

            LoadProperty(item, DocumentLightInfo.DocFormNameProperty, aDto.B2NDocForm.AltName);
            LoadProperty(item, DocumentLightInfo.PeriodIdProperty, aDto.ReportPeriodId);
            LoadProperty(item, DocumentLightInfo.ReportStreamIdProperty, aDto.ReportStreamId);
            // The stored integer is cast straight to DocumentStatus, and no range check is made,
            // so an unlisted number still becomes an enum value.
            LoadProperty(item, DocumentLightInfo.StatusProperty, (DocumentStatus)aDto.Status);
            LoadProperty(item, DocumentLightInfo.IsHeadSignProperty, aDto.IsHeadSign);
            LoadProperty(item, DocumentLightInfo.HeadSignIdProperty, aDto.HeadSignId);
            LoadProperty(item, DocumentLightInfo.IsEnvoySignProperty, aDto.IsEnvoySign);
            LoadProperty(item, DocumentLightInfo.EnvoySignIdProperty, aDto.EnvoySignId);
            LoadProperty(item, DocumentLightInfo.EnvoyWarrantIdProperty, aDto.EnvoyWarrantId);
            LoadProperty(item, DocumentLightInfo.IsAccGeneralSignProperty, aDto.IsAccGeneralSign);
            LoadProperty(item, DocumentLightInfo.AccGeneralSignIdProperty, aDto.AccGeneralSignId);
            LoadProperty(item, DocumentLightInfo.AccGeneralWarrantIdProperty, aDto.AccGeneralWarrantId);
            LoadProperty(item, DocumentLightInfo.IsExecutorSignProperty, aDto.IsExecutorSign);
            LoadProperty(item, DocumentLightInfo.ExecutorSignIdProperty, aDto.ExecutorSignId);
            LoadProperty(item, DocumentLightInfo.SignDateProperty, aDto.SigningDate);
            LoadProperty(item, DocumentLightInfo.CorrectionNumberProperty, aDto.CorrectionNumber);
            LoadProperty(item, DocumentLightInfo.InstanceNumberProperty, aDto.InstanceNumber);
            LoadProperty(item, DocumentLightInfo.DocNumberProperty, aDto.DocNumber);
            LoadProperty(item, DocumentLightInfo.RegDateProperty, aDto.RegDate);
            LoadProperty(item, DocumentLightInfo.UnitProperty, (DocumentUnit)aDto.Unit);
            LoadProperty(item, DocumentLightInfo.DocFormNumProperty,  aDto.B2NDocForm.DocFormNum);
            LoadProperty(item, DocumentLightInfo.DbNoProperty, aDto.DbNo);
            LoadProperty(item, DocumentLightInfo.TbNoProperty, aDto.TableNo);
            LoadProperty(item, DocumentLightInfo.DocNoteProperty, aDto.DocNote);
            LoadProperty(item, DocumentLightInfo.TaxPayerIdProperty, aDto.TaxPayerId);
            // A form with no receiver is stored as 0, so the receiver property is never null.
            LoadProperty(item, DocumentLightInfo.DocFormReceiverProperty, aDto.B2NDocForm.DocFormReceiverId ?? 0);

            return item;
        }

    }
}
