/*
 * Builds, loads and saves a self-employed tax payer business object through CSLA's object factory,
 * over the PostgreSQL Entity Framework context. Create assembles a fresh object graph in memory.
 * Fetch reads the self-employed row with its person, subject, tax payers, address and certificate,
 * and copies them onto the object. Update chooses between delete, insert and update from the
 * object's state. Insert and update both save the nested private person first and keep the object
 * Save returns, then write the tax payer and self-employed rows. The fetch, insert and update
 * paths obtain the context through DbContextManager, so a caller already holding it shares the
 * same context and only the outermost holder commits.
 */
using System;
using System.Linq;
using System.Data.Entity;
using Csla;
using Csla.Server;
using Csla.Data.EF6;

using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.PrivatePerson.Edit;
using DrasaVex.Domain.SelfEmployedTaxPayer.Edit;

using B2PgDbContext = DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext;
using B2NSelfEmployed = DrasaVex.Server.Factory.Main.PgSqlServer.B2NSelfEmployed;
using B2NTaxPayer = DrasaVex.Server.Factory.Main.PgSqlServer.B2NTaxPayer;

namespace DrasaVex.Server.Factory.Main.PgSql.SelfEmployedTaxPayer.Edit
{
	public partial class SelfEmployedTaxPayerEditFactory : ObjectFactory
	{
		// CreateTaxPayer: a new tax payer with a new private person sharing its subject id.
		[RunLocal]
		public SelfEmployedTaxPayerEdit Create()
		{
			var tp = new SelfEmployedTaxPayerEdit();
			LoadProperty(tp, SelfEmployedTaxPayerEdit.IdProperty, Guid.NewGuid());
			// The subject id must be loaded before the person is built, because the person's
			// SubjectId is copied from this value further down.
			LoadProperty(tp, SelfEmployedTaxPayerEdit.SubjectIdProperty, Guid.NewGuid());
			LoadProperty(tp, SelfEmployedTaxPayerEdit.SelfEmployedIdProperty, Guid.NewGuid());
			var pp = DataPortal.Create<PrivatePersonEdit>();
			pp.Id = Guid.NewGuid();
			var address = DataPortal.Create<DrasaVex.Domain.Address.Edit.AddressEdit>();
			address.Id = Guid.NewGuid();
			pp.Address = address;
			var idCard = DataPortal.Create<DrasaVex.Domain.Certificate.Edit.CertificateEdit>();
			idCard.Id = Guid.NewGuid();
			pp.IdentityCard = idCard;
			pp.SubjectId = tp.SubjectId;
			// LoadProperty sets the child without running the setter's authorization and rule
			// checks.
			LoadProperty(tp, SelfEmployedTaxPayerEdit.PrivatePersonProperty, pp);
			return tp;
		}

		[RunLocal]
		public SelfEmployedTaxPayerEdit Fetch(Guid id)
		{
			B2NSelfEmployed dto = null;
			SelfEmployedTaxPayerEdit selfEmployedTaxPayerEdit = null;
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				// The Include calls eager-load the person, subject, tax payers, address and
				// certificate, so the nested person fetch reads data that is already in memory
				// after the context block ends.
				dto = ctx.DbContext.B2NSelfEmployed.Include(b =>
				          b.B2NPrivatePerson.B2NSubject.B2NTaxPayer)
					.Include(b => b.B2NPrivatePerson.B2NAddress)
					.Include(b => b.B2NPrivatePerson.B2NCertificate)
					.FirstOrDefault(b => b.B2NPrivatePerson.B2NSubject.B2NTaxPayer.Any(tp => tp.Id == id));
			}

			if (dto != null)
			{
				selfEmployedTaxPayerEdit = new SelfEmployedTaxPayerEdit();
				// Takes the tax payer of the subject that matches the requested id.
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.IdProperty,
				             dto.B2NPrivatePerson.B2NSubject.B2NTaxPayer.First(tp => tp.Id == id).Id);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.SelfEmployedIdProperty, dto.Id);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.SubjectIdProperty,
				             dto.B2NPrivatePerson.SubjectId);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.PrivatePersonProperty,
				             DataPortal.Fetch<PrivatePersonEdit>(dto.B2NPrivatePerson));
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.FssRegnumProperty, dto.FssRegnum);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.FssRegnumSelfProperty, dto.FssRegnumSelf);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.OgrnipProperty, dto.Ogrnip);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.OkfsCodeProperty, dto.OkfsCode);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.OkfsNameProperty, dto.OkfsName);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.OkopfCodeProperty, dto.OkopfCode);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.OkopfNameProperty, dto.OkopfName);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.OkpoProperty, dto.Okpo);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.OkvedCodeProperty, dto.OkvedCode);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.OkvedNameProperty, dto.OkvedName);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.PfrRegnumProperty, dto.PfrRegnum);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.PfrRegnumSelfProperty, dto.PfrRegnumSelf);
				// The branch office flag is always loaded as false rather than read from the row.
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.IsBranchOfficeProperty, false);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.BookRegNumberProperty, dto.BookRegNum);
				LoadProperty(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.BookOrderNumberProperty, dto.BookOrderNum);
				LoadProperty<string>(selfEmployedTaxPayerEdit, SelfEmployedTaxPayerEdit.OktmoProperty, dto.Oktmo);
				// MarkOld flags the object as existing and unchanged, so a later save takes the
				// update branch only once edits make it dirty.
				MarkOld(selfEmployedTaxPayerEdit);
			}

			return selfEmployedTaxPayerEdit;
		}

		[RunLocal]
		public SelfEmployedTaxPayerEdit Update(SelfEmployedTaxPayerEdit obj)
		{
			// Deleted and new writes nothing. Deleted and existing removes the rows, then MarkNew
			// lets the same object be inserted again. New inserts. Dirty updates. A clean existing
			// object is returned untouched.
			if (obj.IsDeleted)
			{
				if (!obj.IsNew)
				{
					// BypassPropertyChecks turns off authorization and rule checks on property
					// setters inside the block. InsertObject relies on this when it assigns obj.Id
					// through the setter.
					using (BypassPropertyChecks(obj))
						Delete(obj.Id);
					MarkNew(obj);
				}
			}
			else if (obj.IsNew)
			{
				using (BypassPropertyChecks(obj))
					InsertObject(obj);
				MarkOld(obj);
			}
			else if (obj.IsDirty)
			{
				using (BypassPropertyChecks(obj))
					UpdateObject(obj);
				MarkOld(obj);
			}

			return obj;
		}

		private void InsertObject(SelfEmployedTaxPayerEdit obj)
		{
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				// CSLA's Save returns a new instance. Storing it keeps obj pointing at the saved
				// person, whose Id and SubjectId are read below.
				LoadProperty(obj, SelfEmployedTaxPayerEdit.PrivatePersonProperty, obj.PrivatePerson.Save());
				var taxPayer = new B2NTaxPayer();
				// An object that never went through Create can carry Guid.Empty. It gets a fresh
				// id here, so the tax payer row and obj share the same key.
				if (obj.Id == Guid.Empty) obj.Id = Guid.NewGuid();
				taxPayer.Id = obj.Id;
				taxPayer.SubjectId = obj.PrivatePerson.SubjectId;
				// Every tax payer inserted here is written with the Individual type.
				taxPayer.TaxPayerType = (short)DrasaVex.Domain.Enums.TaxPayerTypeEnum.Individual;
				ctx.DbContext.B2NTaxPayer.Add(taxPayer);

				var selfEmployed = new B2NSelfEmployed
				{
					Id = obj.SelfEmployedId,
					Oktmo = obj.Oktmo,
					BookOrderNum = obj.BookOrderNumber,
					BookRegNum = obj.BookRegNumber,
					FssRegnum = obj.FssRegnum,
					FssRegnumSelf = obj.FssRegnumSelf,
					Ogrnip = obj.Ogrnip,
					OkfsCode = obj.OkfsCode,
					OkfsName = obj.OkfsName,
					OkopfCode = obj.OkopfCode,
					OkopfName = obj.OkopfName,
					Okpo = obj.Okpo,
					OkvedCode = obj.OkvedCode,
					OkvedName = obj.OkvedName,
					PfrRegnum = obj.PfrRegnum,
					PfrRegnumSelf = obj.PfrRegnumSelf,
					PrivatePersonId = obj.PrivatePerson.Id
				};
				ctx.DbContext.B2NSelfEmployed.Add(selfEmployed);

				// A RefCount of 1 means this call opened the context itself. When nested inside
				// another holder, the two added rows are committed by that holder's SaveChanges.
				if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
			}
		}

		private void UpdateObject(SelfEmployedTaxPayerEdit obj)
		{
			using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
			{
				// The subject is updated before the person is saved, then the self-employed fields
				// are written.
				PgSql.Subject.Edit.SubjectEditFactory.UpdateSubject(obj.SubjectId, obj.PrivatePerson,
				                                                    SubjectType.PrivatePerson);
				LoadProperty(obj, SelfEmployedTaxPayerEdit.PrivatePersonProperty, obj.PrivatePerson.Save());
				// If no row has this SelfEmployedId, the fields are not written and no error is
				// raised, yet the subject and person changes above still go through. The tax payer
				// row and PrivatePersonId are not touched here.
				var selfEmployed = ctx.DbContext.B2NSelfEmployed.FirstOrDefault(b => b.Id == obj.SelfEmployedId);
				if (selfEmployed != null)
				{
					selfEmployed.Oktmo = obj.Oktmo;
					selfEmployed.BookOrderNum = obj.BookOrderNumber;
					selfEmployed.BookRegNum = obj.BookRegNumber;
					selfEmployed.FssRegnum = obj.FssRegnum;
					selfEmployed.FssRegnumSelf = obj.FssRegnumSelf;
					selfEmployed.Ogrnip = obj.Ogrnip;
					selfEmployed.OkfsCode = obj.OkfsCode;
					selfEmployed.OkfsName = obj.OkfsName;
					selfEmployed.OkopfCode = obj.OkopfCode;
					selfEmployed.OkopfName = obj.OkopfName;
					selfEmployed.Okpo = obj.Okpo;
					selfEmployed.OkvedCode = obj.OkvedCode;
					selfEmployed.OkvedName = obj.OkvedName;
					selfEmployed.PfrRegnum = obj.PfrRegnum;
					selfEmployed.PfrRegnumSelf = obj.PfrRegnumSelf;
				}
				// This is the same outermost-holder rule as in InsertObject.
				if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
			}
		}

        /// <summary>Deletes the taxpayer with its streams and documents, as DeleteTaxPayerCommand does.</summary>
        public void Delete(Guid id)
        {
            DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(id);
        }
	}
}
