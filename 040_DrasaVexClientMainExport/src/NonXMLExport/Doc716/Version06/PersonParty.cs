/*
 * Builds the Individual element of the 7.16 export for a person who is either an account holder or
 * a controlling person. Each concrete subclass loads the person record from ExportData716 into
 * _person and then calls the base initThis. The base initThis returns early when that record has
 * no value; otherwise it appends child elements in a fixed order. Most child properties are lazy
 * iterators or getters that build a new child from _person on each pass, reusing one private field
 * as the working slot for the factory call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

// Реализация типа PersonParty_Type 7.16 XML схемы

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06
{
    /// <summary>
    /// Физическое лицо: владелец счета или контролирующее лицо.
    /// Содержит резидентство, ИНН, документы, имена, адреса и сведения о рождении.
    /// </summary>
    public abstract class PersonParty_Type : NoXMLStringer716Indexed
    {
        #region Поля
        private ResCountryCode _rescountrycode;
        private TIN _tin;
        private Person_Name _name;
        private Address _address;
        private BirthInfo _birthinfo;
        private TINRus _tinrus;
        private ConfirmCountryCode _confirmcountrycode;
        private ReasonCodeInd _reasoncodeind;
        private NameRus _namerus;
        protected ExportData716.strPerson _person;
        #endregion Поля
        #region Свойства
        /// <summary>
        /// Тег в xml
        /// </summary>
        protected override string TagName { get { return "Individual"; } }
        /// <summary>
        /// Резиденция стороны в рамках юрисдикции уже определена для целей этого соглашения.
        /// </summary>
        public IEnumerable<ResCountryCode> ResCountryCodes
        {
            get
            {
                // DefaultIfEmpty(String.Empty) makes an empty residence list still yield one
                // ResCountryCode built from an empty string, so one element is produced even
                // without data.
                foreach (var item in _person.ResCountryCodes.DefaultIfEmpty(String.Empty))
                {
                    // The field is cleared before each item so the ref handed to the factory
                    // starts empty on every pass.
                    _rescountrycode = null;
                    yield return TextOnlyStringer.factory<ResCountryCode>(ref _rescountrycode, item);
                }
            }
        }
        /// <summary>
        /// Идентификационные номера, присвоенные для целей налогообложения.
        /// </summary>
        public IEnumerable<TIN> TINS
        {
            get
            {
                foreach (var item in _person.TINs)
                {
                    // Unlike residence codes, an empty TIN list yields no TIN at all.
                    yield return new TIN(item, Data);
                }
            }
        }
        public IEnumerable<DUL> DULs
        {
            get
            {
                foreach (var item in _person.DULs)
                {
                    yield return new DUL(item);
                }
            }
        }
        public IEnumerable<Person_Name> Names
        {
            get
            {
                // With no names, one Person_Name is still produced from strName.Empty.
                foreach (var item in _person.Names.DefaultIfEmpty(ExportData716.strName.Empty))
                {
                    _name = null;
                    // The lambda refers to the field rather than a local, so it initialises
                    // whatever object the factory has placed in _name when the lambda runs.
                    yield return factory<Person_Name>(ref _name, Data, () => _name.initNamePerson(item.nameType, item.name, item.translitType));
                }
            }
        }
        public IEnumerable<Address> Addresses
        {
            get
            {
                // With no addresses, one Address is still produced from strAddress.Empty.
                foreach (var adr in _person.Addresses.DefaultIfEmpty(ExportData716.strAddress.Empty))
                {
                    _address = null;
                    yield return factory<Address>(ref _address, Data, () => _address.setStrAddress(adr));
                }
            }
        }

        public BirthInfo BirthInfo => factory<BirthInfo>(ref _birthinfo, Data, () => _birthinfo.initByStr(_person.BirthInfo));
        public TINRus TINRus
        {
            get
            {
                // Clearing the field makes every read build the Russian TIN afresh from _person.
                _tinrus = null;
                return TextOnlyStringer.thenFactory(ref _tinrus, _person.TINRus);
            }
        }
        public ConfirmCountryCode ConfirmCountryCode
        {
            get
            {
                _confirmcountrycode = null;
                return TextOnlyStringer.thenFactory(ref _confirmcountrycode, _person.ConfirmCountryCode);
            }
        }
        public IEnumerable<ReasonCodeInd> ReasonCodeInds
        {
            get
            {
                // There is no default item here, so an empty list adds nothing, and reason codes
                // for which HasValue is false are dropped.
                foreach (var item in _person.ReasonCodeInds)
                {
                    _reasoncodeind = null;
                    TextOnlyStringer.thenFactory(ref _reasoncodeind, item);
                    if (HasValue(_reasoncodeind))
                    {
                        yield return _reasoncodeind;
                    }
                }
            }
        }
        public NameRus NameRus => factory<NameRus>(ref _namerus, null, () => _namerus.initByString(_person.NameRus));

        /// <summary>
        /// Reads _person, so subclasses must assign it before the base initThis runs.
        /// </summary>
        public override bool hasValue
        {
            get
            {
                return _person.hasValue;
            }
        }
        #endregion Свойства
        #region Методы
        //Инициализация
        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            // без значимого объекта формирование дальнейших действий нет смысла
            if (hasValue == false)
                return;
            // Children are appended in the order of these calls.
            addSubElements<ResCountryCode>(ResCountryCodes);
            addSubElements<TIN>(TINS);
            addSubElements<DUL>(DULs);
            addSubElements<Person_Name>(Names);
            addSubElement<NameRus>(NameRus);
            addSubElements(Addresses);
            // BirthInfo генерируем при надобности
            addSubElement(BirthInfo.hasValue, BirthInfo);
            // TINRus and ConfirmCountryCode are added only when HasValue holds; an unset value
            // adds nothing.
            addSubElement(HasValue(TINRus), TINRus);
            addSubElement(HasValue(ConfirmCountryCode), ConfirmCountryCode);
            addSubElements(ReasonCodeInds);
        }

        #endregion Методы
    }

    public class ControllingPerson_Individual : PersonParty_Type
    {
        #region Свойства

        /// <summary>
        /// Selects which controlling person row to read for the account at index; set it before
        /// initialisation.
        /// </summary>
        public int rowIndex { get; set; }
        #endregion Свойства
        #region Методы
        protected override void initThis(ExportData exportData)
        {
            // _person is assigned before base.initThis so that hasValue and every child property
            // read the chosen record.
            _person = ((ExportData716)exportData).getCntrlPerson(index, rowIndex);
            base.initThis(exportData);
        }

        #endregion Методы
    }

    public class AccountHolder_Individual : PersonParty_Type
    {
        #region Методы
        protected override void initThis(ExportData exportData)
        {
            // An account holder is looked up by index alone, with no row index.
            _person = ((ExportData716)exportData).getAccHolderPerson(index);
            base.initThis(exportData);
        }
        #endregion Методы
    }


    public class CtrlgPersonType : TextOnlyStringer { }


}
