/*
 * Loads one report stream row from the SQL Server database through Entity Framework and maps it
 * into a read-only ReportStreamInfo business object for CSLA. The three Fetch overloads differ
 * only in how they find the row: by its own id, by the id of a document linked to it, or by
 * sender, stream type and optional receivers. Each overload eagerly includes the stream type, the
 * taxpayer with its subject, and both receiver offices, then passes the entity to LoadFromDto once
 * the using block has closed. LoadFromDto therefore relies on the navigation data brought in by
 * those Include calls. A row that is not found yields null rather than an exception.
 */
using Csla.Data.EF6;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStream.Criteria;
using DrasaVex.Domain.ReportStream.Info;
using System;
using System.Data.Entity;
using System.Linq;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Info
{
    /// <summary>
    /// Derives from the CSLA object factory so that the protected LoadProperty calls can set
    /// property values on the created info object directly.
    /// </summary>
    public class ReportStreamInfoFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Marked with RunLocal so the data portal runs this overload in the caller's process; the
        /// other two overloads carry no such attribute.
        /// </summary>
        [Csla.RunLocal]
        public DrasaVex.Domain.ReportStream.Info.ReportStreamInfo Fetch(System.Guid aReportSreamID)
        {
            B2NReportStream Reslut = null;
            // The context comes from the manager by the configuration name "B2SqlDbContext", and
            // every overload uses that same name.
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // B2NDocument is not included here because this overload filters on the stream id
                // alone and never reads documents.
                Reslut = ctx.DbContext.B2NReportStream
                    .Include(s => s.B2NReportStreamType)
                    .Include(s => s.B2NTaxPayer.B2NSubject)
                    .Include(s => s.B2NStateAgencyOffice_ReceiverId)
                    .Include(s => s.B2NStateAgencyOffice_Receiver2Id)
                    .FirstOrDefault(a => a.Id == aReportSreamID);
            }

            // No null check is needed before this call because LoadFromDto returns null itself
            // when no row matched.
            return LoadFromDto(Reslut);
        }

        public DrasaVex.Domain.ReportStream.Info.ReportStreamInfo Fetch(ReportStreamByDocIdCriteria criteria)
        {
            B2NReportStream Reslut;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Includes B2NDocument so the Any filter below can search the stream's document
                // collection.
                var db = ctx.DbContext.B2NReportStream
                          .Include(s => s.B2NReportStreamType)
                          .Include(s => s.B2NTaxPayer.B2NSubject)
                          .Include(s => s.B2NDocument)
                          .Include(s => s.B2NStateAgencyOffice_ReceiverId)
                          .Include(s => s.B2NStateAgencyOffice_Receiver2Id);

                // Matches a stream that owns a document with the given id; if several streams
                // qualify, the first one is returned and no ordering is applied.
                Reslut = db.FirstOrDefault(s => s.B2NDocument.Any(d => d.Id == criteria.DocId));
            }

            if (Reslut == null)
            {
                return null;
            }

            return LoadFromDto(Reslut);
        }

        public DrasaVex.Domain.ReportStream.Info.ReportStreamInfo Fetch(ReportStreamCriteria criteria)
        {
            B2NReportStream Reslut;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Sender and type must always match, and the type is compared through the enum's
                // integer value. Each receiver criterion applies only when it has a value. For
                // example, with ReceiverId null and ReceiverId2 equal to 5, any stream whose
                // ReceiverId or Receiver2Id is 5 qualifies. With both criteria null, the first
                // stream for that sender and type is returned.
                Reslut = ctx.DbContext.B2NReportStream
                    .Include(s => s.B2NReportStreamType)
                    .Include(s => s.B2NTaxPayer.B2NSubject)
                    .Include(s => s.B2NDocument)
                    .Include(s => s.B2NStateAgencyOffice_ReceiverId)
                    .Include(s => s.B2NStateAgencyOffice_Receiver2Id)
                    .FirstOrDefault( s=> (s.SenderId == criteria.TaxPayerId) &&
                            (s.B2NReportStreamType.Code == (int)criteria.RsType) &&
                            ((criteria.ReceiverId.HasValue && s.ReceiverId == criteria.ReceiverId.Value) || !criteria.ReceiverId.HasValue) &&
                            ((criteria.ReceiverId2.HasValue && (s.ReceiverId == criteria.ReceiverId2.Value || s.Receiver2Id == criteria.ReceiverId2.Value)) || !criteria.ReceiverId2.HasValue));
            };

            if (Reslut == null)
            {
                return null;
            }

            return LoadFromDto(Reslut);
        }

        /// <summary>
        /// Returns null for a null entity. Otherwise it dereferences the stream type, the taxpayer,
        /// the taxpayer's subject and the first receiver office without any checks, so these must
        /// have been loaded and must be non-null. Only the second receiver office may be missing.
        /// </summary>
        private ReportStreamInfo LoadFromDto(B2NReportStream aDto)
        {
            if (aDto == null)
            {
                return null;
            }

            DrasaVex.Domain.ReportStream.Info.ReportStreamInfo item = new DrasaVex.Domain.ReportStream.Info.ReportStreamInfo();
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.IdProperty, aDto.Id);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.DeliveryKppProperty, aDto.Kpp);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.FssSubCodeProperty, aDto.FssSubcode);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.OkatoProperty, aDto.Okato);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.OktmoProperty, aDto.Oktmo);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.ReceiverIdProperty, aDto.ReceiverId);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.Receiver2IdProperty, aDto.Receiver2Id);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.ReportStreamShortNameProperty, aDto.Name);
            // The stored integer Code is cast to the ReportStreamType enum and then to its
            // nullable form to fit the property's type.
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.ReportStreamTypeProperty, (DrasaVex.Domain.Enums.ReportStreamType?)(DrasaVex.Domain.Enums.ReportStreamType)aDto.B2NReportStreamType.Code);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.TaxPayerIdProperty, aDto.SenderId);

            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.TaxPayerSubjectIdProperty, aDto.B2NTaxPayer.SubjectId);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.TaxPayerInnProperty, aDto.B2NTaxPayer.B2NSubject.Inn);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.TaxPayerKppProperty, aDto.B2NTaxPayer.B2NSubject.Kpp);
            // Uses the subject's short name, or its full name when the short name is null, empty
            // or whitespace; for example, a short name of "  " gives the full name.
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.TaxPayerNameProperty, string.IsNullOrWhiteSpace(aDto.B2NTaxPayer.B2NSubject.ShortName) ? aDto.B2NTaxPayer.B2NSubject.FullName : aDto.B2NTaxPayer.B2NSubject.ShortName);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.TfomsNumberProperty, aDto.TfomsNumber);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.TfomsNumberSelfProperty, aDto.TfomsNumberSelf);
            // The casts to IPropertyInfo and object select the non-generic LoadProperty overload,
            // so the taxpayer type is passed as a boxed value.
            LoadProperty(item, (Csla.Core.IPropertyInfo)DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.TaxPayerTypeValueProperty, (object)aDto.B2NTaxPayer.TaxPayerType);

            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.OfrAbonentCodeProperty, aDto.OfrAbonentCode);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.SwiftCodeProperty, aDto.SwiftCode);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.OfrNationalBicProperty, aDto.OfrNationalBic);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.OfrForeignTaxCodeProperty, aDto.OfrForeignTaxCode);
            // A null declarant type stays null, and any other value is converted to a nullable
            // int.
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.OfrDeclarantTypeProperty, aDto.OfrDeclarantType == null ? null : (int?)aDto.OfrDeclarantType);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.HeadSignEmployeeIDProperty, aDto.HeadSignId);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.AccountantSignEmployeeIDProperty, aDto.AccGeneralSignId);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.AgentSignEnvoyIDProperty, aDto.EnvoySignId);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.ExecutorSignEmployeeIDProperty, aDto.ExecutorSignId);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.IsHeadSignedProperty, aDto.IsHeadSign);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.IsAccountantSignedProperty, aDto.IsAccGeneralSign);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.IsAgentSignedProperty, aDto.IsEnvoySign);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.IsExecutorSignedProperty, aDto.IsExecutorSign);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.IsAutoNameProperty, aDto.AutoName);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.OfrForeignNameProperty, aDto.OfrForeignName);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.RfmIdentifierProperty, aDto.Rfmidentifier);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.LastMonthProperty, aDto.LastMonth);
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.LastYearProperty, aDto.LastYear);

            // Builds the display name with the static helper on ReportStreamEdit from the type,
            // the receiver office codes, the KPP, the short name and the foreign tax code. When
            // there is no second receiver office, an empty string is passed for its code.
            string aReportStreamFullName = DrasaVex.Domain.ReportStream.Edit.ReportStreamEdit.GetReportStreamFullName((DrasaVex.Domain.Enums.ReportStreamType)aDto.B2NReportStreamType.Code,
                                                                                                     aDto.B2NStateAgencyOffice_ReceiverId.Code,
                                                                                                     aDto.B2NStateAgencyOffice_Receiver2Id == null ? string.Empty : aDto.B2NStateAgencyOffice_Receiver2Id.Code,
                                                                                                     aDto.Kpp,
                                                                                                     aDto.Name,
                                                                                                     aDto.OfrForeignTaxCode);

            // The composed name is loaded last because it depends on values read from several
            // related entities above.
            LoadProperty(item, DrasaVex.Domain.ReportStream.Info.ReportStreamInfo.ReportStreamNameProperty, aReportStreamFullName);

            return item;
        }
    }
}
