/*
 * Lookup entry for license types, keyed by an int rather than a Guid, listing the licenses that
 * point to it.
 */
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer;

public class B2NReportStreamOfrlictype
{
    public int Id { get; set; }

    public string Code { get; set; }

    public string ShortName { get; set; }

    public string FullName { get; set; }

    public virtual ICollection<B2NReportStreamLicense> B2NReportStreamLicense { get; set; } = new List<B2NReportStreamLicense>();
}
