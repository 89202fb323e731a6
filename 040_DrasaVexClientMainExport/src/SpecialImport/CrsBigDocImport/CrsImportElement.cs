/*
 * Plain data holders for CRS import records, with fields public and unvalidated; BirthInfo and
 * Name flatten themselves into one delimited string, writing a null field as an empty slot so that
 * fields keep their positions.
 */
using System;

namespace DrasaVex.Client.Main.Export.SpecialImport.CrsBigDocImport
{
    public class CrsImportElement
    {

    }

    public class Address
    {
        public string AddressType; //#FixedValue
        public string AddressFix;  //#FixedValue
        public string AddressFree; //#FixedValue
        public string AddressCountryCode; //#Split-CountryCode
    }

    public class BirthInfo
    {
        public DateTime? BirthDate; //#Split-BirthDate
        public string City; //#Split-NationalCity
        public string CitySubentity;
        public string CountryCode; //#Split-CountryCode
        public string FormerCountryName; //#Split-FormerCountry

        /// <summary>
        /// Always yields five fields and four delimiters. For example, BirthDate 5 March 1990 with
        /// City "Riga" and the rest null gives "05.03.1990,Riga,,,".
        /// </summary>
        public string Split(string delim = ",")
        {
            // A null date becomes an empty first field rather than a default date.
            return (BirthDate != null ? BirthDate.Value.ToString("dd.MM.yyyy") : "") + delim
                + (City ?? "") + delim
                + (CitySubentity ?? "") + delim
                + (CountryCode ?? "") + delim
                + (FormerCountryName ?? "");
        }
    }

    /// <summary>
    /// Name:x
    ///                xmlns: oecd509    = "urn:oecd:ties:crs:v1"
    ///                xmlns: stf         = "urn:oecd:ties:crsstf:v4"
    /// </summary>
    public class Name
    {
        //Custom
        public string NameType; //Attr-@nameType
        public string TranslitType;
        public string PrecedingTitle; //stf:PrecedingTitle
        public string Title; //oecd509:Title
        public string FirstNameNameType;
        public string FirstName;/*; oecd509:FirstName*/
        public string MiddleName;/*; oecd509:MiddleName*/
        public string MiddleNameNameType;
        public string NamePrefix;/*; oecd509:NamePrefix*/
        public string NamePrefixNameType;
        public string LastName;/*; oecd509:LastName*/
        public string LastNameNameType;
        public string GenerationIdentifier; /*; oecd509:GenerationIdentifier*/
        public string Suffix; /*; oecd509:Suffix*/
        public string GeneralSuffix; /*; stf:GeneralSuffix*/

        /// <summary>
        /// Always comma-joined, with thirteen fields and twelve commas. NameType and TranslitType
        /// are left out, and each part's name type directly follows its value. For example,
        /// FirstName "Ann" and LastName "Lee" give ",,Ann,,,,,,Lee,,,,".
        /// </summary>
        public string Split()
        {
            return (PrecedingTitle ?? "") + "," +
             (Title ?? "") + "," +
              (FirstName ?? "") + "," +
              (FirstNameNameType ?? "") + "," +
              (MiddleName ?? "") + "," +
              (MiddleNameNameType ?? "") + "," +
              (NamePrefix ?? "") + "," +
              (NamePrefixNameType ?? "") + "," +
              (LastName ?? "") + "," +
              (LastNameNameType ?? "") + "," +
              (GenerationIdentifier ?? "") + "," +
              (Suffix ?? "") + "," +
              (GeneralSuffix ?? "");
        }
    }
}
