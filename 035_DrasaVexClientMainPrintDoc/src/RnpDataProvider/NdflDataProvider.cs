/*
 * Adapts a root print data provider to the certificate print interface by sharing its subdoc list
 * and current subdoc. The constructor loads the root's data once, finds the main and static
 * volumes, caches the static cells and can reorder the root's subdocs. Callers then count the
 * main-volume subdocs, pick one with SetSubdoc and read its values. Every keyed read goes through
 * Typed, which turns the stored text into the type the print template expects.
 */
namespace DrasaVex.Client.Main.PrintDoc.RnpDataProvider
{
    using System;
    using System.Globalization;
    using System.Linq;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.Pfr.PfrCell.Info;
    using DrasaVex.Domain.Pfr.PfrVolume.Info;
    using Module.Interface.PrintDoc;

    /// <summary>
    /// Print data for the income-tax certificates: each main-volume subdoc is one certificate,
    /// form-wide options come from the static subdoc. Sort type 0 keeps the surname order the
    /// subdocs come in; any other orders them by certificate number. Sums and rates come back as
    /// decimal (0 when absent), the income month as int, dates as DateTime, the rest as text.
    /// </summary>
    public class NdflDataProvider : RnpDataProviderDecorator, IPfrPrintProvider
    {
        /// <summary>
        /// Null when the root has no volume coded "main"; every count is then 0 and SetSubdoc
        /// returns false.
        /// </summary>
        private readonly PfrVolumeInfo _mainVolume;
        private readonly PfrCellList _staticCells;

        public NdflDataProvider(RnpDataProviderAbstract rootProvider, int sortType) : base(rootProvider.Document, rootProvider)
        {
            // InitData has to run before VolumeList and SubdocList are read below.
            RootProvider.InitData();
            _mainVolume = RootProvider.VolumeList.FirstOrDefault(f => f.Code == "main");
            var staticVolume = RootProvider.VolumeList.FirstOrDefault(f => f.Code == "static");
            // Only the first subdoc of the static volume supplies the form-wide options.
            var staticSubdoc = staticVolume == null ? null : RootProvider.SubdocList.FirstOrDefault(f => f.VolumeId == staticVolume.Id);
            // With no static subdoc the list is empty, so static lookups return null instead of
            // throwing.
            _staticCells = staticSubdoc != null ? RootProvider.GetSubdocCells(staticSubdoc.Id) : new PfrCellList();
            // This replaces the root's own list, so the index that SetSubdoc passes to
            // SetCurrentData follows the new order.
            if (sortType != 0)
                RootProvider.SubdocList = RootProvider.SubdocList.OrderBy(s => s.Num).ToList();
        }

        public object GetStaticValue(PfrKey aPfrKey)
        {
            // Cells match on the key's integer value; the first match wins and a missing cell
            // gives null.
            return _staticCells.FirstOrDefault(c => c.Key == (int)aPfrKey)?.Value;
        }

        public object GetStaticValue(string key)
        {
            // String keys have no static counterpart here, so the result is always null.
            return null;
        }

        public int GetSubdocCount()
        {
            // Only main-volume subdocs count, so the static subdoc is never counted as a
            // certificate.
            return _mainVolume == null ? 0 : RootProvider.SubdocList.Count(c => c.VolumeId == _mainVolume.Id);
        }

        /// <summary>Certificates of one payment indicator (cell 403, the subdoc's kind).</summary>
        public int GetSubdocCount(string kind)
        {
            return _mainVolume == null ? 0 : RootProvider.SubdocList.Count(c => c.VolumeId == _mainVolume.Id && c.Kind == kind);
        }

        public bool SetSubdoc(int aIndex)
        {
            // Without a main volume this returns false without calling SetCurrentData.
            return _mainVolume != null && SetCurrentData(aIndex, _mainVolume.Id);
        }

        public object GetValue(PfrKey key)
        {
            // Reads only the current subdoc's table and has no static fallback, unlike
            // GetScalarValue.
            return Typed(key, GetTableValue(key));
        }

        public object GetValue(string key)
        {
            // These person fields come straight from the subdoc selected by SetSubdoc and skip
            // Typed; before any selection every key gives null.
            var s = RootProvider.CurrentSubdoc;
            if (s == null)
                return null;
            switch (key)
            {
                case "Фамилия": return s.SurName;
                case "Имя": return s.Name;
                case "Отчество": return s.Patronymic;
                case "ИНН": return s.Inn;
                case "СНИЛС": return s.Snils;
                case "ДатаРождения": return s.BirthDate;
                case "НомерСведения": return s.Num;
                case "НомерКорректировки": return s.Data1;
                case "ПризнакСправки": return s.Kind;
                default: return null;
            }
        }

        /// <summary>A block attribute: keyNext is the offset within the block that key opens (passport, address).</summary>
        public object GetValue(PfrKey key, PfrKey keyNext)
        {
            // The two keys are added as integers, so for example a block key of 100 with an offset
            // of 5 reads key 105.
            var k = (PfrKey)((int)key + (int)keyNext);
            return Typed(k, GetTableValue(k));
        }

        public object GetScalarValue(PfrKey key)
        {
            // The current subdoc's value wins, and the static cell is used only when that value is
            // null.
            return Typed(key, GetTableValue(key) ?? _staticCells.FirstOrDefault(c => c.Key == (int)key)?.Value);
        }

        public int GetCount(PfrKey aPfrKey)
        {
            return GetTableCount(aPfrKey);
        }

        public object GetValue(int aIndex1, PfrKey aPfrKey)
        {
            return Typed(aPfrKey, GetTableValue(aPfrKey, aIndex1));
        }

        public int GetCount(int aIndex1, PfrKey aPfrKey)
        {
            return GetTableCount(aPfrKey, aIndex1);
        }

        public object GetValue(int aIndex1, int aIndex2, PfrKey aPfrKey)
        {
            return Typed(aPfrKey, GetTableValue(aPfrKey, aIndex1, aIndex2));
        }

        public int GetCount(int aIndex1, int aIndex2, PfrKey aPfrKey)
        {
            return GetTableCount(aPfrKey, aIndex1, aIndex2);
        }

        public object GetValue(int aIndex1, int aIndex2, int aIndex3, PfrKey aPfrKey)
        {
            return Typed(aPfrKey, GetTableValue(aPfrKey, aIndex1, aIndex2, aIndex3));
        }

        private static object Typed(PfrKey key, object raw)
        {
            // A raw value that is not a string becomes null here, which ends as 0 for numbers and
            // as an empty string for text.
            var s = raw as string;
            switch (key)
            {
                case PfrKey.NdflShRate: case PfrKey.NdflShIncomeSum: case PfrKey.NdflShMDeductSum: case PfrKey.NdflShYDeductSum:
                    // Commas become dots so that "12,5" parses as 12.5; text that still fails to
                    // parse, including a thousands comma, gives 0.
                    return decimal.TryParse(s?.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var d) ? d : 0m;
                case PfrKey.NdflShIncomeMonth:
                    // For example "03" gives 3; empty or unparsable text gives 0.
                    return int.TryParse(s, out var m) ? m : 0;
                case PfrKey.NdflBirthDate: case PfrKey.NdflShNotifIssueDate:
                    // A date that fails to parse comes back as its original text, or null when the
                    // raw value was not a string.
                    return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? (object)date : s;
            }
            // Every key whose integer value lies between these two enum members counts as a sum,
            // so this depends on the enum's numeric order.
            if ((int)key >= (int)PfrKey.NdflShTotalIncomes && (int)key <= (int)PfrKey.NdflShForeignTax)
                return decimal.TryParse(s?.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out var sum) ? sum : 0m;
            // All other keys come back as text, with an empty string in place of null.
            return s ?? string.Empty;
        }
    }
}
