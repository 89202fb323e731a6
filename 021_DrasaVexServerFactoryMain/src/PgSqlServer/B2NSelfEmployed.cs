/*
 * Holds registration codes for a self-employed person as plain strings, with an optional link to a
 * private person record.
 */
using System;

namespace DrasaVex.Server.Factory.Main.PgSqlServer;

public class B2NSelfEmployed
{
    public Guid Id { get; set; }

    public string Ogrnip { get; set; }

    public string PfrRegnum { get; set; }

    /// <summary>
    /// Each registry number has a plain field and a Self field, kept as separate strings with no
    /// check tying them together.
    /// </summary>
    public string PfrRegnumSelf { get; set; }

    public string FssRegnum { get; set; }

    public string FssRegnumSelf { get; set; }

    public string OkvedCode { get; set; }

    public string OkvedName { get; set; }

    public string Okpo { get; set; }

    /// <summary>
    /// Nullable, so a record may have no linked private person.
    /// </summary>
    public Guid? PrivatePersonId { get; set; }

    public string OkfsCode { get; set; }

    public string OkfsName { get; set; }

    public string OkopfCode { get; set; }

    public string OkopfName { get; set; }

    public string BookRegNum { get; set; }

    public string BookOrderNum { get; set; }

    public string Oktmo { get; set; }

    public virtual B2NPrivatePerson B2NPrivatePerson { get; set; }
}
