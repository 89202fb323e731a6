/*
 * Holds one license for a report stream, with optional validity dates and an optional license
 * type.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer;

public class B2NReportStreamLicense
{
    public Guid Id { get; set; }

    /// <summary>
    /// Nullable, so a license can exist without a stream; the int type id matches the int key of
    /// B2NReportStreamOfrlictype.
    /// </summary>
    public Guid? ReportStreamId { get; set; }

    public string LicenseNo { get; set; }

    public DateTime? BeginDate { get; set; }

    public DateTime? EndDate { get; set; }

    public string LicenseIssuer { get; set; }

    public int? ReportStreamOfrlictypeId { get; set; }

    public virtual B2NReportStream B2NReportStream { get; set; }

    public virtual B2NReportStreamOfrlictype B2NReportStreamOfrlictype { get; set; }
}
