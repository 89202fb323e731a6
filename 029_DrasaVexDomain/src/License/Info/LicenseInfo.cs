/*
 * Read-only license row for lists, plus a static lookup that turns a numeric license type and
 * subtype into Russian display text. Its properties have only getters built on ReadProperty, so
 * values are loaded when the owning list is fetched and cannot be changed through this class
 * afterwards. Type appears both as the LicenseType enum and as ready-made strings, and Network is
 * a string here, unlike the int on LicenseEdit.
 */
using System;
using Csla;
using DrasaVex.Domain.License.Enum;

namespace DrasaVex.Domain.License.Info
{
    [Serializable]
    public class LicenseInfo : ReadOnlyBase<LicenseInfo>
    {
        #region Свойства

        /// <summary>
        /// ReadProperty skips the per-property read authorization check that GetProperty would
        /// make.
        /// </summary>
        public static readonly PropertyInfo<Guid> IdProperty = RegisterProperty<Guid>(c => c.Id);
        public Guid Id
        {
            get { return ReadProperty(IdProperty); }
        }

        public static readonly PropertyInfo<string> InnProperty = RegisterProperty<string>(c => c.Inn);
        public string Inn
        {
            get { return ReadProperty(InnProperty); }
        }

        public static readonly PropertyInfo<string> KppProperty = RegisterProperty<string>(c => c.Kpp);
        public string Kpp
        {
            get { return ReadProperty(KppProperty); }
        }

        public static readonly PropertyInfo<int?> YearProperty = RegisterProperty<int?>(c => c.Year);
        public int? Year
        {
            get { return ReadProperty(YearProperty); }
        }

        /// <summary>
        /// Quarter is nullable here, unlike the plain int on LicenseEdit, so a row may carry no
        /// quarter.
        /// </summary>
        public static readonly PropertyInfo<int?> QuarterProperty = RegisterProperty<int?>(c => c.Quarter);
        public int? Quarter
        {
            get { return ReadProperty(QuarterProperty); }
        }

        /// <summary>
        /// The enum value, kept next to the string forms below, which are loaded separately.
        /// </summary>
        public static readonly PropertyInfo<LicenseType> LicenseTypeValueProperty = RegisterProperty<LicenseType>(c => c.LicenseTypeValue);
        public LicenseType LicenseTypeValue
        {
            get { return ReadProperty(LicenseTypeValueProperty); }
        }

        public static readonly PropertyInfo<string> LicenseTypeStrProperty = RegisterProperty<string>(c => c.LicenseTypeStr);
        public string LicenseTypeStr
        {
            get { return ReadProperty(LicenseTypeStrProperty); }
        }

        public static readonly PropertyInfo<string> NetworkProperty = RegisterProperty<string>(c => c.Network);
        public string Network
        {
            get { return ReadProperty(NetworkProperty); }
        }

        public static readonly PropertyInfo<string> LicenseSubTypeStrProperty = RegisterProperty<string>(c => c.LicenseSubTypeStr);
        public string LicenseSubTypeStr
        {
            get { return ReadProperty(LicenseSubTypeStrProperty); }
        }

        public static readonly PropertyInfo<string> LicenseKeyProperty = RegisterProperty<string>(c => c.LicenseKey);
        public string LicenseKey
        {
            get { return ReadProperty(LicenseKeyProperty); }
        }

        public static readonly PropertyInfo<string> SidProperty = RegisterProperty<string>(c => c.Sid);
        public string Sid
        {
            get { return ReadProperty(SidProperty); }
        }
        #endregion

        /// <summary>
        /// The type picks the outer case and the subtype picks the inner one; a type outside the
        /// four cases, or a subtype outside that type's range, falls through to the empty string.
        /// For example, type VatSvkVal with subtype 2 returns the VAT PROF tier text, while subtype
        /// 5 on the same type returns empty.
        /// </summary>
        public static string GetLicenseSubTypeDesc(int licType, int licSubType)
        {
            try
            {
                var licTypeValue = licType;
                var licSubTypeValue = licSubType;
                switch (licTypeValue)
                {
                    // Subtypes 0 to 11 form three groups of four tiers (START, NOMINAL, PROF, Big
                    // Data): OECD on 0 to 3, FATCA 8966 on 4 to 7 and OFR on 8 to 11. So subtype 6
                    // gives FATCA 8966 PROF.
                    case (int)LicenseType.FnsXmlVal:
                        switch (licSubTypeValue)
                        {
                            case 0:
                                return "ОЭСР: СТАРТ";
                            case 1:
                                return "ОЭСР: НОМИНАЛ";
                            case 2:
                                return "ОЭСР: ПРОФ";
                            case 3:
                                return "ОЭСР: Big Data";
                            case 4:
                                return "FATCA 8966: СТАРТ";
                            case 5:
                                return "FATCA 8966: НОМИНАЛ";
                            case 6:
                                return "FATCA 8966: ПРОФ";
                            case 7:
                                return "FATCA 8966: Big Data";
                            case 8:
                                return "ОФР СТАРТ";
                            case 9:
                                return "ОФР НОМИНАЛ";
                            case 10:
                                return "ОФР ПРОФ";
                            case 11:
                                return "ОФР Big Data";
                        }
                        break;

                    // Subtypes are ascending count bands, each including its upper bound, so 2
                    // means up to 20; 11 is the open band above 100 000.
                    case (int)LicenseType.FileBufferVal:
                        switch (licSubTypeValue)
                        {
                            case 0:
                                return "до 5 включительно";
                            case 1:
                                return "до 10 включительно";
                            case 2:
                                return "до 20 включительно";
                            case 3:
                                return "до 50 включительно";
                            case 4:
                                return "до 100 включительно";
                            case 5:
                                return "до 200 включительно";
                            case 6:
                                return "до 500 включительно";
                            case 7:
                                return "до 1000 включительно";
                            case 8:
                                return "до 10 000 включительно";
                            case 9:
                                return "до 50 000 включительно";
                            case 10:
                                return "до 100 000 включительно";
                            case 11:
                                return "более 100 000";
                        }
                        break;

                    // Subtypes 0 to 4 run from the test tier through PLUS, PROF and Premium to Big
                    // Data.
                    case (int)LicenseType.VatSvkVal:
                        switch (licSubTypeValue)
                        {
                            case 0:
                                return "НДС-тестовая";
                            case 1:
                                return "НДС-ПЛЮС";
                            case 2:
                                return "НДС-ПРОФ";
                            case 3:
                                return "НДС-Премиум";
                            case 4:
                                return "НДС-Big Data";
                        }
                        break;
                    // Here the subtype names a kind of organization or an individual entrepreneur
                    // rather than a tier.
                    case (int)LicenseType.VatCounterPartyVal:
                        switch (licSubTypeValue)
                        {
                            case 0:
                                return "Организация, применяющая ОСНО";
                            case 1:
                                return "Кредитная организация";
                            case 2:
                                return "Страховая организация";
                            case 3:
                                return "Бюджетная организация";
                            case 4:
                                return "Представительство иностранной организации";
                            case 5:
                                return "Организация, применяющая УСНО";
                            case 6:
                                return "Негосударственный пенсионный фонд";
                            case 7:
                                return "Индивидуальный предприниматель";
                        }
                        break;
                }
                // Reached through break when the subtype has no case, and directly when the type
                // matches none of the four.
                return string.Empty;
            }
            catch (Exception)
            {
                // An exception also yields empty text, so callers only ever get a description or
                // the empty string, never null.
                return string.Empty;
            }
        }
    }
}
