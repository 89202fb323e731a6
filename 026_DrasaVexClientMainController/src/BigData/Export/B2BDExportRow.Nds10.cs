/*
 * Turns one grid row into the ЖУчВыстСчФСтр element of the export, in two layouts chosen by which
 * method the caller invokes. Both methods load the row into the shared _listOneRow field via
 * GetRow and skip the row when every cell is blank. They read plain columns with GetColValue and
 * nested table rows with GetChildColValue. ExportNds10 is self-contained: it opens and closes one
 * ЖУчВыстСчФСтр per row and emits one seller element per child row. ExportNds10_2021 keeps state
 * in _orderNo_10, _val9, _val10 and _includeKcf10 across calls, so consecutive rows with the same
 * order number share one ЖУчВыстСчФСтр.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.Controller.BigData.Export
{
    public partial class B2BDExportRow
    {

        /// <summary>
        /// Emits one complete ЖУчВыстСчФСтр for rowId. template switches only three things: the
        /// ДатаВыст attribute, the name of the seller element and the grid used for НомСчФОтПрод.
        /// rowNum is not read here.
        /// </summary>
        public void ExportNds10(int rowId, int rowNum, Templates template)
        {
            // The string locals are reused for different fields as the method goes on, so each
            // holds whatever value was read last before it is used.
            var colNum = 0;
            var charater = "";
            var skf6 = "";
            var indentityParticipant = "";
            var participant = "";
            var val11 = "";
            var includeKcf10 = false;

            // The row is stored in a shared field rather than a local, and the seller grouping
            // below reads it from there, so it must still hold this row when that query runs.
            _listOneRow = GetRow(rowId);

            // A row whose cells are all blank produces no output at all, not even an empty
            // element.
            if (_listOneRow.All(r => string.IsNullOrWhiteSpace(r.cellValue)))
                return;
            x.OpenNode("ЖУчВыстСчФСтр");

            // НомерПорНо
            x.AddAttribute("НомерПор", GetColValue(rowId, BDFieldDict.ВыставленСФДляНДСФ_ПредлКомиссионера_НомерПорНо));

            // Книга покупок 2016 года
            if (template == Templates.NDS_2015)
                // ДатаВыставНО
                x.AddAttribute("ДатаВыст", GetColValue(rowId, BDFieldDict.ВыставленСФДляНДСФ_ПокупатДиректор_ДатаВыставНО));

            // НомСчФПрод
            x.AddAttribute("НомСчФПрод", GetColValue(rowId, BDFieldDict.ПолученнСФПДляНДСП_СтруктураДата_ВыставленныйСчет));
            // ДатаСчФПрод
            x.AddAttribute("ДатаСчФПрод", GetColValue(rowId, BDFieldDict.ПолученнСФПДляНДСП_СтруктураДата_ВыставленныйСчет_Дата));

            // НомИспрСчФ
            charater = GetColValue(rowId, BDFieldDict.ВыставленСФДляНДСФ_ИсправленныйСФ_Номер);
            // ДатаИспрСчФ
            skf6 = GetColValue(rowId, BDFieldDict.ВыставленСФДляНДСФ_ИсправленныйСФ_Дата);
            // НомКСчФПрод
            indentityParticipant = GetColValue(rowId, BDFieldDict.ОфрмПрдДоПослОтгрузкуНДСП_СтруктураДата_Номер);
            // ДатаКСчФПрод
            participant = GetColValue(rowId, BDFieldDict.ОфрмПрдДоПослОтгрузкуНДСП_СтруктураДата_Дата);
            // НомИспрКСчФ
            val11 = GetColValue(rowId, BDFieldDict.КорректнСФПС_СтруктураДата_Номер);
            // ДатаИспрКСчФ
            var val12 = GetColValue(rowId, BDFieldDict.КорректнСФПС_СтруктураДата_Дата);

            // НомИспрСчФ and ДатаИспрСчФ are written as a pair when either one is present, so a
            // number without a date still emits an empty ДатаИспрСчФ.
            if (!string.IsNullOrWhiteSpace(charater) || !string.IsNullOrWhiteSpace(skf6))
            {
                x.AddAttribute("НомИспрСчФ", charater);
                x.AddAttribute("ДатаИспрСчФ", skf6);
            }

            // НомКСчФПрод falls back to an empty value when any of the other three fields in this
            // group is filled. For example, only ДатаКСчФПрод set gives НомКСчФПрод="" plus the
            // date. If all four are blank, the attribute is left out.
            if (!string.IsNullOrWhiteSpace(indentityParticipant))
                x.AddAttribute("НомКСчФПрод", indentityParticipant);
            else if (!string.IsNullOrWhiteSpace(participant) || !string.IsNullOrWhiteSpace(val11) || !string.IsNullOrWhiteSpace(val12))
                x.AddAttribute("НомКСчФПрод", "");

            // This mirrors the rule above for ДатаКСчФПрод.
            if (!string.IsNullOrWhiteSpace(participant))
                x.AddAttribute("ДатаКСчФПрод", participant);
            else if (!string.IsNullOrWhiteSpace(indentityParticipant) || !string.IsNullOrWhiteSpace(val11) || !string.IsNullOrWhiteSpace(val12))
                x.AddAttribute("ДатаКСчФПрод", "");

            // Uses the same pairing as НомИспрСчФ: either value present emits both attributes.
            if (!string.IsNullOrWhiteSpace(val11) || !string.IsNullOrWhiteSpace(val12))
            {
                x.AddAttribute("НомИспрКСчФ", val11);
                x.AddAttribute("ДатаИспрКСчФ", val12);
            }

            // Keeps the row-level ДатаИспрКСчФ because val12 is overwritten with child values
            // inside the seller loop. The "0.00" defaults for СтоимТовСчФВс and СумНДССчФ read
            // this copy. includeKcf10, set next, is true only when all four fields read above are
            // blank, and it is fixed here before the loop reuses participant and val11.
            var val13 = val12; // нужно, чтобы в дальнейшем работало сравнение
            
            // МарФЛ
            includeKcf10 = string.IsNullOrWhiteSpace(indentityParticipant)
                && string.IsNullOrWhiteSpace(participant) && string.IsNullOrWhiteSpace(val11) && string.IsNullOrWhiteSpace(val12);

            // КодВидОпер
            charater = GetColValue(rowId, BDFieldDict.КодВидОпераций);

            // Several codes can sit in one cell separated by ';', and each becomes its own
            // КодВидОпер. For example, "01;13" yields two elements, and a trailing ';' yields an
            // extra empty one.
            if (!string.IsNullOrWhiteSpace(charater))
            {
                var v = charater.Split(';');
                for (int i = 0; i < v.Count(); i++)
                {
                    x.SimpleNode("КодВидОпер", v[i]);
                }
            }
            else
            {
                // A blank cell still emits one empty КодВидОпер instead of omitting the element.
                x.SimpleNode("КодВидОпер", "");
            }

            // ИННЮЛ Для Покупателей, МарФЛ (не юр. лицо)
            charater = GetColValue(rowId, BDFieldDict.ИННПокПост_ИННФЛ_ИННЮЛ);
            // КПП Для Покупателей
            skf6 = GetColValue(rowId, BDFieldDict.КПППокуп);

            // СвПокуп appears only when either value is present. A non-blank КПП selects СведЮЛ
            // with both values, and its ИННЮЛ may then be empty; otherwise СведИП carries the
            // value as ИННФЛ.
            if (!string.IsNullOrWhiteSpace(charater) || !string.IsNullOrWhiteSpace(skf6))
            {
                x.OpenNode("СвПокуп");

                if (!string.IsNullOrWhiteSpace(skf6))
                {
                    x.OpenNode("СведЮЛ");
                    x.AddAttribute("ИННЮЛ", charater);
                    x.AddAttribute("КПП", skf6);
                    x.CloseNode("СведЮЛ");
                }
                else
                {
                    x.OpenNode("СведИП");
                    x.AddAttribute("ИННФЛ", charater);
                    x.CloseNode("СведИП");
                }

                x.CloseNode("СвПокуп");
            }

            // Разбираем продавцов
            colNum = _grid[BDFieldDict.ПроследованиеТоваровПоПередТитАПрослТЧ].NumberColumns;
            // Seller groups are the distinct childRowId values among this row's cells that lie in
            // that table column and have a childCellId. For example, cells pointing to child rows
            // 5, 5 and 7 give two groups. The query is lazy, so Count and the foreach each
            // enumerate it.
            var groups = _listOneRow.Where(c => c.colNum == colNum && c.childCellId.HasValue).Select(xx => xx.childRowId).Distinct();

            if (groups.Count() > 0)
            {
                // Each group yields one seller element. NDS_2015 names it СвПосрДеят and reads
                // НомСчФОтПрод from _grid_120210_562, while every other value comes from
                // _grid_120210. ОКВ is added only when the out overload of GetChildColValue
                // returns true.
                foreach (var gr in groups)
                {
                    // Книга покупок 2016 года
                    if (template == Templates.NDS_2015)
                        x.OpenNode("СвПосрДеят");
                    else
                        x.OpenNode("СвСчФОтПрод");

                    // НомСчФОтПрод
                    x.AddAttribute("НомСчФОтПрод", GetChildColValue(rowId, gr.Value, template == Templates.NDS_2015 ? _grid_120210_562 : _grid_120210, BDFieldDict.ПравилаПриемкиТоваров_СказуемоеТЧ_НомерСчФ));
                    // ДатаСчФОтПрод
                    x.AddAttribute("ДатаСчФОтПрод", GetChildColValue(rowId, gr.Value, _grid_120210, BDFieldDict.ЗакупкаСПолн_ДатаСчФОриг));                    

                    // ОКВ
                    if (GetChildColValue(rowId, gr.Value, _grid_120210, BDFieldDict.ОКВ, out charater))
                        x.AddAttribute("ОКВ", charater);

                    // СтоимТовСчФВс ов ВПТПр
                    charater = GetChildColValue(rowId, gr.Value, _grid_120210, BDFieldDict.ВПТПр_СумОтгрТЧ);
                    // СумНДССчФ
                    skf6 = GetChildColValue(rowId, gr.Value, _grid_120210, BDFieldDict.ВПТПр_СтавкаНДС);

                    // РазнСтКСчФУм ов ВПТПр
                    participant = GetChildColValue(rowId, gr.Value, _grid_120210, BDFieldDict.ММВБРПС_СуммаТЧ);
                    // РазнСтКСчФУв
                    val11 = GetChildColValue(rowId, gr.Value, _grid_120210, BDFieldDict.ВБРПС_СуммаТЧ);
                    // РазНДСКСчФУм ов ВПТПр 
                    val12 = GetChildColValue(rowId, gr.Value, _grid_120210, BDFieldDict.ММВБРПС_ВычетНалТЧ);
                    // РазНДСКСчФУв ов ВПТПр
                    var val14 = GetChildColValue(rowId, gr.Value, _grid_120210, BDFieldDict.ВБРПС_ВычетНалТЧ);

                    // From here on, participant, val11 and val12 hold this child row's values for
                    // РазСтКСчФУм, РазСтКСчФУв and РазНДСКСчФУм, not the row-level fields. A blank
                    // СтоимТовСчФВс or СумНДССчФ becomes "0.00" only when the row has no
                    // ДатаИспрКСчФ; otherwise the attribute is omitted.
                    if (!string.IsNullOrWhiteSpace(charater))
                        x.AddAttribute("СтоимТовСчФВс", charater);
                    else if (string.IsNullOrWhiteSpace(val13)) // возможно случай, когда корректировки нет, но номер корректировки существует
                        x.AddAttribute("СтоимТовСчФВс", "0.00");

                    if (!string.IsNullOrWhiteSpace(skf6))
                        x.AddAttribute("СумНДССчФ", skf6);
                    else if (string.IsNullOrWhiteSpace(val13)) // возможно случай, когда корректировки нет, но номер корректировки существует
                        x.AddAttribute("СумНДССчФ", "0.00");

                    // issetValue decides whether a blank РазСтКСчФУм is filled with "0.00". That
                    // happens only when includeKcf10 is false and РазСтКСчФУв is blank. For
                    // example, with includeKcf10 false and both blank, "0.00" is written. A
                    // РазСтКСчФУв of 100 leaves РазСтКСчФУм out unless it has its own value.
                    var issetValue = true;

                    // проверка условий на включение функции показа пустого значения
                    if (includeKcf10 || !string.IsNullOrWhiteSpace(val11))
                        issetValue = false;

                    if (issetValue)
                    {
                        if (string.IsNullOrWhiteSpace(participant))
                            x.AddAttribute("РазСтКСчФУм", "0.00");
                        else x.AddAttribute("РазСтКСчФУм", participant);
                    }
                    else if (!string.IsNullOrWhiteSpace(participant))
                        x.AddAttribute("РазСтКСчФУм", participant);

                    // This is the symmetric check for РазСтКСчФУв, blocked by includeKcf10 or a
                    // present РазСтКСчФУм. With includeKcf10 false and both blank, both attributes
                    // get "0.00".
                    issetValue = true;

                    if (includeKcf10 || !string.IsNullOrWhiteSpace(participant))
                        issetValue = false;

                    if (issetValue)
                    {
                        if (string.IsNullOrWhiteSpace(val11))
                            x.AddAttribute("РазСтКСчФУв", "0.00");
                        else x.AddAttribute("РазСтКСчФУв", val11);
                    }
                    else if (!string.IsNullOrWhiteSpace(val11))
                        x.AddAttribute("РазСтКСчФУв", val11);

                    // The tax attributes default to "0.00" only when the matching РазСт value is
                    // present. For example, РазСтКСчФУм of 50 with a blank РазНДСКСчФУм writes
                    // РазНДСКСчФУм="0.00".
                    if (!string.IsNullOrWhiteSpace(val12))
                        x.AddAttribute("РазНДСКСчФУм", val12);
                    else if (!string.IsNullOrWhiteSpace(participant))
                        x.AddAttribute("РазНДСКСчФУм", "0.00");

                    if (!string.IsNullOrWhiteSpace(val14))
                        x.AddAttribute("РазНДСКСчФУв", val14);
                    else if (!string.IsNullOrWhiteSpace(val11))
                        x.AddAttribute("РазНДСКСчФУв", "0.00");

                    #region Разбираем продавцов2

                    // ИННЮЛ Для Продавцов
                    charater = GetChildColValue(rowId, gr.Value, _grid_120210, BDFieldDict.ВПТПр_ИННФЛ_ИННЮЛ);
                    // КПП Для Продавцов
                    skf6 = GetChildColValue(rowId, gr.Value, _grid_120210, BDFieldDict.ПроследованиеПравилаПриемки_КПП);

                    // Makes the same СведЮЛ/СведИП choice as the buyer block, using the child
                    // row's values.
                    if (!string.IsNullOrWhiteSpace(charater) || !string.IsNullOrWhiteSpace(skf6))
                    {
                        x.OpenNode("СвПрод");

                        if (!string.IsNullOrWhiteSpace(skf6))
                        {
                            x.OpenNode("СведЮЛ");
                            x.AddAttribute("ИННЮЛ", charater);
                            x.AddAttribute("КПП", skf6);
                            x.CloseNode("СведЮЛ");
                        }
                        else
                        {
                            x.OpenNode("СведИП");
                            x.AddAttribute("ИННФЛ", charater);
                            x.CloseNode("СведИП");
                        }

                        x.CloseNode("СвПрод");
                    }

                    #endregion

                    // The closing name must match the one opened for the same template at the
                    // start of this iteration.
                    if (template == Templates.NDS_2015)
                        x.CloseNode("СвПосрДеят");
                    else
                        x.CloseNode("СвСчФОтПрод");
                }
            }
            else
            {
                // With no child rows, an empty seller element is still written, named by template.
                if (template == Templates.NDS_2015)
                    x.SimpleNode("СвПосрДеят", "");
                else
                    x.SimpleNode("СвСчФОтПрод", "");
            }

            // Closes the element opened after the blank-row check.
            x.CloseNode("ЖУчВыстСчФСтр");
        }

        /// <summary>
        /// Emits one row's share of ЖУчВыстСчФСтр. Calls must arrive grouped by order number,
        /// because a new number closes the open element. isLastRow must be true on the final call,
        /// or the last element stays open.
        /// </summary>
        public void ExportNds10_2021(int rowId, int rowNum, Templates template, bool isLastRow = false)
        {
            var charater = "";
            var address = "";
            var skf6 = "";
            var indentityParticipant = "";
            var participant = "";

            // Replaces the shared _listOneRow, which the traceability grouping near the end reads.
            _listOneRow = GetRow(rowId);

            // Blank rows return before touching _orderNo_10, so they neither open nor close an
            // element.
            if (_listOneRow.All(r => string.IsNullOrWhiteSpace(r.cellValue)))
                return;

            // № ПОРЯДКОВЫЙ
            var orderNo = GetColValue(rowId, BDFieldDict.ВыставленСФДляНДСФ_ПредлКомиссионера_НомерПорНо) ?? "";

            // A change of order number starts a new element, and a null number compares as ""
            // because of the ?? above. For example, numbers 1, 1, 2 open an element at the first
            // row, add a second СвСчФОтПрод to it at the next, then close and reopen at the third.
            if (orderNo != _orderNo_10)
            {
                // "-1" in _orderNo_10 marks that nothing is open yet, so no close is issued on the
                // first row. The field must hold "-1" before the first call.
                if (_orderNo_10 != "-1")
                    x.CloseNode("ЖУчВыстСчФСтр");

                // The number is stored before the header is written, so later rows with the same
                // number skip this whole block.
                _orderNo_10 = orderNo;

                x.OpenNode("ЖУчВыстСчФСтр");

                // НомерПорНо
                x.AddAttribute("НомерПор", GetColValue(rowId, BDFieldDict.ВыставленСФДляНДСФ_ПредлКомиссионера_НомерПорНо));

                // Книга покупок 2016 года
                if (template == Templates.NDS_2015)
                // ДатаВыставНО
                x.AddAttribute("ДатаВыст", GetColValue(rowId, BDFieldDict.ВыставленСФДляНДСФ_ПокупатДиректор_ДатаВыставНО));

                // НомСчФПрод
                x.AddAttribute("НомСчФПрод", GetColValue(rowId, BDFieldDict.ПолученнСФПДляНДСП_СтруктураДата_ВыставленныйСчет));
                // ДатаСчФПрод
                x.AddAttribute("ДатаСчФПрод", GetColValue(rowId, BDFieldDict.ПолученнСФПДляНДСП_СтруктураДата_ВыставленныйСчет_Дата));

                // НомИспрСчФ
                charater = GetColValue(rowId, BDFieldDict.ВыставленСФДляНДСФ_ИсправленныйСФ_Номер);
                // ДатаИспрСчФ
                skf6 = GetColValue(rowId, BDFieldDict.ВыставленСФДляНДСФ_ИсправленныйСФ_Дата);
                // НомКСчФПрод
                indentityParticipant = GetColValue(rowId, BDFieldDict.ОфрмПрдДоПослОтгрузкуНДСП_СтруктураДата_Номер);
                // ДатаКСчФПрод
                participant = GetColValue(rowId, BDFieldDict.ОфрмПрдДоПослОтгрузкуНДСП_СтруктураДата_Дата);
                // НомИспрКСчФ
                var val11 = GetColValue(rowId, BDFieldDict.КорректнСФПС_СтруктураДата_Номер);
                // ДатаИспрКСчФ
                var val12 = GetColValue(rowId, BDFieldDict.КорректнСФПС_СтруктураДата_Дата);

                // The header attributes, КодВидОпер and СвПокуп below follow the same rules as in
                // ExportNds10. They are written once per order number, from the first row of that
                // number.
                if (!string.IsNullOrWhiteSpace(charater) || !string.IsNullOrWhiteSpace(skf6))
                {
                    x.AddAttribute("НомИспрСчФ", charater);
                    x.AddAttribute("ДатаИспрСчФ", skf6);
                }

                if (!string.IsNullOrWhiteSpace(indentityParticipant))
                    x.AddAttribute("НомКСчФПрод", indentityParticipant);
                else if (!string.IsNullOrWhiteSpace(participant) || !string.IsNullOrWhiteSpace(val11) || !string.IsNullOrWhiteSpace(val12))
                    x.AddAttribute("НомКСчФПрод", "");

                if (!string.IsNullOrWhiteSpace(participant))
                    x.AddAttribute("ДатаКСчФПрод", participant);
                else if (!string.IsNullOrWhiteSpace(indentityParticipant) || !string.IsNullOrWhiteSpace(val11) || !string.IsNullOrWhiteSpace(val12))
                    x.AddAttribute("ДатаКСчФПрод", "");

                if (!string.IsNullOrWhiteSpace(val11) || !string.IsNullOrWhiteSpace(val12))
                {
                    x.AddAttribute("НомИспрКСчФ", val11);
                    x.AddAttribute("ДатаИспрКСчФ", val12);
                }

                // МарФЛ
                _val9 = string.IsNullOrWhiteSpace(indentityParticipant) && string.IsNullOrWhiteSpace(val11);
                // _val9, _val10 and _includeKcf10 are set only on the first row of an order number
                // and keep their values for later rows of that number. _val9 needs blank
                // НомКСчФПрод and НомИспрКСчФ. _val10 and _includeKcf10 need all four fields
                // blank.
                _val10 = string.IsNullOrWhiteSpace(indentityParticipant) && string.IsNullOrWhiteSpace(participant) && string.IsNullOrWhiteSpace(val11) && string.IsNullOrWhiteSpace(val12);

                _includeKcf10 = string.IsNullOrWhiteSpace(indentityParticipant) && string.IsNullOrWhiteSpace(participant) && string.IsNullOrWhiteSpace(val11) && string.IsNullOrWhiteSpace(val12);

                // КодВидОпер
                charater = GetColValue(rowId, BDFieldDict.КодВидОпераций);

                if (!string.IsNullOrWhiteSpace(charater))
                {
                    string[] v = charater.Split(';');
                    for (int i = 0; i < v.Count(); i++)
                    {
                        x.SimpleNode("КодВидОпер", v[i]);
                    }
                }
                else
                {
                    x.SimpleNode("КодВидОпер", "");
                }

                // ИННЮЛ Для Покупателей, МарФЛ (не юр. лицо)
                charater = GetColValue(rowId, BDFieldDict.ИННПокПост_ИННФЛ_ИННЮЛ);
                // КПП Для Покупателей
                skf6 = GetColValue(rowId, BDFieldDict.КПППокуп);

                if (!string.IsNullOrWhiteSpace(charater) || !string.IsNullOrWhiteSpace(skf6))
                {
                    x.OpenNode("СвПокуп");

                    if (!string.IsNullOrWhiteSpace(skf6))
                    {
                        x.OpenNode("СведЮЛ");
                        x.AddAttribute("ИННЮЛ", charater);
                        x.AddAttribute("КПП", skf6);
                        x.CloseNode("СведЮЛ");
                    }
                    else
                    {
                        x.OpenNode("СведИП");
                        x.AddAttribute("ИННФЛ", charater);
                        x.CloseNode("СведИП");
                    }

                    x.CloseNode("СвПокуп");
                }
            }

            // Every row, first of its order number or not, adds its own СвСчФОтПрод, read from the
            // row's own columns rather than from child rows. ОКВ is added only when the out
            // overload of GetColValue returns true.
            x.OpenNode("СвСчФОтПрод");

            // НомСчФОтПрод
            x.AddAttribute("НомСчФОтПрод", GetColValue(rowId, BDFieldDict.ПравилаПриемкиТоваров_СказуемоеТЧ_НомерСчФ));
            // ДатаСчФОтПрод
            x.AddAttribute("ДатаСчФОтПрод", GetColValue(rowId, BDFieldDict.ЗакупкаСПолн_ДатаСчФОриг));

            // ОКВ
            if (GetColValue(rowId, BDFieldDict.ОКВ, out charater))
                x.AddAttribute("ОКВ", charater);

            // СтоимТовСчФВс ов ВПТПр
            charater = GetColValue(rowId, BDFieldDict.ВПТПр_СумОтгрТЧ);
            // СумНДССчФ
            skf6 = GetColValue(rowId, BDFieldDict.ВПТПр_СтавкаНДС);

            // РазнСтКСчФУм ов ВПТПр
            participant = GetColValue(rowId, BDFieldDict.ММВБРПС_СуммаТЧ);
            // РазнСтКСчФУв
            var val13 = GetColValue(rowId, BDFieldDict.ВБРПС_СуммаТЧ);
            // РазНДСКСчФУм ов ВПТПр
            var val14 = GetColValue(rowId, BDFieldDict.ММВБРПС_ВычетНалТЧ);
            // РазНДСКСчФУв ов ВПТПр
            var val15 = GetColValue(rowId, BDFieldDict.ВБРПС_ВычетНалТЧ);

            // A blank value becomes "0.00" only when _val9 held on the order's first row. For
            // example, if that row had НомКСчФПрод filled, the attribute is omitted here.
            if (!string.IsNullOrWhiteSpace(charater))
                x.AddAttribute("СтоимТовСчФВс", charater);
            else if (_val9)
                x.AddAttribute("СтоимТовСчФВс", "0.00");

            // Uses the same default rule, driven by _val10 instead.
            if (!string.IsNullOrWhiteSpace(skf6))
                x.AddAttribute("СумНДССчФ", skf6);
            else if (_val10)
                x.AddAttribute("СумНДССчФ", "0.00");

            // Follows the same zero-filling rules as ExportNds10. Here, participant and val13 are
            // this row's РазСтКСчФУм and РазСтКСчФУв, and _includeKcf10 comes from the first row
            // of the order number.
            var issetValue = true;

            // проверка условий на включение функции показа пустого значения
            if (_includeKcf10 || !string.IsNullOrWhiteSpace(val13))
                issetValue = false;

            if (issetValue)
            {
                if (string.IsNullOrWhiteSpace(participant))
                    x.AddAttribute("РазСтКСчФУм", "0.00");
                else x.AddAttribute("РазСтКСчФУм", participant);
            }
            else if (!string.IsNullOrWhiteSpace(participant))
                x.AddAttribute("РазСтКСчФУм", participant);

            issetValue = true;

            if (_includeKcf10 || !string.IsNullOrWhiteSpace(participant))
                issetValue = false;

            if (issetValue)
            {
                if (string.IsNullOrWhiteSpace(val13))
                    x.AddAttribute("РазСтКСчФУв", "0.00");
                else x.AddAttribute("РазСтКСчФУв", val13);
            }
            else if (!string.IsNullOrWhiteSpace(val13))
                x.AddAttribute("РазСтКСчФУв", val13);

            // The tax attributes default to "0.00" only when the matching РазСт value is present,
            // as in ExportNds10.
            if (!string.IsNullOrWhiteSpace(val14))
                x.AddAttribute("РазНДСКСчФУм", val14);
            else if (!string.IsNullOrWhiteSpace(participant))
                x.AddAttribute("РазНДСКСчФУм", "0.00");

            if (!string.IsNullOrWhiteSpace(val15))
                x.AddAttribute("РазНДСКСчФУв", val15);
            else if (!string.IsNullOrWhiteSpace(val13))
                x.AddAttribute("РазНДСКСчФУв", "0.00");

            #region Разбираем продавцов2

            // ИННЮЛ Для Продавцов
            charater = GetColValue(rowId, BDFieldDict.ВПТПр_ИННФЛ_ИННЮЛ);
            // КПП Для Продавцов
            skf6 = GetColValue(rowId, BDFieldDict.ПроследованиеПравилаПриемки_КПП);

            // Makes the same СвПрод choice as in ExportNds10, but from the row's own columns.
            if (!string.IsNullOrWhiteSpace(charater) || !string.IsNullOrWhiteSpace(skf6))
            {
                x.OpenNode("СвПрод");

                if (!string.IsNullOrWhiteSpace(skf6))
                {
                    x.OpenNode("СведЮЛ");
                    x.AddAttribute("ИННЮЛ", charater);
                    x.AddAttribute("КПП", skf6);
                    x.CloseNode("СведЮЛ");
                }
                else
                {
                    x.OpenNode("СведИП");
                    x.AddAttribute("ИННФЛ", charater);
                    x.CloseNode("СведИП");
                }

                x.CloseNode("СвПрод");
            }

            #endregion

            // Разбираем сведения о прослеживаемости
            int colNum = _grid[BDFieldDict.СведенияПрослеживаемостиТЧ].NumberColumns;
            // Traceability entries are the distinct childRowId values among cells in that table
            // column that have a childCellId. With none, no СвРегНом is written, and СвСчФОтПрод
            // is still closed below.
            var groups = _listOneRow.Where(c => c.colNum == colNum && c.childCellId.HasValue).Select(xx => xx.childRowId).Distinct();

            if (groups.Count() > 0)
            {
                foreach (var gr in groups)
                {
                    // РегНомПросл is always written, even when blank. ОКЕИ, КолТовПросл and
                    // СтоимТовПросл are added only when non-blank.
                    x.OpenNode("СвРегНом");

                    // РегНомПросл
                    x.AddAttribute("РегНомПросл", GetChildColValue(rowId, gr.Value, _grid_trace, BDFieldDict.РегНомПросл_ТМ));
                    // ОКЕИ
                    charater = GetChildColValue(rowId, gr.Value, _grid_trace, BDFieldDict.КодЕдИзм_ТМ);
                    // КолТовПросл
                    address = GetChildColValue(rowId, gr.Value, _grid_trace, BDFieldDict.КоличествоТм);
                    // СтоимТовПросл
                    skf6 = GetChildColValue(rowId, gr.Value, _grid_trace, BDFieldDict.СтоимостьОформПрдТм);

                    if (!string.IsNullOrWhiteSpace(charater))
                        x.AddAttribute("ОКЕИ", charater);

                    if (!string.IsNullOrWhiteSpace(address))
                        x.AddAttribute("КолТовПросл", address);

                    if (!string.IsNullOrWhiteSpace(skf6))
                        x.AddAttribute("СтоимТовПросл", skf6);

                    x.CloseNode("СвРегНом");
                }
            }

            x.CloseNode("СвСчФОтПрод");

            // The shared ЖУчВыстСчФСтр is closed only on the last row. Otherwise it stays open,
            // and a later call closes it when the order number changes.
            if (isLastRow)
                x.CloseNode("ЖУчВыстСчФСтр");
        }
    }
}
