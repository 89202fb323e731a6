/*
 * Produces sample values for report cells, picking a value by the cell type code of a B2Cell or,
 * when that is null, of a B2ButtonEdit. Numbers and dates come from static counters that move
 * forward after each value they produce, so a result depends on how many calls came before, and
 * every report shares the counters. Dictionary types read the first row of a dictionary from
 * B2DictionaryContainer. Address types pick from a fixed array. Both choose a position by matching
 * the cell's key template against a semicolon-separated list of column names.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Controller.StandartReport {
    public static class TestData {
        public static string[] address = {"", "", "123103", "77", "Лукоморье", "Крыжопль", "Крыжопль", "тупик Нечистой силы", "13", "3", "100"};

        public static double numberInit = 10.35;
        public static double numberStep = 5.16;
        public static DateTime dateInit = Convert.ToDateTime("01.01.2016", new System.Globalization.DateTimeFormatInfo());
        public static int dateStep = 1;
        public static int numberRow = 3;
        public static int numberSheet = 3;

        /// <summary>
        /// Returns null for type SP, for any type not listed, and when a dictionary or column
        /// lookup finds nothing to use.
        /// </summary>
        public static string GenerateValue(string reportId, B2Cell cell = null, B2ButtonEdit be = null) {
            var res = (string) null;
            // The cell takes precedence, and every value below is read from be only when cell is
            // null.
            var cellType = cell == null ? be.CellType : cell.CellType;

            var key = cell == null ? be.Key : cell.Key;
            var keyTemplate = cell == null ? be.KeyTemplate : cell.KeyTemplate;
            var mask = cell == null ? be.Properties.FormatMask : cell.Properties.FormatMask;
            var dictKey = cell == null ? be.DictProperties.DictionaryKey : cell.DictProperties.DictionaryKey;
            var dicColumns = cell == null ? be.DictProperties.DictionarySet : cell.DictProperties.DictionarySet;

            switch (cellType) {
                case "SP":
                    break;
                case "S":
                    if (!string.IsNullOrEmpty(mask)) {
                        try {
                            res = numberInit.ToString(mask);
                            numberInit += numberStep;
                        } 
                        catch (Exception) {
                            // If formatting with the mask throws, the mask becomes the value with
                            // each 0 turned into 1 and each # into 2, so "00#" yields "112", and
                            // the counter does not move.
                            res = mask.Replace('0', '1').Replace('#', '2');
                        }

                        
                    }
                    else
                        res = "Строка_" + key;
                    break;
                case "D":
                    if (!string.IsNullOrEmpty(mask)) {
                        try {
                            res = dateInit.ToString(mask);
                            // Each generated date moves the shared date counter forward by
                            // dateStep days.
                            dateInit = dateInit.AddDays(dateStep);
                        }
                        catch (Exception) {
                            // A failed format falls back to today's date and leaves the counter
                            // unchanged.
                            res = DateTime.Now.ToString("dd.MM.yyyy");
                        }
                    }
                    else {
                        res = dateInit.ToString("dd.MM.yyyy");
                        dateInit = dateInit.AddDays(dateStep);
                    }
                    break;
                case "SF":
                    res = "Горыныч;Наина;Киевна";
                    break;
                case "N":
                    if (!string.IsNullOrEmpty(mask)) {
                        try {
                            res = numberInit.ToString(mask);
                            numberInit += numberStep;
                        }
                        catch (Exception) {
                            res = mask.Replace('0', '1').Replace('#', '2');
                        }
                    }
                    else
                    {
                        // On the first call this gives 10.35, written with the current culture's
                        // decimal separator, and leaves numberInit at 15.51 for the next S or N
                        // cell.
                        res = numberInit.ToString("##.##");
                        numberInit += numberStep;
                    }
                    break;
                case "K":
                case "C":
                    if (string.IsNullOrEmpty(dictKey))
                        break;
                    var dictionary = B2DictionaryContainer.Instance.GetDictionary(reportId, dictKey);
                    if (dictionary == null || dictionary.DataSource.Count <= 0) 
                        break;
                    var row = dictionary.DataSource.Values.FirstOrDefault();
                    // K takes the first column and C the second, and this stays the result when no
                    // column list is given or no name matches.
                    res = cellType == "K" ? row.Columns[0].Value : row.Columns[1].Value;

                    if (string.IsNullOrEmpty(dicColumns))
                        break;
                    var k = 0;
                    // The name list is walked only when the row has more than two columns or a
                    // semicolon appears past the first character of the list.
                    if (row.Columns.Count > 2 || dicColumns.IndexOf(";", StringComparison.Ordinal) > 0) {
                        foreach (var dic in dicColumns.Split(';')) {
                            // Names are normalized before comparison, so with the list "Axxx;Bnn"
                            // and key template "B00" the match is at k = 1 and column 1 is used.
                            if (dic.Replace("nn", "00").Replace("xxx", "000") == keyTemplate) {
                                res = row.Columns[k].Value;
                                break;
                            }
                            k++;
                        }
                    }
                    else
                        res = cellType == "K" ? row.Columns[0].Value : row.Columns[1].Value;
                    break;
                case "SA":
                    if (string.IsNullOrEmpty(dicColumns))
                        break;
                    var m = 0;
                    foreach (var dic in dicColumns.Split(';')) {
                        if (dic.Replace("nn", "00").Replace("xxx", "000") == keyTemplate) {
                            // The position of the matching name picks the address entry, so a
                            // match on the third name returns address[2].
                            res = address[m];
                            break;
                        }
                        m++;
                    }
                    break;
            }
            return res;
        }
    }
}
