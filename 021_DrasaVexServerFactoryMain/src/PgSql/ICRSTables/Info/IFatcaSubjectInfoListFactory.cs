/*
 * Builds a read-only list of IFatcaSubjectInfo objects, each carrying its IFatcaTinInfo children,
 * from the B2NIfatcaSubject entities and their related B2NIfatcaTin rows. Fetch loads the subjects
 * together with their TIN collections in the same query and maps each subject's columns with
 * createFromB2N. It then fills TinInfos from the related rows and adds the finished subject to the
 * list. The list stays writable only during that loop and is locked before it is returned.
 */
using System;
using System.Data.Entity;
using Csla;

using DrasaVex.Domain.ICRS.Info;

using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Configuration;

using Csla.Security;
using Csla.Core;

namespace DrasaVex.Server.Factory.Main.PgSql.ICRSTables.Info
{
    internal class IFatcaSubjectInfoListFactory : Csla.Server.ObjectFactory
    {
        #region Factory Methods

        [RunLocal]
        public IFatcaSubjectInfoList Fetch()
        {
            IFatcaSubjectInfoList iFatcaSubjectInfoList = new IFatcaSubjectInfoList();
            // This variable is reassigned on each pass of the loop, so every subject gets its own
            // new object.
            IFatcaSubjectInfo iFatcaSubjectInfo;

            this.SetIsReadOnly(iFatcaSubjectInfoList, false);

            using (var ctx = Csla.Data.EF6.DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // eager load b2n_ifatca_subject with b2n_ifatca_tin for performance
                foreach (B2NIfatcaSubject src in ctx.DbContext.B2NIfatcaSubject.Include(s => s.B2NIfatcaTin))
                {
                    // The columns are mapped first, and the TIN children are added afterwards to
                    // the TinInfos collection that the new object exposes.
                    iFatcaSubjectInfo = createFromB2N(src);

                    // tin - read children
                    foreach (B2NIfatcaTin c in src.B2NIfatcaTin)
                    {
                        // TIN children are built through the IFatcaTinInfo constructor rather than
                        // LoadProperty, copying Id, SubjectId, TinCode and TinCountry in that
                        // order. A subject with no TIN rows gets nothing added to TinInfos.
                        iFatcaSubjectInfo.TinInfos.Add(new IFatcaTinInfo(c.Id, c.SubjectId, c.TinCode, c.TinCountry));
                    }

                    // A subject is added only after its children are attached, so the list never
                    // holds a subject whose TINs are still being filled.
                    iFatcaSubjectInfoList.Add(iFatcaSubjectInfo);
                }
            };

            this.SetIsReadOnly(iFatcaSubjectInfoList, true);

            return iFatcaSubjectInfoList;
        }

        /// <summary>
        /// Copies every subject column with LoadProperty. The amount and date columns keep nullable
        /// types, so empty database values stay null instead of becoming zero or DateTime.MinValue.
        /// </summary>
        private IFatcaSubjectInfo createFromB2N(B2NIfatcaSubject src)
        {
            IFatcaSubjectInfo iFatcaSubjectInfo = new IFatcaSubjectInfo();

            // load - read subject
            LoadProperty<int>(iFatcaSubjectInfo, IFatcaSubjectInfo.IdProperty, src.Id);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.ReceiverTypeProperty, src.ReceiverType);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.OrganizationTypeProperty, src.OrganizationType);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.NameTypeProperty, src.NameType);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.ReceiverNameProperty, src.ReceiverName);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.BirtDatePlaceProperty, src.BirtDatePlace);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.AddressTypeProperty, src.AddressType);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.AddressCountryProperty, src.AddressCountry);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.AddressFixProperty, src.AddressFix);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.AddressFixFreeProperty, src.AddressFixFree);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.AddressFreeProperty, src.AddressFree);
            // ClosedSign is passed as object, so the untyped LoadProperty overload is used here
            // instead of a typed one.
            LoadProperty(iFatcaSubjectInfo, IFatcaSubjectInfo.ClosedSignProperty, (object)src.ClosedSign);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.AccountNoProperty, src.AccountNo);
            LoadProperty<decimal?>(iFatcaSubjectInfo, IFatcaSubjectInfo.AmountRestProperty, src.AmountRest);
            LoadProperty<decimal?>(iFatcaSubjectInfo, IFatcaSubjectInfo.AmountDivProperty, src.AmountDiv);
            LoadProperty<decimal?>(iFatcaSubjectInfo, IFatcaSubjectInfo.AmountIntProperty, src.AmountInt);
            LoadProperty<decimal?>(iFatcaSubjectInfo, IFatcaSubjectInfo.AmountTotalProperty, src.AmountTotal);
            LoadProperty<decimal?>(iFatcaSubjectInfo, IFatcaSubjectInfo.AmountOthersProperty, src.AmountOthers);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.CurrencyCodeProperty, src.CurrencyCode);
            LoadProperty<DateTime?>(iFatcaSubjectInfo, IFatcaSubjectInfo.OpenDateProperty, src.OpenDate);
            LoadProperty<DateTime?>(iFatcaSubjectInfo, IFatcaSubjectInfo.CloseDateProperty, src.CloseDate);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.IdentificationReasonProperty, src.IdentificationReason);
            LoadProperty<DateTime?>(iFatcaSubjectInfo, IFatcaSubjectInfo.DateConsentProperty, src.DateConsent);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.ContractDetailsProperty, src.ContractDetails);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.ClientNoProperty, src.ClientNo);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.ClientCuratorProperty, src.ClientCurator);
            LoadProperty<string>(iFatcaSubjectInfo, IFatcaSubjectInfo.ClientCategoryProperty, src.ClientCategory);
            return iFatcaSubjectInfo;
        }

        #endregion Factory Methods
    }
}
