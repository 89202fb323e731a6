/*
 * Holds one subject's data for read-only use: receiver identity and type, address parts, account
 * number and state, nullable amounts with a currency, account dates, consent and client fields,
 * and its list of IFatcaTinInfo entries. Each value is registered once as a static PropertyInfo
 * key and read by a getter that calls GetProperty with that key. No public member can change a
 * value. Values get in only through LoadProperty, which CSLA allows on a load path without running
 * rules. Serializable lets the CSLA data portal move instances between server and client.
 */
using System;
using System.Collections.Generic;
using Csla;

namespace DrasaVex.Domain.ICRS.Info
{
    [Serializable]
    public class IFatcaSubjectInfo : ReadOnlyBase<IFatcaSubjectInfo>
    {
        /// <summary>
        /// Each RegisterProperty call ties a static key to the property named by the lambda, and
        /// the key's name comes from that lambda. GetProperty and LoadProperty find the stored
        /// value by this key, so each key must point at its matching property.
        /// </summary>
        public static readonly PropertyInfo<int> IdProperty = RegisterProperty<int>(c => c.Id);
        public static readonly PropertyInfo<string> ReceiverTypeProperty = RegisterProperty<string>(c => c.ReceiverType);
        public static readonly PropertyInfo<string> OrganizationTypeProperty = RegisterProperty<string>(c => c.OrganizationType);
        public static readonly PropertyInfo<string> NameTypeProperty = RegisterProperty<string>(c => c.NameType);
        public static readonly PropertyInfo<string> ReceiverNameProperty = RegisterProperty<string>(c => c.ReceiverName);
        public static readonly PropertyInfo<string> BirtDatePlaceProperty = RegisterProperty<string>(c => c.BirtDatePlace);
        public static readonly PropertyInfo<string> AddressTypeProperty = RegisterProperty<string>(c => c.AddressType);
        public static readonly PropertyInfo<string> AddressCountryProperty = RegisterProperty<string>(c => c.AddressCountry);
        public static readonly PropertyInfo<string> AddressFixProperty = RegisterProperty<string>(c => c.AddressFix);
        public static readonly PropertyInfo<string> AddressFixFreeProperty = RegisterProperty<string>(c => c.AddressFixFree);
        public static readonly PropertyInfo<string> AddressFreeProperty = RegisterProperty<string>(c => c.AddressFree);        
        /// <summary>
        /// A nullable byte: null means no value was loaded, which is distinct from 0, and the
        /// getter passes it through unchanged.
        /// </summary>
        public static readonly PropertyInfo<byte?> ClosedSignProperty = RegisterProperty<byte?>(c => c.ClosedSign);
        public static readonly PropertyInfo<string> AccountNoProperty = RegisterProperty<string>(c => c.AccountNo);
        /// <summary>
        /// The amounts are nullable decimals, so a missing amount reads as null rather than 0.
        /// AmountTotal is stored as loaded and is not computed here from the other amounts.
        /// </summary>
        public static readonly PropertyInfo<decimal?> AmountRestProperty = RegisterProperty<decimal?>(c => c.AmountRest);
        public static readonly PropertyInfo<decimal?> AmountDivProperty = RegisterProperty<decimal?>(c => c.AmountDiv);
        public static readonly PropertyInfo<decimal?> AmountIntProperty = RegisterProperty<decimal?>(c => c.AmountInt);
        public static readonly PropertyInfo<decimal?> AmountTotalProperty = RegisterProperty<decimal?>(c => c.AmountTotal);
        public static readonly PropertyInfo<decimal?> AmountOthersProperty = RegisterProperty<decimal?>(c => c.AmountOthers);
        public static readonly PropertyInfo<string> CurrencyCodeProperty = RegisterProperty<string>(c => c.CurrencyCode);
        /// <summary>
        /// Dates are nullable. CloseDate and ClosedSign are stored separately, and nothing in this
        /// class keeps the two consistent.
        /// </summary>
        public static readonly PropertyInfo<DateTime?> OpenDateProperty = RegisterProperty<DateTime?>(c => c.OpenDate);
        public static readonly PropertyInfo<DateTime?> CloseDateProperty = RegisterProperty<DateTime?>(c => c.CloseDate);
        public static readonly PropertyInfo<string> IdentificationReasonProperty = RegisterProperty<string>(c => c.IdentificationReason);
        public static readonly PropertyInfo<DateTime?> DateConsentProperty = RegisterProperty<DateTime?>(c => c.DateConsent);
        public static readonly PropertyInfo<string> ContractDetailsProperty = RegisterProperty<string>(c => c.ContractDetails);
        /// <summary>
        /// The field holds a reference to the collection, and the getter returns that same object,
        /// so items added through it are seen by every later read.
        /// </summary>
        public static readonly PropertyInfo<ICollection<IFatcaTinInfo>> TinInfosProperty = RegisterProperty<ICollection<IFatcaTinInfo>>(c => c.TinInfos);
        public static readonly PropertyInfo<string> ClientNoProperty = RegisterProperty<string>(c => c.ClientNo);
        public static readonly PropertyInfo<string> ClientCuratorProperty = RegisterProperty<string>(c => c.ClientCurator);
        public static readonly PropertyInfo<string> ClientCategoryProperty = RegisterProperty<string>(c => c.ClientCategory);

        /// <summary>
        /// Creates the object empty. Every property other than TinInfos keeps its default until
        /// loaded: 0 for Id and null for all the rest.
        /// </summary>
        public IFatcaSubjectInfo()
        {
            // Starting with an empty list means TinInfos is never null for an object built this
            // way, so callers can enumerate it even when there are no TIN entries. LoadProperty is
            // used because the property has no setter.
            LoadProperty(TinInfosProperty, new List<IFatcaTinInfo>());            
        }

        /// <summary>
        /// Id is a non-nullable int, so an object that was never loaded reports 0.
        /// </summary>
        public int Id
        {
            get { return GetProperty(IdProperty); }            
        }
        public string ReceiverType
        {
            get { return GetProperty(ReceiverTypeProperty); }            
        }
        public string OrganizationType
        {
            get { return GetProperty(OrganizationTypeProperty); }            
        }
        public string NameType
        {
            get { return GetProperty(NameTypeProperty); }            
        }
        public string ReceiverName
        {
            get { return GetProperty(ReceiverNameProperty); }            
        }
        public string BirtDatePlace
        {
            get { return GetProperty(BirtDatePlaceProperty); }            
        }
        public string AddressType
        {
            get { return GetProperty(AddressTypeProperty); }            
        }
        public string AddressCountry
        {
            get { return GetProperty(AddressCountryProperty); }            
        }
        public string AddressFix
        {
            get { return GetProperty(AddressFixProperty); }            
        }
        public string AddressFixFree
        {
            get { return GetProperty(AddressFixFreeProperty); }            
        }
        public string AddressFree
        {
            get { return GetProperty(AddressFreeProperty); }            
        }
        public byte? ClosedSign
        {
            get { return GetProperty(ClosedSignProperty); }
        }
        public string AccountNo
        {
            get { return GetProperty(AccountNoProperty); }            
        }
        public decimal? AmountRest
        {
            get { return GetProperty(AmountRestProperty); }            
        }
        public decimal? AmountDiv
        {
            get { return GetProperty(AmountDivProperty); }            
        }
        public decimal? AmountInt
        {
            get { return GetProperty(AmountIntProperty); }            
        }
        public decimal? AmountTotal
        {
            get { return GetProperty(AmountTotalProperty); }            
        }
        public decimal? AmountOthers
        {
            get { return GetProperty(AmountOthersProperty); }            
        }
        public string CurrencyCode
        {
            get { return GetProperty(CurrencyCodeProperty); }            
        }
        public DateTime? OpenDate
        {
            get { return GetProperty(OpenDateProperty); }            
        }
        public DateTime? CloseDate
        {
            get { return GetProperty(CloseDateProperty); }
        }
        public string IdentificationReason
        {
            get { return GetProperty(IdentificationReasonProperty); }            
        }
        public DateTime? DateConsent
        {
            get { return GetProperty(DateConsentProperty); }            
        }
        public string ContractDetails
        {
            get { return GetProperty(ContractDetailsProperty); }
        }
        /// <summary>
        /// Each IFatcaTinInfo carries its own SubjectID, and nothing here checks that it matches
        /// this object's Id.
        /// </summary>
        public ICollection<IFatcaTinInfo> TinInfos
        {
            get { return GetProperty(TinInfosProperty); }            
        }
        public string ClientNo
        {
            get { return GetProperty(ClientNoProperty); }
        }
        public string ClientCurator
        {
            get { return GetProperty(ClientCuratorProperty); }            
        }
        public string ClientCategory
        {
            get { return GetProperty(ClientCategoryProperty); }            
        }
    }
}
