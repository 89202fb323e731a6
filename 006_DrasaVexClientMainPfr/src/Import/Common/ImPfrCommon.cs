/*
 * Imported person data is held in plain mutable classes: name, identifiers, birth place, one
 * passport, two addresses, phones, foreign-resident data and import state. Each class compares
 * itself field by field, reports whether it is empty, and writes itself into a TrPfrPerson,
 * TrPassport or TrPfrAddress record. ImPfrPerson owns one ImPfrPassport and two ImPfrAddress
 * instances, and passes the nested parts to their own AreEqual, IsEmpty and SaveToRecord.
 * SaveToRecord overwrites a record and creates or nulls its nested references depending on
 * emptiness. EnrichRecord only fills record fields that are still empty and returns whether it
 * changed any.
 */
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using System;
using static DrasaVex.Client.Main.Common.Dicts.CountriesDict;

namespace DrasaVex.Client.Main.Pfr.Import.Common
{
    internal static class Extensions
    {
        /// <summary>
        /// Null-tolerant equality: two nulls are equal and exactly one null is unequal. Otherwise
        /// the field-by-field ImPfrPerson.AreEqual decides, and that method itself reads both
        /// arguments without checking for null.
        /// </summary>
        internal static bool IsEqualTo(this ImPfrPerson aRec1, ImPfrPerson aRec2)
        {
            if (aRec1 == null && aRec2 == null) return true;
            if (aRec1 == null || aRec2 == null) return false;

            return ImPfrPerson.AreEqual(aRec1, aRec2);
        }
    }

    /// <summary>
    /// Holds an address in one of three layouts chosen by AddressType. Kladr uses the structured
    /// parts with their Ab* companions, Foreign uses ZipCode and NonStruct text, and NonStruct adds
    /// CountryId to those two. Comparison and the emptiness check read only the current layout's
    /// fields, plus KladrCode.
    /// </summary>
    class ImPfrAddress
    {
        public PfrAddressType AddressType;

        public string KladrCode;
        /// <summary>
        /// 0 means no country; SaveToRecord writes it as null for the NonStruct layout.
        /// </summary>
        public int CountryId;
        public string ZipCode;
        /// <summary>
        /// 0 means no region; SaveToRecord writes it as null for the Kladr layout.
        /// </summary>
        public int RegionId;
        public string Area;
        public string City;
        public string Locality;
        public string Street;
        public string House;
        public string Build;
        public string Apartment;
        
        /// <summary>
        /// Each Ab* field is the abbreviation paired with the name field of the same suffix;
        /// comparison and formatting join it after the name with a space.
        /// </summary>
        public string AbArea;
        public string AbCity;
        public string AbLocality;
        public string AbStreet;
        public string AbHouse;
        public string AbBuild;
        public string AbApartment;

        public string NonStruct;

        /// <summary>
        /// Looked up in the countries dictionary on every read; only FineAddressString uses it, for
        /// the NonStruct layout.
        /// </summary>
        public string CountryName { get { return CountriesDict.GetNameByID(CountryId); } }
        public string RegionName { get { return RegionsDict.GetNameByID(RegionId); } }

        /// <summary>
        /// Both arguments must be non-null. KladrCode must match for every layout, and then
        /// aRec1.AddressType alone picks which other fields are compared. An AddressType outside
        /// the three cases compares KladrCode only. ZipCode and NonStruct use exact string
        /// equality, while the structured Kladr parts go through CompareWithAbbr.
        /// </summary>
        public static bool AreEqual(ImPfrAddress aRec1, ImPfrAddress aRec2)
        {
            if (aRec1.KladrCode != aRec2.KladrCode) return false;

            switch (aRec1.AddressType)
            {
                case PfrAddressType.Kladr:
                    if (aRec1.ZipCode != aRec2.ZipCode) return false;
                    if (aRec1.RegionId != aRec2.RegionId) return false;

                    if (!CompareWithAbbr(aRec1.Area, aRec1.AbArea, aRec2.Area, aRec2.AbArea)) return false;
                    if (!CompareWithAbbr(aRec1.City, aRec1.AbCity, aRec2.City, aRec2.AbCity)) return false;
                    if (!CompareWithAbbr(aRec1.Locality, aRec1.AbLocality, aRec2.Locality, aRec2.AbLocality)) return false;
                    if (!CompareWithAbbr(aRec1.Street, aRec1.AbStreet, aRec2.Street, aRec2.AbStreet)) return false;
                    if (!CompareWithAbbr(aRec1.House, aRec1.AbHouse, aRec2.House, aRec2.AbHouse)) return false;
                    if (!CompareWithAbbr(aRec1.Build, aRec1.AbBuild, aRec2.Build, aRec2.AbBuild)) return false;
                    if (!CompareWithAbbr(aRec1.Apartment, aRec1.AbApartment, aRec2.Apartment, aRec2.AbApartment)) return false;

                    break;

                case PfrAddressType.Foreign:
                    if (aRec1.ZipCode != aRec2.ZipCode) return false;
                    if (aRec1.NonStruct != aRec2.NonStruct) return false;

                    break;

                case PfrAddressType.NonStruct:
                    if (aRec1.CountryId != aRec2.CountryId) return false;
                    if (aRec1.ZipCode != aRec2.ZipCode) return false;
                    if (aRec1.NonStruct != aRec2.NonStruct) return false;

                    break;
            }
            return true;
        }

        /// <summary>
        /// When neither side has an abbreviation, the names are compared after XTrim. Otherwise
        /// each side is compared as name, space, abbreviation, so only the joined strings matter.
        /// For example, name "A B" with abbreviation "C" matches name "A" with abbreviation "B C",
        /// because both join to "A B C".
        /// </summary>
        private static bool CompareWithAbbr(string aName1, string aAbbr1, string aName2, string aAbbr2)
        {
            if (aAbbr1.IsNullOrEmpty() && aAbbr2.IsNullOrEmpty())
            {
                return aName1.XTrim() == aName2.XTrim();
            }
            else
            {
                return (aName1 + " " + aAbbr1).XTrim() == (aName2 + " " + aAbbr2).XTrim();
            }
        }

        /// <summary>
        /// Any KladrCode makes the address non-empty whatever the layout. After that, only the
        /// current layout's fields are checked, with 0 meaning an unset RegionId or CountryId. Text
        /// left in another layout's fields, such as NonStruct on a Kladr address, does not count.
        /// An unlisted AddressType is empty whenever KladrCode is empty.
        /// </summary>
        public bool IsEmpty()
        {
            if (KladrCode.NotNullOrEmpty()) return false;

            switch (AddressType)
            {
                case PfrAddressType.Kladr:
                    if (ZipCode.NotNullOrEmpty()) return false;
                    if (RegionId != 0) return false;

                    if (Area.NotNullOrEmpty() || AbArea.NotNullOrEmpty()) return false;
                    if (City.NotNullOrEmpty() || AbCity.NotNullOrEmpty()) return false;
                    if (Locality.NotNullOrEmpty() || AbLocality.NotNullOrEmpty()) return false;
                    if (Street.NotNullOrEmpty() || AbStreet.NotNullOrEmpty()) return false;
                    if (House.NotNullOrEmpty() || AbHouse.NotNullOrEmpty()) return false;
                    if (Build.NotNullOrEmpty() || AbBuild.NotNullOrEmpty()) return false;
                    if (Apartment.NotNullOrEmpty() || AbApartment.NotNullOrEmpty()) return false;
                    break;

                case PfrAddressType.Foreign:
                    if (ZipCode.NotNullOrEmpty()) return false;
                    if (NonStruct.NotNullOrEmpty()) return false;
                    break;

                case PfrAddressType.NonStruct:
                    if (CountryId != 0) return false;
                    if (ZipCode.NotNullOrEmpty()) return false;
                    if (NonStruct.NotNullOrEmpty()) return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Writes KladrCode and AddressType, then only the current layout's fields. Ids of 0 become
        /// null, and CountryId is nulled for Kladr and Foreign. Record fields outside the layout,
        /// such as the structured parts when saving a Foreign address, keep whatever the record
        /// already held.
        /// </summary>
        public void SaveToRecord(TrPfrAddress aRecord)
        {
            var rec = aRecord;

            rec.KladrCode = KladrCode;
            rec.AddressType = AddressType;

            switch (AddressType)
            {
                case PfrAddressType.Kladr:
                    rec.CountryId = null;
                    rec.ZipCode = ZipCode;
                    rec.RegionId = (RegionId != 0 ? RegionId : (int?)null);
                    rec.Area = Area;
                    rec.City = City;
                    rec.Locality = Locality;
                    rec.Street = Street;
                    rec.House = House;
                    rec.Build = Build;
                    rec.Apartment = Apartment;

                    rec.AbArea = AbArea;
                    rec.AbCity = AbCity;
                    rec.AbLocality = AbLocality;
                    rec.AbStreet = AbStreet;
                    rec.AbHouse = AbHouse;
                    rec.AbBuild = AbBuild;
                    rec.AbApartment = AbApartment;

                    rec.NonStruct = NonStruct;
                    break;

                case PfrAddressType.Foreign:
                    rec.CountryId = null;
                    rec.ZipCode = ZipCode;
                    rec.NonStruct = NonStruct;
                    break;

                case PfrAddressType.NonStruct:
                    rec.CountryId = (CountryId != 0 ? CountryId : (int?)null);
                    rec.ZipCode = ZipCode;
                    rec.NonStruct = NonStruct;
                    break;
            }
        }

        /// <summary>
        /// Returns "" for an empty address or an unlisted type. For Kladr, string.Join keeps null
        /// and empty items, so an unset part still adds its ", " separator; an unset ZipCode, for
        /// example, makes the result start with a separator.
        /// </summary>
        public string FineAddressString()
        {
            if (IsEmpty()) return "";
            switch (AddressType)
            {
                case PfrAddressType.Kladr:
                    return string.Join(", ",
                            ZipCode,
                            RegionName,
                            Area.Combine(" ", AbArea),
                            City.Combine(" ", AbCity),
                            Locality.Combine(" ", AbLocality),
                            Street.Combine(" ", AbStreet),
                            House.Combine(" ", AbHouse),
                            Build.Combine(" ", AbBuild),
                            Apartment.Combine(" ", AbApartment)
                        );

                case PfrAddressType.Foreign:
                    return ZipCode.Combine(", ", NonStruct);

                case PfrAddressType.NonStruct:
                    return string.Join(", ", CountryName, ZipCode, NonStruct);

                default:
                    return "";
            }
        }
    }

    /// <summary>
    /// Identity document; DocType 0 means no type, and DocTypeName looks the name up in the
    /// passport types dictionary on every read.
    /// </summary>
    class ImPfrPassport
    {
        public int DocType;
        public string Series;
        public string Number;
        public DateTime? IssueDate;
        public string IssueOrg;
        public string IssueOrgCode;

        public string DocTypeName { get { return PassportTypesDict.GetNameByID(DocType); } }

        /// <summary>
        /// DocType, Series and Number are always compared, the strings after XTrim. With
        /// aOnlyNumbers false, IssueDate, IssueOrg and IssueOrgCode must match too.
        /// ImPfrPerson.AreEqual passes true, so issue details never affect person equality.
        /// </summary>
        public static bool AreEqual(ImPfrPassport aRec1, ImPfrPassport aRec2, bool aOnlyNumbers)
        {
            if (aOnlyNumbers)
            {
                if (aRec1.DocType != aRec2.DocType) return false;
                if (aRec1.Series.XTrim() != aRec2.Series.XTrim()) return false;
                if (aRec1.Number.XTrim() != aRec2.Number.XTrim()) return false;
            }
            else
            {
                if (aRec1.DocType != aRec2.DocType) return false;

                if (aRec1.Series.XTrim() != aRec2.Series.XTrim()) return false;
                if (aRec1.Number.XTrim() != aRec2.Number.XTrim()) return false;

                if (aRec1.IssueDate != aRec2.IssueDate) return false;
                if (aRec1.IssueOrg.XTrim() != aRec2.IssueOrg.XTrim()) return false;
                if (aRec1.IssueOrgCode.XTrim() != aRec2.IssueOrgCode.XTrim()) return false;
            }

            return true;
        }

        /// <summary>
        /// Only DocType, Series and Number count here. A passport holding just an issue date or
        /// issuing body is empty, so ImPfrPerson.SaveToRecord nulls the record's passport and those
        /// details are not written.
        /// </summary>
        public bool IsEmpty()
        {
            if (DocType != 0) return false;
            if (Series.NotNullOrEmpty()) return false;
            if (Number.NotNullOrEmpty()) return false;

            return true;
        }

        public void SaveToRecord(TrPassport aRecord)
        {
            var rec = aRecord;
            // A 0 type leaves the record's PassportTypeId as it was; the other fields are always
            // overwritten, with null where unset.
            if (DocType != 0) rec.PassportTypeId = DocType;
            rec.Series = Series;
            rec.Number = Number;
            rec.IssueDate = IssueDate;
            rec.IssueOrg = IssueOrg;
            rec.IssueOrgCode = IssueOrgCode;
        }
    }

    /// <summary>
    /// One imported person, made of data fields, three nested parts that are created with the
    /// instance and never replaced, and processing-state fields. AreEqual ignores the state fields,
    /// and of them only FilePfrPersonID is written by SaveToRecord.
    /// </summary>
    class ImPfrPerson
    {
        public readonly ImPfrPassport Passport = new ImPfrPassport();
        public readonly ImPfrAddress RegAddress = new ImPfrAddress();
        public readonly ImPfrAddress ActualAddress = new ImPfrAddress();

        //ячейки
        public string Surname;
        public string Name;
        public string Patronymic;
        public string Snils;
        public string Inn;
        public string TabNumber;
        public DateTime? BirthDate;
        public PfrBirthPlaceType BirthPlaceType;
        public string BirthCountry;
        public string BirthRegion;
        public string BirthDistrict;
        public string BirthCity;
        public BioGender Gender;
        /// <summary>
        /// 0 means unset; SaveToRecord may then derive citizenship from ResidentStatus.
        /// </summary>
        public int CitizenshipCountryId; 

        public bool IsActualAddress;

        public string HomePhone;
        public string WorkPhone;

        public PfrResidentStatus ResidentStatus;
        /// <summary>
        /// 0 means unset and is written to records as null.
        /// </summary>
        public int ForeignCountryId;
        public string ForeignAddress;
        public string ForeignInn;

        public DateTime? DismissDate;

        public string CustomID; //для привязки PfrPerson к репозиторию

        //статусы обработки

        public FoundPfrPerson2 Candidate2;
        public ImPfrPerson AnotherPerson; //связь с другим экземпляром ImPfrPerson, если тот был сохранен
        public EnImPersonAction CreateAction;
        public bool IsSaved;

        public bool IsBad; //таблица вообще не должна попасть в алгоритм сохранения
        public string BadMessage; //сообщение о том что запись плохая
        public EnImPersonResult SaveResult; //результат импорта этой таблицы
        public string FilePfrPersonID; //идентификатор этой таблицы для записи в сам файл

        /// <summary>
        /// Both arguments must be non-null; Extensions.IsEqualTo handles nulls. Every data field is
        /// compared, the person's own strings exactly, with no trimming, unlike the passport and
        /// address checks. The passport is compared only by type, series and number. CustomID,
        /// FilePfrPersonID and the other processing-state fields are ignored.
        /// </summary>
        public static bool AreEqual(ImPfrPerson aRec1, ImPfrPerson aRec2)
        {
            if (aRec1.Surname != aRec2.Surname) return false;
            if (aRec1.Name != aRec2.Name) return false;
            if (aRec1.Patronymic != aRec2.Patronymic) return false;
            if (aRec1.Snils != aRec2.Snils) return false;
            if (aRec1.Inn != aRec2.Inn) return false;
            if (aRec1.TabNumber != aRec2.TabNumber) return false;
            if (aRec1.BirthDate != aRec2.BirthDate) return false;
            if (aRec1.BirthPlaceType != aRec2.BirthPlaceType) return false;
            if (aRec1.BirthCountry != aRec2.BirthCountry) return false;
            if (aRec1.BirthRegion != aRec2.BirthRegion) return false;
            if (aRec1.BirthDistrict != aRec2.BirthDistrict) return false;
            if (aRec1.BirthCity != aRec2.BirthCity) return false;
            if (aRec1.Gender != aRec2.Gender) return false;
            if (aRec1.CitizenshipCountryId != aRec2.CitizenshipCountryId) return false;
            if (!ImPfrPassport.AreEqual(aRec1.Passport, aRec2.Passport, true)) return false;
            if (!ImPfrAddress.AreEqual(aRec1.RegAddress, aRec2.RegAddress)) return false;
            if (!ImPfrAddress.AreEqual(aRec1.ActualAddress, aRec2.ActualAddress)) return false;
            if (aRec1.IsActualAddress != aRec2.IsActualAddress) return false;
            if (aRec1.HomePhone != aRec2.HomePhone) return false;
            if (aRec1.WorkPhone != aRec2.WorkPhone) return false;
            if (aRec1.ResidentStatus != aRec2.ResidentStatus) return false;
            if (aRec1.ForeignCountryId != aRec2.ForeignCountryId) return false;
            if (aRec1.ForeignAddress != aRec2.ForeignAddress) return false;
            if (aRec1.ForeignInn != aRec2.ForeignInn) return false;
            if (aRec1.DismissDate != aRec2.DismissDate) return false;
            return true;
        }

        /// <summary>
        /// Overwrites the record with this person's data, including with null or empty values,
        /// unlike EnrichRecord. The exceptions are the name, gender and citizenship rules below.
        /// </summary>
        public void SaveToRecord(TrPfrPerson aRecord)
        {
            var rec = aRecord;

            // The three name parts are written only when a surname is present. A row without a
            // surname keeps the record's existing name, even if Name or Patronymic is filled.
            if (Surname.NotNullOrEmpty())
            {
                rec.Surname = Surname;
                rec.Name = Name;
                rec.Patronymic = Patronymic;
            }

            rec.Snils = Snils;
            rec.Inn = Inn; //ИНН для нерезидентов тоже через сайт подтягивается
            rec.ForeignInn = ForeignInn;
            rec.TabNumber = TabNumber;

            // With no explicit gender, it is inferred from the patronymic ending, ignoring case:
            // ending in "ч" gives Male, ending in "на" gives Female. Any other ending, or no
            // patronymic, leaves the record's gender unchanged.
            if (Gender != BioGender.None) rec.Gender = Gender;
            else if (Patronymic.NotNullOrEmpty())
            {
                if (Patronymic.EndsWith("ч", StringComparison.InvariantCultureIgnoreCase))
                    rec.Gender = BioGender.Male;
                else if (Patronymic.EndsWith("на", StringComparison.InvariantCultureIgnoreCase))
                    rec.Gender = BioGender.Female;
            }

            // With citizenship unset, Resident and NonResident both set
            // CountriesDict.RissiaCountryId; any other status leaves the record's citizenship as
            // it was.
            if (CitizenshipCountryId != 0) rec.CitizenshipCountryId = CitizenshipCountryId;
            else if (ResidentStatus == PfrResidentStatus.Resident || ResidentStatus == PfrResidentStatus.NonResident)
                rec.CitizenshipCountryId = CountriesDict.RissiaCountryId;

            rec.ResidentStatus = ResidentStatus;

            // For a non-empty passport, EnsureCreated runs first so that rec.Passport exists to be
            // filled. An empty passport sets the record's reference to null.
            if (!Passport.IsEmpty())
            {
                rec.RefPassport.EnsureCreated();
                Passport.SaveToRecord(rec.Passport);
            }
            else rec.RefPassport.SetAsNull();

            rec.BirthDate = BirthDate;
            rec.BirthPlaceType = BirthPlaceType;
            rec.BirthCountry = BirthCountry;
            rec.BirthRegion = BirthRegion;
            rec.BirthDistrict = BirthDistrict;
            rec.BirthCity = BirthCity;

            // Same rule as the passport: create and fill when non-empty, otherwise set the
            // reference to null.
            if (!RegAddress.IsEmpty())
            {
                rec.RefRegAddress.EnsureCreated();
                RegAddress.SaveToRecord(rec.RegAddress);
            }
            else rec.RefRegAddress.SetAsNull();

            // The flag is copied even when ActualAddress is empty and the reference below is set
            // to null.
            rec.IsActualAddress = IsActualAddress;
            if (!ActualAddress.IsEmpty())
            {
                rec.RefActualAddress.EnsureCreated();
                ActualAddress.SaveToRecord(rec.ActualAddress);
            }
            else rec.RefActualAddress.SetAsNull();

            rec.ForeignCountryId = (ForeignCountryId != 0 ? ForeignCountryId : (int?)null);
            rec.ForeignAddress = ForeignAddress;

            rec.HomePhone = HomePhone;
            rec.WorkPhone = WorkPhone;

            rec.DismissDate = DismissDate;

            // FilePfrPersonID is the only processing-state field written to the record.
            rec.FilePfrPersonID = FilePfrPersonID;
        }

        /// <summary>
        /// Обогащает данные в основных полях записи aRecord по данным из this.
        /// Возвращает true, если были изменены основные поля записи.
        /// </summary>
        public bool EnrichRecord(TrPfrPerson aRecord)
        {
            // Fill-only merge: each field or group is copied only where the record has nothing and
            // this person has something. The first such copy sets hasChanges. Unlike SaveToRecord,
            // nothing is derived here, so there is no gender from the patronymic and no
            // citizenship from ResidentStatus.
            var rec = aRecord;
            bool hasChanges = false;

            // The name is one unit. It is copied only when all three parts are empty in the record
            // and at least one is present here, so a record holding only a surname never gains a
            // first name.
            if (rec.Surname.IsNullOrEmpty() && rec.Name.IsNullOrEmpty() && rec.Patronymic.IsNullOrEmpty())
            {
                if (Surname.NotNullOrEmpty() || Name.NotNullOrEmpty() || Patronymic.NotNullOrEmpty())
                {
                    rec.Surname = Surname;
                    rec.Name = Name;
                    rec.Patronymic = Patronymic;
                    hasChanges = true;
                }
            }

            if (rec.Snils.IsNullOrEmpty() && Snils.NotNullOrEmpty())
            {
                rec.Snils = Snils;
                hasChanges = true;
            }

            if (rec.Inn.IsNullOrEmpty() && Inn.NotNullOrEmpty())
            {
                rec.Inn = Inn; //ИНН для нерезидентов тоже через сайт подтягивается
                hasChanges = true;
            }

            if (rec.ForeignInn.IsNullOrEmpty() && ForeignInn.NotNullOrEmpty())
            {
                rec.ForeignInn = ForeignInn;
                hasChanges = true;
            }

            if (rec.TabNumber.IsNullOrEmpty() && TabNumber.NotNullOrEmpty())
            {
                rec.TabNumber = TabNumber;
                hasChanges = true;
            }

            if (rec.Gender == BioGender.None && Gender != BioGender.None)
            {
                rec.Gender = Gender;
                hasChanges = true;
            }

            // The record's citizenship is nullable, so only null counts as unset there, while 0
            // means unset on this side.
            if (rec.CitizenshipCountryId == null && CitizenshipCountryId != 0)
            {
                rec.CitizenshipCountryId = CitizenshipCountryId;
                hasChanges = true;
            }

            if (rec.ResidentStatus == PfrResidentStatus.None && ResidentStatus != PfrResidentStatus.None)
            {
                rec.ResidentStatus = ResidentStatus;
                hasChanges = true;
            }

            // A missing passport, or one that IsEmptyRecord reports as empty, is created if needed
            // and then written in full by ImPfrPassport.SaveToRecord.
            if (rec.Passport == null || rec.Passport.IsEmptyRecord())
            {
                if (!Passport.IsEmpty())
                {
                    rec.RefPassport.EnsureCreated();
                    Passport.SaveToRecord(rec.Passport);
                    hasChanges = true;
                }
            }

            if (rec.BirthDate == null && BirthDate != null)
            {
                rec.BirthDate = BirthDate;
                hasChanges = true;
            }

            // Birth place is one unit, with BirthPlaceType copied alongside. If only
            // BirthPlaceType is set here and the four text fields are empty, nothing is copied.
            if (rec.BirthCountry.IsNullOrEmpty() && rec.BirthRegion.IsNullOrEmpty() &&
                rec.BirthDistrict.IsNullOrEmpty() && rec.BirthCity.IsNullOrEmpty())
            {
                if (BirthCountry.NotNullOrEmpty() || BirthRegion.NotNullOrEmpty() ||
                    BirthDistrict.NotNullOrEmpty() || BirthCity.NotNullOrEmpty())
                {
                    rec.BirthPlaceType = BirthPlaceType;
                    rec.BirthCountry = BirthCountry;
                    rec.BirthRegion = BirthRegion;
                    rec.BirthDistrict = BirthDistrict;
                    rec.BirthCity = BirthCity;
                    hasChanges = true;
                }
            }

            // Registration address is handled like the passport: created and written in full only
            // when the record's address is missing or empty.
            if (rec.RegAddress == null || rec.RegAddress.IsEmptyRecord())
            {
                if (!RegAddress.IsEmpty())
                {
                    rec.RefRegAddress.EnsureCreated();
                    RegAddress.SaveToRecord(rec.RegAddress);
                    hasChanges = true;
                }
            }

            if (rec.ActualAddress == null || rec.ActualAddress.IsEmptyRecord())
            {
                if (!ActualAddress.IsEmpty())
                {
                    rec.RefActualAddress.EnsureCreated();
                    ActualAddress.SaveToRecord(rec.ActualAddress);

                    // IsActualAddress only ever moves from false to true, and only together with a
                    // newly filled actual address; the flag alone is never merged.
                    if (!rec.IsActualAddress && IsActualAddress)
                        rec.IsActualAddress = IsActualAddress;

                    hasChanges = true;
                }
            }

            // A stored 0 counts as unset, the same as null.
            if (rec.ForeignCountryId == null || rec.ForeignCountryId.Value == 0)
            {
                if (ForeignCountryId != 0)
                {
                    rec.ForeignCountryId = ForeignCountryId;
                    hasChanges = true;
                }
            }

            if (rec.ForeignAddress.IsNullOrEmpty() && ForeignAddress.NotNullOrEmpty())
            {
                rec.ForeignAddress = ForeignAddress;
                hasChanges = true;
            }

            if (rec.HomePhone.IsNullOrEmpty() && HomePhone.NotNullOrEmpty())
            {
                rec.HomePhone = HomePhone;
                hasChanges = true;
            }

            if (rec.WorkPhone.IsNullOrEmpty() && WorkPhone.NotNullOrEmpty())
            {
                rec.WorkPhone = WorkPhone;
                hasChanges = true;
            }

            if (rec.DismissDate == null && DismissDate != null)
            {
                rec.DismissDate = DismissDate;
                hasChanges = true;
            }

            // Returns true if at least one field or group above was filled.
            return hasChanges;
        }
    }
}
