/*
 * Lookup entry for report stream types, with a name and integer code, linking back to the profiles
 * and streams that use it.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer;

public class B2NReportStreamType
{
    public Guid Id { get; set; }

    public string TypeName { get; set; }

    public int Code { get; set; }

    public virtual ICollection<B2NReportProfile> B2NReportProfile { get; set; } = new List<B2NReportProfile>();

    public virtual ICollection<B2NReportStream> B2NReportStream { get; set; } = new List<B2NReportStream>();
}
