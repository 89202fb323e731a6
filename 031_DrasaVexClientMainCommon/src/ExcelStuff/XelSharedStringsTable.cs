/*
 * Loads a workbook's shared string table into a list, so that cells of shared-string type, which
 * store an index instead of text, can be resolved through GetValue. Both factories return an empty
 * table when no part is found, and GetValue then answers with the default.
 */
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.CoreLib;


namespace DrasaVex.Client.Main.Common.ExcelStuff
{
    /// <summary>
    /// Загальна таблиця усіх текстових значень книга.
    /// </summary>
    public class XelSharedStringsTable
    {
        private List<string> fValues;

        public static XelSharedStringsTable CreateFrom(SharedStringTablePart aStrings)
        {
            var result = new XelSharedStringsTable();
            if (aStrings != null)
                result.InitWith(aStrings);

            return result;
        }

        public static XelSharedStringsTable CreateFrom(SpreadsheetDocument aDoc)
        {
            var result = new XelSharedStringsTable();
            if (aDoc != null)
            {
                var strings = aDoc.WorkbookPart.GetPartsOfType<SharedStringTablePart>().FirstOrDefault();
                if (strings != null)
                    result.InitWith(strings);
            }

            return result;
        }


        /// <summary>
        /// Завершення ініціалізації сховища рядків.
        /// Кожен рядок відповідно до індексу додається в колекцію.
        /// </summary>
        /// <param name="aStrings"></param>
        public void InitWith(SharedStringTablePart aStrings)
        {
            // Reset first, so a part without a table leaves GetValue returning defaults instead of
            // strings from an earlier load.
            fValues = null;

            if (aStrings == null)
                return;

            var section = aStrings.SharedStringTable;
            if (section == null)
                return;

            // The count attribute only presizes the list; the entries themselves come from the
            // child elements.
            int count = 0;
            if (section.Count.HasValue)
                count = (int)section.Count.Value;

            if (count > 0)
                fValues = new List<string>(count);
            else
                fValues = new List<string>();

            foreach (OpenXmlElement item in section)
            {
                // Each entry's position matches the index that cells refer to. InnerText joins the
                // text of all runs in a rich-text entry.
                fValues.Add(item.InnerText);
            }
        }

        public string GetValue(int aID, string aDefault = null)
        {
            if (fValues == null)
                return aDefault;

            if (aID < 0 || aID >= fValues.Count)
                return aDefault;

            return fValues[aID];
        }

    }
}
