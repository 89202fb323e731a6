/*
 * Holds a read-only summary of one private person for lists: the Guid id, last, first and
 * patronymic names, INN, a nullable date of birth, certificate and address details each reduced to
 * a single string, and SNILS. It is the element type of PrivatePersonLightInfoList, and it has no
 * fetch method of its own. Properties are CSLA managed properties: each static PropertyInfo field
 * registers the slot, getters read it with GetProperty, and the setters write it with
 * LoadProperty.
 */
using System;
using Csla;

namespace DrasaVex.Domain.PrivatePerson.Info {
    /// <summary>
    /// Информация о физическом лице
    /// </summary>
    [Serializable]
    public class PrivatePersonLightInfo : ReadOnlyBase<PrivatePersonLightInfo> {
        #region properties

        #region Id
        /// <summary>
        /// Id
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty(c => c.Id);
        /// <summary>
        /// Id
        /// </summary>
        public Guid Id {
            get { return GetProperty(IdProperty); }
            // The private setter goes through LoadProperty, which stores the value without running
            // business rules. Only code inside this class can call it, so the object stays
            // read-only to outside callers.
            private set { LoadProperty(IdProperty, value); }
        }
        #endregion
        #region FirstName

        /// <summary>
        /// Имя
        /// </summary>
        public static readonly PropertyInfo<string> FirstNameProperty = RegisterProperty(c => c.FirstName);
        /// <summary>
        /// Имя
        /// </summary>
        public string FirstName {
            get { return GetProperty(FirstNameProperty); }
            private set { LoadProperty(FirstNameProperty, value); }
        }

        #endregion
        #region LastName
        /// <summary>
        /// Фамилия
        /// </summary>
        public static readonly PropertyInfo<string> LastNameProperty = RegisterProperty(c => c.LastName);
        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName {
            // LastName, FirstName and PatrName are separate strings here. There is no combined
            // full-name property like Fio on PrivatePersonInfo, so any formatting of the full name
            // must join these three.
            get { return GetProperty(LastNameProperty); }
            private set { LoadProperty(LastNameProperty, value); }
        }

        #endregion
        #region PatrName
        /// <summary>
        /// Отчество
        /// </summary>
        public static readonly PropertyInfo<string> PatrNameProperty = RegisterProperty(c => c.PatrName);
        /// <summary>
        /// Отчество
        /// </summary>
        public string PatrName {
            get { return GetProperty(PatrNameProperty); }
            private set { LoadProperty(PatrNameProperty, value); }
        }

        #endregion
        #region Inn
        /// <summary>
        /// ИНН
        /// </summary>
        public static readonly PropertyInfo<string> InnProperty = RegisterProperty(c => c.Inn);
        /// <summary>
        /// ИНН
        /// </summary>
        public string Inn {
            get { return GetProperty(InnProperty); }
            private set { LoadProperty(InnProperty, value); }
        }

        #endregion
        #region DateOfBirth
        /// <summary>
        /// Дата рождения
        /// </summary>
        public static readonly PropertyInfo<DateTime?> DateOfBirthProperty = RegisterProperty(c => c.DateOfBirth);
        /// <summary>
        /// Дата рождения
        /// </summary>
        public DateTime? DateOfBirth {
            // The date is nullable, so a null stays null here instead of becoming
            // DateTime.MinValue.
            get { return GetProperty(DateOfBirthProperty); }
            private set { LoadProperty(DateOfBirthProperty, value); }
        }

        #endregion
        #region CertificateData
        /// <summary>
        ///CertificateData
        /// </summary>
        public static readonly PropertyInfo<string> CertificateDataProperty = RegisterProperty(c => c.CertificateData);
        /// <summary>
        /// CertificateData
        /// </summary>
        public string CertificateData {
            // Unlike PrivatePersonInfo, which exposes a CertificateInfo object, the light item
            // keeps the certificate only as a string. Nothing in this class builds or parses that
            // string.
            get { return GetProperty(CertificateDataProperty); }
            private set { LoadProperty(CertificateDataProperty, value); }
        }

        #endregion
        #region AddressData
        /// <summary>
        /// AddressData
        /// </summary>
        public static readonly PropertyInfo<string> AddressDataProperty = RegisterProperty(c => c.AddressData);
        /// <summary>
        /// AddressData
        /// </summary>
        public string AddressData {
            // The address is likewise a single string rather than an AddressInfo object, so it is
            // only fit for display or search. Its parts can't be read back from it.
            get { return GetProperty(AddressDataProperty); }
            private set { LoadProperty(AddressDataProperty, value); }
        }

        #endregion
        #region Snils
        /// <summary>
        /// СНИЛС
        /// </summary>
        public static readonly PropertyInfo<string> SnilsProperty = RegisterProperty(c => c.Snils);
        /// <summary>
        /// СНИЛС
        /// </summary>
        public string Snils {
            get { return GetProperty(SnilsProperty); }
            // This is the only public setter in the class, so any caller can replace SNILS after
            // the item is loaded. Because it uses LoadProperty, no rules run on the new value.
            set { LoadProperty(SnilsProperty, value); }
        }

        #endregion
        #endregion
    }
}
