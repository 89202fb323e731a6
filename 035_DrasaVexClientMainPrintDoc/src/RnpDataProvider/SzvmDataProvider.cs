/*
 * Serves document data to print templates through the print-provider interface, reading from a
 * root RNP data provider. The constructor initialises the root provider and caches the volumes
 * coded "main" and "static" and the first subdoc of the static volume. Header values come from
 * that static subdoc. Subdoc count and selection use the main volume, and per-subdoc values come
 * from the current subdoc's fields or cells. String-keyed getters return an empty string for
 * unknown keys, while the indexed and scalar members return fixed null or zero.
 */
namespace DrasaVex.Client.Main.PrintDoc.RnpDataProvider
{
    using DrasaVex.Domain.Enums;
    using Module.Interface.PrintDoc;
    using System.Linq;
    using DrasaVex.Domain.Pfr.PfrCell.Info;
    using DrasaVex.Domain.Pfr.PfrVolume.Info;
    using DrasaVex.Domain.Pfr.PfrSubdoc.Info;

    public class SzvmDataProvider : RnpDataProviderDecorator, IPfrPrintProvider
    {
        private PfrVolumeInfo StaticVolume { get; set; }

        private PfrVolumeInfo MainVolume { get; set; }
        
        /// <summary>
        /// First subdoc of the static volume. GetStaticValue reads the form type, year and month
        /// from it.
        /// </summary>
        private PfrSubdocInfo StaticSubdoc { get; set; }

        public SzvmDataProvider(RnpDataProviderAbstract rootProvider) : base(rootProvider.Document, rootProvider)
        {
            TakeData();
        }

        private void TakeData()
        {
            RootProvider.InitData();
            MainVolume = RootProvider.VolumeList.FirstOrDefault(f => f.Code == "main");
            StaticVolume = RootProvider.VolumeList.FirstOrDefault(f => f.Code == "static");
            StaticSubdoc = RootProvider.SubdocList.FirstOrDefault(s => s.VolumeId == StaticVolume.Id);
        }

        public object GetStaticValue(PfrKey aPfrKey)
        {
            return null;
        }

        public object GetStaticValue(string key)
        {
            
            object rez = null;
            // Keys other than the three listed give an empty string rather than null.
            if (key == "ТипФормы")
            {
                rez = StaticSubdoc.CorrType;

            }
            else if (key == "Год")
            {
                rez = StaticSubdoc.RepYear;
            }
            else if (key == "Месяц")
            {
                rez = StaticSubdoc.RepMonth;
            }
            else
                rez = string.Empty;

            return rez;
        }

        public int GetSubdocCount()
        {
            int rez = 0;
            // With no main volume the count is 0 and the subdoc list is not scanned.
            if (MainVolume != null)
            {
                rez = RootProvider.SubdocList.Count(c => c.VolumeId == MainVolume.Id);
            }

            return rez;
        }

        public bool SetSubdoc(int aIndex)
        {
            // Passes the index and the main volume's Id to the base SetCurrentData and returns its
            // result.
            return SetCurrentData(aIndex, MainVolume.Id);
        }

        public object GetValue(PfrKey key)
        {
            // Cells are matched on the int value of the key. With no current subdoc the subdoc
            // filter is dropped, so the first cell with that key from any subdoc is returned.
            var cell = RootProvider.CurrentCellList.FirstOrDefault(f =>
                (RootProvider.CurrentSubdoc == null || f.SubdocId == RootProvider.CurrentSubdoc.Id)
                && f.Key == (int) key);
            if (cell == null)
                return null;
            return cell.Value;

        }

        public object GetValue(string key)
        {
            object rez = null;
            // Before a subdoc is selected every key, known or not, yields null; after that,
            // unknown keys yield an empty string.
            if (RootProvider.CurrentSubdoc == null)
                return rez;
            if (key == "Имя"){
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
            else if (key == "СНИЛС")
            {
                // The two identifiers are read from the subdoc's Data1 and Data2 fields rather
                // than from cells.
                rez = RootProvider.CurrentSubdoc.Data1;
            }
            else if (key == "ИНН")
            {
                rez = RootProvider.CurrentSubdoc.Data2;
            }
            else if (key == "СуммаВыплат")
            {
                // Income and the cancel flag come from the current subdoc's cells through
                // GetValue(PfrKey), so each is the raw cell Value or null when no such cell
                // exists.
                rez = GetValue(PfrKey.SzvMIncome);
            }
            else if (key == "ПризнакАннулирования")
            {
                rez = GetValue(PfrKey.SzvMIsCancelling);
            }
            else
                rez = string.Empty;

            return rez;
        }

        public object GetValue(PfrKey key, PfrKey keyNext)
        {
            return null;
        }

        public object GetScalarValue(PfrKey key)
        {
            return null;
        }

        public int GetCount(PfrKey aPfrKey)
        {
            return 0;
        }

        public object GetValue(int aIndex1, PfrKey aPfrKey)
        {
            return null;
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
            throw new System.NotSupportedException();
        }
    }
}
