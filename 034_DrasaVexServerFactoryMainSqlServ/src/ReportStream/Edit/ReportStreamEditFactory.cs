/*
 * Maps report streams between the B2SqlDbContext tables and the CSLA ReportStreamEdit business
 * object, acting as its object factory. Create seeds a new stream from a taxpayer and its subject,
 * and Fetch rebuilds one from a stored row plus its receivers, type and licenses. Update picks
 * delete, insert or update from the object's IsDeleted, IsNew and IsDirty flags and then resets
 * those flags. InsertObject and UpdateObject copy the same fields and apply the same receiver
 * shift, so the two lists must be changed together. All database work goes through the shared,
 * reference-counted DbContextManager named "B2SqlDbContext".
 */
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportStream.Edit;
using System;
using System.Data.Entity;
using System.Linq;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStream.Edit
{
    public partial class ReportStreamEditFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Builds an unsaved stream for taxpayer id, or returns null when no such taxpayer exists.
        /// </summary>
        public DrasaVex.Domain.ReportStream.Edit.ReportStreamEdit Create(Guid id)
        {
            B2NTaxPayer taxPayer;
            // The context is disposed right after the query, so B2NSubject is eagerly included
            // because it is read after the using block ends.
            using (var dbManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                taxPayer = dbManager.DbContext.B2NTaxPayer.Include(tp => tp.B2NSubject).FirstOrDefault(tp => tp.Id == id);

            var result = new DrasaVex.Domain.ReportStream.Edit.ReportStreamEdit();

            if (taxPayer == null)
                return null;

            // A fresh Guid becomes the stream's key, and InsertObject later writes it unchanged as
            // the row Id.
            LoadProperty(result, ReportStreamEdit.IdProperty, Guid.NewGuid());
            LoadProperty(result, ReportStreamEdit.TaxPayerIdProperty, taxPayer.Id);
            LoadProperty(result, ReportStreamEdit.TaxPayerInnProperty, taxPayer.B2NSubject.Inn);
            LoadProperty(result, ReportStreamEdit.TaxPayerKppProperty, taxPayer.B2NSubject.Kpp);
            // Display name falls back to FullName when ShortName is null, empty or whitespace,
            // e.g. ShortName "  " yields FullName.
            LoadProperty(result, ReportStreamEdit.TaxPayerNameProperty, string.IsNullOrWhiteSpace(taxPayer.B2NSubject.ShortName) ? taxPayer.B2NSubject.FullName : taxPayer.B2NSubject.ShortName);
            LoadProperty(result, ReportStreamEdit.TaxPayerSubjectIdProperty, taxPayer.B2NSubject.Id);
            LoadProperty(result, ReportStreamEdit.AutoNameProperty, true);
            // A null TaxPayerType leaves the enum property at its default.
            if (taxPayer.TaxPayerType != null)
                LoadProperty(result, ReportStreamEdit.TaxPayerTypeValueProperty, (TaxPayerTypeEnum)taxPayer.TaxPayerType);
            // A null TaxPayerType also differs from 8, so such a taxpayer still gets its subject
            // Kpp as DeliveryKpp. Only type 8 leaves DeliveryKpp unset.
            if (taxPayer.TaxPayerType != 8)
            {
                LoadProperty(result, ReportStreamEdit.DeliveryKppProperty, taxPayer.B2NSubject.Kpp);
            }
            // Starts with an empty license list rather than null, so saving a new stream runs the
            // license branch with nothing to save.
            LoadProperty(result, ReportStreamEdit.LicensesProperty, new DrasaVex.Domain.ReportStreamOfrLicense.Edit.ReportStreamOfrLicenseEditList());

            // MarkNew makes the later Update call take the insert path.
            MarkNew(result);

            return result;
        }

        /// <summary>
        /// Loads the stream with the given id, or returns null when no row matches.
        /// </summary>
        public DrasaVex.Domain.ReportStream.Edit.ReportStreamEdit Fetch(Guid id)
        {
            B2NReportStream rs = null;
            ReportStreamEdit result = null;

            // The Includes pull every navigation read below, because the context is disposed
            // before those reads.
            using (var dbManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                rs = dbManager.DbContext.B2NReportStream
                    .Include(srs => srs.B2NTaxPayer.B2NSubject)
                    .Include(srs => srs.B2NReportStreamType)
                    .Include(srs => srs.B2NStateAgencyOffice_ReceiverId.B2NSubject)
                    .Include(srs => srs.B2NStateAgencyOffice_Receiver2Id.B2NSubject)
                    .FirstOrDefault(srs => srs.Id == id);

            if (rs != null)
            {
                result = new ReportStreamEdit();

                LoadProperty(result, ReportStreamEdit.IdProperty, rs.Id);
                LoadProperty(result, ReportStreamEdit.DeliveryKppProperty, rs.Kpp);
                LoadProperty(result, ReportStreamEdit.FssSubCodeProperty, rs.FssSubcode);
                LoadProperty(result, ReportStreamEdit.OkatoProperty, rs.Okato);
                LoadProperty(result, ReportStreamEdit.OktmoProperty, rs.Oktmo);
                LoadProperty(result, ReportStreamEdit.LastMonthProperty, rs.LastMonth);
                LoadProperty(result, ReportStreamEdit.LastYearProperty, rs.LastYear);
                // Reverses the shift made on save. A stream stored with only the second receiver
                // has that receiver in ReceiverId, with Issecondreceiver set and Receiver2Id null.
                // Its receiver is therefore shown in the second-receiver properties, and
                // ReceiverIdProperty stays at its default. For example, a row with ReceiverId X,
                // Receiver2Id null and the flag set loads as ReceiverId2 = X.
                if (rs.Issecondreceiver && rs.Receiver2Id == null)
                {
                    LoadProperty(result, ReportStreamEdit.ReceiverId2Property, rs.ReceiverId);
                    LoadProperty(result, ReportStreamEdit.ReceiverCode2Property, rs.B2NStateAgencyOffice_ReceiverId.Code);
                    LoadProperty(result, ReportStreamEdit.ReceiverName2Property, rs.B2NStateAgencyOffice_ReceiverId.B2NSubject.ShortName);
                }
                else
                {
                    LoadProperty(result, ReportStreamEdit.ReceiverIdProperty, rs.ReceiverId);
                    LoadProperty(result, ReportStreamEdit.ReceiverCodeProperty, rs.B2NStateAgencyOffice_ReceiverId.Code);
                    LoadProperty(result, ReportStreamEdit.ReceiverNameProperty, rs.B2NStateAgencyOffice_ReceiverId.B2NSubject.ShortName);
                    // Loaded even when null, so the second receiver is cleared on the object when
                    // none is stored.
                    LoadProperty(result, ReportStreamEdit.ReceiverId2Property, rs.Receiver2Id);
                    // Code and name are read only when a second receiver exists, because the
                    // Receiver2 navigation is null otherwise.
                    if (rs.Receiver2Id != null)
                    {
                        LoadProperty(result, ReportStreamEdit.ReceiverCode2Property, rs.B2NStateAgencyOffice_Receiver2Id.Code);
                        LoadProperty(result, ReportStreamEdit.ReceiverName2Property, rs.B2NStateAgencyOffice_Receiver2Id.B2NSubject.ShortName);
                    }
                }
                LoadProperty(result, ReportStreamEdit.ReportStreamShortNameProperty, rs.Name);
                // The stored type row's Code is cast straight to the ReportStreamType enum.
                LoadProperty(result, ReportStreamEdit.ReportStreamTypeProperty, (DrasaVex.Domain.Enums.ReportStreamType)rs.B2NReportStreamType.Code);
                LoadProperty(result, ReportStreamEdit.TaxPayerIdProperty, rs.SenderId);
                LoadProperty(result, ReportStreamEdit.TaxPayerInnProperty, rs.B2NTaxPayer.B2NSubject.Inn);
                LoadProperty(result, ReportStreamEdit.TaxPayerKppProperty, rs.B2NTaxPayer.B2NSubject.Kpp);
                LoadProperty(result, ReportStreamEdit.TaxPayerNameProperty, string.IsNullOrWhiteSpace(rs.B2NTaxPayer.B2NSubject.ShortName) ? rs.B2NTaxPayer.B2NSubject.FullName : rs.B2NTaxPayer.B2NSubject.ShortName);
                LoadProperty(result, ReportStreamEdit.TfomsNumberProperty, rs.TfomsNumber);
                LoadProperty(result, ReportStreamEdit.TaxPayerTypeValueProperty, rs.B2NTaxPayer.TaxPayerType);
                LoadProperty(result, ReportStreamEdit.IsHeadSignProperty, rs.IsHeadSign);
                LoadProperty(result, ReportStreamEdit.HeadSignIdProperty, rs.HeadSignId);
                LoadProperty(result, ReportStreamEdit.IsEnvoySignProperty, rs.IsEnvoySign);
                LoadProperty(result, ReportStreamEdit.EnvoySignIdProperty, rs.EnvoySignId);
                LoadProperty(result, ReportStreamEdit.IsAccGeneralSignProperty, rs.IsAccGeneralSign);
                LoadProperty(result, ReportStreamEdit.AccGeneralSignIdProperty, rs.AccGeneralSignId);
                LoadProperty(result, ReportStreamEdit.IsExecutorSignProperty, rs.IsExecutorSign);
                LoadProperty(result, ReportStreamEdit.ExecutorSignIdProperty, rs.ExecutorSignId);
                LoadProperty(result, ReportStreamEdit.TaxPayerSubjectIdProperty, rs.B2NTaxPayer.B2NSubject.Id);
                LoadProperty(result, ReportStreamEdit.AutoNameProperty, rs.AutoName);
                LoadProperty(result, ReportStreamEdit.OfrAbonentCodeProperty, rs.OfrAbonentCode);
                LoadProperty(result, ReportStreamEdit.OfrDeclarantTypeProperty, rs.OfrDeclarantType == null ? (int?)null : rs.OfrDeclarantType);
                LoadProperty(result, ReportStreamEdit.SwiftCodeProperty, rs.SwiftCode);
                LoadProperty(result, ReportStreamEdit.OfrNationalBicProperty, rs.OfrNationalBic);
                LoadProperty(result, ReportStreamEdit.OfrForeignTaxCodeProperty, rs.OfrForeignTaxCode);
                LoadProperty(result, ReportStreamEdit.OfrForeignNameProperty, rs.OfrForeignName);
                LoadProperty(result, ReportStreamEdit.TfomsNumberSelfProperty, rs.TfomsNumberSelf);
                LoadProperty(result, ReportStreamEdit.RfmIdentifierProperty, rs.Rfmidentifier);
                LoadProperty(result, ReportStreamEdit.LastMonthProperty, rs.LastMonth);
                LoadProperty(result, ReportStreamEdit.LastYearProperty, rs.LastYear);
                LoadProperty(result, ReportStreamEdit.FatcaPasswordProperty, rs.FatcaPassword);
                LoadProperty(result, ReportStreamEdit.FatcaMailProperty, rs.FatcaMail);
                // The full display name is built from the raw stored receiver codes, in stored
                // order, regardless of the second-receiver flag. A missing second receiver is
                // passed as an empty string.
                var reportStreamName = DrasaVex.Domain.ReportStream.Edit.ReportStreamEdit.GetReportStreamFullName((DrasaVex.Domain.Enums.ReportStreamType)rs.B2NReportStreamType.Code, rs.B2NStateAgencyOffice_ReceiverId.Code, rs.B2NStateAgencyOffice_Receiver2Id == null ? string.Empty : rs.B2NStateAgencyOffice_Receiver2Id.Code, rs.Kpp, rs.Name, rs.OfrForeignTaxCode);
                LoadProperty(result, ReportStreamEdit.ReportStreamNameProperty, reportStreamName);

                // Licenses are loaded by a separate call keyed on the stream id, not from this
                // context.
                LoadProperty(result, ReportStreamEdit.LicensesProperty, DrasaVex.Domain.ReportStreamOfrLicense.Edit.ReportStreamOfrLicenseEditList.GetLicenses(id));

                // MarkOld clears the new and dirty flags, so an unchanged fetched object is
                // skipped by Update.
                MarkOld(result);
            }

            return result;
        }

        /// <summary>
        /// RunLocal tells the CSLA data portal to run this save in the calling process.
        /// </summary>
        [Csla.RunLocal]
        public DrasaVex.Domain.ReportStream.Edit.ReportStreamEdit Update(DrasaVex.Domain.ReportStream.Edit.ReportStreamEdit obj)
        {
            // A deleted object that was never saved (IsNew) needs no database work and is returned
            // as is.
            if (obj.IsDeleted)
            {
                if (!obj.IsNew)
                {
                    // BypassPropertyChecks lets the persistence code set properties without
                    // authorization or rule checks.
                    using (BypassPropertyChecks(obj))
                    {
                        Delete(obj.Id);
                    }
                    // After deletion the object is marked new, so saving it again would insert
                    // rather than update.
                    MarkNew(obj);
                }
            }
            else if (obj.IsNew)
            {
                using (BypassPropertyChecks(obj))
                {
                    this.InsertObject(obj);
                }
                // Marking old after insert makes the next save of this instance an update.
                this.MarkOld(obj);
            }
            else if (obj.IsDirty)
            {
                using (BypassPropertyChecks(obj))
                {
                    this.UpdateObject(obj);
                }
                // An object that is neither deleted, new nor dirty falls through all branches and
                // is returned unchanged.
                this.MarkOld(obj);
            }

            return obj;
        }

        /// <summary>
        /// Adds a new row built from obj and saves its licenses through the shared context.
        /// </summary>
        private void InsertObject(DrasaVex.Domain.ReportStream.Edit.ReportStreamEdit obj)
        {
            using (var dbManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The row key comes from the object, which Create filled with a new Guid.
                var one = new B2NReportStream { Id = obj.Id, Name = obj.ReportStreamShortName, SenderId = obj.TaxPayerId };

                // When the first receiver is empty and a second one is given, the second receiver
                // is stored in the ReceiverId column and flagged. Receiver2Id is left unassigned.
                // For example, ReceiverId Guid.Empty with ReceiverId2 Y stores ReceiverId Y and
                // Issecondreceiver true, which Fetch maps back to ReceiverId2.
                if (obj.ReceiverId == default(Guid) && obj.ReceiverId2 != null)
                {
                    one.ReceiverId = (Guid)obj.ReceiverId2;
                    obj.IsSecondReceiver = true;
                }
                else
                {
                    one.ReceiverId = obj.ReceiverId;
                    one.Receiver2Id = obj.ReceiverId2;
                    obj.IsSecondReceiver = false;
                }

                one.Kpp = obj.DeliveryKpp;
                // The type row is matched by its Code. If no row has that code, ReportStreamTypeId
                // keeps its default.
                var repStream = dbManager.DbContext.B2NReportStreamType.FirstOrDefault(f => f.Code == (int)obj.ReportStreamTypeValue);
                if (repStream != null) one.ReportStreamTypeId = repStream.Id;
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
                // In the default unchecked context, a value above 255 keeps only its low byte, so
                // 300 becomes 44. Null stays null.
                one.OfrDeclarantType = obj.OfrDeclarantType == null ? (byte?)null : (byte)obj.OfrDeclarantType;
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

                // The row is only added to the context here, and it is written later by
                // SaveChanges.
                dbManager.DbContext.B2NReportStream.Add(one);

                if (obj.Licenses != null)
                {
                    // Each license is stamped with the new stream id before the list is saved, so
                    // the children point at this row.
                    obj.Licenses.ToList().ForEach(f => f.ReportStreamId = one.Id);
                    obj.Licenses.Save();
                }

                // RefCount is 1 only when this call opened the shared context. A caller that
                // already holds it keeps the commit, so its changes go out in one SaveChanges.
                if (dbManager.RefCount == 1)
                {
                    dbManager.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Overwrites the stored row with obj's values. If the row no longer exists, nothing is
        /// written and no error is raised, yet Update still marks the object old.
        /// </summary>
        private void UpdateObject(ReportStreamEdit obj)
        {
            using (var dbManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // The entity is tracked by the context, so assigning its properties is enough for
                // SaveChanges to write them.
                var one = dbManager.DbContext.B2NReportStream.FirstOrDefault(f => f.Id == obj.Id);
                if (one != null)
                {
                    one.Name = obj.ReportStreamShortName;
                    one.SenderId = obj.TaxPayerId;
                    // Same receiver shift as on insert. In this branch Receiver2Id is cleared,
                    // so a stream moved to second-receiver-only keeps no earlier Receiver2Id.
                    if (obj.ReceiverId == default(Guid) && obj.ReceiverId2 != null)
                    {
                        one.ReceiverId = (Guid)obj.ReceiverId2;
                        one.Receiver2Id = null;
                        obj.IsSecondReceiver = true;
                    }
                    else
                    {
                        // In the normal case both receivers are copied as given, so a null
                        // ReceiverId2 clears any stored second receiver.
                        one.ReceiverId = obj.ReceiverId;
                        one.Receiver2Id = obj.ReceiverId2;
                        obj.IsSecondReceiver = false;
                    }
                    one.Kpp = obj.DeliveryKpp;
                    var repStream = dbManager.DbContext.B2NReportStreamType.FirstOrDefault(f => f.Code == (int)obj.ReportStreamTypeValue);
                    // As on insert, an unmatched type code leaves the stored ReportStreamTypeId
                    // unchanged.
                    if (repStream != null) one.ReportStreamTypeId = repStream.Id;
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
                    one.OfrDeclarantType = obj.OfrDeclarantType == null ? (byte?)null : (byte)obj.OfrDeclarantType;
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
                        // Licenses are re-stamped with this stream's id before saving, so licenses
                        // added on the client are linked to it.
                        obj.Licenses.ToList().ForEach(f => f.ReportStreamId = one.Id);
                        obj.Licenses.Save();
                    }

                    // Same commit rule as on insert: only the outermost holder of the shared
                    // context calls SaveChanges.
                    if (dbManager.RefCount == 1)
                    {
                        dbManager.DbContext.SaveChanges();
                    }
                }
            }
        }
    }
}
