/*
 * Holds one report stream record: plain values, nullable Guid references to related rows, and
 * navigation properties for the related objects themselves. Each signer has its own Is...Sign flag
 * beside a nullable ...SignId. The three collections start as empty lists, so code can add to them
 * on a new instance without a null check.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer;

public class B2NReportStream
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public Guid SenderId { get; set; }

    public Guid ReceiverId { get; set; }

    public string Kpp { get; set; }

    public Guid ReportStreamTypeId { get; set; }

    public string Okato { get; set; }

    public string Oktmo { get; set; }

    public string FssSubcode { get; set; }

    public string TfomsNumber { get; set; }

    /// <summary>
    /// The flag and the nullable id are separate properties, and nothing here keeps IsHeadSign true
    /// only when HeadSignId has a value, so callers must check both; the same holds for the envoy,
    /// accountant and executor pairs.
    /// </summary>
    public bool IsHeadSign { get; set; }

    public Guid? HeadSignId { get; set; }

    public bool IsEnvoySign { get; set; }

    public Guid? EnvoySignId { get; set; }

    public bool IsAccGeneralSign { get; set; }

    public Guid? AccGeneralSignId { get; set; }

    public bool IsExecutorSign { get; set; }

    public Guid? ExecutorSignId { get; set; }

    /// <summary>
    /// AutoName is true on every new instance unless set otherwise, but this class never derives
    /// Name from it.
    /// </summary>
    public bool AutoName { get; set; } = true;

    public string OfrAbonentCode { get; set; }

    public short? OfrDeclarantType { get; set; }

    public string SwiftCode { get; set; }

    public string OfrNationalBic { get; set; }

    public string OfrForeignTaxCode { get; set; }

    public string TfomsNumberSelf { get; set; }

    public string OfrForeignName { get; set; }

    public bool Archived { get; set; }

    /// <summary>
    /// Nullable, unlike ReceiverId, so a stream can exist without a second receiver;
    /// Issecondreceiver is a separate flag with no check against it.
    /// </summary>
    public Guid? Receiver2Id { get; set; }

    public bool Issecondreceiver { get; set; }

    public string Rfmidentifier { get; set; }

    /// <summary>
    /// LastYear and LastMonth are independent nullable values, so one can be set without the other,
    /// and no range such as 1 to 12 is enforced here.
    /// </summary>
    public int? LastYear { get; set; }

    public int? LastMonth { get; set; }

    public string FatcaPassword { get; set; }

    public string FatcaMail { get; set; }

    /// <summary>
    /// Each new instance gets its own empty list; assigning null to the property later removes that
    /// guarantee.
    /// </summary>
    public virtual ICollection<B2NDocument> B2NDocument { get; set; } = new List<B2NDocument>();

    public virtual ICollection<B2NReportStreamLicense> B2NReportStreamLicense { get; set; } = new List<B2NReportStreamLicense>();

    public virtual ICollection<B2NTextParts> B2NTextParts { get; set; } = new List<B2NTextParts>();

    public virtual B2NEmployee AccGeneralSign { get; set; }

    public virtual B2NEmployee ExecutorSign { get; set; }

    public virtual B2NEmployee HeadSign { get; set; }

    public virtual B2NEnvoy B2NEnvoy { get; set; }

    public virtual B2NReportStreamType B2NReportStreamType { get; set; }

    public virtual B2NStateAgencyOffice Receiver { get; set; }

    public virtual B2NStateAgencyOffice Receiver2 { get; set; }

    public virtual B2NTaxPayer B2NTaxPayer { get; set; }
}
