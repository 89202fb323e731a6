/*
 * Builds read-only ReportStreamInfo objects from B2NReportStream rows in the PostgreSQL context.
 * It can find a row by its Id, by the Id of a document attached to it, or by sender, stream type
 * and optional receivers. Each Fetch opens the "B2PgDbContext" manager and eagerly includes the
 * stream type, the taxpayer with its subject, and both receivers. It then hands the entity to
 * LoadFromDto, which copies the columns into the info object and derives the display name.
 */
#region

using System;
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportStream.Criteria;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;

#endregion

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStream.Info
{
  public class ReportStreamInfoFactory : Csla.Server.ObjectFactory
  {
    /// <summary>
    /// Under CSLA's RunLocal this overload runs where it is called rather than through the remote
    /// data portal.
    /// </summary>
    [Csla.RunLocal]
    public ReportStreamInfo Fetch(Guid aReportSreamID)
    {
      B2NReportStream dto;
      // The related rows are pulled in with Include in the same query, so LoadFromDto can read
      // them after this block ends.
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        dto =
            ctx.DbContext.B2NReportStream.Include(s => s.B2NReportStreamType).Include(s => s.B2NTaxPayer.B2NSubject).
                Include(s => s.Receiver).Include(s => s.Receiver2).
                FirstOrDefault(a => a.Id == aReportSreamID);
      }
      // An unknown Id leaves dto null, and LoadFromDto returns null for it.
      ReportStreamInfo rs = LoadFromDto(dto);

      return rs;
    }

    public ReportStreamInfo Fetch(ReportStreamByDocIdCriteria criteria)
    {
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // Matches the first stream that has any document with criteria.DocId among its B2NDocument
        // rows.
        B2NReportStream result =
          ctx.DbContext.B2NReportStream.
              Include(s => s.B2NReportStreamType).
              Include(s => s.B2NTaxPayer.B2NSubject).
              Include(s => s.B2NDocument).
              Include(s => s.Receiver).
              Include(s => s.Receiver2).FirstOrDefault(s=>s.B2NDocument.Any(d=>d.Id==criteria.DocId));

        return result != null ? LoadFromDto(result) : null;
      }
    }

    public ReportStreamInfo Fetch(ReportStreamCriteria criteria)
    {
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // ReceiverId and ReceiverId2 act as filters only when they have values. ReceiverId must
        // equal the stream's ReceiverId. ReceiverId2 may equal either ReceiverId or Receiver2Id.
        // For example, with ReceiverId null and ReceiverId2 = R, a stream whose ReceiverId is R
        // and whose Receiver2Id is null still matches.
        B2NReportStream result =
            ctx.DbContext.B2NReportStream.
            Include(s => s.B2NReportStreamType).
            Include(s => s.B2NTaxPayer.B2NSubject).
            Include(s => s.B2NDocument).
            Include(s => s.Receiver).
            Include(s => s.Receiver2).FirstOrDefault(s => s.SenderId == criteria.TaxPayerId
                  && s.B2NReportStreamType.Code == (int) criteria.RsType
                  && ((criteria.ReceiverId.HasValue && s.ReceiverId == criteria.ReceiverId.Value) || !criteria.ReceiverId.HasValue)
                    && ((criteria.ReceiverId2.HasValue && (s.ReceiverId == criteria.ReceiverId2.Value || s.Receiver2Id == criteria.ReceiverId2.Value)) || !criteria.ReceiverId2.HasValue));

        return result != null ? LoadFromDto(result) : null;
      }
    }

    /// <summary>
    /// Maps one entity to a ReportStreamInfo and returns null for a null entity. LoadProperty sets
    /// the values without going through the property setters. B2NReportStreamType,
    /// B2NTaxPayer.B2NSubject and Receiver must be loaded, because they are dereferenced below.
    /// </summary>
    private ReportStreamInfo LoadFromDto(B2NReportStream aDto)
    {
      if (aDto == null)
        return null;

      var data = new ReportStreamInfo();

      LoadProperty(data, ReportStreamInfo.IdProperty, aDto.Id);
      LoadProperty(data, ReportStreamInfo.DeliveryKppProperty, aDto.Kpp);
      LoadProperty(data, ReportStreamInfo.FssSubCodeProperty, aDto.FssSubcode);
      LoadProperty(data, ReportStreamInfo.OkatoProperty, aDto.Okato);
      LoadProperty(data, ReportStreamInfo.OktmoProperty, aDto.Oktmo);
      LoadProperty(data, ReportStreamInfo.ReceiverIdProperty, aDto.ReceiverId);
        LoadProperty(data, ReportStreamInfo.Receiver2IdProperty, aDto.Receiver2Id);
      LoadProperty(data, ReportStreamInfo.ReportStreamShortNameProperty, aDto.Name);
      LoadProperty(data, ReportStreamInfo.ReportStreamTypeProperty, (Domain.Enums.ReportStreamType?) aDto.B2NReportStreamType.Code);
      LoadProperty(data, ReportStreamInfo.TaxPayerIdProperty, aDto.SenderId);
      LoadProperty(data, ReportStreamInfo.TaxPayerSubjectIdProperty, aDto.B2NTaxPayer.SubjectId);
      LoadProperty(data, ReportStreamInfo.TaxPayerInnProperty, aDto.B2NTaxPayer.B2NSubject.Inn);
      LoadProperty(data, ReportStreamInfo.TaxPayerKppProperty, aDto.B2NTaxPayer.B2NSubject.Kpp);
      // A ShortName that is null, empty or only whitespace, such as "  ", falls back to FullName.
      LoadProperty(data, ReportStreamInfo.TaxPayerNameProperty,
        string.IsNullOrWhiteSpace(aDto.B2NTaxPayer.B2NSubject.ShortName) ?
            aDto.B2NTaxPayer.B2NSubject.FullName : aDto.B2NTaxPayer.B2NSubject.ShortName);
      LoadProperty(data, ReportStreamInfo.TfomsNumberProperty, aDto.TfomsNumber);
      LoadProperty(data, ReportStreamInfo.TfomsNumberSelfProperty, aDto.TfomsNumberSelf);
      // This uses the untyped LoadProperty overload, so the property info and the value are cast
      // to IPropertyInfo and object.
      LoadProperty(data, (Csla.Core.IPropertyInfo) ReportStreamInfo.TaxPayerTypeValueProperty, (object) aDto.B2NTaxPayer.TaxPayerType);
      LoadProperty(data, ReportStreamInfo.OfrAbonentCodeProperty, aDto.OfrAbonentCode);
      LoadProperty(data, ReportStreamInfo.SwiftCodeProperty, aDto.SwiftCode);
      LoadProperty(data, ReportStreamInfo.OfrNationalBicProperty, aDto.OfrNationalBic);
      LoadProperty(data, ReportStreamInfo.OfrForeignTaxCodeProperty, aDto.OfrForeignTaxCode);
      LoadProperty(data, ReportStreamInfo.OfrDeclarantTypeProperty, (int?) aDto.OfrDeclarantType);
      LoadProperty(data, ReportStreamInfo.HeadSignEmployeeIDProperty, aDto.HeadSignId);
      LoadProperty(data, ReportStreamInfo.AccountantSignEmployeeIDProperty, aDto.AccGeneralSignId);
      LoadProperty(data, ReportStreamInfo.AgentSignEnvoyIDProperty, aDto.EnvoySignId);
      LoadProperty(data, ReportStreamInfo.ExecutorSignEmployeeIDProperty, aDto.ExecutorSignId);
      LoadProperty(data, ReportStreamInfo.IsHeadSignedProperty, aDto.IsHeadSign);
      LoadProperty(data, ReportStreamInfo.IsAccountantSignedProperty, aDto.IsAccGeneralSign);
      LoadProperty(data, ReportStreamInfo.IsAgentSignedProperty, aDto.IsEnvoySign);
      LoadProperty(data, ReportStreamInfo.IsExecutorSignedProperty, aDto.IsExecutorSign);
      LoadProperty(data, ReportStreamInfo.IsAutoNameProperty, aDto.AutoName);
      LoadProperty(data, ReportStreamInfo.OfrForeignNameProperty, aDto.OfrForeignName);
      LoadProperty(data, ReportStreamInfo.RfmIdentifierProperty, aDto.Rfmidentifier);
      LoadProperty(data, ReportStreamInfo.LastMonthProperty, aDto.LastMonth);
      LoadProperty(data, ReportStreamInfo.LastYearProperty, aDto.LastYear);

      // The full name is derived from the type code, the receiver codes, Kpp, Name and
      // OfrForeignTaxCode. A missing Receiver2 is passed as an empty string. Receiver is read
      // directly.
      string fullName = Domain.ReportStream.Edit.ReportStreamEdit
        .GetReportStreamFullName((Domain.Enums.ReportStreamType) aDto.B2NReportStreamType.Code, aDto.Receiver.Code,
            aDto.Receiver2 == null ? string.Empty : aDto.Receiver2.Code,
              aDto.Kpp, aDto.Name, aDto.OfrForeignTaxCode);
      LoadProperty(data, ReportStreamInfo.ReportStreamNameProperty, fullName);

      return data;
    }
  }
}
