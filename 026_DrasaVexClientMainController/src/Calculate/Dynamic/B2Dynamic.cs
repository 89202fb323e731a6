/*
 * Holds the settings of one report dynamic item: report id, type code, sheet key and number, row
 * key, element counts and a list of deleted elements. It also keeps an ordered map from string
 * keys to numbers. Part of this data is exposed through IB2Dynamic, and Clone produces an
 * independent copy of the map.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Module.Interface;

namespace DrasaVex.Client.Main.Controller.Calculate.Dynamic
{
    public class B2Dynamic: IB2Dynamic
    {
        public string ReportId;
        public int Type;
        public string KeySheet;
        public string NumSheet;
        public string KeyRow;
        public int ElemCount;
        public int ElemMaxNum;
        public string ElemDeleteList;

        public Core.OrderedDictionary<string, int> DynamicList;

        public B2Dynamic()
        {
            DynamicList = new Core.OrderedDictionary<string, int>();
        }

        #region IB2Dynamic

        B2DynamicItemType IB2Dynamic.Type
        {
            get
            {
                // The int is cast without a range check, so any value passes through as a
                // B2DynamicItemType.
                return (B2DynamicItemType)Type;
            }
        }

        string IB2Dynamic.SheetKey
        {
            get { return KeySheet; }
        }

        int IB2Dynamic.SheetIndex
        {
            // A null or non-numeric NumSheet gives 0; for example "3" gives 3 and "x" gives 0.
            get { return int.TryParse(NumSheet, out int result) ? result : 0; }
        }

        string IB2Dynamic.RowKey
        {
            get { return KeyRow; }
        }

        IEnumerable<int> IB2Dynamic.GetDynamicsList()
        {
            // Only the numbers are exposed; the string keys stay internal.
            return DynamicList.Values;
        }

        #endregion

        public B2Dynamic Clone()
        {
            var result = (B2Dynamic)MemberwiseClone();
            // MemberwiseClone would share the same dictionary, so the clone gets a new one and the
            // entries are copied into it. Edits to either list then leave the other unchanged.
            result.DynamicList = new Core.OrderedDictionary<string, int>();

            foreach (var item in DynamicList)
            {
                result.DynamicList.Add(item);
            }

            return result;
        }
    }
}
