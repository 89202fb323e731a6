/*
 * Builds, loads and saves a bank tax payer object graph (a bank tax payer plus its legal person)
 * through CSLA object-factory methods, backed by bank, tax payer and subject records in an Entity
 * Framework context. The Create overloads assign fresh ids locally. Fetch reads a bank by the id
 * of its subject's tax payer. Update picks a branch from the object's deleted, new and dirty
 * flags. Insert and update both call the subject factory, set the legal person's category to
 * Credit, save the legal person, and then write the bank row.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using DrasaVex.Domain.BankTaxPayer.Edit;
using DrasaVex.Domain.LegalPerson.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Factory.Main.PgSql.Subject.Edit;
using DrasaVex.Domain.BankTaxPayer;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.BankTaxPayer.Edit
{
    public class BankTaxPayerEditFactory : ObjectFactory
    {
        // CreateTaxPayer: a new tax payer with a new legal person sharing its subject id.
        [RunLocal]
        public BankTaxPayerEdit Create()
        {
            var tp = new BankTaxPayerEdit();
            var lp = DataPortal.Create<LegalPersonEdit>();
            LoadProperty(tp, BankTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(tp, BankTaxPayerEdit.BankIdProperty, Guid.NewGuid());
            LoadProperty(tp, BankTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            lp.SubjectId = tp.SubjectId;
            LoadProperty(tp, BankTaxPayerEdit.LegalPersonProperty, lp);
            return tp;
        }

        /// <summary>
        /// Only obj.LegalPerson is used here, as the criteria for creating the legal person; all
        /// three ids are newly generated, and obj's bank fields such as RegNumber or Bik are not
        /// copied into the result.
        /// </summary>
        [RunLocal]
        public BankTaxPayerEdit Create(BankTaxPayerEdit obj)
        {
            BankTaxPayerEdit bankTaxPayer = new BankTaxPayerEdit();
            var legalPerson = DataPortal.Create<LegalPersonEdit>(obj.LegalPerson);
            LoadProperty(bankTaxPayer, BankTaxPayerEdit.IdProperty, Guid.NewGuid());
            LoadProperty(bankTaxPayer, BankTaxPayerEdit.BankIdProperty, Guid.NewGuid());
            LoadProperty(bankTaxPayer, BankTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
            legalPerson.SubjectId = bankTaxPayer.SubjectId;

            LoadProperty(bankTaxPayer, BankTaxPayerEdit.LegalPersonProperty, legalPerson);
            return bankTaxPayer;
        }

        [RunLocal]
        public BankTaxPayerEdit Fetch(Guid id)
        {
            B2NBank bank = null;
            BankTaxPayerEdit bankTaxPayer = null;
            // The Include paths load the subject, its tax payers, branch-office entries, addresses
            // and certificate in one query, because the context is released at the end of this
            // using block and those navigation properties are read after it.
            using (var dbContext = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The filter matches a bank whose legal person's subject owns a tax payer with the
                // given id; if none matches, bank stays null.
                bank = dbContext.DbContext.B2NBank
                    .Include(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer)
                    .Include(b => b.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(b => b.B2NLegalPerson.PostAddress)
                    .Include(b => b.B2NLegalPerson.RegAddress)
                    .Include(b => b.B2NLegalPerson.B2NCertificate)
                    .FirstOrDefault(b => b.B2NLegalPerson.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
            }
            if (bank != null)
            {
                bankTaxPayer = new BankTaxPayerEdit();

                // Takes the subject's tax payer with the requested id; the filter above guarantees
                // it exists, so First() does not throw here.
                LoadProperty(bankTaxPayer, BankTaxPayerEdit.IdProperty, bank.B2NLegalPerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
                // IdProperty holds the tax payer's id and SubjectId comes from the legal person
                // row, while the bank's own id goes to BankIdProperty below.
                LoadProperty(bankTaxPayer, BankTaxPayerEdit.SubjectIdProperty, bank.B2NLegalPerson.SubjectId);
                // The loaded legal person entity itself is passed as the fetch criteria, not its
                // id.
                LoadProperty(bankTaxPayer, BankTaxPayerEdit.LegalPersonProperty, DataPortal.Fetch<LegalPersonEdit>(bank.B2NLegalPerson));
                LoadProperty(bankTaxPayer, BankTaxPayerEdit.RegNumberProperty, bank.RegNumber);
                LoadProperty(bankTaxPayer, BankTaxPayerEdit.BankIdProperty, bank.Id);
                LoadProperty(bankTaxPayer, BankTaxPayerEdit.BikProperty, bank.Bik);
                LoadProperty(bankTaxPayer, BankTaxPayerEdit.MfoProperty, bank.Mfo);
                LoadProperty(bankTaxPayer, BankTaxPayerEdit.ReportReceiverProperty, bank.ReportReceiver);
                // IsBranchOffice is true when the subject has any B2NBranchOffice_ChildId entries.
                LoadProperty(bankTaxPayer, BankTaxPayerEdit.IsBranchOfficeProperty, bank.B2NLegalPerson.B2NSubject.B2NBranchOffice_ChildId.Any());
            }
            // When no bank matches, bankTaxPayer is still null here and is returned as is.
            if (bankTaxPayer != null) MarkOld(bankTaxPayer);
            // A fetched object has been marked old, so saving it later goes to the IsDirty branch
            // of Update rather than to InsertObject.
            return bankTaxPayer;
        }

        [RunLocal]
        public BankTaxPayerEdit Update(BankTaxPayerEdit obj)
        {
            // The flags are tested in the order deleted, new, dirty; an existing object with no
            // changes matches none of them and is returned unchanged.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // Это удаление
                    using (BypassPropertyChecks(obj))
                    {
                        Delete();
                    }
                    MarkNew(obj);
                }
                // Если это новый объект, то ничего не делать - все равно он был удален
            }
            else if (obj.IsNew)
            {
                // Это добавление
                using (BypassPropertyChecks(obj))
                {
                    // Inside BypassPropertyChecks, InsertObject can assign obj.Id through its
                    // setter without running property rules or authorization.
                    InsertObject(obj);
                }
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                // Это редактирование
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                MarkOld(obj);
            }
            return obj;
        }

        private void UpdateObject(BankTaxPayerEdit obj)
        {
            using (var dbContext = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The subject row is updated with the BANK subject type before the legal person is
                // saved.
                SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.BANK);
                // The category is set to Credit on every update, replacing whatever the caller had
                // set.
                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.Credit);
                // Save returns the saved legal person instance, which replaces the reference held
                // by obj.
                LoadProperty(obj, BankTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                // The bank row is found by BankId; if it is absent, the bank fields are not
                // written and no error is raised.
                var bank = dbContext.DbContext.B2NBank.FirstOrDefault(f => f.Id == obj.BankId);
                if (bank != null)
                {
                    bank.RegNumber = obj.RegNumber;
                    bank.Bik = obj.Bik;
                    bank.Mfo = obj.Mfo;
                    bank.ReportReceiver = obj.ReportReceiver;
                }

                if (dbContext.RefCount == 1) dbContext.DbContext.SaveChanges();// Если вызывается из другой фабрики, то контекст не надо сохранять.
            }
        }

        private void InsertObject(BankTaxPayerEdit obj)
        {
            using (var dbContext = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                SubjectEditFactory.CreateSubject(obj.SubjectId, obj.LegalPerson, SubjectType.BANK);

                B2NTaxPayer newBankTP = new B2NTaxPayer();
                // An empty Id is replaced with a new Guid so that the tax payer row and the object
                // carry the same key.
                if (obj.Id == Guid.Empty) obj.Id = System.Guid.NewGuid();
                newBankTP.Id = obj.Id;
                newBankTP.SubjectId = obj.SubjectId;
                // TaxPayerType is stored as the Int16 value of the Credit tax payer type.
                newBankTP.TaxPayerType = (Int16)DrasaVex.Domain.Enums.TaxPayerTypeEnum.Credit;
                dbContext.DbContext.B2NTaxPayer.Add(newBankTP);

                LoadProperty(obj.LegalPerson, LegalPersonEdit.CategoryProperty, LegalPersonCategory.Credit);
                LoadProperty(obj, BankTaxPayerEdit.LegalPersonProperty, obj.LegalPerson.Save());

                // LegalPersonId is read after the legal person Save above, so the bank row takes
                // the id of the saved instance.
                B2NBank newBank = new B2NBank
                {
                    Id = obj.BankId,
                    LegalPersonId = obj.LegalPerson.Id,
                    RegNumber = obj.RegNumber,
                    Bik = obj.Bik,
                    Mfo = obj.Mfo,
                    ReportReceiver = obj.ReportReceiver
                };
                dbContext.DbContext.B2NBank.Add(newBank);

                if (dbContext.RefCount == 1) dbContext.DbContext.SaveChanges();// Если вызывается из другой фабрики, то контекст не надо сохранять.
            }
        }

        private void Delete()
        {
            throw new NotSupportedException();
        }
    }
}
