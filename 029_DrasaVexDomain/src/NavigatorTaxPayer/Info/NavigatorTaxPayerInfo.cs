/*
 * Holds one taxpayer entry for the navigator as a read-only CSLA object. Its values live in CSLA's
 * managed property storage, keyed by the static PropertyInfo fields. Callers can only read it,
 * with one exception: a selection flag that any caller can set.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.NavigatorTaxPayer.Info
{
    /// <summary>
    /// Узел Налогоплательщика.
    /// </summary>
    [Serializable]
    public class NavigatorTaxPayerInfo : ReadOnlyBase<NavigatorTaxPayerInfo>
    {
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return ReadProperty(IdProperty); }
        }
        public static readonly PropertyInfo<string> TaxPayerNameProperty = RegisterProperty<string>(c => c.TaxPayerName);
        public string TaxPayerName
        {
            get { return ReadProperty(TaxPayerNameProperty); }
        }
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        /// <summary>
        /// Inn is read through GetProperty, so CSLA's read authorization rules apply to it, as they
        /// do to most properties below. Id, TaxPayerName and Kpp above use ReadProperty and bypass
        /// those rules.
        /// </summary>
        public string Inn
        {
            get { return GetProperty(InnProperty); }
        }
        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get { return ReadProperty(KppProperty); }
        }
        public static readonly PropertyInfo<int> SubjectTypeProperty = RegisterProperty<int>(c => c.SubjectType);
        public int SubjectType
        {
            get { return GetProperty(SubjectTypeProperty); }
        }
        public static readonly PropertyInfo<Guid> SubjectIdProperty = RegisterProperty<Guid>(c => c.SubjectId);
        public Guid SubjectId
        {
            get { return GetProperty(SubjectIdProperty); }
        }
        public static readonly PropertyInfo<TaxPayerTypeEnum> TaxPayerTypeValueProperty = RegisterProperty<TaxPayerTypeEnum>(c => c.TaxPayerTypeValue);
        public TaxPayerTypeEnum TaxPayerTypeValue
        {
            get { return GetProperty(TaxPayerTypeValueProperty); }
        }
        /// <summary>
        /// Dummy is the only property with a public setter, so UI code can toggle it on an
        /// otherwise read-only object. Its value is kept in the plain field fDummy rather than
        /// CSLA's managed storage. The registration only supplies a friendly name.
        /// </summary>
        public static readonly PropertyInfo<bool> propDummy = RegisterProperty<bool>(p => p.Dummy, "Выбор");
        private bool fDummy;
        public bool Dummy
        {
            get { return fDummy; }
            set { fDummy = value; }
        }
        public static readonly PropertyInfo<bool> ArchivedProperty = RegisterProperty<bool>(c => c.Archived);
        public bool Archived
        {
            get { return GetProperty(ArchivedProperty); }
        }
        public static readonly PropertyInfo<bool> IsBranchProperty = RegisterProperty<bool>(c => c.IsBranch);
        public bool IsBranch
        {
            get { return GetProperty(IsBranchProperty); }
        }
        public static readonly PropertyInfo<string> OgrnProperty = RegisterProperty<string>(c => c.Ogrn);
        public string Ogrn
        {
            get { return GetProperty(OgrnProperty); }
            // The private setter stores through LoadProperty, which runs no rules or authorization
            // checks, and only code inside this class can call it; Address follows the same
            // pattern.
            private set { LoadProperty(OgrnProperty, value); }
        }
        public static readonly PropertyInfo<string> AddressProperty = RegisterProperty<string>(c => c.Address);
        public string Address
        {
            get { return GetProperty(AddressProperty); }
            private set { LoadProperty(AddressProperty, value); }
        }
    }
}
