/*
 * Holds two string fields of a CRS document row, each tagged with a 12-digit DisplayName code that
 * CrsDulEditList reads by reflection to find the matching cell.
 */
namespace DrasaVex.Domain.CrsDocument.Edit
{
    using DrasaVex.Core;
    using DrasaVex.Domain.Util;
    using System;
    using System.ComponentModel;
    using System.Reflection;

    /// <summary>
    /// Реквизиты удостоверения личности - ИП
    /// </summary>
    [Serializable()]
    public class CrsDulEdit : global::Csla.BusinessBase<CrsDulEdit>
    {
        #region Свойства

        /// <summary>
        /// Сведения о лице
        /// </summary>
        public static readonly global::Csla.PropertyInfo<string> DulProperty = RegisterProperty<string>(c => c.Dul);
        /// <summary>
        /// The list code takes the first attribute on the property as its cell code, so this
        /// DisplayName must stay first.
        /// </summary>
        [DisplayName("010056600002")]
        public string Dul
        {
            get { return GetProperty(DulProperty); }
            // SetProperty stores the value through the registered field so CSLA tracks the change.
            set { SetProperty(DulProperty, value); }
        }

        /// <summary>
        /// Юрисдикция
        /// </summary>
        public static readonly global::Csla.PropertyInfo<string> JurProperty = RegisterProperty<string>(c => c.Jur);
        [DisplayName("010056600003")]
        public string Jur
        {
            get { return GetProperty(JurProperty); }
            set { SetProperty(JurProperty, value); }
        }


        #endregion
    }
}
