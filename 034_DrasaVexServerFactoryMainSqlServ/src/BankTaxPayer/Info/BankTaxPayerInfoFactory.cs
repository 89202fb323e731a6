/*
 * Builds a read-only view of a legal person as a bank and tax payer. It reads the bank row in one
 * query, together with its legal person, subject, tax payer records and child branch-office links.
 * It then copies the fields into a BankTaxPayerInfo and a nested LegalPersonInfo. It returns null
 * when the legal person has no bank or its subject has no tax payer record.
 */
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.BankTaxPayer.Info;
using DrasaVex.Domain.LegalPerson.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.BankTaxPayer.Info
{
    /// <summary> The bank a legal person is, as a tax payer (null when it is none) (twin of 021's). </summary>
    public class BankTaxPayerInfoFactory : ObjectFactory
    {
        [RunLocal]
        public BankTaxPayerInfo Fetch(System.Guid legalPersonId)
        {
            B2NBank bank;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                bank = ctx.DbContext.B2NBank.Include(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer).Include(b => b.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId)
                    .FirstOrDefault(b => b.LegalPersonId == legalPersonId && b.B2NLegalPerson.B2NSubject.B2NTaxPayer.Any());
            if (bank == null) return null;
            var result = new BankTaxPayerInfo();
            var lp = bank.B2NLegalPerson;
            // The query's Any() filter guarantees at least one tax payer, so First() cannot throw;
            // with several, no OrderBy fixes which one is taken.
            LoadProperty(result, BankTaxPayerInfo.IdProperty, lp.B2NSubject.B2NTaxPayer.First().Id);
            LoadProperty(result, BankTaxPayerInfo.SubjectIdProperty, lp.SubjectId);
            var legalPerson = new LegalPersonInfo();
            // The nested info is attached first and filled in afterwards through LoadProperty.
            LoadProperty(result, BankTaxPayerInfo.LegalPersonProperty, legalPerson);
            LoadProperty<System.Guid>(legalPerson, LegalPersonInfo.IdProperty, legalPersonId);
            LoadProperty<string>(legalPerson, LegalPersonInfo.BookOrderNumberProperty, lp.BookOrderNum);
            LoadProperty<string>(legalPerson, LegalPersonInfo.BookRegNumberProperty, lp.BookRegNum);
            LoadProperty(result, BankTaxPayerInfo.RegNumberProperty, bank.RegNumber);
            LoadProperty(result, BankTaxPayerInfo.BankIdProperty, bank.Id);
            LoadProperty(result, BankTaxPayerInfo.BikProperty, bank.Bik);
            LoadProperty(result, BankTaxPayerInfo.MfoProperty, bank.Mfo);
            LoadProperty(result, BankTaxPayerInfo.ReportReceiverProperty, bank.ReportReceiver);
            // True when the subject is the child in at least one branch-office link.
            LoadProperty(result, BankTaxPayerInfo.IsBranchOfficeProperty, lp.B2NSubject.B2NBranchOffice_ChildId.Any());
            return result;
        }
    }
}
