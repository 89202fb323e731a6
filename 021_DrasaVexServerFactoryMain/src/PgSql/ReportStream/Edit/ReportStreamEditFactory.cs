/*
 * Builds, loads, saves and deletes report stream edit objects for CSLA's object factory data
 * portal, reading and writing the PostgreSQL tables through Entity Framework 6. Create starts a
 * new stream from a taxpayer and Fetch copies a stored stream row into the object, both marking
 * its state for the data portal. Update then sends the object to an insert, an update or a delete
 * according to its IsDeleted, IsNew and IsDirty flags, and resets that state afterwards. Each step
 * opens the shared "B2PgDbContext" through DbContextManager, so nested calls reuse one context and
 * only the outermost one commits. Insert and update store a stream that has only a second receiver
 * in the main receiver column with a flag set, and Fetch reverses that mapping.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.ReportStreamOfrLicense.Edit;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportStream.Edit
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;

    public partial class ReportStreamEditFactory : ObjectFactory
    {
        /// <summary>
        /// Builds a new, unsaved stream for the taxpayer whose id is given, or returns null when no
        /// taxpayer has that id.
        /// </summary>
        public ReportStreamEdit Create(Guid id)
        {
            B2NTaxPayer taxPayer;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Include loads the subject along with the taxpayer, because its fields are read
                // after the context is disposed.
                taxPayer = ctx.DbContext.B2NTaxPayer.Include(tp => tp.B2NSubject).FirstOrDefault(tp => tp.Id == id);
            }

            var obj = new ReportStreamEdit();

            if (taxPayer == null)
            {
                return null;
            }
            else
            {
                // The stream gets a fresh id here; the id argument identifies the taxpayer, not
                // the stream.
                LoadProperty(obj, ReportStreamEdit.IdProperty, Guid.NewGuid());
                LoadProperty(obj, ReportStreamEdit.TaxPayerIdProperty, taxPayer.Id);
                LoadProperty(obj, ReportStreamEdit.TaxPayerInnProperty, taxPayer.B2NSubject.Inn);
                LoadProperty(obj, ReportStreamEdit.TaxPayerKppProperty, taxPayer.B2NSubject.Kpp);
                // A blank or whitespace-only short name falls back to the full name; for example
                // ShortName "  " with FullName "Alpha LLC" gives "Alpha LLC".
                LoadProperty(obj, ReportStreamEdit.TaxPayerNameProperty, string.IsNullOrWhiteSpace(taxPayer.B2NSubject.ShortName) ? taxPayer.B2NSubject.FullName : taxPayer.B2NSubject.ShortName);
                LoadProperty(obj, ReportStreamEdit.TaxPayerSubjectIdProperty, taxPayer.B2NSubject.Id);
                LoadProperty(obj, ReportStreamEdit.AutoNameProperty, true);

                // TaxPayerTypeValue is set only when the stored type has a value, and the number
                // is cast straight to the enum.
                if ((int?)taxPayer.TaxPayerType != null)
                    LoadProperty(obj, ReportStreamEdit.TaxPayerTypeValueProperty, (TaxPayerTypeEnum)(int)taxPayer.TaxPayerType);

                // Individual taxpayers get no delivery KPP; every other type gets the subject's
                // KPP by default.
                if (taxPayer.TaxPayerType.Value != (short)TaxPayerTypeEnum.Individual)
                {
                    LoadProperty(obj, ReportStreamEdit.DeliveryKppProperty, taxPayer.B2NSubject.Kpp);
                }

                // An empty license list is attached so later code and Update can treat Licenses as
                // present.
                LoadProperty(obj, ReportStreamEdit.LicensesProperty, new ReportStreamOfrLicenseEditList());
                // MarkNew makes the data portal route the next save to InsertObject.
                MarkNew(obj);
                return obj;
            }
        }

        /// <summary>
        /// Loads the stream with the given id into a new object, or returns null when no row
        /// matches.
        /// </summary>
        public ReportStreamEdit Fetch(Guid id)
        {
            B2NReportStream one = null;
            ReportStreamEdit obj = null;
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The eager loads cover every navigation read below (taxpayer subject, stream
                // type, both receivers and their subjects), since the context is closed before
                // they are used.
                one = ctx.DbContext.B2NReportStream.Include(rs => rs.B2NTaxPayer.B2NSubject).Include(rs => rs.B2NReportStreamType).Include(rs => rs.Receiver.B2NSubject).
                    Include(rs => rs.Receiver2.B2NSubject).FirstOrDefault(rs => rs.Id == id);
            }
            if (one != null)
            {
                obj = new ReportStreamEdit();
                LoadProperty(obj, ReportStreamEdit.IdProperty, one.Id);
                LoadProperty(obj, ReportStreamEdit.DeliveryKppProperty, one.Kpp);
                LoadProperty(obj, ReportStreamEdit.FssSubCodeProperty, one.FssSubcode);
                LoadProperty(obj, ReportStreamEdit.OkatoProperty, one.Okato);
                LoadProperty(obj, ReportStreamEdit.OktmoProperty, one.Oktmo);
                LoadProperty(obj, ReportStreamEdit.LastMonthProperty, one.LastMonth);
                LoadProperty(obj, ReportStreamEdit.LastYearProperty, one.LastYear);

                // A flagged row with no Receiver2Id was saved with only a second receiver, which
                // InsertObject and UpdateObject place in ReceiverId. It is therefore loaded into
                // the second-receiver fields and the main receiver fields stay empty.
                if (one.Issecondreceiver && !one.Receiver2Id.HasValue)
                {
                    LoadProperty(obj, ReportStreamEdit.ReceiverId2Property, one.ReceiverId);
                    LoadProperty(obj, ReportStreamEdit.ReceiverCode2Property, one.Receiver.Code);
                    LoadProperty(obj, ReportStreamEdit.ReceiverName2Property, one.Receiver.B2NSubject.ShortName);
                }
                else
                {
                    LoadProperty(obj, ReportStreamEdit.ReceiverIdProperty, one.ReceiverId);
                    LoadProperty(obj, ReportStreamEdit.ReceiverCodeProperty, one.Receiver.Code);
                    LoadProperty(obj, ReportStreamEdit.ReceiverNameProperty, one.Receiver.B2NSubject.ShortName);
                    // Receiver2Id is loaded even when null, while code and name are read only when
                    // the second receiver exists.
                    LoadProperty(obj, ReportStreamEdit.ReceiverId2Property, one.Receiver2Id);
                    if (one.Receiver2Id.HasValue)
                    {
                        LoadProperty(obj, ReportStreamEdit.ReceiverCode2Property, one.Receiver2.Code);
                        LoadProperty(obj, ReportStreamEdit.ReceiverName2Property, one.Receiver2.B2NSubject.ShortName);
                    }
                }

                LoadProperty(obj, ReportStreamEdit.ReportStreamShortNameProperty, one.Name);
                // The type's numeric Code is cast to the enum and then to its nullable form to
                // match the property.
                LoadProperty(obj, ReportStreamEdit.ReportStreamTypeProperty, (ReportStreamType?)(ReportStreamType)one.B2NReportStreamType.Code);
                LoadProperty(obj, ReportStreamEdit.TaxPayerIdProperty, one.SenderId);
                LoadProperty(obj, ReportStreamEdit.TaxPayerInnProperty, one.B2NTaxPayer.B2NSubject.Inn);
                LoadProperty(obj, ReportStreamEdit.TaxPayerKppProperty, one.B2NTaxPayer.B2NSubject.Kpp);
                LoadProperty(obj, ReportStreamEdit.TaxPayerNameProperty, string.IsNullOrWhiteSpace(one.B2NTaxPayer.B2NSubject.ShortName) ? one.B2NTaxPayer.B2NSubject.FullName : one.B2NTaxPayer.B2NSubject.ShortName);
                LoadProperty(obj, ReportStreamEdit.TfomsNumberProperty, one.TfomsNumber);
                // The cast to IPropertyInfo picks the untyped LoadProperty overload, so the
                // taxpayer's raw type value is passed as an object instead of going through the
                // typed overload.
                LoadProperty(obj, (Csla.Core.IPropertyInfo)ReportStreamEdit.TaxPayerTypeValueProperty, one.B2NTaxPayer.TaxPayerType);

                LoadProperty(obj, ReportStreamEdit.IsHeadSignProperty, one.IsHeadSign);
                LoadProperty(obj, ReportStreamEdit.HeadSignIdProperty, one.HeadSignId);
                LoadProperty(obj, ReportStreamEdit.IsEnvoySignProperty, one.IsEnvoySign);
                LoadProperty(obj, ReportStreamEdit.EnvoySignIdProperty, one.EnvoySignId);
                LoadProperty(obj, ReportStreamEdit.IsAccGeneralSignProperty, one.IsAccGeneralSign);
                LoadProperty(obj, ReportStreamEdit.AccGeneralSignIdProperty, one.AccGeneralSignId);
                LoadProperty(obj, ReportStreamEdit.IsExecutorSignProperty, one.IsExecutorSign);
                LoadProperty(obj, ReportStreamEdit.ExecutorSignIdProperty, one.ExecutorSignId);
                LoadProperty(obj, ReportStreamEdit.TaxPayerSubjectIdProperty, one.B2NTaxPayer.B2NSubject.Id);
                LoadProperty(obj, ReportStreamEdit.AutoNameProperty, one.AutoName);
                LoadProperty(obj, ReportStreamEdit.OfrAbonentCodeProperty, one.OfrAbonentCode);
                LoadProperty(obj, ReportStreamEdit.OfrDeclarantTypeProperty, (int?)one.OfrDeclarantType);
                LoadProperty(obj, ReportStreamEdit.SwiftCodeProperty, one.SwiftCode);
                LoadProperty(obj, ReportStreamEdit.OfrNationalBicProperty, one.OfrNationalBic);
                LoadProperty(obj, ReportStreamEdit.OfrForeignTaxCodeProperty, one.OfrForeignTaxCode);
                LoadProperty(obj, ReportStreamEdit.OfrForeignNameProperty, one.OfrForeignName);
                LoadProperty(obj, ReportStreamEdit.TfomsNumberSelfProperty, one.TfomsNumberSelf);
                LoadProperty(obj, ReportStreamEdit.RfmIdentifierProperty, one.Rfmidentifier);
                LoadProperty(obj, ReportStreamEdit.LastMonthProperty, one.LastMonth);
                LoadProperty(obj, ReportStreamEdit.LastYearProperty, one.LastYear);
                LoadProperty(obj, ReportStreamEdit.FatcaPasswordProperty, one.FatcaPassword);
                LoadProperty(obj, ReportStreamEdit.FatcaMailProperty, one.FatcaMail);

                // The display name is built from the stream type, receiver codes, KPP, short name
                // and foreign tax code; an empty string stands in for a missing second receiver
                // code.
                var rsName = ReportStreamEdit.GetReportStreamFullName(
                    (ReportStreamType)one.B2NReportStreamType.Code,
                    one.Receiver.Code,
                    one.Receiver2 == null ? string.Empty : one.Receiver2.Code,
                    one.Kpp,
                    one.Name,
                    one.OfrForeignTaxCode);
                LoadProperty(obj, ReportStreamEdit.ReportStreamNameProperty, rsName);

                // Licenses are loaded by a separate call keyed on the stream id, not from this
                // context.
                LoadProperty(obj, ReportStreamEdit.LicensesProperty, ReportStreamOfrLicenseEditList.GetLicenses(id));

                // MarkOld leaves the object clean and not new, so an unchanged object is skipped
                // by Update.
                MarkOld(obj);
            }

            return obj;
        }

        /// <summary>
        /// RunLocal makes CSLA run this method where the data portal call is made instead of
        /// sending it to a remote server.
        /// </summary>
        [RunLocal]
        public ReportStreamEdit Update(ReportStreamEdit obj)
        {
            // A deleted object that was never saved needs no database work and is returned as it
            // is.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks suspends CSLA's rule and authorization checks while the
                    // object is read and its properties are set.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After the row is removed the object is marked new, so saving it again would
                    // insert it.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    InsertObject(obj);
                }
                // Once inserted the object is marked old, so the next save takes the update path.
                MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                {
                    UpdateObject(obj);
                }
                // The object is marked old here even when UpdateObject found no row to change.
                MarkOld(obj);
            }

            return obj;
        }

        /// <summary>
        /// Copies the object into a new stream entity, saves its licenses and commits.
        /// </summary>
        private void InsertObject(ReportStreamEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var one = new DrasaVex.Server.Factory.Main.PgSqlServer.B2NReportStream();
                one.Id = obj.Id;
                one.Name = obj.ReportStreamShortName;
                one.SenderId = obj.TaxPayerId;
                // Only a second receiver was chosen: for example ReceiverId = Guid.Empty and
                // ReceiverId2 = G store G as ReceiverId with the flag true and leave Receiver2Id
                // unset. Fetch later shows G as receiver 2.
                if (obj.ReceiverId == Guid.Empty && obj.ReceiverId2.HasValue)
                {
                    one.ReceiverId = obj.ReceiverId2.Value;
                    // The flag set on the object here is copied to the entity's Issecondreceiver
                    // column further down.
                    obj.IsSecondReceiver = true;
                }
                else
                {
                    one.ReceiverId = obj.ReceiverId;
                    one.Receiver2Id = obj.ReceiverId2;
                    obj.IsSecondReceiver = false;
                }
                one.Kpp = obj.DeliveryKpp;
                // The type is looked up by its code; if no type has that code, ReportStreamTypeId
                // is left unassigned.
                var reportStreamType = ctx.DbContext.B2NReportStreamType.FirstOrDefault(f => f.Code ==
                    (int)obj.ReportStreamTypeValue);
                if (reportStreamType != null) one.ReportStreamTypeId = reportStreamType.Id;
                one.Okato = obj.Okato;
                one.Oktmo = obj.Oktmo;
                one.FssSubcode = obj.FssSubCode;
                one.AutoName = obj.AutoName;
                one.Issecondreceiver = obj.IsSecondReceiver;
                one.IsHeadSign = obj.IsHeadSign;
                one.HeadSignId = obj.HeadSignId;
                one.IsAccGeneralSign = obj.IsAccGeneralSign;
                one.AccGeneralSignId = obj.AccGeneralSignId;
                one.IsEnvoySign = obj.IsEnvoySign;
                one.EnvoySignId = obj.EnvoySignId;
                one.IsExecutorSign = obj.IsExecutorSign;
                one.ExecutorSignId = obj.ExecutorSignId;
                one.OfrAbonentCode = obj.OfrAbonentCode;
                one.OfrDeclarantType = (short?)obj.OfrDeclarantType;
                one.SwiftCode = obj.SwiftCode;
                one.OfrNationalBic = obj.OfrNationalBic;
                one.OfrForeignTaxCode = obj.OfrForeignTaxCode;
                one.OfrForeignName = obj.OfrForeignName;
                one.TfomsNumber = obj.TfomsNumber;
                one.TfomsNumberSelf = obj.TfomsNumberSelf;
                one.Rfmidentifier = obj.RfmIdentifier;
                one.LastMonth = obj.LastMonth;
                one.LastYear = obj.LastYear;
                one.FatcaPassword = obj.FatcaPassword;
                one.FatcaMail = obj.FatcaMail;

                // The entity is added to the context before the licenses are saved, so they are
                // saved in the same shared context.
                ctx.DbContext.B2NReportStream.Add(one);
                if (obj.Licenses != null)
                {
                    // Each license gets the new stream's id before the list is saved.
                    obj.Licenses.ToList().ForEach(f => f.ReportStreamId = one.Id);
                    obj.Licenses.Save();
                }

                // Only the outermost holder of the shared context commits; a caller holding it
                // from outside saves the pending changes later.
                if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Writes the object's fields onto the existing stream row, saves its licenses and commits;
        /// if no row has the object's id, nothing is written and no error is raised.
        /// </summary>
        private void UpdateObject(ReportStreamEdit obj)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var one = ctx.DbContext.B2NReportStream.FirstOrDefault(f => f.Id == obj.Id);
                if (one != null)
                {
                    one.Name = obj.ReportStreamShortName;
                    one.SenderId = obj.TaxPayerId;
                    // Same receiver mapping as in InsertObject; Fetch relies on both writing it
                    // this way, so an earlier Receiver2Id is cleared here.
                    if (obj.ReceiverId == Guid.Empty && obj.ReceiverId2.HasValue)
                    {
                        one.ReceiverId = obj.ReceiverId2.Value;
                        one.Receiver2Id = null;
                        obj.IsSecondReceiver = true;
                    }
                    else
                    {
                        one.ReceiverId = obj.ReceiverId;
                        one.Receiver2Id = obj.ReceiverId2;
                        obj.IsSecondReceiver = false;
                    }
                    one.Kpp = obj.DeliveryKpp;
                    // The type lookup matches InsertObject: an unknown code leaves the stored type
                    // id unchanged.
                    var reportStreamType = ctx.DbContext.B2NReportStreamType.FirstOrDefault(f => f.Code ==
                        (int)obj.ReportStreamTypeValue);
                    if (reportStreamType != null) one.ReportStreamTypeId = reportStreamType.Id;
                    one.Okato = obj.Okato;
                    one.Oktmo = obj.Oktmo;
                    one.FssSubcode = obj.FssSubCode;
                    one.AutoName = obj.AutoName;
                    one.Issecondreceiver = obj.IsSecondReceiver;
                    one.IsHeadSign = obj.IsHeadSign;
                    one.HeadSignId = obj.HeadSignId;
                    one.IsAccGeneralSign = obj.IsAccGeneralSign;
                    one.AccGeneralSignId = obj.AccGeneralSignId;
                    one.IsEnvoySign = obj.IsEnvoySign;
                    one.EnvoySignId = obj.EnvoySignId;
                    one.IsExecutorSign = obj.IsExecutorSign;
                    one.ExecutorSignId = obj.ExecutorSignId;
                    one.OfrAbonentCode = obj.OfrAbonentCode;
                    one.OfrDeclarantType = (short?)obj.OfrDeclarantType;
                    one.SwiftCode = obj.SwiftCode;
                    one.OfrNationalBic = obj.OfrNationalBic;
                    one.OfrForeignTaxCode = obj.OfrForeignTaxCode;
                    one.OfrForeignName = obj.OfrForeignName;
                    one.TfomsNumber = obj.TfomsNumber;
                    one.TfomsNumberSelf = obj.TfomsNumberSelf;
                    one.Rfmidentifier = obj.RfmIdentifier;
                    one.LastMonth = obj.LastMonth;
                    one.LastYear = obj.LastYear;
                    one.FatcaPassword = obj.FatcaPassword;
                    one.FatcaMail = obj.FatcaMail;

                    if (obj.Licenses != null)
                    {
                        // License children get this stream's id again before saving, which covers
                        // licenses added since the fetch.
                        obj.Licenses.ToList().ForEach(f => f.ReportStreamId = one.Id);
                        obj.Licenses.Save();
                    }

                    // As in InsertObject, the commit runs only when this call opened the shared
                    // context.
                    if (ctx.RefCount == 1) ctx.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>Deletes the stream with its documents, as DeleteReportStreamCommand does.</summary>
        private void Delete(Guid id)
        {
            // Delete is handed to the domain command with only the id; no context is opened in
            // this factory for it.
            DrasaVex.Domain.ReportStream.Command.DeleteReportStreamCommand.Execute(id);
        }
    }
}
