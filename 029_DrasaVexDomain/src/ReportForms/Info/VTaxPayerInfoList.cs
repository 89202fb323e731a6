/*
 * Read-only list of taxpayers fetched through the CSLA data portal from the factory type named in
 * the attribute. Each VTaxPayerInfo holds an Id, name, INN and KPP loaded once by its constructor,
 * plus a Dummy flag and a SortingName that implement IDummable. The flag is a plain field outside
 * CSLA property management, can change after loading, and notifies a single subscriber through
 * onChangeDummy.
 */
using System;
using Csla;
using Csla.Serialization;
using Csla.Server;
using DrasaVex.Domain.ReportForms.Criteria;

namespace DrasaVex.Domain.ReportForms.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info.VTaxPayerInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class VTaxPayerInfoList : ReadOnlyListBase<VTaxPayerInfoList, VTaxPayerInfo>
    {
        public static VTaxPayerInfoList getList(SelectFromVReportSlotCriteria criteria)
        {
            return DataPortal.Fetch<VTaxPayerInfoList>();
        }
    }

    [Serializable]
    public class VTaxPayerInfo : ReadOnlyBase<VTaxPayerInfo>, IDummable
    {
        public static readonly PropertyInfo<Guid> pId = RegisterProperty<Guid>(c => c.Id, "ID");
        public static readonly PropertyInfo<string> pInn = RegisterProperty<string>(c => c.Inn, "ИНН налогоплательщика");
        public static readonly PropertyInfo<string> pKpp = RegisterProperty<string>(c => c.Kpp, "КПП налогоплательщика");
        public static readonly PropertyInfo<string> pTaxPayerName = RegisterProperty<string>(c => c.TaxPayerName, "Наименование налогоплательщика");

        /// <summary>
        /// Argument order is Id, name, INN, KPP, which differs from the order the properties are
        /// registered in, so callers must pass the name before the INN.
        /// </summary>
        public VTaxPayerInfo(Guid aID, string aName, string aINN, string aKPP)
        {
            LoadProperty(pId, aID);
            LoadProperty(pTaxPayerName, aName);
            LoadProperty(pInn, aINN);
            LoadProperty(pKpp, aKPP);
        }

        #region IDummable Members
        private bool _dummy;
        public onChangeField onChangeDummy;
        public bool Dummy
        {
            get
            {
                return _dummy;
            }
            set
            {
                // The callback runs only on an actual change, so assigning the current value again
                // raises nothing; the null check lets the flag work with no subscriber.
                if (_dummy != value)
                {
                    _dummy = value;
                    if (onChangeDummy != null)
                        onChangeDummy(this);
                }

            }
        }

        public string SortingName
        {
            get { return this.TaxPayerName; }
        }
        #endregion

        public Guid Id
        {
            get { return GetProperty(pId); }
        }

        public string Inn
        {
            get { return GetProperty(pInn); }
        }

        public string Kpp
        {
            get { return GetProperty(pKpp); }
        }

        public string TaxPayerName
        {
            get { return GetProperty(pTaxPayerName); }
        }
    }

}
