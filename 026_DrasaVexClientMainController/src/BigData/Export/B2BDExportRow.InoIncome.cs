/*
 * Turns one stored table row about an income into nested output nodes through x, in three
 * variants. ExportIno32_33 and ExportIno32_33_1078 write a ДохРасчНал node with tax fields and
 * then one СвЛицПравДох node per matching child row, while ExportIno42 writes a flat СвДоход node
 * with no children. Each method first loads the row into _listOneRow with GetRow and returns
 * without output if every cell is blank, then reads fields with GetColValue(rowId, key). Child
 * rows come from _allRow2: a child belongs to the income when its column 2 cell equals the
 * parent's income number, and its fields are read with GetColValue2. Every node a method opens is
 * closed before it returns, so the caller decides where in the surrounding tree the output lands.
 */
using System;
using System.Linq;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Export
{
    public partial class B2BDExportRow
    {
        /// <summary>
        /// Writes row rowId as a ДохРасчНал node, reading the parent fields by the
        /// ino_col_ChastIIInfo keys, then adds a СвЛицПравДох node for each non-blank child row
        /// whose column 2 equals this row's income number.
        /// </summary>
        public void ExportIno32_33(Int32 rowId)
        {
            // Scratch values reused by every block below; each block reads its own values again
            // before testing them, so nothing left over from an earlier block or an earlier child
            // affects a later test.
            String zn1="", zn2="",zn3="",zn4="",zn5="",zn6="",zn7="",zn8="",zn9="",zn10="",zn11="",zn12="",zn13="",zn14="",zn15="";


            // The row is stored in the shared field _listOneRow, so the next call replaces it. All
            // returns true on an empty sequence, so a row with no cells is skipped just like a row
            // whose cells are all null, empty or whitespace; in both cases no node is opened.
            _listOneRow = this.GetRow(rowId);
            //если строка пустая, ничего не выгружаем
            if (_listOneRow.All(r => String.IsNullOrWhiteSpace(r.cellValue)))
                return;

            // Opened here and closed only at the end of the method, so every attribute and child
            // node below lands inside it.
            x.OpenNode("ДохРасчНал");
            zn1 = this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_12);
            // Kept in ordNum because it is written as НомерДох and is also the key that links
            // child rows to this income further down.
            String ordNum = this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_11);
            x.AddAttribute("НомерДох", ordNum);
            x.AddAttribute("ПрНаличВед", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_29));
            x.AddAttributeN("НомерВед", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_30));
            x.AddAttribute("КодДох", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_13));
            x.AddAttributeN("СимвДох", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_14));
            // A blank sum becomes "0" only when _rp.CorrectionNumber is above zero. With
            // CorrectionNumber 1 and an empty cell, the attribute gets "0"; with CorrectionNumber
            // 0, the blank value passes through unchanged.
            zn2 = this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_15);
            if (String.IsNullOrWhiteSpace(zn2) && _rp.CorrectionNumber > 0)
                zn2 = "0";
            x.AddAttribute("СумДохДоНал", zn2);
            x.AddAttribute("Валюта", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_16));
            x.AddAttribute("ДатаВыплДох", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_17));
            // Unlike the sum, the rate gets a default whatever the correction number is. An empty
            // or whitespace cell becomes "0.00", and a filled cell such as "13.00" passes as read.
            zn1 = this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_18);
            if (String.IsNullOrWhiteSpace(zn1))
                zn1 = "0.00";
            x.AddAttribute("СтавкаНал", zn1);
            x.AddAttributeN("ДатаИсчислНА", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_19));
            x.AddAttributeN("СумНалРЕПО", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_20));
            x.AddAttributeN("СумНалогВал", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_21));
            x.AddAttributeN("СрокУплБюдж", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_22));
            x.AddAttributeN("КурсВыплДох", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_23));
            x.AddAttributeN("СумДохДоНалР", this.GetColValue(rowId, BDFieldDict.ino_col_col_24));
            x.AddAttributeN("СумНалогР", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_25));
            x.AddAttribute("КодПравДох", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_26));
            x.AddAttributeN("ОснПонСтав", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_27));
            zn1 = this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_28);
            zn2 = this.GetColValue(rowId, BDFieldDict.ino_col_col_31);
            zn3 = this.GetColValue(rowId, BDFieldDict.ino_col_col_32);
            // СвОргЦенБум is written only when at least one of its three values is non-blank; once
            // it is written, all three attributes go out, blank ones included.
            if (!String.IsNullOrWhiteSpace(zn1) || !String.IsNullOrWhiteSpace(zn2) || !String.IsNullOrWhiteSpace(zn3))
            {
                x.OpenNode("СвОргЦенБум");
                x.AddAttribute("НаимОрг", zn1);
                x.AddAttribute("ИННЮЛ", zn2);
                x.AddAttribute("РегНомЦенБум", zn3);
                x.CloseNode("СвОргЦенБум");
            }
            //дочерние строки со сведениями о плательщиках, связанными с доходом
            //собираем строки относящиеся к строке по ключу Деклнехсоб
            var rowId2 = from w in _allRow2
                         where w.Value.Any(a => a.colNum == 2 && a.cellValue == ordNum)
                         select w.Key;
            foreach (int i in rowId2)
            {
                // The child row goes into the shared field _listOneRowChild, while the values
                // below are read by child key i through GetColValue2. A blank child is skipped
                // before СвЛицПравДох is opened, so no empty node is written for it.
                _listOneRowChild = this.GetRowChild(i);
                //если строка пустая, ничего не выгружаем
                if (_listOneRowChild.All(r => String.IsNullOrWhiteSpace(r.cellValue)))
                    continue;
                // Opened only for a child with at least one non-blank cell and closed at the end
                // of the loop body, so each such child yields one node.
                x.OpenNode("СвЛицПравДох");
                x.AddAttribute("КодПрЛиц", this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_33));
                // Column 35 feeds ДатаСобщ and column 34 feeds НомСобщ. The СобщНалНО block
                // appears when either value is non-blank.
                zn2 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_35); zn1 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_34);
                if (!String.IsNullOrWhiteSpace(zn1) || !String.IsNullOrWhiteSpace(zn2))
                {
                    x.OpenNode("СобщНалНО");
                    x.AddAttribute("ДатаСобщ", zn2);
                    x.AddAttributeN("НомСобщ", zn1);
                    x.CloseNode("СобщНалНО");
                }
                zn1 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_36);
                zn2 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_37);
                zn3 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_38);
                // ДокПдтвМН follows the same rule: if any one of columns 36 to 38 is non-blank,
                // the node is written with all three attributes.
                if (!String.IsNullOrWhiteSpace(zn1) || !String.IsNullOrWhiteSpace(zn2) || !String.IsNullOrWhiteSpace(zn3))
                {
                    x.OpenNode("ДокПдтвМН");
                    x.AddAttribute("ДатаДок", zn1);
                    x.AddAttributeN("НомДок", zn2);
                    x.AddAttribute("ОКСМ", zn3);
                    x.CloseNode("ДокПдтвМН");
                }
                zn1 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_39);
                zn2 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_40);
                zn3 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_41);
                zn4 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_42);
                zn5 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_43);
                zn6 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_44);
                zn7 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_45);
                // The СведЮЛ block takes priority. If any of columns 39 to 45 is non-blank, СведЮЛ
                // is written and the СведФЛ columns are not read at all, so a child holding data
                // for both blocks yields only СведЮЛ.
                if (!String.IsNullOrWhiteSpace(zn1) || !String.IsNullOrWhiteSpace(zn2) || !String.IsNullOrWhiteSpace(zn3) || !String.IsNullOrWhiteSpace(zn4) || !String.IsNullOrWhiteSpace(zn5) || !String.IsNullOrWhiteSpace(zn6) || !String.IsNullOrWhiteSpace(zn7))
                {
                    x.OpenNode("СведЮЛ");
                    x.AddAttributeN("НаимОрг", zn1);
                    x.AddAttribute("СтрРег", zn2);
                    x.AddAttributeN("ИННЮЛ", zn3);
                    x.AddAttributeN("КПП", zn4);
                    x.AddAttributeN("КодНПРег", zn5);
                    x.AddAttributeN("АдрОргЗаРФ", zn6);
                    x.AddAttributeN("Тлф", zn7);
                    x.CloseNode("СведЮЛ");
                }
                else
                {
                    // Reached only when all seven СведЮЛ columns are blank. Variables are not
                    // filled in column order: zn7 comes from column 60, zn8 to zn10 from columns
                    // 46 to 48 (feeding ФИО), and zn11 to zn13 from columns 55 to 57.
                    zn1 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_49);
                    zn2 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_50);
                    zn3 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_51);
                    zn4 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_52);
                    zn5 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_53);
                    zn6 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_54);
                    zn7 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_60);
                    zn8 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_46);
                    zn9 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_47);
                    zn10 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_48);
                    zn11 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_55);
                    zn12 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_56);
                    zn13 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_57);
                    // The condition covers all thirteen values zn1 to zn13, listed out of order.
                    // If every one is blank, the child gets neither СведЮЛ nor СведФЛ, and its
                    // СвЛицПравДох holds only КодПрЛиц plus any of the two earlier optional
                    // blocks.
                    if (!String.IsNullOrWhiteSpace(zn1) || !String.IsNullOrWhiteSpace(zn2) || !String.IsNullOrWhiteSpace(zn3) || !String.IsNullOrWhiteSpace(zn4) || !String.IsNullOrWhiteSpace(zn11) || !String.IsNullOrWhiteSpace(zn9) || !String.IsNullOrWhiteSpace(zn7) || !String.IsNullOrWhiteSpace(zn5) || !String.IsNullOrWhiteSpace(zn12) || !String.IsNullOrWhiteSpace(zn10) || !String.IsNullOrWhiteSpace(zn8) || !String.IsNullOrWhiteSpace(zn6) || !String.IsNullOrWhiteSpace(zn13))
                    {
                        x.OpenNode("СведФЛ");
                        x.AddAttribute("Пол", zn1);
                        x.AddAttribute("ДатаРожд", zn2);
                        x.AddAttribute("Гражд", zn3);
                        x.AddAttributeN("МестоРожд", zn4);
                        x.AddAttributeN("КодНПИн", zn5);
                        x.AddAttributeN("ИННФЛ", zn6);
                        x.AddAttributeN("Тлф", zn7);
                        // ФИО and УдЛичнФЛ are written unconditionally inside СведФЛ, so they
                        // appear even when, say, only Пол is filled and their own columns are
                        // blank.
                        x.OpenNode("ФИО");
                        x.AddAttribute("Фамилия", zn8);
                        x.AddAttribute("Имя", zn9);
                        x.AddAttributeN("Отчество", zn10);
                        x.CloseNode("ФИО");
                        x.OpenNode("УдЛичнФЛ");
                        x.AddAttribute("КодВидДок", zn11);
                        x.AddAttributeN("СерНомДок", zn12);
                        x.AddAttribute("ДатаДок", zn13);
                        x.CloseNode("УдЛичнФЛ");
                        // Columns 64 and 65 are checked only here, inside СведФЛ, so address data
                        // is never written for a child whose thirteen person columns are all
                        // blank. When either value is non-blank, АдрМЖИн carries both attributes.
                        zn14 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_64);
                        zn15 = this.GetColValue2(i, BDFieldDict.ino_col_ChastIIInfo_col_65);
                        if (!String.IsNullOrWhiteSpace(zn14) || !String.IsNullOrWhiteSpace(zn15))
                        {
                            x.OpenNode("АдрМЖИн");
                            x.AddAttribute("ОКСМ", zn14);
                            x.AddAttributeN("АдрИн", zn15);
                            x.CloseNode("АдрМЖИн");
                        }
                        x.CloseNode("СведФЛ");
                    }
                }
                x.CloseNode("СвЛицПравДох");
            }
            // Closing the outer node last keeps the nesting balanced for whatever the caller
            // writes next through x.
            x.CloseNode("ДохРасчНал");
        }

        /// <summary>
        /// Writes the row as a single СвДоход node with no nested nodes and no child rows from
        /// _allRow2. It uses the same empty-row check, income number and CorrectionNumber rule for
        /// the sum as ExportIno32_33, but has no tax-rate fields and names the sum attribute
        /// СумДох.
        /// </summary>
        public void ExportIno42(Int32 rowId)
        {
            _listOneRow = this.GetRow(rowId);
            if (_listOneRow.All(r => String.IsNullOrWhiteSpace(r.cellValue)))
                return;
            x.OpenNode("СвДоход");
            String ordNum = this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_11);
            x.AddAttribute("НомерДох", ordNum);
            x.AddAttribute("ПрНаличВед", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_29));
            x.AddAttributeN("НомерВед", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_30));
            x.AddAttribute("КодДох", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_13));
            x.AddAttributeN("СимвДох", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_14));
            // With _rp.CorrectionNumber above zero, a blank sum is sent as "0"; with zero, it
            // stays blank.
            String zn2 = this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_15);
            if (String.IsNullOrWhiteSpace(zn2) && _rp.CorrectionNumber > 0)
                zn2 = "0";
            x.AddAttribute("СумДох", zn2);
            x.AddAttribute("Валюта", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_16));
            x.AddAttribute("ДатаВыплДох", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_17));
            x.AddAttributeN("КурсВыплДох", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_23));
            x.AddAttributeN("СумДохР", this.GetColValue(rowId, BDFieldDict.ino_col_col_24));
            // Here the ino_col_ChastIIInfo_col_31 and col_32 values go out as the ОснОсвНал and
            // ИноеОсн attributes, not into a СвОргЦенБум block.
            x.AddAttributeN("ОснОсвНал", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_31));
            x.AddAttributeN("ИноеОсн", this.GetColValue(rowId, BDFieldDict.ino_col_ChastIIInfo_col_32));
            x.CloseNode("СвДоход");

        }

        /// <summary> 
        /// метод выгружает строку таблицы includeDeclarationIno32_33_1078_part(2)
        /// </summary> 
        /// <param name="rowId">индекс строки</param>
        public void ExportIno32_33_1078(Int32 rowId)
        {
            // Same node structure as ExportIno32_33, but every parent and child value is read
            // through the ino_col_col keys, and the income number comes from ino_col_col_2.
            String zn1 = "", zn2 = "", zn3 = "", zn4 = "", zn5 = "", zn6 = "", zn7 = "", zn8 = "", zn9 = "", zn10 = "", zn11 = "", zn12 = "", zn13 = "", zn14 = "", zn15 = "";


            // A missing or fully blank row writes nothing, because All is also true for an empty
            // list.
            _listOneRow = this.GetRow(rowId);
            //если строка пустая, ничего не выгружаем
            if (_listOneRow.All(r => String.IsNullOrWhiteSpace(r.cellValue)))
                return;

            x.OpenNode("ДохРасчНал");
            zn1 = this.GetColValue(rowId, BDFieldDict.ino_col_col_1);
            // ordNum is written as НомерДох and, copied into k2, is the value a child row must
            // hold in column 2 to be attached here.
            String ordNum = this.GetColValue(rowId, BDFieldDict.ino_col_col_2);
            x.AddAttribute("НомерДох", ordNum);
            x.AddAttribute("ПрНаличВед", this.GetColValue(rowId, BDFieldDict.ino_col_col_29));
            x.AddAttributeN("НомерВед", this.GetColValue(rowId, BDFieldDict.ino_col_col_30));
            x.AddAttribute("КодДох", this.GetColValue(rowId, BDFieldDict.ino_col_col_13));
            x.AddAttributeN("СимвДох", this.GetColValue(rowId, BDFieldDict.ino_col_col_14));
            // With _rp.CorrectionNumber above zero, an empty sum is written as "0"; otherwise it
            // is written as read.
            zn2 = this.GetColValue(rowId, BDFieldDict.ino_col_col_15);
            if (String.IsNullOrWhiteSpace(zn2) && _rp.CorrectionNumber > 0)
                zn2 = "0";
            x.AddAttribute("СумДохДоНал", zn2);
            x.AddAttribute("Валюта", this.GetColValue(rowId, BDFieldDict.ino_col_col_16));
            x.AddAttribute("ДатаВыплДох", this.GetColValue(rowId, BDFieldDict.ino_col_col_17));
            // The rate is never left blank: an empty cell becomes "0.00" regardless of the
            // correction number.
            zn1 = this.GetColValue(rowId, BDFieldDict.ino_col_col_18);
            if (String.IsNullOrWhiteSpace(zn1))
                zn1 = "0.00";
            x.AddAttribute("СтавкаНал", zn1);
            x.AddAttributeN("ДатаИсчислНА", this.GetColValue(rowId, BDFieldDict.ino_col_col_19));
            x.AddAttributeN("СумНалРЕПО", this.GetColValue(rowId, BDFieldDict.ino_col_col_20));
            x.AddAttributeN("СумНалогВал", this.GetColValue(rowId, BDFieldDict.ino_col_col_21));
            x.AddAttributeN("СрокУплБюдж", this.GetColValue(rowId, BDFieldDict.ino_col_col_22));
            x.AddAttributeN("КурсВыплДох", this.GetColValue(rowId, BDFieldDict.ino_col_col_23));
            x.AddAttributeN("СумДохДоНалР", this.GetColValue(rowId, BDFieldDict.ino_col_col_24));
            x.AddAttributeN("СумНалогР", this.GetColValue(rowId, BDFieldDict.ino_col_col_25));
            x.AddAttribute("КодПравДох", this.GetColValue(rowId, BDFieldDict.ino_col_col_26));
            x.AddAttributeN("ОснПонСтав", this.GetColValue(rowId, BDFieldDict.ino_col_col_27));
            zn1 = this.GetColValue(rowId, BDFieldDict.ino_col_col_28);
            zn2 = this.GetColValue(rowId, BDFieldDict.ino_col_col_31);
            zn3 = this.GetColValue(rowId, BDFieldDict.ino_col_col_32);
            // If any of the three values is non-blank, all three go into СвОргЦенБум.
            if (!String.IsNullOrWhiteSpace(zn1) || !String.IsNullOrWhiteSpace(zn2) || !String.IsNullOrWhiteSpace(zn3))
            {
                x.OpenNode("СвОргЦенБум");
                x.AddAttribute("НаимОрг", zn1);
                x.AddAttribute("ИННЮЛ", zn2);
                x.AddAttribute("РегНомЦенБум", zn3);
                x.CloseNode("СвОргЦенБум");
            }
            //дочерние строки со сведениями о плательщиках, связанными с доходом
            //собираем строки относящиеся к строке по ключу Деклнехсоб
            String k2 = ordNum;
            // Evaluated lazily when the foreach enumerates it, with an exact string comparison of
            // column 2 against k2, in the enumeration order of _allRow2.
            var rowId2 = from w in _allRow2
                         where w.Value.Any(a => a.colNum == 2 && a.cellValue == k2)
                         select w.Key;
            foreach (int i in rowId2)
            {
                // A child with only blank cells is skipped before its СвЛицПравДох node is opened.
                _listOneRowChild = this.GetRowChild(i);
                //если строка пустая, ничего не выгружаем
                if (_listOneRowChild.All(r => String.IsNullOrWhiteSpace(r.cellValue)))
                    continue;
                x.OpenNode("СвЛицПравДох");
                x.AddAttribute("КодПрЛиц", this.GetColValue2(i, BDFieldDict.ino_col_col_33));
                // Column 35 is the date and column 34 the number here as well; either one being
                // non-blank writes СобщНалНО.
                zn2 = this.GetColValue2(i, BDFieldDict.ino_col_col_35); zn1 = this.GetColValue2(i, BDFieldDict.ino_col_col_34);
                if (!String.IsNullOrWhiteSpace(zn1) || !String.IsNullOrWhiteSpace(zn2))
                {
                    x.OpenNode("СобщНалНО");
                    x.AddAttribute("ДатаСобщ", zn2);
                    x.AddAttributeN("НомСобщ", zn1);
                    x.CloseNode("СобщНалНО");
                }
                zn1 = this.GetColValue2(i, BDFieldDict.ino_col_col_36);
                zn2 = this.GetColValue2(i, BDFieldDict.ino_col_col_37);
                zn3 = this.GetColValue2(i, BDFieldDict.ino_col_col_38);
                if (!String.IsNullOrWhiteSpace(zn1) || !String.IsNullOrWhiteSpace(zn2) || !String.IsNullOrWhiteSpace(zn3))
                {
                    x.OpenNode("ДокПдтвМН");
                    x.AddAttribute("ДатаДок", zn1);
                    x.AddAttributeN("НомДок", zn2);
                    x.AddAttribute("ОКСМ", zn3);
                    x.CloseNode("ДокПдтвМН");
                }
                zn1 = this.GetColValue2(i, BDFieldDict.ino_col_col_39);
                zn2 = this.GetColValue2(i, BDFieldDict.ino_col_col_40);
                zn3 = this.GetColValue2(i, BDFieldDict.ino_col_col_41);
                zn4 = this.GetColValue2(i, BDFieldDict.ino_col_col_42);
                zn5 = this.GetColValue2(i, BDFieldDict.ino_col_col_43);
                zn6 = this.GetColValue2(i, BDFieldDict.ino_col_col_44);
                zn7 = this.GetColValue2(i, BDFieldDict.ino_col_col_45);
                // Any non-blank value among columns 39 to 45 writes СведЮЛ and suppresses the
                // whole СведФЛ branch for this child.
                if (!String.IsNullOrWhiteSpace(zn1) || !String.IsNullOrWhiteSpace(zn2) || !String.IsNullOrWhiteSpace(zn3) || !String.IsNullOrWhiteSpace(zn4) || !String.IsNullOrWhiteSpace(zn5) || !String.IsNullOrWhiteSpace(zn6) || !String.IsNullOrWhiteSpace(zn7))
                {
                    x.OpenNode("СведЮЛ");
                    x.AddAttributeN("НаимОрг", zn1);
                    x.AddAttribute("СтрРег", zn2);
                    x.AddAttributeN("ИННЮЛ", zn3);
                    x.AddAttributeN("КПП", zn4);
                    x.AddAttributeN("КодНПРег", zn5);
                    x.AddAttributeN("АдрОргЗаРФ", zn6);
                    x.AddAttributeN("Тлф", zn7);
                    x.CloseNode("СведЮЛ");
                }
                else
                {
                    // Read only when every СведЮЛ column is blank; the same out-of-order mapping
                    // of columns to zn1 through zn13 applies as in ExportIno32_33.
                    zn1 = this.GetColValue2(i, BDFieldDict.ino_col_col_49);
                    zn2 = this.GetColValue2(i, BDFieldDict.ino_col_col_50);
                    zn3 = this.GetColValue2(i, BDFieldDict.ino_col_col_51);
                    zn4 = this.GetColValue2(i, BDFieldDict.ino_col_col_52);
                    zn5 = this.GetColValue2(i, BDFieldDict.ino_col_col_53);
                    zn6 = this.GetColValue2(i, BDFieldDict.ino_col_col_54);
                    zn7 = this.GetColValue2(i, BDFieldDict.ino_col_col_60);
                    zn8 = this.GetColValue2(i, BDFieldDict.ino_col_col_46);
                    zn9 = this.GetColValue2(i, BDFieldDict.ino_col_col_47);
                    zn10 = this.GetColValue2(i, BDFieldDict.ino_col_col_48);
                    zn11 = this.GetColValue2(i, BDFieldDict.ino_col_col_55);
                    zn12 = this.GetColValue2(i, BDFieldDict.ino_col_col_56);
                    zn13 = this.GetColValue2(i, BDFieldDict.ino_col_col_57);
                    // All thirteen values are tested; if none is filled, the child gets no СведФЛ
                    // and its address columns are never read.
                    if (!String.IsNullOrWhiteSpace(zn1) || !String.IsNullOrWhiteSpace(zn2) || !String.IsNullOrWhiteSpace(zn3) || !String.IsNullOrWhiteSpace(zn4) || !String.IsNullOrWhiteSpace(zn11) || !String.IsNullOrWhiteSpace(zn9) || !String.IsNullOrWhiteSpace(zn7) || !String.IsNullOrWhiteSpace(zn5) || !String.IsNullOrWhiteSpace(zn12) || !String.IsNullOrWhiteSpace(zn10) || !String.IsNullOrWhiteSpace(zn8) || !String.IsNullOrWhiteSpace(zn6) || !String.IsNullOrWhiteSpace(zn13))
                    {
                        x.OpenNode("СведФЛ");
                        x.AddAttribute("Пол", zn1);
                        x.AddAttribute("ДатаРожд", zn2);
                        x.AddAttribute("Гражд", zn3);
                        x.AddAttributeN("МестоРожд", zn4);
                        x.AddAttributeN("КодНПИн", zn5);
                        x.AddAttributeN("ИННФЛ", zn6);
                        x.AddAttributeN("Тлф", zn7);
                        x.OpenNode("ФИО");
                        x.AddAttribute("Фамилия", zn8);
                        x.AddAttribute("Имя", zn9);
                        x.AddAttributeN("Отчество", zn10);
                        x.CloseNode("ФИО");
                        x.OpenNode("УдЛичнФЛ");
                        x.AddAttribute("КодВидДок", zn11);
                        x.AddAttributeN("СерНомДок", zn12);
                        x.AddAttribute("ДатаДок", zn13);
                        x.CloseNode("УдЛичнФЛ");
                        // The address block depends on columns 64 and 65 and exists only inside a
                        // written СведФЛ.
                        zn14 = this.GetColValue2(i, BDFieldDict.ino_col_col_64);
                        zn15 = this.GetColValue2(i, BDFieldDict.ino_col_col_65);
                        if (!String.IsNullOrWhiteSpace(zn14) || !String.IsNullOrWhiteSpace(zn15))
                        {
                            x.OpenNode("АдрМЖИн");
                            x.AddAttribute("ОКСМ", zn14);
                            x.AddAttributeN("АдрИн", zn15);
                            x.CloseNode("АдрМЖИн");
                        }
                        x.CloseNode("СведФЛ");
                    }
                }
                x.CloseNode("СвЛицПравДох");
            }

            // Closes the ДохРасчНал node opened at the start, after all matching children have
            // been written.
            x.CloseNode("ДохРасчНал");
        }
    }
}
