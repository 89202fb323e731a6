/*
 * Imports two MGK report forms from an Excel workbook into keyed values. Stranov728 reads an
 * indicators sheet and a participants sheet, and Uvedom727 reads two section sheets. Each class
 * returns its sheet descriptors through setSheetDescriptors and builds ColRefDBType tables that
 * bind sheet columns to cell keys. execute hides report parts, finds each sheet by its descriptor
 * tag, writes its rows through the base writers and ends with saveImport. In Stranov728, addPage
 * is the only place that fills Rezidency_PageNo. Participant rows whose residency code is not
 * registered there when writeDynRows runs are skipped.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml.Packaging;
using DrasaVex.Client.Exchange.Excel.Common;


namespace DrasaVex.Client.Exchange.Excel.Templates.MGK
{
    // Stranov728
    public class Stranov728: MGK
    {
        // Разделы
        const string кПоказатели = "Раздел 2. Показатели деят-ти";
        const string кУчастники = "Раздел 2. Участники МГК";

        // Начальные номера строк для данных
        const int defStartRowNo_Показатели = 5;
        const int defStartRowNo_Участники = 3;

        // Поиск имени вкладки по идентификатору страницы
        const int tag_Показатели = 5;
        /// <summary>
        /// execute finds each sheet by comparing tag.ToString() with sd.tag, so the two tags must
        /// differ or FindIndex returns the first matching descriptor for both.
        /// </summary>
        const int tag_Участники = 3;

        /// <summary>
        /// Column maps built once in the constructor: R_Pokazateli for the indicators sheet, R_MGK
        /// for the participants sheet.
        /// </summary>
        readonly ColRefDBType[] R_Pokazateli, R_MGK;
        /// <summary>
        /// Maps a residency code, taken as text from column A, to the page number returned by
        /// newPage; addPage writes it and writeDynRows reads it.
        /// </summary>
        readonly Dictionary<string, int> Rezidency_PageNo;

        /// <summary>
        /// Each descriptor gives sheet name, column 'A', first data row, 0 and tag; the array is
        /// handed out by setSheetDescriptors.
        /// </summary>
        private sheetDescriptor[] shDescriptors = new List<sheetDescriptor>
        {
            new sheetDescriptor(кПоказатели, 'A', defStartRowNo_Показатели, 0, tag_Показатели.ToString()),
            new sheetDescriptor(кУчастники,  'A', defStartRowNo_Участники,  0, tag_Участники.ToString()),
        }.ToArray();

        /// <summary>
        /// Holds the same first data rows as shDescriptors, in the same order.
        /// </summary>
        private readonly int[] firstRowNums = new int[] { defStartRowNo_Показатели, defStartRowNo_Участники };

        //////////////////////////////////////////////////////////////////////////
        public Stranov728(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
            Rezidency_PageNo = new Dictionary<string, int>();
            R_Pokazateli = getPokazateli();
            R_MGK        = getMGK();
        }

        //////////////////////////////////////////////////////////////////////////
        // Страновой отчет 728
        public override bool execute()
        {
            var OK = false;

            // Скрыть разделы отчета
            clearParts(2);

            // Показатели 
            var idx = sheetDescriptors.FindIndex(sd => tag_Показатели.ToString() == sd.tag);
            // A missing sheet gives FindIndex -1 and the pass is skipped; addPage below decides,
            // per residency code, whether this pass creates a new page.
            if (idx > -1) writeDynPages(idx, R_Pokazateli);

            // Участники
            idx = sheetDescriptors.FindIndex(sd => tag_Участники.ToString() == sd.tag);
            // Runs after the indicator pass because writeDynRows only places rows whose code is
            // already in Rezidency_PageNo.
            if (idx > -1) writeDynRows(idx, R_MGK);

            saveImport();

            // Returns true whatever the passes above did.
            return true;
        }

        /// <summary>
        /// Writes each participant row as a dynamic row on the page of its residency code; rows
        /// with no valued cells, an empty column A or an unregistered code are skipped without
        /// notice.
        /// </summary>
        private void writeDynRows(int descIdx, ColRefDBType[] crts)
        {
            // Page key is the first seven characters of the last mapping's cellKey: for R_MGK,
            // "020002600020" gives "0200026". Columns B to U all share this prefix, while column A
            // holds the placeholder, so the last entry is the one to take it from.
            var sPgKey = crts.Last().cellKey.Substring(0, 7);

            var RowList = RowsByDescriptorIndex(descIdx);

            IList<Cell> cells;
            foreach (var row in RowList)
            {
                // Only cells with a value are kept; a row with none is blank and skipped.
                cells = row.OfType<Cell>().Where(cellHasValue).ToList();
                if (!cells.Any()) continue;

                // Column A holds the residency code that addPage used as the page key.
                var ResCodeStr = extractColumnValue(cells, "A");
                if (string.IsNullOrEmpty(ResCodeStr) || !Rezidency_PageNo.ContainsKey(ResCodeStr)) continue;

                var PgNo = Rezidency_PageNo[ResCodeStr];

                // Column A only selects the page, so both its cell and the "AAAA" mapping are
                // dropped and writing starts at column B.
                writeNewDynaRow(sPgKey, cells.Skip(1), crts.Skip(1), PgNo);
            }
        }


        //////////////////////////////////////////////////////////////////////////
        protected override int addPage(string sPgKey, IList<Cell> cells, ColRefDBType[] crts)
        {
            // Stays -1 when the code already has a page or newPage returns a negative value, so at
            // most one page is made per residency code.
            var rc = -1;

            var ResCodeStr = extractColumnValue(cells, "A");
            if (!Rezidency_PageNo.ContainsKey(ResCodeStr))
            {
                rc = newPage(cells, crts, sPgKey);
                // Only a successful page number is recorded, so a later row with the same code can
                // try again after a failed newPage.
                if (rc > -1) Rezidency_PageNo.Add(ResCodeStr, rc);
            }
            else
            {
                // если такой код резидентства уже есть, то следующий создавать не надо
            }
            return rc;
        }

        //////////////////////////////////////////////////////////////////////////
        protected override bool formatIsValid()
        {
            // No format check; any workbook is accepted.
            return true;
        }

        //////////////////////////////////////////////////////////////////////////
        protected override sheetDescriptor[] setSheetDescriptors()
        {
            return shDescriptors;
        }

        /// <summary>
        /// Indicator column map, A to AL, 38 columns. From H to AK, keys come in threes that share
        /// a key group and end in 2, 3 and 4 (H, I, J are 020001100002, 020001100003,
        /// 020001100004). Each middle key (I, L, O … AJ) passes an empty при= value and "n" as fnc.
        /// </summary>
        private ColRefDBType[] getPokazateli()
        {
            var Rs = new ColRefDBType[]
            {
            //                                 столбец cellKey               при=          fnc
                crt("A" , "020000100004"                                            ),
                crt("B" , "020000300004"                                            ),
                crt("C" , "020000400004"                                            ),
                crt("D" , "020000600004"                                            ),
                crt("E" , "020000700004"                                            ),
                crt("F" , "020000800004"                                            ),
                crt("G" , "020000900004"                                            ),
                crt("H" , "020001100002"                                            ),

                crt("I" , "020001100003"             , "", "n"                      ),
                crt("J" , "020001100004"                                            ),
                crt("K" , "020001200002"                                            ),

                crt("L" , "020001200003"             , "", "n"                      ),
                crt("M" , "020001200004"                                            ),
                crt("N" , "020001300002"                                            ),

                crt("O" , "020001300003"             , "", "n"                      ),
                crt("P" , "020001300004"                                            ),
                crt("Q" , "020001400002"                                            ),

                crt("R" , "020001400003"             , "", "n"                      ),
                crt("S" , "020001400004"                                            ),
                crt("T" , "020001500002"                                            ),

                crt("U" , "020001500003"             , "", "n"                      ),
                crt("V" , "020001500004"                                            ),
                crt("W" , "020001600002"                                            ),

                crt("X" , "020001600003"             , "", "n"                      ),
                crt("Y" , "020001600004"                                            ),
                crt("Z" , "020001700002"                                            ),

                crt("AA" , "020001700003"            , "", "n"                      ),
                crt("AB" , "020001700004"                                           ),
                crt("AC" , "020001800002"                                           ),

                crt("AD" , "020001800003"            , "", "n"                      ),
                crt("AE" , "020001800004"                                           ),
                crt("AF" , "020001900002"                                           ),

                crt("AG" , "020001900003"            , "", "n"                      ),
                crt("AH" , "020001900004"                                           ),
                crt("AI" , "020002000002"                                           ),

                crt("AJ" , "020002000003"            , "", "n"                      ),
                crt("AK" , "020002000004"                                           ),
                crt("AL" , "020002200004"                                           ),
            };
            return Rs;
        }

        private ColRefDBType[] getMGK()
        {
            // Column A maps to the placeholder "AAAA", which writeDynRows never writes; B to U map
            // in order onto the twenty keys 020002600001 to 020002600020.
            var BS_MGK = new ColRefDBType[]
            {
            //                                 столбец cellKey               при=          fnc       
                crt("A" , "AAAA"),

                crt("B" , "020002600001"),
                crt("C" , "020002600002"),
                crt("D" , "020002600003"),
                crt("E" , "020002600004"),
                crt("F" , "020002600005"),
                crt("G" , "020002600006"),
                crt("H" , "020002600007"),
                crt("I" , "020002600008"),
                crt("J" , "020002600009"),

                crt("K" , "020002600010"),
                crt("L" , "020002600011"),
                crt("M" , "020002600012"),
                crt("N" , "020002600013"),
                crt("O" , "020002600014"),
                crt("P" , "020002600015"),
                crt("Q" , "020002600016"),
                crt("R" , "020002600017"),
                crt("S" , "020002600018"),
                crt("T" , "020002600019"),
                crt("U" , "020002600020"),
            };

            return BS_MGK;
        }

        //////////////////////////////////////////////////////////////////////////
        // Получение всех необходимых переменных из cDialogSetting
        //      (в основном списки классификаторов)
        public override void assignDialogSetting(DialogSetting ds)
        {
            // Base settings come first; the two tab names then appended differ from the sheet
            // names in shDescriptors.
            base.assignDialogSetting(ds);
            ds.b2nTabNames.Add("Раздел 2. Сведения странового отчета");
            ds.b2nTabNames.Add("Раздел 2. Сведения об участниках международной группы в стране");
        }

    }
    //----***------***-------***-------***-------***-------***-------***-------***-------***

    // Уведомление 727
    public class Uvedom727 : MGK
    {
        /// <summary>
        /// Sheet names of the two sections, also added to b2nTabNames in assignDialogSetting.
        /// </summary>
        const string cRazdel1 = "Раздел 1 (об иностр.участ.)";
        const string cRazdel2 = "Раздел 2 (о росс.участ.)";

        readonly ColRefDBType[] R_First, R_Second;

        /// <summary>
        /// Both sheets start data at row 2; the tags are compile-time constants, so using them
        /// before their declaration below is valid.
        /// </summary>
        private sheetDescriptor[] shDescriptors = new List<sheetDescriptor>
        {
            new sheetDescriptor(cRazdel1, 'A', 2, 0, tag_Razdel1.ToString()),
            new sheetDescriptor(cRazdel2, 'A', 2, 0, tag_Razdel2.ToString()),
        }.ToArray();

        /// <summary>
        /// Only these two tags are compared in execute, so FindIndex can tell the sections apart as
        /// long as they differ.
        /// </summary>
        const int tag_Razdel1 = 5;
        const int tag_Razdel2 = 3;

        //////////////////////////////////////////////////////////////////////////
        public Uvedom727(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
            R_First  = getRazdel_1();
            R_Second = getRazdel_2();
        }

        //////////////////////////////////////////////////////////////////////////
        // Уведомление 727
        public override bool execute()
        {
            var OK = false;
            // Скрыть разделы отчета
            clearParts(1,2);

            // Раздел 1
            var idx = sheetDescriptors.FindIndex(sd => tag_Razdel1.ToString() == sd.tag);
            // Unlike Stranov728, parts 1 and 2 are hidden and both sections are written as dynamic
            // pages, with no residency map or addPage override.
            if (idx > -1) writeDynPages(idx, R_First);

            // Раздел 2
            idx = sheetDescriptors.FindIndex(sd => tag_Razdel2.ToString() == sd.tag);
            // Section 2 is written without reference to section 1; no page map links them.
            if (idx > -1) writeDynPages(idx, R_Second);

            // Persists what both passes wrote.
            saveImport();

            // Returns true whatever the passes did, as in Stranov728.
            return true;
        }

        protected override bool formatIsValid()
        {
            // Accepts any workbook.
            return true;
        }

        //////////////////////////////////////////////////////////////////////////
        protected override sheetDescriptor[] setSheetDescriptors()
        {
            return shDescriptors;
        }

        /// <summary>
        /// Section 1 map: columns A to O map in order onto 010000100002 to 010001500002, one key
        /// per column.
        /// </summary>
        private ColRefDBType[] getRazdel_1()
        {
            var Rs = new ColRefDBType[]
            {
            //         столбец cellKey               при=          fnc
                crt("A", "010000100002" ),
                crt("B", "010000200002" ),
                crt("C", "010000300002" ),
                crt("D", "010000400002" ),
                crt("E", "010000500002" ),
                crt("F", "010000600002" ),
                crt("G", "010000700002" ),
                crt("H", "010000800002" ),
                crt("I", "010000900002" ),
                crt("J", "010001000002" ),
                crt("K", "010001100002" ),
                crt("L", "010001200002" ),
                crt("M", "010001300002" ),
                crt("N", "010001400002" ),
                crt("O", "010001500002" ),
            };
            return Rs;
        }

        /// <summary>
        /// Section 2 map: columns A to M map in order onto 020000100002 to 020001300002. These end
        /// in 2, while the matching indicator keys of Stranov728 end in 4.
        /// </summary>
        private ColRefDBType[] getRazdel_2()
        {
            var Rs = new ColRefDBType[]
            {
            //         столбец cellKey               при=          fnc
                crt("A", "020000100002" ),
                crt("B", "020000200002" ),
                crt("C", "020000300002" ),
                crt("D", "020000400002" ),
                crt("E", "020000500002" ),
                crt("F", "020000600002" ),
                crt("G", "020000700002" ),
                crt("H", "020000800002" ),
                crt("I", "020000900002" ),
                crt("J", "020001000002" ),
                crt("K", "020001100002" ),
                crt("L", "020001200002" ),
                crt("M", "020001300002" ),
            };

            return Rs;
        }


        //////////////////////////////////////////////////////////////////////////
        // Получение всех необходимых переменных из cDialogSetting
        //      (в основном списки классификаторов)
        public override void assignDialogSetting(DialogSetting ds)
        {
            // Unlike Stranov728, the tab names added here are exactly the sheet names used in the
            // descriptors.
            base.assignDialogSetting(ds);
            ds.b2nTabNames.Add(cRazdel1);
            ds.b2nTabNames.Add(cRazdel2);
        }
    }
}
