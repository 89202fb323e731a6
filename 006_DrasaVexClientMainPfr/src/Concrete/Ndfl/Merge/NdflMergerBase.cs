/*
 * Builds normalized string keys from passport and name data so that records of one person can be
 * matched, with ScanOptions deciding which differences to ignore. Each key kind has a CanUse check
 * that filters out unusable input and a Get method that builds the key; the Get methods assume the
 * check has passed. Strict name keys add the birth date, and weak keys use the name alone.
 */
using DrasaVex.CoreLib;
using System;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge
{
    internal class NdflMergerBase
    {
        /// <summary>
        /// Created with its defaults and read by the key methods, so the option values shape both
        /// the checks and the key format.
        /// </summary>
        protected readonly ScanOptions fScanOptions = new ScanOptions();

        protected string GetPassportKey(int? aPaspType, string aSeries, string aNumber)
        {
            int vPaspType = 0;
            if (fScanOptions.IgnorePaspType)
            {
                vPaspType = 0; //тип документа не важен
            }
            else
            {
                if (!aPaspType.HasValue) return null; //именно тут не должно быть null => метод вызывается после CanUsePassport
                vPaspType = aPaspType.Value;
            }

            // Example with spaces ignored: series "45 06", number "123456" and type 21 give
            // "4506123456|21". Without that option the key is "45 06|123456|21". The space-free
            // form puts no separator between series and number, so "4" + "506123456" yields the
            // same key as the example.
            if (fScanOptions.IgnoreSpacesInSerNum)
            {
                return Stuff.XToUpper(Stuff.Denull(Stuff.XTrim(Stuff.DeleteChar(Stuff.Denull(aSeries), ' '))))
                       + Stuff.XToUpper(Stuff.Denull(Stuff.XTrim(Stuff.DeleteChar(Stuff.Denull(aNumber), ' ')))) +
                       "|" + vPaspType;
            }
            else
            {
                return Stuff.XToUpper(Stuff.XTrim(Stuff.Denull(aSeries))) + "|"
                       + Stuff.XToUpper(Stuff.XTrim(Stuff.Denull(aNumber))) +
                       "|" + vPaspType;
            }
        }

        /// <summary>
        /// With type checking on, a missing type or one of the listed types rejects the passport at
        /// once. After that, series and number with spaces removed must total at least four
        /// characters; for example "12" and "3" give 3 and are rejected.
        /// </summary>
        protected bool CanUsePassport(int? aPaspType, string aSeries, string aNumber)
        {
            if (!fScanOptions.IgnorePaspType)
            {
                if (!aPaspType.HasValue) return false;

                if (aPaspType.HasValue)
                {
                    switch (aPaspType.Value)
                    {
                        case 0: return false;           //Не установлено
                        case 22: return false;          //Временно УЛ
                        case 91: return false;          //Иностранный документ
                        case 100: return false;         //Другой документ

                    }
                }
            }

            int vSerLen = Stuff.XLength(Stuff.DeleteChar(Stuff.Denull(aSeries), ' '));
            int vNumLen = Stuff.XLength(Stuff.DeleteChar(Stuff.Denull(aNumber), ' '));
            if ((vSerLen + vNumLen) < 4) return false;

            return true;
        }

        /// <summary>
        /// Needs a birth date and a non-blank surname; name and patronymic may be empty.
        /// </summary>
        protected bool CanUseStrictFioKey(string aSurname, string aName, string aPatronymic, DateTime? aBirthDate)
        {
            if (!aBirthDate.HasValue) return false;
            if (Stuff.IsNullOrWhiteSpace(aSurname)) return false;
            return true;

        }

        protected bool CanUseWeakFioKey(string aSurname, string aName, string aPatronymic)
        {
            if (Stuff.IsNullOrWhiteSpace(aSurname)) return false;
            return true;

        }

        protected string GetStrictFioKey(string aSurname, string aName, string aPatronymic, DateTime? aBirthDate)
        {
            string vKey = GetBaseFioKey(aSurname, aName, aPatronymic);
            if (Stuff.IsNullOrEmpty(vKey)) return null;
            vKey = vKey + "|" + Stable.StableToString(aBirthDate);

            return vKey;
        }

        protected string GetWeakFioKey(string aSurname, string aName, string aPatronymic)
        {
            return GetBaseFioKey(aSurname, aName, aPatronymic);
        }

        /// <summary>
        /// Parts are trimmed and joined with "|", then uppercased, so the Ё replacement only has to
        /// handle the capital letter. Example: " Семёнов", "Иван" and null give "СЕМЁНОВ|ИВАН|",
        /// which becomes "СЕМЕНОВ|ИВАН|" when IgnoreYo is set.
        /// </summary>
        protected string GetBaseFioKey(string aSurname, string aName, string aPatronymic)
        {
            
            string vKey = Stuff.XTrim(aSurname) + "|" + Stuff.XTrim(aName) + "|" + Stuff.XTrim(aPatronymic);
            if (Stuff.IsNullOrEmpty(vKey)) return null;
            vKey = Stuff.XToUpper(vKey);
            if (fScanOptions.IgnoreYo)
            {
                vKey = vKey.Replace('Ё', 'Е');
            }

            return vKey;
        }

    }

}
