/*
 * Looks up the bank that belongs to a given legal person and turns it into a read-only
 * BankTaxPayerInfo. It returns null when there is no such bank or when the bank's subject has no
 * tax payer. Unlike the edit factory, it fills the legal person part by hand with only its id and
 * book numbers instead of fetching it through the data portal.
 */
using Csla;
using Csla.Server;
using DrasaVex.Domain.BankTaxPayer.Info;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Enums;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.LegalPerson.Edit;
using System;
using DrasaVex.Domain.LegalPerson.Info;

namespace DrasaVex.Server.Factory.Main.PgSql.BankTaxPayer.Info
{
    public class BankTaxPayerInfoFactory : ObjectFactory
    {
        [RunLocal]
        public BankTaxPayerInfo Fetch(System.Guid legalPersonId)
        {
            BankTaxPayerInfo bankTaxPayer = null;
            B2NBank bank = null;
            using (var dbContext = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The match is made on the bank's LegalPersonId, not on a tax payer id as in the
                // edit factory's Fetch.
                bank = dbContext.DbContext.B2NBank
                    .Include(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer)
                    .Include(b => b.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(b => b.B2NLegalPerson.PostAddress)
                    .Include(b => b.B2NLegalPerson.RegAddress)
                    .Include(b => b.B2NLegalPerson.B2NCertificate)
                    .FirstOrDefault(b => b.LegalPersonId == legalPersonId && b.B2NLegalPerson.B2NSubject.B2NTaxPayer.Any());
            }

            if (bank != null)
            {
                bankTaxPayer = new BankTaxPayerInfo();
                // Takes the first tax payer of the subject; as in the edit factory the filter
                // ensures one exists.
                LoadProperty(bankTaxPayer, BankTaxPayerInfo.IdProperty, bank.B2NLegalPerson.B2NSubject.B2NTaxPayer.First().Id);
                LoadProperty(bankTaxPayer, BankTaxPayerInfo.SubjectIdProperty, bank.B2NLegalPerson.SubjectId);
                // The info object is attached to bankTaxPayer before its fields are loaded;
                // because the property holds a reference, it still receives the id and book
                // numbers set on the next lines.
                var legalPerson = new LegalPersonInfo();
                LoadProperty(bankTaxPayer, BankTaxPayerInfo.LegalPersonProperty, legalPerson);
                // The id comes from the method argument, which the query filter has made equal to
                // bank.LegalPersonId.
                LoadProperty<System.Guid>(legalPerson, LegalPersonInfo.IdProperty, legalPersonId);
                LoadProperty<string>(legalPerson, LegalPersonInfo.BookOrderNumberProperty, bank.B2NLegalPerson.BookOrderNum);
                LoadProperty<string>(legalPerson, LegalPersonInfo.BookRegNumberProperty, bank.B2NLegalPerson.BookRegNum);
                LoadProperty(bankTaxPayer, BankTaxPayerInfo.RegNumberProperty, bank.RegNumber);
                LoadProperty(bankTaxPayer, BankTaxPayerInfo.BankIdProperty, bank.Id);
                LoadProperty(bankTaxPayer, BankTaxPayerInfo.BikProperty, bank.Bik);
                LoadProperty(bankTaxPayer, BankTaxPayerInfo.MfoProperty, bank.Mfo);
                LoadProperty(bankTaxPayer, BankTaxPayerInfo.ReportReceiverProperty, bank.ReportReceiver);
                // IsBranchOffice is true when the subject has any B2NBranchOffice_ChildId entries,
                // the same rule the edit factory uses.
                LoadProperty(bankTaxPayer, BankTaxPayerInfo.IsBranchOfficeProperty, bank.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId.Any());
            }

            return bankTaxPayer;
        }
    }
}
