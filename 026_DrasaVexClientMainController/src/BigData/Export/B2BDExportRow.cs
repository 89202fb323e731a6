/*
 * Writes one income record from the big-data register into the XML print document, through the
 * writer x that the other export methods of this class also use. ExportIno3_4 loads the parent row
 * by id and writes nothing if every cell is blank. Otherwise it writes a ДохРасчНал node from the
 * row's columns, adding defaults for a few blank values. It then finds second-layer rows in
 * _allRow2 whose column 2 holds the same income number, and writes one holder node for each. Each
 * node is opened and closed on x in strict nesting order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using NLog;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.Controller.BigData.Export
{
    /// <summary>
    /// Класс для выгрузки одной строки из реестра B2BigData в документ печатной формы
    /// </summary>
    public partial class B2BDExportRow
    {
        private bool _includeKcf10;

        private B2ReportBigPart _model;
        private B2ReportBigPart _modelChild;
        private B2ReportBigPart _modelChild2;
        private B2BigGrid _grid;
        private B2BigGrid _gridChild;
        private B2BigGrid _gridChild2;

        private B2BigGrid _grid_040043;
        private B2BigGrid _grid_051052;
        private B2BigGrid _grid_150;
        private B2BigGrid _grid_100110;
        private B2BigGrid _grid_120;
        private B2BigGrid _grid_130;
        private B2BigGrid _grid_100;
        private B2BigGrid _grid_120130;
        private B2BigGrid _grid_035;
        private B2BigGrid _grid_115;
        private B2BigGrid _grid_180;
        private B2BigGrid _grid_200210;
        private B2BigGrid _grid_120210;
        private B2BigGrid _grid_120210_562;
        private B2BigGrid _grid_116;
        private B2BigGrid _grid_036;
        private B2BigGrid _grid_trace;
        private B2BigGrid _grid_DsfPrevDoc;

        private string _partCode;

        private bool _val9;

        private bool _val10;

        /// <summary>
        /// Report parameters. Only CorrectionNumber is read here, to decide whether a blank pre-tax
        /// income amount becomes "0".
        /// </summary>
        private StandardReport.ReportParams _rp;

        /// <summary>
        /// Shared XML writer that the export methods append nodes to. It must be assigned before
        /// ExportIno3_4 runs, or the first OpenNode throws a NullReferenceException. Each OpenNode
        /// below is paired with a CloseNode of the same name so the nesting stays balanced.
        /// </summary>
        private XmlFormer x;

        /// <summary>
        /// Cells of the parent row being exported. This field is overwritten on every ExportIno3_4
        /// call and is used here only for the all-blank check.
        /// </summary>
        private List<B2BGLinearStruct> _listOneRow;
        /// <summary>
        /// Cells of the current child row. This field is overwritten on each pass of the holder
        /// loop and is used only to skip all-blank children.
        /// </summary>
        private List<B2BGLinearStruct> _listOneRowChild;
        private List<B2BGLinearStruct> _listOneRowChild2;

        /* новое для группового */
        // всторогом слое будем ссылатьсявнутрь FinRowId
        public Dictionary<int, List<B2BGLinearStruct>> _allRow;
        /// <summary>
        /// Second-layer rows keyed by an id that is passed to GetRowChild and GetColValue2.
        /// ExportIno3_4 links them to a parent by comparing the cell in column 2 with the parent's
        /// income number.
        /// </summary>
        public Dictionary<int, List<B2BGLinearStruct>> _allRow2;
        public Dictionary<int, List<B2BGLinearStruct>> _allRow3;

        B2BDExportProcess _exportProcess;
        
        #region Экспорт формы 3-юл и приложений

        /// <summary>
        /// Экспорт сведений о доходе (ДохРасчНал) записи в печатный документ
        /// </summary>
        /// <param name="rowId">Идентифицитор записи</param>
        public void ExportIno3_4(int rowId)
        {
            // These buffers are reused across blocks and holders. Each block reads its own columns
            // into them before testing, so a value left over from an earlier block never decides a
            // later check.
            string val2 = "";
            string val3 = "";
            string val4 = "";
            string val5 = "";
            string val6 = "";
            string val7 = "";
            string val8 = "";
            string val11 = "";
            string val12 = "";
            string val13 = "";
            string val14 = "";
            string val15 = "";
            string val16p1 = "";

            //получим строку
            _listOneRow = GetRow(rowId);

            //если все пустое, значит пропускаем
            if (_listOneRow.All(r => string.IsNullOrWhiteSpace(r.cellValue)))
            {
                return;
            } //if

            // получаем основные поля

            // номер строки по порядку
            // Кд обязательное
            string val1 = GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol3);

            // ordNum is written as НомерДох and is also the key for matching child rows below.
            // Matching is exact string equality: "3" matches a child whose column 2 is "3", but
            // not one holding "03" or " 3".
            string ordNum = GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol2);

            // открыть дох

            x.OpenNode("ДохРасчНал");

            // атрибуты 
            x.AddAttribute("НомерДох", ordNum);

            x.AddAttribute("КодДох", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol4));

            x.AddAttributeN("СимвДох", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol5));

            string dohab = GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol6);
            // A blank amount becomes "0" only in a corrective report. With CorrectionNumber 1 and
            // a blank cell, "0" is written; with CorrectionNumber 0, the blank value is passed on
            // unchanged.
            if (String.IsNullOrWhiteSpace(dohab) && _rp.CorrectionNumber > 0)
            {
                dohab = "0";
            }
            x.AddAttribute("СумДохДоНал", dohab);

            x.AddAttribute("Валюта", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol7));

            x.AddAttribute("ДатаВыплДох", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol8));

            val7 = GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol9);
            // A blank tax rate defaults to "0.00". Any other value, such as "15", is written as it
            // is.
            if (string.IsNullOrWhiteSpace(val7))
            {
                val7 = "0.00";
            }
            x.AddAttribute("СтавкаНал", val7);

            x.AddAttributeN("ДатаИсчислНА", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol10));

            x.AddAttributeN("СумНалРЕПО", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol11));

            x.AddAttributeN("СумНалог", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol12));

            x.AddAttributeN("СрокУплБюдж", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol13));

            x.AddAttributeN("КурсПрчислБюдж", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol14));

            x.AddAttributeN("ДатаПрчислБюдж", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol16));

            x.AddAttributeN("СумНалогР", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol17));

            x.AddAttribute("КодПравДох", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol18));

            x.AddAttributeN("ОснПонСтав", GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol19));

            // СвРосОргЭЦБ

            val3 = GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol20);
            val4 = GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol21);
            val5 = GetColValue(rowId, BDFieldDict.ino3_4_dohRasNlCol22);

            // СвРосОргЭЦБ is written only when at least one of the three values is present. Once
            // it is opened, all three attributes are written, even those that are blank.
            if (!string.IsNullOrWhiteSpace(val3)
                    || !string.IsNullOrWhiteSpace(val4)
                    || !string.IsNullOrWhiteSpace(val5))
            {
                x.OpenNode("СвРосОргЭЦБ");

                x.AddAttribute("НаимОрг", val3);

                x.AddAttribute("ИННЮЛ", val4);

                x.AddAttribute("КПП", val5);

                x.CloseNode("СвРосОргЭЦБ");
            } // if открыть "СвРосОргЭЦБ"

            // вторая часть к первичной информации (spec=5)
            IEnumerable<int> child = _allRow2.Where(
                w => w.Value.Any(a => a.colNum == 2 && a.cellValue == ordNum))
                .Select(s => s.Key);
            foreach (int finRowIdChild in child)
            {
                _listOneRowChild = GetRowChild(finRowIdChild);

                if (_listOneRowChild.All(r => string.IsNullOrWhiteSpace(r.cellValue)))
                {
                    // An all-blank child row is skipped; later holders are still written and the
                    // open ДохРасчНал node is closed after the loop.
                    continue;
                }

                // открыть СвЛицПрав

                x.OpenNode("СвЛицПравДох");

                // The holder code is written for every child row that has at least one non-blank
                // cell.
                x.AddAttribute("КодПрЛиц", GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_3));

                val4 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_4); // СобщНалНО.ДатаСобщ
                val3 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_5); // СобщНалНО.НомСобщ

                // СобщНалНО is written when either the date or the number is present.
                if (!string.IsNullOrWhiteSpace(val3) || !string.IsNullOrWhiteSpace(val4))
                {
                    x.OpenNode("СобщНалНО");

                    x.AddAttribute("ДатаСобщ", val4);

                    x.AddAttribute("НомСобщ", val3);

                    x.CloseNode("СобщНалНО");
                }

                val3 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_6); // ДокПдтвМН.ДатаДок
                val4 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_7); // ДокПдтвМН.НомДок
                val5 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_8); // ДокПдтвМН.ОКСМ

                // ДокПдтвМН is written when any one of its three values is present.
                if (!string.IsNullOrWhiteSpace(val3) || !string.IsNullOrWhiteSpace(val4)
                    || !string.IsNullOrWhiteSpace(val5))
                {
                    x.OpenNode("ДокПдтвМН");

                    x.AddAttribute("ДатаДок", val3);
                    x.AddAttribute("НомДок", val4);
                    x.AddAttribute("ОКСМ", val5);

                    x.CloseNode("ДокПдтвМН");
                }

                val3 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_9); // СведЮЛ.НаимОрг
                val4 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_10); // СведЮЛ.СтрРег
                val5 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_11); // СведЮЛ.ИННЮЛ
                val6 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_12); // СведЮЛ.КПП
                val7 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_13); // СведЮЛ.КодНПРег
                val8 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_14); // СведЮЛ.АдрОргЗаРФ
                val11 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_15); // СведЮЛ.Тлф

                // The legal-entity and individual branches exclude each other. Individual columns
                // are read only when all seven legal-entity values are blank, so a child row with
                // both kinds filled yields only СведЮЛ.
                if (!string.IsNullOrWhiteSpace(val3) || !string.IsNullOrWhiteSpace(val4)
                    || !string.IsNullOrWhiteSpace(val5) || !string.IsNullOrWhiteSpace(val6)
                    || !string.IsNullOrWhiteSpace(val7) || !string.IsNullOrWhiteSpace(val8)
                    || !string.IsNullOrWhiteSpace(val11))
                {
                    x.OpenNode("СведЮЛ");

                    x.AddAttribute("НаимОрг", val3);
                    x.AddAttribute("СтрРег", val4);

                    x.AddAttributeN("ИННЮЛ", val5);
                    x.AddAttributeN("КПП", val6);
                    x.AddAttributeN("КодНПРег", val7);

                    x.AddAttributeN("АдрОргЗаРФ", val8);

                    x.AddAttributeN("Тлф", val11);

                    x.CloseNode("СведЮЛ");
                } // if открыть "СведЮЛ"

                else
                {
                    // временно сохраним в доп. переменные
                    val3 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_19); // СведФЛ.Пол
                    val4 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_20); // СведФЛ.ДатаРожд
                    val5 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_21); // СведФЛ.Гражд
                    val6 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_22); // СведФЛ.МестоРожд
                    val7 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_23); // СведФЛ.КодНПИн
                    val8 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_24); // СведФЛ.ИННФЛ
                    val11 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_30); // СведФЛ.Тлф
                    // ФИО
                    val15 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_16); // ФИО.Фамилия
                    val14 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_17); // ФИО.Имя
                    val13 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_18); // ФИО.Отчество
                    // УдЛичнФЛ
                    val12 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_25); // УдЛичнФЛ.КодВидДок
                    val2 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_26); // УдЛичнФЛ.СерНомДок
                    val16p1 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_27); // УдЛичнФЛ.ДатаДок

                    // The test covers thirteen values: personal data, name and identity document.
                    // The foreign-address columns are not part of it, so a row holding only
                    // АдрМЖИн data writes no СведФЛ, and the holder node keeps only its code.
                    if (
                        !string.IsNullOrWhiteSpace(val3)
                            ||
                        !string.IsNullOrWhiteSpace(val4)
                            ||
                        !string.IsNullOrWhiteSpace(val5)
                            ||
                        !string.IsNullOrWhiteSpace(val6)

                            ||
                        !string.IsNullOrWhiteSpace(val12)
                            ||
                        !string.IsNullOrWhiteSpace(val14)
                            ||
                        !string.IsNullOrWhiteSpace(val11)
                            ||
                        !string.IsNullOrWhiteSpace(val7)
                            ||
                        !string.IsNullOrWhiteSpace(val2)
                            ||
                        !string.IsNullOrWhiteSpace(val13)
                            ||
                        !string.IsNullOrWhiteSpace(val15)
                            ||
                        !string.IsNullOrWhiteSpace(val8)

                        ||
                        !string.IsNullOrWhiteSpace(val16p1)

                           )
                    {
                        x.OpenNode("СведФЛ");

                        x.AddAttribute("Пол", val3);

                        x.AddAttribute("ДатаРожд", val4);

                        x.AddAttribute("Гражд", val5);

                        x.AddAttribute("МестоРожд", val6);

                        x.AddAttributeN("КодНПИн", val7);

                        x.AddAttributeN("ИННФЛ", val8);

                        x.AddAttributeN("Тлф", val11);

                        // если ФИО открывать, то заполнение фамилии обязательно
                        x.OpenNode("ФИО");

                        x.AddAttribute("Фамилия", val15);

                        x.AddAttribute("Имя", val14);

                        x.AddAttributeN("Отчество", val13);

                        x.CloseNode("ФИО");

                        x.OpenNode("УдЛичнФЛ");

                        x.AddAttribute("КодВидДок", val12);

                        x.AddAttribute("СерНомДок", val2);

                        x.AddAttribute("ДатаДок", val16p1);

                        x.CloseNode("УдЛичнФЛ");

                        // адрес места жительства за рубежом

                        val5 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_29); // АдрМЖИн.ОКСМ
                        // Reusing val5 and val4 here is possible because the СведФЛ attributes
                        // that held them have already been written to x.
                        val4 = GetColValue2(finRowIdChild, BDFieldDict.ino3_4_PrDoh_6_28); // АдрМЖИн.АдрИн

                        if (!string.IsNullOrWhiteSpace(val5) || !string.IsNullOrWhiteSpace(val4))
                        {
                            x.OpenNode("АдрМЖИн");

                            x.AddAttribute("ОКСМ", val5);

                            x.AddAttribute("АдрИн", val4);

                            x.CloseNode("АдрМЖИн");
                        } // if открыть "АдрМЖИн"

                        // закрыть СведФЛ
                        x.CloseNode("СведФЛ");
                    }
                } // else

                // закрыть  СвЛицПрав
                x.CloseNode("СвЛицПравДох");

            } // foreach 

            // ДохРасчНал is closed only after the loop, so every matched holder nests inside this
            // income record.
            x.CloseNode("ДохРасчНал");

        }

        #endregion Экспорт формы 3-юл и приложений

    }
}
