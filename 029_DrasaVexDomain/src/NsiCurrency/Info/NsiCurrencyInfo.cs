/*
 * Read-only currency record with an int key and three strings, NumCode, IsoCode and CurrName,
 * filled only through the data portal by the factory named in its attribute. NsiCurrencyInfoList
 * holds these records as items.
 */
using System;
using Csla;
using Csla.Serialization;
using DrasaVex.Domain.NsiCurrency.Info;
using Csla.Server;

namespace DrasaVex.Domain.NsiCurrency.Info
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.NsiCurrency.Info.NsiCurrencyInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class NsiCurrencyInfo : ReadOnlyBase<NsiCurrencyInfo>
    {
        /// <summary>
        /// The registered PropertyInfo fields are the keys GetProperty uses, and each lambda
        /// supplies its field's name.
        /// </summary>
        public static readonly PropertyInfo<int> IdProperty =
            RegisterProperty<int>(c => c.Id);

        /// <summary>
        /// NumCode is a string rather than a number, so its text is kept exactly as loaded.
        /// </summary>
        public static readonly PropertyInfo<string> NumCodeProperty =
            RegisterProperty<string>(c => c.NumCode);

        public static readonly PropertyInfo<string> IsoCodeProperty =
            RegisterProperty<string>(c => c.IsoCode);

        public static readonly PropertyInfo<string> CurrNameProperty =
            RegisterProperty<string>(c => c.CurrName);

        public int Id
        {
            get { return GetProperty(IdProperty); }
        }

        public string NumCode
        {
            get { return GetProperty(NumCodeProperty); }
        }

        public string IsoCode
        {
            get { return GetProperty(IsoCodeProperty); }
        }

        public string CurrName
        {
            get { return GetProperty(CurrNameProperty); }
        }
    }
}
