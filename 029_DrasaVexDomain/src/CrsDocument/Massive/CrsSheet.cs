using DrasaVex.Domain.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DrasaVex.Domain.CrsDocument.Massive
{
    /// <summary>
    /// Лист документа CRS
    /// </summary>
    [Serializable]
    public class CrsSheet
    {
        /// <summary>
        /// Cells always starts as an empty list, so the indexer and callers can query it without a
        /// null check.
        /// </summary>
        public CrsSheet()
        {
            this.Cells = new List<CrsCell>();
        }


        public int Id { get; set; }


        /// <summary>
        /// Id документа
        /// </summary>
        public Guid DocId { get; set; }


        /// <summary>
        /// Внутренний идентификатор страницы MessageRefID
        /// </summary>
        public string DocRefId { get; set; }


        /// <summary>
        /// Исходный внутренний идентификатор страницы (для корректирующих)
        /// </summary>
        public string CorrRefId { get; set; }


        /// <summary>
        /// Типы работ со страницей (доб., корр., анн.)
        /// </summary>
        public short ModeWork { get; set; }


        /// <summary>
        /// Идентификатор (табельный номер) плательщика, предоставившего информацию о счетах или 
        /// ни одно из полей AccountHolder или UndocumentedAccountHolder
        /// </summary>
        public string PayerNo { get; set; }


        /// <summary>
        /// Представление в printable стороны
        /// </summary>
        public string Caption { get; set; }


        /// <summary>
        /// Версия формы НО для отправки
        /// </summary>
        public string FormVersion { get; set; }


        /// <summary>
        /// порядковый номер страницы в документе
        /// </summary>
        public int NumSheet { get; set; }


        public bool HasError { get; set; }


        /// <summary>
        /// Ячейки страницы
        /// </summary>
        public List<CrsCell> Cells { get; set; }


        /// <summary>
        /// Страница исключена из экспорта
        /// </summary>
        public bool Excluded { get; set; }


        /// <summary>
        /// Формат VVV:LLL:CC:NNNNNNNN:NNNNNNNN
        /// </summary>
        public string this[string key]
        {
            get
            {
                // A blank key matches no cell and returns null rather than throwing.
                if (String.IsNullOrWhiteSpace(key))
                    return null;

                // Both forms start as the given key, so the lookup matches cells stored in either
                // packed or 28-character form.
                string pk = key;
                string upk = key;

                // клеточный ключ
                if (key.Length == 28)
                {
                    // A 28-character key is the full cell form, so it is packed to get its short
                    // counterpart.
                    pk = PackKey(key);
                }
                else
                {
                    // Any other length is taken as packed and expanded, e.g. "1:5:3" becomes
                    // "0100005000030000000000000000".
                    upk = UnPackKey(key);
                }

                // The first cell whose key equals either form wins; a missing cell returns null.
                var c = Cells.FirstOrDefault(x => x.CellKey == pk || x.CellKey == upk);

                if (c != null)
                {
                    return c.CellValue;
                }
                return null;
            }
        }

        /// <summary>
        /// Expects a 28-digit key and reads fields at 0-2, 4-7, 10-12, 12-20 and 20-28; the other
        /// positions are skipped. Leading zeros are dropped, e.g. "0100005000030000000000000000"
        /// becomes "1:5:3".
        /// </summary>
        public static String PackKey(String key)
        {
            StringBuilder sb = new StringBuilder();
            sb
                .Append(Convert.ToInt16(key.Substring(0, 2))).Append(":")
                .Append(Convert.ToInt16(key.Substring(4, 3))).Append(":")
                .Append(Convert.ToInt16(key.Substring(10, 2)))
                ;

            // The fourth field is written whenever the fifth is non-zero, even if it is zero
            // itself, so the fifth always keeps its position: "1:5:3:0:7".
            if (key.Substring(12, 8) != "00000000" ||
                key.Substring(20, 8) != "00000000")
            {
                sb.Append(":").Append(Convert.ToInt32(key.Substring(12, 8)));
            }

            if (key.Substring(20, 8) != "00000000")
            {
                sb.Append(":").Append(Convert.ToInt32(key.Substring(20, 8)));
            }

            return sb.ToString();
        }

        /// <summary>
        /// A value of -1 for ns or nr means "take it from the key"; any other value replaces that
        /// part of the key before packing.
        /// </summary>
        public static String PackKeyAlt(String key, int ns = -1, int nr = -1)
        {
            // если не передали, берём из ключа
            if (ns == -1)
                ns = Convert.ToInt32(CellKey.GetSheet_N(key));

            if (nr == -1)
                nr = Convert.ToInt32(CellKey.GetRow_N(key));

            key = CellKey.ConvertCellNumber(key.Substring(0, 12), null, ns, nr);

            return CrsSheet.PackKey(key);
        }

        /// <summary>
        /// Keeps only the first three colon-separated parts, e.g. "1:5:3:0:7" becomes "1:5:3".
        /// Blank keys or keys with fewer parts are returned unchanged.
        /// </summary>
        public static String BeginKey(String key)
        {
            if (String.IsNullOrWhiteSpace(key))
                return key;

            var keys = key.Split(':');

            if (keys.Length < 3)
                return key;

            return String.Join(":", keys.ToList().GetRange(0, 3));
        }

        /// <summary>
        /// Reverse of PackKey. Missing trailing parts count as zero, and each part is padded back
        /// to its fixed width to give a 28-character key.
        /// </summary>
        public static String UnPackKey(String key)
        {
            StringBuilder sb = new StringBuilder();
            List<string> keys = key.Split(':').ToList();

            // кладём пустышек для выравнивания
            while (keys.Count < 5)
                keys.Add("0");

            sb
                .Append(keys[0].PadLeft(2, '0').PadRight(4, '0')).Append(keys[1].PadLeft(3, '0').PadRight(6, '0')).Append(keys[2].PadLeft(2, '0')).Append(keys[3].PadLeft(8, '0')).Append(keys[4].PadLeft(8, '0'));

            return sb.ToString();
        }
    }


    [Serializable]
    public class CrsSheetList
    {
        public CrsSheetList()
        {
            this.Sheets = new List<CrsSheet>();
        }


        public Guid DocId { get; set; }


        public List<CrsSheet> Sheets { get; set; }
    }
}
