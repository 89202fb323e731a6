/*
 * Adapts a root RNP data provider to the print-provider interface for RSV documents. The
 * constructor runs TakeData once, which initialises the root provider, picks the volumes coded
 * "main" and "static" and caches the static subdoc's cells. Keyed lookups go through the base
 * table lookup, with citizenship and certificate values checked against the root's reference
 * lists. GetScalarValue falls back to person fields and static-cell flags when that lookup yields
 * null. Subdoc count and selection work only on subdocs of the main volume, and several interface
 * members return fixed null or zero.
 */
namespace DrasaVex.Client.Main.PrintDoc.RnpDataProvider
{
    using DrasaVex.Domain.Enums;
    using Module.Interface.PrintDoc;
    using DrasaVex.Domain.Pfr.PfrCell.Info;
    using DrasaVex.Domain.Pfr.PfrVolume.Info;
    using CountryInfo = DrasaVex.Domain.NsiCountry.Info.CountryInfo;
    using System;
    using System.Linq;
    using CertificateTypeInfo = DrasaVex.Domain.CertificateType.Info.CertificateTypeInfo;

    public class RsvDataProvider : RnpDataProviderDecorator, IPfrPrintProvider
    {
        /// <summary>
        /// Cells of the static volume's subdoc. The list is empty rather than null when no static
        /// subdoc exists, so the flag lookups need no null check.
        /// </summary>
        public PfrCellList StaticCells { get; set; }
        public PfrVolumeInfo StaticVolume { get; set; }

        public PfrVolumeInfo MainVolume { get; set; }

        public RsvDataProvider(RnpDataProviderAbstract rootProvider) : base(rootProvider.Document, rootProvider)
        {
            TakeData();
        }

        private void TakeData()
        {
            // The root provider is initialised before any of its volume or subdoc lists are
            // queried here.
            RootProvider.InitData();
            // Volumes are told apart by their Code; if codes repeat, the first match wins.
            MainVolume = RootProvider.VolumeList.FirstOrDefault(f => f.Code == "main");
            StaticVolume = RootProvider.VolumeList.FirstOrDefault(f => f.Code == "static");
            // A document with no "static" volume has no static subdoc.
            var staticSubdoc = StaticVolume != null ? RootProvider.SubdocList.FirstOrDefault(f => f.VolumeId == StaticVolume.Id) : null;
            StaticCells = staticSubdoc != null ? (PfrCellList)RootProvider.GetSubdocCells(staticSubdoc.Id) : new PfrCellList();
            
        }

        public object GetStaticValue(PfrKey aPfrKey)
        {
            return null;
        }

        public object GetStaticValue(string key)
        {
            return null;
        }

        public int GetSubdocCount()
        {
            // Only subdocs whose VolumeId is the main volume's are counted, so the static subdoc
            // is excluded.
            return RootProvider.SubdocList.Count(c => c.VolumeId == MainVolume.Id);
        }

        public bool SetSubdoc(int aIndex)
        {
            // Passes the index and the main volume's Id to the base SetCurrentData and returns its
            // result.
            return SetCurrentData(aIndex, MainVolume.Id);
        }

        public object GetValue(PfrKey key)
        {
            return GetKeyValue(key);
        }

        public object GetValue(string key)
        {
            return GetKeyValue(key);
        }

        public object GetValue(PfrKey key, PfrKey keyNext)
        {
            return null;
        }

        

        public object GetScalarValue(PfrKey key)
        {
            // The table value wins; person fields or static flags are consulted only when it is
            // null. For example, RsvSnils with no table value yields the person's Snils.
            return GetKeyValue(key) ?? GetPfrPersonKeyValue(key);
        }

        public int GetCount(PfrKey aPfrKey)
        {
            return GetTableCount(aPfrKey);
        }

        public object GetValue(int aIndex1, PfrKey aPfrKey)
        {
            return GetTableValue(aIndex1, aPfrKey);
        }

        public int GetCount(int aIndex1, PfrKey aPfrKey)
        {
            return 0;
        }

        public object GetValue(int aIndex1, int aIndex2, PfrKey aPfrKey)
        {
            return null;
        }

        public int GetCount(int aIndex1, int aIndex2, PfrKey aPfrKey)
        {
            return 0;
        }

        public object GetValue(int aIndex1, int aIndex2, int aIndex3, PfrKey aPfrKey)
        {
            return null;
        }

        public int GetSubdocCount(string kind)
        {
            throw new NotSupportedException();
        }

        

        private object GetPfrPersonKeyValue(PfrKey key)
        {
            object rez = null;
            // The three active flags are read from cells of the static subdoc, not from the
            // person.
            if (key == PfrKey.RsvActiveOPS || key == PfrKey.RsvActiveOMS || key == PfrKey.RsvActiveOSS)
            {
                
                var staticCell = StaticCells.FirstOrDefault(f => f.Key == (int) key);
                if (staticCell != null)
                {
                    bool val;
                    // A failed parse leaves val false. A cell value of "true" in any letter case
                    // gives true; anything else, including an empty value, gives false.
                    bool.TryParse(staticCell.Value, out val);
                    rez = val;
                }
            }
            else
            {
                // Without a person, every non-flag key returns null at once, skipping the
                // whitespace normalisation below.
                if (RootProvider.PfrPerson == null)
                    return null;

                if (key == PfrKey.RsvSnils)
                {
                    rez = RootProvider.PfrPerson.Snils;
                }
                else if (key == PfrKey.RsvInn)
                {
                    rez = RootProvider.PfrPerson.Inn;
                }
                else if (key == PfrKey.RsvBirthDate)
                {
                    rez = RootProvider.PfrPerson.BirthDate;
                }
                else if (key == PfrKey.RsvCitizenshipID)
                {
                    // With no citizenship set the result is null.
                    rez = RootProvider.PfrPerson.Citizenship?.NumberCode;
                }
                else if (key == PfrKey.RsvGender)
                {
                    rez = RootProvider.PfrPerson.Gender;
                }
                else if (key == PfrKey.RsvCertType)
                {
                    rez = RootProvider.PfrPerson.Passport?.CertificateCode;
                }
                else if (key == PfrKey.RsvSeriesNumber)
                {
                    // Series and number are joined by one space. If both are null or empty the
                    // result is " ", which the check below turns into an empty string.
                    rez = RootProvider.PfrPerson.Passport != null ? $"{RootProvider.PfrPerson.Passport.Series} {RootProvider.PfrPerson.Passport.Number}" : null;
                }
            }
            // Whitespace-only strings become empty strings; null, non-string values and unmatched
            // keys pass through unchanged.
            if (rez is string && string.IsNullOrWhiteSpace((string)rez))
                rez = string.Empty;

            return rez;
        }

        private object GetKeyValue(string key)
        {
            // Every string key reads a field of the current subdoc, so all of them yield null
            // until one is selected.
            if (RootProvider.CurrentSubdoc == null)
                return null;
            
            object rez = null;
            if (key == "Имя")
            {
                rez = RootProvider.CurrentSubdoc.Name;
            }
            else if (key == "Отчество")
            {
                rez = RootProvider.CurrentSubdoc.Patronymic;
            }
            else if (key == "Фамилия")
            {
                rez = RootProvider.CurrentSubdoc.SurName;
            }
            else if (key == "НомерСведения")
            {
                rez = RootProvider.CurrentSubdoc.Num;
            }
            else if (key == "НомерКорректировки")
            {
                rez = RootProvider.CurrentSubdoc.Data1;
            }
            else if (key == "ПризнакАннулирования")
            {
                // CorrType 3 is rendered as "1"; any other value, e.g. 1, is rendered as "0". Keys
                // not listed yield null.
                rez = RootProvider.CurrentSubdoc.CorrType == 3 ? "1" : "0";
            }
            return rez;
        }

        private object GetKeyValue(PfrKey key)
        {
            // rez is dynamic, so the conversions and the code comparison below bind at runtime
            // against whatever GetTableValue returned.
            dynamic rez = GetTableValue(key);
            if (key == PfrKey.RsvCitizenshipID)
            {
                // The stored value is treated as a country Id and replaced by that country's
                // NumberCode. If no country has that Id, the value is returned as read, e.g. 5
                // stays 5.
                int intkey = Convert.ToInt32(rez);
                CountryInfo countryInfo = RootProvider.CountryList.FirstOrDefault(f => f.Id == intkey);
                if (countryInfo != null)
                {
                    rez = countryInfo.NumberCode;
                }
            }
            else if (key == PfrKey.RsvCertType)
            {
                // A matching certificate type yields its own Code, so a matched value keeps the
                // same code; an unmatched value is returned as read.
                CertificateTypeInfo certType = RootProvider.CertTypeList.FirstOrDefault(f => f.Code == rez);
                if (certType != null)
                {
                    rez = certType.Code;
                }
            }
            return rez;
            
        }
    }
}
