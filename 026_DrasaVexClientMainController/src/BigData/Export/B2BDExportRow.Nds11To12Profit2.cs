/*
 * Turns one grid row, picked by rowId, into a nested node of the export document for one of three
 * kinds: a received-invoice journal line, an issued-invoice line, or a per-person income
 * statement. Each method loads the row into the shared _listOneRow and returns with no output when
 * every cell is blank. Otherwise it reads column values through GetColValue and emits nodes and
 * attributes in a fixed order, closing each node it opens. Child rows tied to the row are found by
 * scanning _listOneRow for a grid field's column number, and their cells are read through
 * GetChildColValue against a separate child grid. The template argument decides which optional
 * parts appear.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Controller.BigData.Export
{
    public partial class B2BDExportRow
    {
        /// <summary>
        /// Emits one ЖУчПолучСчФСтр node for the row. Blank monetary and correction fields are
        /// either left out, filled with "0.00", or emitted empty, depending on which related fields
        /// are present.
        /// </summary>
        public void ExportNds11(int rowId, int rowNum, Templates template)
        {
            // val2 to val7 are scratch slots. They are reassigned several times below, so a slot's
            // meaning depends on the step that last filled it.
            var val2 = "";
            var val3 = "";
            var val4 = "";
            var val5 = "";
            var val6 = "";
            var val7 = "";
            bool flag_repl = false;

            // _listOneRow must be loaded before the child-row scan near the end, which reads from
            // it. All returns true for an empty row too, so a row with no cells is also skipped.
            _listOneRow = GetRow(rowId);
            if (_listOneRow.All(r => string.IsNullOrWhiteSpace(r.cellValue)))
                return;

            x.OpenNode("ЖУчПолучСчФСтр");

            x.AddAttribute("НомерПор", GetColValue(rowId, BDFieldDict.НН));
            // ДатаПолуч is written only for the NDS_2015 template. Every other template omits it.
            if (template == Templates.NDS_2015)
                x.AddAttribute("ДатаПолуч", GetColValue(rowId, BDFieldDict.ДатаИсПлСчФ));

            x.AddAttribute("НомСчФПрод", GetColValue(rowId, BDFieldDict.НомСчФ));
            x.AddAttribute("ДатаСчФПрод", GetColValue(rowId, BDFieldDict.ДатаСчФ));

            val2 = GetColValue(rowId, BDFieldDict.НомИспрСчФ);
            val3 = GetColValue(rowId, BDFieldDict.ДатаИспрСчФ);

            val4 = GetColValue(rowId, BDFieldDict.НомКСчФ);
            val5 = GetColValue(rowId, BDFieldDict.ДатаКСчФ);
            val6 = GetColValue(rowId, BDFieldDict.НомИспрКСчФ);
            val7 = GetColValue(rowId, BDFieldDict.ДатаИспрКСчФ);

            // The number and date of the corrected invoice are written as a pair. If either one is
            // present, both attributes appear, and the blank one is written as-is.
            if (!string.IsNullOrWhiteSpace(val2) || !string.IsNullOrWhiteSpace(val3))
            {
                x.AddAttribute("НомИспрСчФ", val2);
                x.AddAttribute("ДатаИспрСчФ", val3);
            }

            // If any of the four correction-invoice fields is set, both НомКСчФПрод and
            // ДатаКСчФПрод appear. A blank one is written as "". For example, with only val6 set,
            // both are emitted empty, and then НомИспрКСчФ and ДатаИспрКСчФ follow.
            if (!string.IsNullOrWhiteSpace(val4))
            {
                x.AddAttribute("НомКСчФПрод", val4);
            }
            else
            if (!string.IsNullOrWhiteSpace(val5) || !string.IsNullOrWhiteSpace(val6) || !string.IsNullOrWhiteSpace(val7))
            {
                x.AddAttribute("НомКСчФПрод", "");
            }
            if (!string.IsNullOrWhiteSpace(val5))
            {
                x.AddAttribute("ДатаКСчФПрод", val5);
            }
            else
            if (!string.IsNullOrWhiteSpace(val4) || !string.IsNullOrWhiteSpace(val6) || !string.IsNullOrWhiteSpace(val7))
            {
                x.AddAttribute("ДатаКСчФПрод", "");
            }


            if (!string.IsNullOrWhiteSpace(val6) || !string.IsNullOrWhiteSpace(val7))
            {
                x.AddAttribute("НомИспрКСчФ", val6);
                x.AddAttribute("ДатаИспрКСчФ", val7);
            }

            // flag_repl is true only when all four correction-invoice fields are blank. It has to
            // be computed here, because val4 to val7 are overwritten with the cost-difference
            // values just below.
            flag_repl = (string.IsNullOrWhiteSpace(val4)) && (string.IsNullOrWhiteSpace(val5)) && (string.IsNullOrWhiteSpace(val6)) && (string.IsNullOrWhiteSpace(val7));

            x.AddAttribute("КодВидСд", GetColValue(rowId, BDFieldDict.КодСд));
            // ОКВ is added only when the out overload of GetColValue returns true.
            if (GetColValue(rowId, BDFieldDict.ОКВ, out val2))
                x.AddAttribute("ОКВ", val2);

            // From here on, val2 is the total cost and val3 is the tax sum. val4 and val5 are the
            // decrease and increase of cost, and val6 and val7 are the matching tax differences.
            val2 = GetColValue(rowId, BDFieldDict.СтоимТовСчФ);
            val3 = GetColValue(rowId, BDFieldDict.СумНДССчФ);
            val4 = GetColValue(rowId, BDFieldDict.РазницаСтоимСчФ);
            val5 = GetColValue(rowId, BDFieldDict.РазницаСтоимСчФ_);
            val6 = GetColValue(rowId, BDFieldDict.РазницаСумНДС);
            val7 = GetColValue(rowId, BDFieldDict.РазницаСумНДС_);

            // The total cost attribute is always present and falls back to "0.00". The tax sum
            // falls back to "0.00" only for a row with no correction fields. For a correction row
            // with a blank tax sum, the attribute is left out.
            if (string.IsNullOrWhiteSpace(val2))
            {
                x.AddAttribute("СтоимТовСчФВс", "0.00");
            }
            else
            {
                x.AddAttribute("СтоимТовСчФВс", val2);
            }

            if (string.IsNullOrWhiteSpace(val3))
            {
                if (flag_repl)
                {
                    x.AddAttribute("СумНДССчФ", "0.00");
                }
            }
            else
            {
                x.AddAttribute("СумНДССчФ", val3);
            }

            // The cost decrease is padded with "0.00" only when this is a correction row and the
            // increase is blank. For example, val4 = "", val5 = "", val6 = "3" gives flag_repl
            // false, so РазСтКСчФУм = "0.00". The next block then gives РазСтКСчФУв = "0.00" as
            // well. In all other cases the decrease appears only if it has a value.
            bool repl_module = true;
            if (flag_repl || !string.IsNullOrWhiteSpace(val5))
            {
                repl_module = false;
            }
            if (repl_module)
            {
                if (string.IsNullOrWhiteSpace(val4))
                {
                    x.AddAttribute("РазСтКСчФУм", "0.00");
                }
                else
                {
                    x.AddAttribute("РазСтКСчФУм", val4);
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(val4))
                {
                    x.AddAttribute("РазСтКСчФУм", val4);
                }
            }

            // This mirrors the block above for the cost increase. It is padded with "0.00" only
            // when this is a correction row and the decrease is blank.
            repl_module = true;
            if (flag_repl || !string.IsNullOrWhiteSpace(val4))
            {
                repl_module = false;
            }
            if (repl_module)
            {
                if (string.IsNullOrWhiteSpace(val5))
                {
                    x.AddAttribute("РазСтКСчФУв", "0.00");
                }
                else
                {
                    x.AddAttribute("РазСтКСчФУв", val5);
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(val5))
                {
                    x.AddAttribute("РазСтКСчФУв", val5);
                }
            }

            // A tax difference is written when it has a value. Otherwise it is written as "0.00"
            // only if the matching cost difference has a value, so each direction's cost and tax
            // appear together.
            if (!string.IsNullOrWhiteSpace(val6))
            {
                x.AddAttribute("РазНДСКСчФУм", val6);
            }
            else
            if (!string.IsNullOrWhiteSpace(val4))
            {
                x.AddAttribute("РазНДСКСчФУм", "0.00");
            }
            if (!string.IsNullOrWhiteSpace(val7))
            {
                x.AddAttribute("РазНДСКСчФУв", val7);
            }
            else
            if (!string.IsNullOrWhiteSpace(val5))
            {
                x.AddAttribute("РазНДСКСчФУв", "0.00");
            }

            val2 = GetColValue(rowId, BDFieldDict.КВО);
            if (!string.IsNullOrWhiteSpace(val2))
            {
                // Several operation codes are kept in one cell, separated by ';', and each becomes
                // its own КодВидОпер node. For example, "01;13" gives two nodes. Split keeps empty
                // pieces, so "01;" also gives a second, empty node. A blank cell gives one empty
                // node.
                foreach (var val in val2.Split(';'))
                {
                    x.SimpleNode("КодВидОпер", val);
                }
            }
            else
            {
                x.SimpleNode("КодВидОпер", "");
            }

            val2 = GetColValue(rowId, BDFieldDict.ИННЮЛ_Продавца);
            val3 = GetColValue(rowId, BDFieldDict.КПП_Продавца);
            // The seller block appears when the INN or the KPP is set. A non-blank KPP chooses
            // СведЮЛ with both values. Otherwise СведИП is written with the INN alone.
            if (!string.IsNullOrWhiteSpace(val2) || !string.IsNullOrWhiteSpace(val3))
            {
                x.OpenNode("СвПрод");
                if (!string.IsNullOrWhiteSpace(val3))
                {
                    x.OpenNode("СведЮЛ");
                    x.AddAttribute("ИННЮЛ", val2);
                    x.AddAttribute("КПП", val3);
                    x.CloseNode("СведЮЛ");
                }
                else
                {
                    x.OpenNode("СведИП");
                    x.AddAttribute("ИННФЛ", val2);
                    x.CloseNode("СведИП");
                }
                x.CloseNode("СвПрод");
            }

            val2 = GetColValue(rowId, BDFieldDict.ИННЮЛ_Комиссионера);
            val3 = GetColValue(rowId, BDFieldDict.КПП_Комиссионера);

            // The commission-agent block uses the same rule as the seller block: a KPP chooses
            // СведЮЛ, and its absence chooses СведИП.
            if (!string.IsNullOrWhiteSpace(val2) || !string.IsNullOrWhiteSpace(val3))
            {
                x.OpenNode("СвКомис");
                if (!string.IsNullOrWhiteSpace(val3))
                {
                    x.OpenNode("СведЮЛ");
                    x.AddAttribute("ИННЮЛ", val2);
                    x.AddAttribute("КПП", val3);
                    x.CloseNode("СведЮЛ");
                }
                else
                {
                    x.OpenNode("СведИП");
                    x.AddAttribute("ИННФЛ", val2);
                    x.CloseNode("СведИП");
                }
                x.CloseNode("СвКомис");
            }

            // Registration-number blocks are written only for the NDS_2021, NDS_2025 and NDS_2026
            // templates.
            if (template == Templates.NDS_2021 || template == Templates.NDS_2025 || template == Templates.NDS_2026)
            {

                // The child rows are the distinct childRowId values of this row's cells that sit
                // in the НОМ_РЕГ_НО_ТО_КЛ column and have a child cell. Each child row gives one
                // СвРегНом node, with its values read from _grid_trace.
                var col_num = _grid[BDFieldDict.НОМ_РЕГ_НО_ТО_КЛ].NumberColumns;
                var xrows = _listOneRow.Where(c => c.colNum == col_num && c.childCellId != null).Select(xx => xx.childRowId).Distinct();
                if (xrows.Any())
                {
                    foreach (var xrow in xrows)
                    {
                        x.OpenNode("СвРегНом");
                        x.AddAttribute("РегНомПросл", GetChildColValue(rowId, (int)xrow, _grid_trace, BDFieldDict.НОМ_РЕГ_НО_ТО_КЛ_КЛ));
                        val2 = GetChildColValue(rowId, (int)xrow, _grid_trace, BDFieldDict.ОКЕИ_ПРО_ТОВ_ПРОШ);
                        val3 = GetChildColValue(rowId, (int)xrow, _grid_trace, BDFieldDict.КОЛ_ТОВ_НЕ_УКАТ);
                        val4 = GetChildColValue(rowId, (int)xrow, _grid_trace, BDFieldDict.СТОИМ_УЧИТ_НАЛ_ВЫЧ_ТОВ_ПРОШ);
                        // РегНомПросл is always written. ОКЕИ, КолТовПросл and СтоимТовПросл are
                        // added only when their child cells are non-blank.
                        if (!string.IsNullOrWhiteSpace(val2))
                        {
                            x.AddAttribute("ОКЕИ", val2);
                        }
                        if (!string.IsNullOrWhiteSpace(val3))
                        {
                            x.AddAttribute("КолТовПросл", val3);
                        }
                        if (!string.IsNullOrWhiteSpace(val4))
                        {
                            x.AddAttribute("СтоимТовПросл", val4);
                        }
                        x.CloseNode("СвРегНом");
                    }
                }
            }

            x.CloseNode("ЖУчПолучСчФСтр");
        }
        
        /// <summary>
        /// Emits one ВыстСчФ_173.5 node for the row, with the invoice number and date, three
        /// totals, optional operation codes and optional buyer details.
        /// </summary>
        public void ExportNds12(int rowId, int rowNum, Templates template)
        {
            var val2 = "";
            var val3 = "";
            var val4 = "";
            var val5 = "";
            var val6 = "";
            var val7 = "";

            _listOneRow = GetRow(rowId);
            if (_listOneRow.All(r => string.IsNullOrWhiteSpace(r.cellValue)))
                return;

            x.OpenNode("ВыстСчФ_173.5");
            
            x.AddAttribute("НомСчФ", GetColValue(rowId, BDFieldDict.НомСчФ));
            x.AddAttribute("ДатаСчФ", GetColValue(rowId, BDFieldDict.ДатаСчФ));
            // The three totals are always present. When the out overload of GetColValue returns
            // false, a total falls back to "0.00".
            if (GetColValue(rowId, BDFieldDict.ОКВ, out val2))
                x.AddAttribute("ОКВ", val2);
            if (GetColValue(rowId, BDFieldDict.НеОблагаемыеНДС, out val3))
            {
                x.AddAttribute("СтоимТовБНалВс", val3);
            }
            else
            {
                x.AddAttribute("СтоимТовБНалВс", "0.00");
            }
            if (GetColValue(rowId, BDFieldDict.ИтогоНДС, out val4))
            {
                x.AddAttribute("СумНалПокуп", val4);
            }
            else
            {
                x.AddAttribute("СумНалПокуп", "0.00");
            }
            if (GetColValue(rowId, BDFieldDict.ОблагаемыеНДС_Всего, out val5))
            {
                x.AddAttribute("СтоимТовСНалВс", val5);
            }
            else
            {
                x.AddAttribute("СтоимТовСНалВс", "0.00");
            }

            // Operation codes are written only for the NDS_2025 and NDS_2026 templates. They are
            // split on ';' as in ExportNds11.
            if (template == Templates.NDS_2025 || template == Templates.NDS_2026)
            {
                val2 = GetColValue(rowId, BDFieldDict.КВО);
                if (!string.IsNullOrWhiteSpace(val2))
                {
                    foreach (var val in val2.Split(';'))
                    {
                        x.SimpleNode("КодВидОпер", val);
                    }
                }
                else
                {
                    x.SimpleNode("КодВидОпер", "");
                }
            }

            val6 = GetColValue(rowId, BDFieldDict.ИННЮЛ_Покупателя);
            val7 = GetColValue(rowId, BDFieldDict.КПП_Покупателя);
            // The buyer block follows the seller rule in ExportNds11: a non-blank KPP gives СведЮЛ
            // with INN and KPP, and otherwise СведИП is written with the INN only.
            if (!string.IsNullOrWhiteSpace(val6) || !string.IsNullOrWhiteSpace(val7))
            {
                x.OpenNode("СвПокуп");
                if (!string.IsNullOrWhiteSpace(val7))
                {
                    x.OpenNode("СведЮЛ");
                    x.AddAttribute("ИННЮЛ", val6);
                    x.AddAttribute("КПП", val7);
                    x.CloseNode("СведЮЛ");
                }
                else
                {
                    x.OpenNode("СведИП");
                    x.AddAttribute("ИННФЛ", val6);
                    x.CloseNode("СведИП");
                }
                x.CloseNode("СвПокуп");
            }

            x.CloseNode("ВыстСчФ_173.5");
        }

        /// <summary>
        /// Emits one СведДохФЛ node for the row. It holds the person's identity and address, the
        /// period totals, income grouped by code with deductions, and standard deductions. Child
        /// rows are read from _grid_040043 and _grid_051052.
        /// </summary>
        public void ExportProfit2(int rowId, int rowNum, Templates template)
        {
            string val2 = "";
            string val3 = "";
            string val4 = "";
            string val5 = "";
            string val6 = "";
            string val7 = "";
            string val8 = "";
            string val9 = "";
            string val10 = "";

            _listOneRow = GetRow(rowId);
            if (_listOneRow.All(r => string.IsNullOrWhiteSpace(r.cellValue)))
                return;

            x.OpenNode("СведДохФЛ");

            x.AddAttribute("НомерСправ", GetColValue(rowId, BDFieldDict.НомерСправки));
            x.AddAttribute("ДатаСправ", GetColValue(rowId, BDFieldDict.ДатаСправки));
            x.AddAttribute("Тип", GetColValue(rowId, BDFieldDict.Тип));

            x.OpenNode("ФЛПолучДох");
            // ИННФЛ, ИННИно, Отчество and the optional totals below are written only when the out
            // overload of GetColValue returns true. The other attributes are always written, even
            // when blank.
            if (GetColValue(rowId, BDFieldDict.ИННФЛ, out val2))
            {
                x.AddAttribute("ИННФЛ", val2);
            }
            if (GetColValue(rowId, BDFieldDict.ИННИно, out val3))
            {
                x.AddAttribute("ИННИно", val3);
            }
            x.AddAttribute("СтатусНП", GetColValue(rowId, BDFieldDict.СтатусНП));
            x.AddAttribute("ДатаРожд", GetColValue(rowId, BDFieldDict.ДатаРожд));
            x.AddAttribute("Гражд", GetColValue(rowId, BDFieldDict.Гражд));
            x.AddAttribute("КодВидДок", GetColValue(rowId, BDFieldDict.КодВидДок));
            x.AddAttribute("СерНомДок", GetColValue(rowId, BDFieldDict.СерНомДок));
            x.OpenNode("ФИО");
            x.AddAttribute("Фамилия", GetColValue(rowId, BDFieldDict.Фамилия));
            x.AddAttribute("Имя", GetColValue(rowId, BDFieldDict.Имя));
            if (GetColValue(rowId, BDFieldDict.Отчество, out val2))
            {
                x.AddAttribute("Отчество", val2);
            }
            x.CloseNode("ФИО");

            // A Russian-address node is forced, even with no address data, when СтатусНП is
            // exactly "1" or Гражд is exactly "643".
            bool need_node = (GetColValue(rowId, BDFieldDict.СтатусНП) == "1" || GetColValue(rowId, BDFieldDict.Гражд) == "643") ? true : false;

            // The boolean results here are ignored. Emptiness is judged only by IsNullOrWhiteSpace
            // on the out values.
            GetColValue(rowId, BDFieldDict.Адрес_Индекс, out val2);
            GetColValue(rowId, BDFieldDict.Адрес_КодРегион, out val3);
            GetColValue(rowId, BDFieldDict.Адрес_Район, out val4);
            GetColValue(rowId, BDFieldDict.Адрес_Город, out val5);
            GetColValue(rowId, BDFieldDict.Адрес_НаселПункт, out val6);
            GetColValue(rowId, BDFieldDict.Адрес_Улица, out val7);
            GetColValue(rowId, BDFieldDict.Адрес_Дом, out val8);
            GetColValue(rowId, BDFieldDict.Адрес_Корпус, out val9);
            GetColValue(rowId, BDFieldDict.Адрес_Кв, out val10);

            bool notempty = (!string.IsNullOrWhiteSpace(val2) || !string.IsNullOrWhiteSpace(val3) || !string.IsNullOrWhiteSpace(val4)
                || !string.IsNullOrWhiteSpace(val5) || !string.IsNullOrWhiteSpace(val6) || !string.IsNullOrWhiteSpace(val7)
                || !string.IsNullOrWhiteSpace(val8) || !string.IsNullOrWhiteSpace(val9) || !string.IsNullOrWhiteSpace(val10));

            bool printed = false;

            // When all nine address parts are blank, АдрМЖРФ appears only if it is forced, and
            // then only with an empty КодРегион. When any part is set, КодРегион is always written
            // and the other parts only if non-blank. printed records whether АдрМЖРФ was emitted.
            if (!notempty)
            {
                if (need_node)
                {
                    x.OpenNode("АдрМЖРФ");
                    x.AddAttribute("КодРегион", "");
                    x.CloseNode("АдрМЖРФ");
                    printed = true;
                }
            }
            else
            {
                x.OpenNode("АдрМЖРФ");
                if (!string.IsNullOrWhiteSpace(val2))
                {
                    x.AddAttribute("Индекс", val2);
                }
                x.AddAttribute("КодРегион", val3);
                if (!string.IsNullOrWhiteSpace(val4))
                {
                    x.AddAttribute("Район", val4);
                }
                if (!string.IsNullOrWhiteSpace(val5))
                {
                    x.AddAttribute("Город", val5);
                }
                if (!string.IsNullOrWhiteSpace(val6))
                {
                    x.AddAttribute("НаселПункт", val6);
                }
                if (!string.IsNullOrWhiteSpace(val7))
                {
                    x.AddAttribute("Улица", val7);
                }
                if (!string.IsNullOrWhiteSpace(val8))
                {
                    x.AddAttribute("Дом", val8);
                }
                if (!string.IsNullOrWhiteSpace(val9))
                {
                    x.AddAttribute("Корпус", val9);
                }
                if (!string.IsNullOrWhiteSpace(val10))
                {
                    x.AddAttribute("Кварт", val10);
                }
                x.CloseNode("АдрМЖРФ");

                printed = true;
            }


            // The foreign-address node is forced only when Гражд is not "643" and no АдрМЖРФ was
            // emitted. It is forced with empty ОКСМ and АдрТекст.
            need_node = (GetColValue(rowId, BDFieldDict.Гражд) != "643" && printed == false) ? true : false;
            
            GetColValue(rowId, BDFieldDict.AD_OKSM, out val2);
            GetColValue(rowId, BDFieldDict.АдрТекст, out val3);
            
            // When ОКСМ or the address text has a value, АдрМЖИно is written no matter what
            // printed is. Both address nodes can therefore appear for the same person.
            notempty = (!string.IsNullOrWhiteSpace(val2) || !string.IsNullOrWhiteSpace(val3));

            if (!notempty)
            {
                if (need_node)
                {
                    x.OpenNode("АдрМЖИно");
                    x.AddAttribute("ОКСМ", "");
                    x.AddAttribute("АдрТекст", "");
                    x.CloseNode("АдрМЖИно");
                }
            }
            else
            {
                x.OpenNode("АдрМЖИно");
                x.AddAttribute("ОКСМ", val2);
                x.AddAttribute("АдрТекст", val3);
                x.CloseNode("АдрМЖИно");
            }

            x.CloseNode("ФЛПолучДох");

            // СумДохОбщ, НалБаза, НалИсчисл and Ставка are always written. НалУплач is read from
            // the НалПеречислен field, and НалНеУдерж from НалУдержНеПерВсего.
            x.OpenNode("ДохНалПер");
            x.AddAttribute("Ставка", GetColValue(rowId, BDFieldDict.Ставка));
            x.AddAttribute("СумДохОбщ", GetColValue(rowId, BDFieldDict.ВсегоДохПоСправ));
            if (GetColValue(rowId, BDFieldDict.ВсегоВыч, out val2))
            {
                x.AddAttribute("СумВычОбщ", val2);
            }
            x.AddAttribute("НалБаза", GetColValue(rowId, BDFieldDict.НалБаза));
            x.AddAttribute("НалИсчисл", GetColValue(rowId, BDFieldDict.НалИсчисл));
            if (GetColValue(rowId, BDFieldDict.НалУдерж, out val2))
            {
                x.AddAttribute("НалУдерж", val2);
            }
            if (GetColValue(rowId, BDFieldDict.НалПеречислен, out val2))
            {
                x.AddAttribute("НалУплач", val2);
            }
            if (GetColValue(rowId, BDFieldDict.НалСверхУдерж, out val2))
            {
                x.AddAttribute("НалУдержЛиш", val2);
            }
            if (GetColValue(rowId, BDFieldDict.НалУдержНеПерВсего, out val2))
            {
                x.AddAttribute("НалНеУдерж", val2);
            }
            x.CloseNode("ДохНалПер");

            // printed_node says whether a СумДох node is still open. lastDoh holds the income code
            // of the most recently opened СумДох.
            bool printed_node = false;
            string lastDoh = "";
            // The child rows are the distinct childRowId values of cells in the income column that
            // have a child cell.
            var col_num = _grid[BDFieldDict.СВЕД_О_ДОХОД_ФЛ_ДОХОД_В_РУБ_И_КОП].NumberColumns;
            var xrows = _listOneRow.Where(c => c.colNum == col_num && c.childCellId != null).Select(xx => xx.childRowId).Distinct();
            if (xrows.Count() > 0)
            {
                x.OpenNode("СпрДохФЛ");
                foreach (var xrow in xrows)
                {
                    val2 = GetChildColValue(rowId, (int)xrow, _grid_040043, BDFieldDict.ВИД_ДОХ_В_РУБ_И_КОП);
                    val3 = GetChildColValue(rowId, (int)xrow, _grid_040043, BDFieldDict.ДОХ_ВО_ВСЕХ_СЛУЧ_В_РУБ_И_КОП);
                    // A new СумДох opens only when the income code differs from the last opened
                    // one and the amount is neither blank nor "0". Any open СумДох is closed
                    // first. For example, child rows with code "A", then "A", then "B" give one
                    // "A" node and one "B" node. The second "A" row adds no node, though its
                    // deduction is still written.
                    bool need_summdoh = val2 != lastDoh && !string.IsNullOrWhiteSpace(val3) && val3 != "0";
                    if (need_summdoh)
                    {
                        if (printed_node)
                        {
                            x.CloseNode("СумДох");
                            printed_node = false;
                        }
                        x.OpenNode("СумДох");
                        x.AddAttribute("КодДоход", val2);
                        x.AddAttribute("СумДоход", val3);
                        lastDoh = val2;
                        printed_node = true;
                    }
                    // Deductions are written while the current СумДох is still open, so they nest
                    // inside it. Before any СумДох opens, they land directly under СпрДохФЛ. A
                    // deduction is skipped when its code is blank.
                    val2 = GetChildColValue(rowId, (int)xrow, _grid_040043, BDFieldDict.ВИД_ВЫЧ_В_РУБ_И_КОП);
                    val3 = GetChildColValue(rowId, (int)xrow, _grid_040043, BDFieldDict.ВЫЧ_В_РУБ_И_КОП);
                    if (!string.IsNullOrWhiteSpace(val2))
                    {
                        x.OpenNode("СумВыч");
                        x.AddAttribute("КодВычет", val2);
                        x.AddAttribute("СумВычет", val3);
                        x.CloseNode("СумВыч");
                    }
                }

                // This closes the last СумДох, which the loop leaves open.
                if (printed_node)
                {
                    x.CloseNode("СумДох");
                }
                x.CloseNode("СпрДохФЛ");
            }

            // Each child row of the standard-deduction column gives one СумВыч node, and neither
            // value is checked for blanks. The whole НалВычСтанд node is left out when there are
            // no such child rows.
            col_num = _grid[BDFieldDict.НАЛОГ_ВЫЧ_ПО_ОСНОВАНИЯМ_СТ_218_НК_РФ].NumberColumns;
            xrows = _listOneRow.Where(c => c.colNum == col_num && c.childCellId != null).Select(xx => xx.childRowId).Distinct();
            if (xrows.Count() > 0)
            {
                x.OpenNode("НалВычСтанд");

                foreach (var xrow in xrows)
                {
                    val4 = GetChildColValue(rowId, (int)xrow, _grid_051052, BDFieldDict.КОД_ВЫЧ);
                    val5 = GetChildColValue(rowId, (int)xrow, _grid_051052, BDFieldDict.СУММА_ВЫЧ_РУБ_И_КОП);
                    x.OpenNode("СумВыч");
                    x.AddAttribute("КодВычет", val4);
                    x.AddAttribute("СумВычет", val5);
                    x.CloseNode("СумВыч");
                }

                x.CloseNode("НалВычСтанд");
            }

            x.CloseNode("СведДохФЛ");
        }

    }
}
