/*
 * Counts how many person sheets of one document match a searched name and, when given, an INN. FIO
 * keeps the search name upper-cased and compares it field by field with a sheet's names.
 * CheckInPFR takes the document id, the FIO and the INN in its constructor, and Fetch reads them.
 */
using System;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportForms.Info
{
  public struct FIO
  {
    public readonly string surname, name, patronymic;

    public FIO(string surname, string name = "", string patronymic = "")
    {
      // ToUpper is called directly on surname, so it must not be null; name and patronymic default
      // to empty.
      this.surname = surname.ToUpper();
      this.name = name.ToUpper();
      this.patronymic = patronymic.ToUpper();
    }

    /// <summary>
    /// Matches when the stored search surname starts with the sheet's value, so a shorter or null
    /// sheet value also matches: search ABCD against sheet AB gives true.
    /// </summary>
    private bool eqSurname(string surname) => this.surname.StartsWith(surname != null ? surname.ToUpper() : string.Empty);
    /// <summary>
    /// An empty search name matches any sheet; the same holds for the patronymic below.
    /// </summary>
    private bool eqName(string name) => string.IsNullOrEmpty(this.name) || this.name.StartsWith(name != null ? name : string.Empty);
    private bool eqPatronymic(string patronymic) => string.IsNullOrEmpty(this.patronymic) || this.patronymic.StartsWith(patronymic != null ? patronymic : string.Empty);
    public bool eq(string surname, string name, string patronymic) =>
      eqSurname(surname?.ToUpper()) && eqName(name?.ToUpper()) && eqPatronymic(patronymic?.ToUpper());

    public bool hasName => !(string.IsNullOrEmpty(surname) && string.IsNullOrEmpty(name)) || !string.IsNullOrEmpty(patronymic);
  }

  public class CheckInPFR : ObjectFactory
  {
    Guid docID;
    FIO fio;
    string inn;

    public CheckInPFR(Guid docID, FIO fio, string inn)
    {
      this.docID = docID;
      this.fio = fio;
      this.inn = inn;
    }

    private bool ara(B2NPfrSubdoc w) => fio.eq(w.Surname, w.Name, w.Patronymic);

    /// <summary>
    /// How many person sheets of the document carry the searched name (and the INN, when given).
    /// </summary>
    public int Fetch()
    {
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
        return ctx.DbContext.B2NPfrSubdoc.Where(s => s.B2NPfrVolume.DocId == docID).ToList()
          .Count(s => ara(s) && (string.IsNullOrEmpty(inn) || s.Inn == inn));
    }
  }

}
