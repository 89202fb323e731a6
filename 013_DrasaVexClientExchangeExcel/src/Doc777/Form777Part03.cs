/*
 * Turns the sheets of a CRS document into table rows, one per sheet, for report parts whose
 * KeyTemplate is "01". createStructRows walks the sheets lazily and stores the current sheet's
 * number and id in fields. createStructRow loads that sheet's cells and uses cell 1:21:3 to decide
 * whether the holder is an individual. It then fills each row field through helpers that read
 * those same fields. Values are looked up by a short key to which crsExtractValue appends the
 * current sheet number, so the helpers give valid results only while a sheet is being processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.DataManager.DocManager;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using Microsoft.Practices.ObjectBuilder2;

namespace DrasaVex.Client.Exchange.Excel.Doc777
{
    class Form777Part03 : FormCRS
    {

        public static bool thisIsIt(IB2Control reportPart)
        {
            return (reportPart is B2CrsPart)
                && ("01".Equals((reportPart as B2CrsPart).KeyTemplate));
        }
        /// <summary>
        /// Maps the first letter of a status code ('O', 'C', 'D', 'U') to its display text; two of
        /// the texts are cut to the length of their shorter lead-in phrase.
        /// </summary>
        private Dictionary<char, string> accState = new Dictionary<char, string>
                       {
                           {"Open".ToCharArray()[0],"Счет открыт"},
                           {"ClosedAccount".ToCharArray()[0],"Закрытый договор (счет или его аналог)".Substring(0,"Закрытый договор".Length)},
                           {"DormantAccount".ToCharArray()[0],"Спящий договор (счет или его аналог)".Substring(0,"Спящий договор".Length)},
                           {"UndocumentedAccount".ToCharArray()[0],"Незадокументированный счет"}
                       };
        int _sheetNum = 0, _sheetID = 0, _rowNo = 0;
        bool _isIndividual = false;

        public Form777Part03(DocMan docMan, IB2Control reportPart) : base(docMan, reportPart){}
        private B2CrsPart master { get { return masterPart as B2CrsPart; } }

        protected override CRSReportPart createNewReportPart()
        {
            CRSReportPart child = new CRSReportPart()
            {
                Caption = master.Caption,
                Parent = master.Parent,
            };
            return child;
        }

        /// <summary>
        /// Keeps the first 10 characters of the stored date; a non-empty value shorter than that
        /// makes Substring throw.
        /// </summary>
        private string getdateOpen(List<CrsCell> cells)
        {
            string s = crsExtractValue(cells, "1:6:2");
            if (!string.IsNullOrEmpty(s))
            {
                return s.Substring(0, 10);
            }
            else return string.Empty;
        }
        private string getOwner(List<CrsCell> cells)
        {
            string s = string.Empty;
            if (_isIndividual)
            {
                s = crsExtractValue(cells, "1:67:2");
            string o = string.Empty;
                // Joins the non-blank comma-separated parts with a trailing space after each, so
                // "A, B , " becomes "A B ". If nothing remains, the owner comes from 1:27:2
                // instead.
                s.Split(new char[] { ',' }).ForEach(s1 =>
                {
                    string s2 = s1.Trim();
                    o += string.IsNullOrEmpty(s2) ? string.Empty : s2 + " ";
                });
                if (!string.IsNullOrEmpty(o)) return o;
                else
                {
                    s = crsExtractValue(cells, "1:27:2");
                    o = extractOwner(s);
                    return o;
                }
            }
            else
            {
                s = crsExtractValue(cells, "1:77:2");
                if (string.IsNullOrEmpty(s)) s = crsExtractValue(cells, "1:34:2");
                return s;
            }


        }

        private string getResidency(List<CrsCell> cells)
        {//1:63:3 - физлицо
            //1:73:3 юр.лицо
            string s = "";
            string ckey = (_isIndividual ? "1:63:3:" : "1:73:3:") + _sheetNum;
            // Matches every cell whose packed key starts with the prefix and joins their values,
            // so "X" and "Y" give "X/ Y".
            List<CrsCell> Resid = cells.Where(c => CrsSheet.PackKey(c.CellKey).StartsWith(ckey)).ToList();
            foreach (CrsCell c in Resid)
            {
                s += string.IsNullOrEmpty(s) ? c.CellValue : "/ " + c.CellValue;
            }
            return s;


        }

        protected override IEnumerable<structRow> createStructRows()
        {
            // Reset on each enumeration so row numbers restart at 1.
            _rowNo = 0;
            var crsSheetsList = docMan.getCrsSheetList();
            List<CrsSheet> sheets = crsSheetsList.Sheets;
            if (null != sheets)
            {
                foreach (var crsSheet in sheets)
                {
                    _rowNo++;
                    _sheetNum = crsSheet.NumSheet;
                    _sheetID = crsSheet.Id;
                    yield return createStructRow();
                }
            }
        }

        private structRow createStructRow()
        {
            var cells = docMan.getCrsSheetCells(_sheetID);
            // Must be set before the initializer below, because ylfl, owner and residency all read
            // it.
            _isIndividual = cIndividual.Equals(crsExtractValue(cells, "1:21:3").ToUpper());
            if (_isIndividual)
            {
                countFL++;
            }
            else
            {
                countYL++;
            }
            return (new structRow()
            {
                rowNo = _rowNo.ToString(),
                ylfl = (_isIndividual ? cFL : cYL),
                owner = getOwner(cells),
                residensy = getResidency(cells),
                accNo = crsExtractValue(cells, "1:5:2"),
                dateOpen = dtToString(getdateOpen(cells)),
                accStatus = crsAccStatus(cells),
                balace = crsExtractValue(cells, "1:12:2"),
                currencyName = crsExtractValue(cells, "1:12:3"),
            });
        }
        private string crsExtractValue(List<CrsCell> cells, string cellKey)
        {
            var ck = CrsSheet.UnPackKey(cellKey + ":" + _sheetNum);
            // Returns the value of the first cell whose key equals the unpacked key, or an empty
            // string when no cell matches.
            var c = cells.Where(c1 => ck == c1.CellKey).FirstOrDefault();
            if (null != c)
            {
                return c.CellValue;
            }
            else return string.Empty;
        } 

        private string crsAccStatus(List<CrsCell> cells)
        {
            string s = crsExtractValue(cells, "1:7:2");//1:7:2
            // Falls back to code 1:7:3 when 1:7:2 is empty. A first letter with no mapping leaves
            // s null, so the raw code is returned instead.
            if(string.IsNullOrEmpty(s))
            {
                string c = crsExtractValue(cells, "1:7:3");//1:7:3
                if (!string.IsNullOrEmpty(c))
                {
                    accState.TryGetValue(c[0], out s);
                    if (string.IsNullOrEmpty(s))
                    {
                        s = c;
                    }
                }
            }
            return s;
        }

    }
}
