/*
 * Holds a read-only record of extra details for a legal person, tagged with an ExType value and
 * linked to its owner by LegalPersonId, alongside its own Id. Its fields are grouped into regions:
 * bank codes, an insurer register number, a territorial authority name and code, and a foreign
 * organization's representation with its registration and location countries. Like the other info
 * classes, it is fetched through the CSLA data portal by the factory named in ObjectFactory. Its
 * getters only read registered values that the factory loads. Countries are kept here as integer
 * ids, not as country objects.
 */
using System;
using Csla;
using Csla.Data;
using Csla.Serialization;

namespace DrasaVex.Domain.LegalPerson.Info
{
    /// <summary>
    /// ObjectFactory is written with its full Csla.Server namespace because this file has no using
    /// for that namespace. The string must match the factory's type and assembly name for the data
    /// portal to find it at run time.
    /// </summary>
    [Serializable]
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.LegalPerson.Info.LegalPersonExInfoFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class LegalPersonExInfo : ReadOnlyBase<LegalPersonExInfo>
    {
        #region Business Properties and Methods
                
        // Тип - Юр. лицо - К...
        public static readonly PropertyInfo<LegalPersonExType> ExTypeProperty =
            RegisterProperty<LegalPersonExType>(c => c.ExType);
        /// <summary>
        /// Every region's fields exist on every instance whatever ExType holds. This class neither
        /// clears nor checks fields by type, so a reader should check ExType before relying on a
        /// region's values.
        /// </summary>
        public LegalPersonExType ExType
        {
            get { return GetProperty(ExTypeProperty); }
        }
                
        // Id
        public static readonly PropertyInfo<Guid> IdProperty =
            RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return GetProperty(IdProperty); }
        }
        
        // LegalPerson.Id
        public static readonly PropertyInfo<Guid> LegalPersonIdProperty =
            RegisterProperty<Guid>(c => c.LegalPersonId);
        /// <summary>
        /// Id identifies this record and LegalPersonId the legal person it extends. Both are Guids,
        /// so a missing value reads as Guid.Empty rather than null.
        /// </summary>
        public Guid LegalPersonId
        {
            get { return GetProperty(LegalPersonIdProperty); }
        }

        #region Банк
        // Регистрационный номер
        public static readonly PropertyInfo<string> BankRegNumberProperty =
            RegisterProperty<string>(c => c.BankRegNumber);
        /// <summary>
        /// Bank codes are held as strings, so any leading zeros in the loaded value are kept and
        /// not lost to a numeric conversion.
        /// </summary>
        public string BankRegNumber
        {
            get { return GetProperty(BankRegNumberProperty); }
        }
                
        // БИК
        public static readonly PropertyInfo<string> BankBikProperty =
            RegisterProperty<string>(c => c.BankBik);
        public string BankBik
        {
            get { return GetProperty(BankBikProperty); }
        }
        
        // МФО
        public static readonly PropertyInfo<string> BankMfoProperty =
            RegisterProperty<string>(c => c.BankMfo);
        public string BankMfo
        {
            get { return GetProperty(BankMfoProperty); }
        }
        
        // Банк-получатель отчетности    
        public static readonly PropertyInfo<string> BankReportReceiverProperty =
            RegisterProperty<string>(c => c.BankReportReceiver);
        public string BankReportReceiver
        {
            get { return GetProperty(BankReportReceiverProperty); }
        }
        #endregion
                
        #region Страховщки

        // Номер ОГРСС
        public static readonly PropertyInfo<string> InsurEgrssdNumberProperty =
            RegisterProperty<string>(c => c.InsurEgrssdNumber);
        /// <summary>
        /// Stored independently of the Egrssd value on LegalPersonAddInfo. Nothing in either class
        /// links or compares the two.
        /// </summary>
        public string InsurEgrssdNumber
        {
            get { return GetProperty(InsurEgrssdNumberProperty); }
        }

        
        #endregion

        #region КИТ

        // Наименование территориального органа
        public static readonly PropertyInfo<string> BudgRbsNameProperty =
            RegisterProperty<string>(c => c.BudgRbsName);
        public string BudgRbsName
        {
            get { return GetProperty(BudgRbsNameProperty); }
        }

        // Код территориального органа органа
        public static readonly PropertyInfo<string> BudgRbsCodeProperty =
            RegisterProperty<string>(c => c.BudgRbsCode);
        /// <summary>
        /// The name and code of the territorial authority are separate strings with no lookup
        /// between them, so they are only consistent if the factory loads them from the same source
        /// row.
        /// </summary>
        public string BudgRbsCode
        {
            get { return GetProperty(BudgRbsCodeProperty); }
        }

        #endregion


        #region Представительство
        // Полное наименование иностранной организации
        public static readonly PropertyInfo<string> ForeignOrgNameProperty =
            RegisterProperty<string>(c => c.ForeignOrgName);
        public string ForeignOrgName
        {
            get { return GetProperty(ForeignOrgNameProperty); }
        }

        // Код типа налогоплательщика
        public static readonly PropertyInfo<string> ForeignTpCodeProperty =
            RegisterProperty<string>(c => c.ForeignTpCode);
        public string ForeignTpCode
        {
            get { return GetProperty(ForeignTpCodeProperty); }
        }

        // Страна регистрации
        public static readonly PropertyInfo<int> ForeignRegCountryIdProperty =
            RegisterProperty<int>(c => c.ForeignRegCountryId);
        /// <summary>
        /// Country ids are ints, so a country that was never loaded reads as 0. Nothing here tells
        /// that apart from a real id of 0.
        /// </summary>
        public int ForeignRegCountryId
        {
            get { return GetProperty(ForeignRegCountryIdProperty); }
        }

        // Место нахождения (регистрации) в стране (территории) регистрации
        public static readonly PropertyInfo<string> ForeignRegCountryAddressProperty =
            RegisterProperty<string>(c => c.ForeignRegCountryAddress);
        public string ForeignRegCountryAddress
        {
            get { return GetProperty(ForeignRegCountryAddressProperty); }
        }

        // Страна фактического размещения
        public static readonly PropertyInfo<int> ForeignLocCountryIdProperty =
            RegisterProperty<int>(c => c.ForeignLocCountryId);
        /// <summary>
        /// The location country is kept apart from the registration country, so a representation
        /// can sit in a different country from the one where its organization is registered.
        /// </summary>
        public int ForeignLocCountryId
        {
            get { return GetProperty(ForeignLocCountryIdProperty); }
        }

        #endregion
      
        #endregion
    }    
}
