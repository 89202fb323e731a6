/*
 * Keeps a flat, display-ready copy of a person's record for lists and lookups. GetFrom copies
 * fields from a PfrPersonEdit, CreateFromEdit builds a new item that way, and Reload fetches the
 * record again by ID and copies it in place. The V-prefixed properties turn stored codes into
 * readable names through dictionary lookups, and CompareByFio orders items by full name.
 */
using System;
using System.Globalization;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    internal class PfrPersonDictItem
    {
        /// <summary>
        /// A public field rather than a property; GetFrom sets it, and Reload uses it to fetch the
        /// record again.
        /// </summary>
        public Guid ID;
        public string Surname { get; set; }
        public string Name { get; set; }
        public string Patronymic { get; set; }
        public string Snils { get; set; }
        public string Inn { get; set; }
        public string TabNumber { get; set; }
        public DateTime? DismissDate { get; set; }
        public DateTime? BirthDate { get; set; }
        public string PaspSeries { get; set; }
        public string PaspNumber { get; set; }
        public int? PaspCertType { get; set; }
        public int? CitizenshipID { get; set; }
        public PfrResidentStatus? ResidentshipID { get; set; }

        /// <summary>
        /// Combines series and number with the passport type name that PassportTypesDict looks up
        /// from PaspCertType.
        /// </summary>
        public string VPassport
        {
            get { return Stuff.Combine(this.PaspSeries, " ", this.PaspNumber, PassportTypesDict.GetNameByID(this.PaspCertType)); }
        }

        public string VCitizenship
        {
            get { return CountriesDict.GetNameByID(this.CitizenshipID); }
        }

        /// <summary>
        /// Shows the residency status as its abbreviated name, through NdflDicts.
        /// </summary>
        public string VResidentship
        {
            get { return NdflDicts.ResidentshipToAbbreviatedName(this.ResidentshipID); }
        }

        /// <summary>
        /// Orders by surname, then name, then patronymic, ignoring case and using the culture from
        /// Stable.RussianLangCulture. The first part that differs decides the result. For example,
        /// "Иванов"/"Петр" and "иванов"/"Павел" tie on surname, so the names decide. By
        /// string.Compare, a null part sorts before any non-null part.
        /// </summary>
        public static int CompareByFio(PfrPersonDictItem x, PfrPersonDictItem y)
        {
            int result;
            bool pIgnoreCase = true;
            CultureInfo pCulture = Stable.RussianLangCulture;

            result = string.Compare(x.Surname, y.Surname, pIgnoreCase, pCulture);
            if (result != 0)
            {
                return result;
            }

            result = string.Compare(x.Name, y.Name, pIgnoreCase, pCulture);
            if (result != 0)
            {
                return result;
            }

            result = string.Compare(x.Patronymic, y.Patronymic, pIgnoreCase, pCulture);
            if (result != 0)
            {
                return result;
            }

            return 0;
        }

        /// <summary>
        /// If GetRecord returns null, the item keeps its current values.
        /// </summary>
        public void Reload()
        {
            PfrPersonEdit pRecord = PfrPersonEdit.GetRecord(this.ID);
            if (pRecord != null)
            {
                GetFrom(pRecord);
            }
        }

        /// <summary>
        /// A null record leaves the item unchanged.
        /// </summary>
        public void GetFrom(PfrPersonEdit aRecord)
        {
            if (aRecord != null)
            {
                this.ID = aRecord.Id;
                this.Surname = aRecord.Surname;
                this.Name = aRecord.Name;
                this.Patronymic = aRecord.Patronymic;
                this.Snils = aRecord.Snils;
                this.Inn = aRecord.Inn;
                this.TabNumber = aRecord.TabNumber;
                this.DismissDate = aRecord.DismissDate;
                this.BirthDate = aRecord.BirthDate;
                // With no passport on the record, the three passport fields keep whatever values
                // they held before, for example on Reload.
                if (aRecord.Passport != null)
                {
                    this.PaspSeries = aRecord.Passport.Series;
                    this.PaspNumber = aRecord.Passport.CertificateNumber;
                    this.PaspCertType = aRecord.Passport.CertificateType;
                }
                this.CitizenshipID = aRecord.CitizenshipCountryId;
                this.ResidentshipID = aRecord.ResidentStatus;
            }
        }

        /// <summary>
        /// Given a null record, this returns an empty item whose ID is Guid.Empty.
        /// </summary>
        public static PfrPersonDictItem CreateFromEdit(DrasaVex.Domain.PfrPerson.Edit.PfrPersonEdit aRecord)
        {
            PfrPersonDictItem pResult;

            pResult = new PfrPersonDictItem();
            pResult.GetFrom(aRecord);

            return pResult;
        }
    }
}
