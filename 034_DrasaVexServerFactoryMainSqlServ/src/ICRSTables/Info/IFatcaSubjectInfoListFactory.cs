/*
 * Builds a read-only list of FATCA subjects, each carrying its taxpayer identification numbers as
 * child entries. Fetch queries the subject set with its TIN collection eagerly included. It turns
 * each subject entity into an info object through createFromB2N, then appends one IFatcaTinInfo
 * per related TIN row before adding the subject to the list. All reads happen inside one named
 * context manager scope, and the list is locked again before it is returned.
 */
using Csla.Server;
using Csla;
using Csla.Data.EF6;
using DrasaVex.Domain.ICRS.Info;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.ICRSTables.Info
{
    class IFatcaSubjectInfoListFactory : ObjectFactory
    {
      
        /// <summary>
        /// RunLocal keeps this fetch in the calling process instead of sending it through a remote
        /// data portal.
        /// </summary>
        [RunLocal]
        public IFatcaSubjectInfoList Fetch()
        {
            IFatcaSubjectInfoList items = new IFatcaSubjectInfoList();

            SetIsReadOnly(items, false);

            using (var dbContextManager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {

                // Include loads the TIN rows in the same query as the subjects; otherwise each
                // access to src.B2NIfatcaTin would need its own load per subject.
                foreach (var src in dbContextManager.DbContext.B2NIfatcaSubject.Include(s=>s.B2NIfatcaTin))
                {

                    var item = createFromB2N(src);
                    // A subject with no TIN rows is still added to the list; this inner loop
                    // simply runs zero times.
                    foreach (var tin in src.B2NIfatcaTin)
                    {
                        // Each TIN row's id, owning subject id, code and country are passed to the
                        // constructor in that order.
                        item.TinInfos.Add(new IFatcaTinInfo(tin.Id, tin.SubjectId, tin.TinCode, tin.TinCountry));
                    }
                    items.Add(item);
                }

            }

            SetIsReadOnly(items, true);



            return items;
        }


        /// <summary>
        /// Copies the subject's scalar fields (type codes, name, address parts, account amounts,
        /// dates and client data) one to one. The TIN collection is not touched here; Fetch fills
        /// it afterwards.
        /// </summary>
        private IFatcaSubjectInfo createFromB2N(B2NIfatcaSubject src)
        {


            IFatcaSubjectInfo item = new IFatcaSubjectInfo();

            //записываем значения во внутренние свойства объекта не обращаясь к его свойствам				
            LoadProperty(item, IFatcaSubjectInfo.IdProperty, src.Id);
            LoadProperty(item, IFatcaSubjectInfo.ReceiverTypeProperty, src.ReceiverType);
            LoadProperty(item, IFatcaSubjectInfo.OrganizationTypeProperty, src.OrganizationType);
            LoadProperty(item, IFatcaSubjectInfo.NameTypeProperty, src.NameType);
            LoadProperty(item, IFatcaSubjectInfo.ReceiverNameProperty, src.ReceiverName);
            LoadProperty(item, IFatcaSubjectInfo.BirtDatePlaceProperty, src.BirtDatePlace);
            LoadProperty(item, IFatcaSubjectInfo.AddressTypeProperty, src.AddressType);
            LoadProperty(item, IFatcaSubjectInfo.AddressCountryProperty, src.AddressCountry);
            LoadProperty(item, IFatcaSubjectInfo.AddressFixProperty, src.AddressFix);
            LoadProperty(item, IFatcaSubjectInfo.AddressFixFreeProperty, src.AddressFixFree);
            LoadProperty(item, IFatcaSubjectInfo.AddressFreeProperty, src.AddressFree);
            LoadProperty(item, IFatcaSubjectInfo.ClosedSignProperty, src.ClosedSign);
            LoadProperty(item, IFatcaSubjectInfo.AccountNoProperty, src.AccountNo);
            LoadProperty(item, IFatcaSubjectInfo.AmountRestProperty, src.AmountRest);
            LoadProperty(item, IFatcaSubjectInfo.AmountDivProperty, src.AmountDiv);
            LoadProperty(item, IFatcaSubjectInfo.AmountIntProperty, src.AmountInt);
            LoadProperty(item, IFatcaSubjectInfo.AmountTotalProperty, src.AmountTotal);
            LoadProperty(item, IFatcaSubjectInfo.AmountOthersProperty, src.AmountOthers);
            LoadProperty(item, IFatcaSubjectInfo.CurrencyCodeProperty, src.CurrencyCode);
            LoadProperty(item, IFatcaSubjectInfo.OpenDateProperty, src.OpenDate);
            LoadProperty(item, IFatcaSubjectInfo.CloseDateProperty, src.CloseDate);
            LoadProperty(item, IFatcaSubjectInfo.IdentificationReasonProperty, src.IdentificationReason);
            LoadProperty(item, IFatcaSubjectInfo.DateConsentProperty, src.DateConsent);
            LoadProperty(item, IFatcaSubjectInfo.ContractDetailsProperty, src.ContractDetails);
            LoadProperty(item, IFatcaSubjectInfo.ClientNoProperty, src.ClientNo);
            LoadProperty(item, IFatcaSubjectInfo.ClientCuratorProperty, src.ClientCurator);
            LoadProperty(item, IFatcaSubjectInfo.ClientCategoryProperty, src.ClientCategory);

            return item;
        }


    }
}
