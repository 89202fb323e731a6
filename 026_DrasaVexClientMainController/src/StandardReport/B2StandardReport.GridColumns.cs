/*
 * Turns b2w and b2n XML report templates into grid model objects: columns, nested bands, rows with
 * their cells, and cell hints. Columns are built first, and GetGridBand and GetGridRow then need
 * that column list: bands look columns up by field name, and rows match template cells to columns
 * by their NumberColumns index. A type value of "1" makes the column and band builders take
 * caption, colour and font from a column/cell pair in the b2w template, with b2n attributes
 * overriding them. Any other type reads these from the b2n element itself. Visibility, captions
 * and hints that start with "=" are evaluated through Bc. Some rows and columns are also
 * registered with Copy and B2FormulaList as they are built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Calculate.PreviosCopy;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Core.Utils;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Util;
using FontUtils = DrasaVex.Core.Utils.FontUtils;

namespace DrasaVex.Client.Main.Controller.StandardReport 
{
    public partial class B2StandardReport : IB2StandardReport
    {
        /// <summary>
        /// Установить подсказку ячейке
        /// </summary>
        /// <param name="template">Шаблон b2w</param>
        /// <param name="row2"></param>
        /// <param name="bc"></param>
        private void SetCellHintForMergeCell(XElement template, XElement row2, B2Cell bc)
        {
            // Both key_b2w and cell_b2w must be present, otherwise the cell keeps its hint
            // properties unchanged.
            var row = row2.Attribute("key_b2w");
            var cell = row2.Attribute("cell_b2w");
            if (row == null || cell == null) return;
            // First throws if the template has no row or cell with the given key, so the merge
            // cell must point at an existing b2w row and cell.
            var element = template.Element("rows").Elements("row").First(r => r.Attribute("key") != null && r.Attribute("key").Value == row.Value)
                .Elements("cell").First(c => c.Attribute("key") != null && c.Attribute("key").Value == cell.Value);
            SetCellHintProperty(element, bc.Properties);
        }

        /// <summary>
        /// A visible attribute on the b2n element decides on its own, and only "1" means visible.
        /// Without it, the b2w column is shown when its width is absent or not "0" and its visible
        /// expression, if any, passes Bc.Visible. ReportPar.VisibleAll shows the column regardless.
        /// </summary>
        private bool figureVisible(XElement templateB2N, XElement b2WCol)
        {
            var visB2N = templateB2N == null ? null : templateB2N.Attribute("visible");
            if (visB2N != null)
            {
                return "1" == visB2N.Value;
            }
            // VisibleAll is OR-ed over the width and visible tests, so it also shows columns whose
            // width is "0".
            return ((b2WCol.Attribute("width") == null || (b2WCol.Attribute("width") != null && b2WCol.Attribute("width").Value != "0")) &&
                    (b2WCol.Attribute("visible") == null || Bc.Visible(b2WCol.Attribute("visible").Value))) ||
                   ReportPar.VisibleAll;
        }

        /// <summary>
        /// Получить колонку для грида
        /// </summary>
        /// <param name="template">Шаблон b2w</param>
        /// <param name="templateB2N"></param>
        /// <param name="vi"></param>
        /// <param name="type"></param>
        /// <param name="nk"></param>
        /// <param name="idGrid">Id грида, нужен для идентфикации ширины колонки</param>
        /// <returns></returns>
        private B2GridColumn GetGridColumn(XElement template, XElement templateB2N, int vi, string type, int nk, string idGrid = null)
        {
            // Type "1" resolves the b2n element's column_key and cell_key against the b2w columns
            // section. Both keys must exist there, because First throws otherwise.
            if (type == "1")
            {
                var col = template.Element("columns").Elements("column")
                    .First(c => c.Attribute("key").Value == templateB2N.Attribute("column_key").Value);
                var cell = col.Elements("cell").First(c => c.Attribute("key").Value == templateB2N.Attribute("cell_key").Value);

                // Caption falls back from the b2n caption to the b2w cell text, then to a single
                // space when the text is empty. Widths are in twips and are converted to pixels.
                // Convert.ToInt16 limits them to 32767. Zoom is parsed with the invariant culture,
                // so "1.5" reads as one and a half in any locale. A missing zoom gives 1.
                var colB2G = new B2GridColumn
                {
                    Caption = templateB2N.Attribute("caption") != null ? templateB2N.Attribute("caption").Value : (string.IsNullOrEmpty(cell.Value) ? " " : cell.Value),
                    FieldName = "c_" + templateB2N.Attribute("column_key").Value,
                    Visible = figureVisible(templateB2N, col),
                    Width = templateB2N.Attribute("width") != null ? VideoConvert.ConvertTwipsToPixels(Convert.ToInt16(templateB2N.Attribute("width").Value), MeasureDirection.Horizontal)
                    : col.Attribute("width") != null ? VideoConvert.ConvertTwipsToPixels(Convert.ToInt16(col.Attribute("width").Value), MeasureDirection.Horizontal) : 0,
                    VisibleIndex = vi,
                    IsUnbound = true,
                    Zoom = templateB2N.Attribute("zoom") != null ? Convert.ToDouble(templateB2N.Attribute("zoom").Value, System.Globalization.CultureInfo.InvariantCulture) : 1,
                    NumberColumns = nk,
                    DictKey = col.Attribute("dict_key") != null ? col.Attribute("dict_key").Value : null,
                    ColKey = templateB2N.Attribute("column_key").Value,
                    BColor = col.Attribute("back_color") != null ? ColorTranslator.FromWin32(Convert.ToInt32(col.Attribute("back_color").Value)) : B2Color.Ordinar,
                    FontStyle = col.Attribute("font_style") != null ? FontUtils.GetListStyles(col.Attribute("font_style").Value) : new[] { FontStyle.Regular },
                };

                // A missing merge attribute means no merging, and only "1" enables it.
                if (col.Attribute("merge") == null)
                    colB2G.Merge = false;
                else
                    colB2G.Merge = col.Attribute("merge").Value == "1";
                
                // A b2w column carrying copy_custom is registered with Copy under its column key,
                // together with the column's NumberColumns.
                if (col.Attribute("copy_custom") != null)
                {
                    Copy.AddCopyCustomItem(templateB2N.Attribute("column_key").Value, new CopyCustomElement
                    {
                        Key = templateB2N.Attribute("column_key").Value,
                        TypeElement = CopyCustomElementEnum.ElCol,
                        NumCol = Convert.ToInt16(colB2G.NumberColumns),
                        Value = Convert.ToInt16(col.Attribute("copy_custom").Value)
                    });
                }
                
                // The hint is resolved from the b2w cell, not from the b2n element.
                colB2G.Hint = GetHintFromB2W(cell);

                //Установка заголовка столбца
                var mergeHeader = templateB2N.Attribute("merge_header");
                if (mergeHeader != null && mergeHeader.Value == "1")
                {
                    colB2G.MergeHeader = true;
                }     
                
                //Установка цвета столбца
                if (templateB2N.Attribute("BColor") != null || templateB2N.Attribute("B2NColor") != null)
                {
                    // BColor is a Win32 colour integer and wins over B2NColor, which is a colour
                    // name. For example, BColor="255" gives red, because Win32 stores colours as
                    // 0x00BBGGRR. Either one replaces the b2w column's back_color.
                    colB2G.BColor = templateB2N.Attribute("BColor") != null
                        ? ColorTranslator.FromWin32(Convert.ToInt32(templateB2N.Attribute("BColor").Value))
                        : Color.FromName(templateB2N.Attribute("B2NColor").Value);
                }

                //Установка шрифта столбца                
                if (templateB2N.Attribute("font_style") != null)
                {
                    colB2G.FontStyle = FontUtils.GetListStyles(templateB2N.Attribute("font_style").Value);
                }

                return colB2G;
            }
            // Other types build the column from the b2n element alone. Its text is the caption,
            // evaluated through Bc.Express when it starts with "=", and an empty text becomes a
            // single space. The field name is "c_" plus column_id.
            var colB2N = new B2GridColumn()
            {
                Caption = (templateB2N.Value ?? "").StartsWith("=")
                    ? Bc.Express(templateB2N.Value.Trim('='))
                    : string.IsNullOrEmpty(templateB2N.Value) ? " " : templateB2N.Value,
                FieldName = "c_" + templateB2N.Attribute("column_id").Value,
                Visible = templateB2N.Attribute("visible") == null || Bc.Visible(templateB2N.Attribute("visible").Value) ||
                          ReportPar.VisibleAll,
                Width = templateB2N.Attribute("width") != null
                    ? VideoConvert.ConvertTwipsToPixels(Convert.ToInt16(templateB2N.Attribute("width").Value), MeasureDirection.Horizontal)
                    : 0,
                VisibleIndex = vi,
                IsUnbound = true,
                Zoom = templateB2N.Attribute("zoom") != null ? Convert.ToDouble(templateB2N.Attribute("zoom").Value, System.Globalization.CultureInfo.InvariantCulture) : 1,
                NumberColumns = nk,
                DictKey = templateB2N.Attribute("dict_key") != null ? templateB2N.Attribute("dict_key").Value : null
            };

            // Missing merge means false, and only "1" enables it.
            if (templateB2N.Attribute("merge") == null)
                colB2N.Merge = false;
            else
                colB2N.Merge = templateB2N.Attribute("merge").Value == "1";

            //Сохраняем ширину колонки, если отчет открыт в том же документе что и в момент сохранения локального представления
            if (Instance != null && !string.IsNullOrWhiteSpace(idGrid))
            {
                // A width stored under "<idGrid>_c_<column_id>" overrides the template width. This
                // only happens when Instance exists and a grid id is given.
                var width = Instance.GetWidth(idGrid + "_" + colB2N.FieldName);
                if (width != null) colB2N.Width = width.Value;
            }

            //Получим из шаблона свойства
            colB2N.Hint = GetHintFromB2N(templateB2N);
            //Установка заголовка столбца
            var mergeHeaderB2N = templateB2N.Attribute("merge_header");
            // merge_header is only ever switched on here. Any value other than "1" leaves the
            // default.
            if (mergeHeaderB2N != null && mergeHeaderB2N.Value == "1")
            {
                colB2N.MergeHeader = true;
            }
            //Установка цвета столбца
            if (templateB2N.Attribute("BColor") != null || templateB2N.Attribute("B2NColor") != null)
            {
                // Same precedence as for type "1": a Win32 BColor beats a named B2NColor.
                colB2N.BColor = templateB2N.Attribute("BColor") != null
                    ? ColorTranslator.FromWin32(Convert.ToInt32(templateB2N.Attribute("BColor").Value))
                    : Color.FromName(templateB2N.Attribute("B2NColor").Value);
            }
            //Установка шрифта столбца                
            if (templateB2N.Attribute("font_style") != null)
            {
                colB2N.FontStyle = FontUtils.GetListStyles(templateB2N.Attribute("font_style").Value);
            }
            return colB2N;
        }

        /// <summary>
        /// Получить группу грида
        /// </summary>
        /// <param name="template">Шаблон b2n</param>
        /// <param name="templateB2N"></param>
        /// <param name="type"></param>
        /// <param name="cols"></param>
        /// <param name="idGrid">Id грида</param>
        /// <returns></returns>
        private B2GridBand GetGridBand(XElement template, XElement templateB2N, string type, List<B2GridColumn> cols, string idGrid)
        {
            // Builds one band and, recursively, its child bands. Every band gets the same type,
            // template and column list as its parent.
            var b2gb = new B2GridBand();

            // Fixing defaults to off on both sides. The attributes can turn it on only with the
            // value "1".
            b2gb.IsFixedRight = false;
            b2gb.IsFixedLeft = false;

            //Фиксация полос
            if (templateB2N.Attribute("fixed_right") != null)
            {
                b2gb.IsFixedRight = templateB2N.Attribute("fixed_right").Value == "1";
            }

            if (templateB2N.Attribute("fixed_left") != null)
            {
                b2gb.IsFixedLeft = templateB2N.Attribute("fixed_left").Value == "1";
            }
            //Количество строк в полосе
            if (templateB2N.Attribute("row_count") != null)
            {
                // row_count is parsed as a 16-bit integer, so a non-numeric value throws.
                b2gb.RowCount = Convert.ToInt16(templateB2N.Attribute("row_count").Value);
            }
            // For type "1" the band header comes from the b2w cell that column_key/cell_key point
            // to. The band name is "b_" plus the column key.
            if (type == "1")
            {
                var col = template.Element("columns").Elements("column")
                    .First(c => c.Attribute("key").Value == templateB2N.Attribute("column_key").Value);
                var cell = col.Elements("cell").First(c => c.Attribute("key").Value == templateB2N.Attribute("cell_key").Value);

                // Trim('=') strips "=" from both ends before Bc.Express evaluates the rest. For
                // example, "=A+B" is evaluated as "A+B".
                b2gb.Caption = cell.Value.StartsWith("=") ? Bc.Express(cell.Value.Trim('=')) : cell.Value;
                b2gb.BandName = "b_" + templateB2N.Attribute("column_key").Value;
                b2gb.Columns = new List<B2GridColumn>();
                if (cell.Attribute("align") != null)
                {
                    b2gb.Align = GetAlignment(cell.Attribute("align").Value);
                }
                b2gb.BColor = cell.Attribute("back_color") != null ? ColorTranslator.FromWin32(Convert.ToInt32(cell.Attribute("back_color").Value)) : B2Color.Ordinar;
                if (cell.Attribute("font_style") != null)
                {
                    b2gb.FontStyle = FontUtils.GetListStyles(cell.Attribute("font_style").Value);
                }
                b2gb.Hint = GetHintFromB2W(cell);
            }
            else
            {
                var caption = String.Empty;
                var cellKeyAttribute = templateB2N.HasAttribute("cell_key") ? templateB2N.Attribute("cell_key").Value : string.Empty;
                // The b2w cell is only looked up when cell_key is non-empty. extractB2WCellOrNull
                // may return null, and the band then falls back to the b2n name element.
                var cellFromTemlate = string.IsNullOrEmpty(cellKeyAttribute) ? null : extractB2WCellOrNull(template, cellKeyAttribute);
                
                if (cellFromTemlate == null)
                {
                    // Without a b2w cell and without a name element, the caption is empty.
                    caption = templateB2N.HasElement("name") ? templateB2N.Element("name").Value : string.Empty;
                }
                else
                {
                    caption = cellFromTemlate.Value;
                    if (cellFromTemlate.HasAttribute("font"))
                    {
                        b2gb.FontStyle = FontUtils.GetListStyles(cellFromTemlate.Attribute("font").Value);    
                    }
                    if (cellFromTemlate.HasAttribute("align"))
                    {
                        b2gb.Align = GetAlignment(cellFromTemlate.Attribute("align").Value);
                    }
                    if (cellFromTemlate.HasAttribute("back_color"))
                    {
                        b2gb.BColor = ColorTranslator.FromWin32(Convert.ToInt32(cellFromTemlate.Attribute("back_color").Value));
                    }
                }
                // A caption starting with "=" is an expression, the same as in the type "1"
                // branch.
                b2gb.Caption = caption.StartsWith("=") ? Bc.Express(caption.Trim('=')) : caption;
                // Without an index attribute the band name gets a fresh Guid, so such a name
                // differs on every build.
                b2gb.BandName = "b_" + (templateB2N.Attribute("index") != null ? templateB2N.Attribute("index").Value : Guid.NewGuid().ToString());
                b2gb.Columns = new List<B2GridColumn>();

                // The hint comes from the b2w cell when one was found, otherwise from the b2n
                // element.
                b2gb.Hint = GetHintFromB2N(cellFromTemlate ?? templateB2N);
            }

            // Columns are attached by field name "c_" plus the listed value. First throws if
            // GetGridColumn produced no such column, so columns must be built before bands.
            if (templateB2N.Element("columns") != null)
            {
                foreach (var coll in templateB2N.Element("columns").Elements("column"))
                {
                    b2gb.Columns.Add(cols.First(c => c.FieldName == "c_" + coll.Value));
                }
            }
            if (templateB2N.Element("bands") != null)
            {
                b2gb.Childs = new List<B2GridBand>();
                foreach (var band in templateB2N.Element("bands").Elements("band"))
                {
                    // Recursion follows the nesting of bands elements, with no depth limit other
                    // than the template itself.
                    b2gb.Childs.Add(GetGridBand(template, band, type, cols, idGrid));
                }
            }


            // font_style and colour on the b2n band element are applied after the branch above, so
            // they override what came from the b2w cell.
            if (templateB2N.Attribute("font_style") != null)
            {
                b2gb.FontStyle = FontUtils.GetListStyles(templateB2N.Attribute("font_style").Value);
            }

            if (templateB2N.Attribute("BColor") != null || templateB2N.Attribute("B2NColor") != null)
            {
                b2gb.BColor = templateB2N.Attribute("BColor") != null
                              ? ColorTranslator.FromWin32(Convert.ToInt32(templateB2N.Attribute("BColor").Value))
                              : Color.FromName(templateB2N.Attribute("B2NColor").Value);
            }

            // A band with columns is hidden when every one of them is hidden. A band with no
            // columns is not hidden by this check.
            if (b2gb.Columns.All(c => c.Visible == false) && b2gb.Columns.Count > 0)
            {      
                b2gb.Visible = false;
            }

            // A band with children is also hidden when all children are hidden. This can hide a
            // band whose own columns are visible.
            if (b2gb.Childs != null && b2gb.Childs.Count > 0)
            {
                if (b2gb.Childs.All(c => c.Visible == false))
                {
                    b2gb.Visible = false;
                }
            }

            // The b2n align is applied last and overrides any cell alignment.
            if (templateB2N.Attribute("align") != null)
            {
                b2gb.Align = GetAlignment(templateB2N.Attribute("align").Value);
            }
            //Чтобы исключить одинаковые ID, добавляем префикс
            b2gb.IdBand = idGrid + "_" + b2gb.BandName;

            return b2gb;
        }        
        #region Hint и TextHint

        private string GetHintFromB2W(XElement xmlElem)
        {
            var hintAttr = xmlElem.Attribute("hint");
            if (hintAttr == null) return null;
            // Only the last hints section in B2W is searched. The hint's index is compared with
            // CalcHintProperty applied to the attribute value.
            var hints = B2W.Descendants("hints").LastOrDefault();
            if (hints == null) return null;
            var hint = hints.Descendants("hint").FirstOrDefault(
                    h => h.Attribute("index") != null && h.Attribute("index").Value == CalcHintProperty(hintAttr.Value));
            if (hint != null) return hint.Value;
            return null;
        }

        private string GetHintFromB2N(XElement xmlElem)
        {
            var hintAttr = xmlElem.Attribute("hint");
            if (hintAttr == null) return null;
            var hintValue = hintAttr.Value;
            // A hint starting with "=" is evaluated by Bc.Express on everything after the first
            // character. Only the leading "=" is removed.
            if (hintValue.StartsWith("="))
                hintValue = Bc.Express(hintValue.Substring(1, hintValue.Length - 1));
            XElement hint = null;
            // B2N's last hints section is tried first with the evaluated value as it is. B2W is
            // the fallback, and there the value goes through CalcHintProperty as in
            // GetHintFromB2W.
            var hints = B2N.Descendants("hints").LastOrDefault();
            if (hints != null) hint = hints.Descendants("hint").FirstOrDefault(h => h.Attribute("index") != null && h.Attribute("index").Value == hintValue);
            if (hint == null)
            {
                hints = B2W.Descendants("hints").LastOrDefault();
                if (hints != null) hint = hints.Descendants("hint").FirstOrDefault(h => h.Attribute("index") != null && h.Attribute("index").Value == CalcHintProperty(hintValue));
            }
            if (hint != null) return hint.Value;
            return null;
        }

        #endregion

        /// <summary>
        /// Строка для грида
        /// </summary>
        /// <param name="template"></param>
        /// <param name="cols"></param>
        /// <param name="part"></param>
        /// <param name="numSheet">Номер листа</param>
        /// <param name="numRow">Номер строки</param>
        /// <param name="excludeCell">Не отображать ячейку с данными индексом</param>
        /// <param name="enabled">Отображать ячейки в неактивном состоянии</param>
        /// <returns></returns>
        private B2Row GetGridRow(XElement template, List<B2GridColumn> cols, B2ReportPart part, string numSheet = null, string numRow = null,
            int excludeCell = -1, bool enabled = true)
        {
            // Builds a grid row from a template row element. Cells are taken from the template for
            // the given columns, and placeholder cells fill any gap.
            var attVis = template.Attribute("visible") != null ? template.Attribute("visible").Value : null;
            // The row template key prefers b2n_key over key. A missing sheet number becomes 0, and
            // a missing height stays null.
            var b2NRow = new B2Row
            {
                Columns = new List<B2Cell>(),
                RowTemplate = template.Attribute("b2n_key") != null ? template.Attribute("b2n_key").Value
                                : (template.Attribute("key") != null ? template.Attribute("key").Value : null),
                SheetNumber = !string.IsNullOrEmpty(numSheet) ? Convert.ToInt16(numSheet) : 0,
                Height = template.Attribute("height") != null ? (short?)Convert.ToInt16(template.Attribute("height").Value) : null,
                PatternRow = template.Attribute("pattern") != null ? template.Attribute("pattern").Value : null
            };
            // The evaluation key uses -1 for a missing sheet or row number, and no key is built
            // when the row template is blank.
            var key = string.IsNullOrWhiteSpace(b2NRow.RowTemplate) ? null : DrasaVex.Domain.Util.CellKey.ConvertCellNumber(b2NRow.RowTemplate, null, Convert.ToInt32(numSheet ?? "-1"), Convert.ToInt32(numRow ?? "-1"));
            // Test mode shows every row, and a row without a visible attribute is shown. Otherwise
            // Bc.Visible evaluates the expression for this row's key, unless VisibleAll overrides
            // it.
            b2NRow.IsVisible = ReportPar.IsTestMode
                               || (template.Attribute("visible") == null ||
                               ((attVis != null && Bc.Visible(attVis, key)) || ReportPar.VisibleAll));
            // A height of "0" hides the row even in test mode or with VisibleAll.
            b2NRow.IsVisible = b2NRow.IsVisible && (template.Attribute("height") == null || template.Attribute("height").Value != "0");
            // A visible value longer than two characters is registered in B2FormulaList as a
            // Visible formula for this row template and report. Shorter values are not registered.
            if (attVis != null && attVis.Length > 2)
            {
                B2FormulaList.Instance.AddFormula(new B2Formula
                {
                    KeyTemplate = b2NRow.RowTemplate,
                    Attribute = CalculateAttributeEnum.Visible,
                    ReportId = ReportPar.ReportId,
                    Formula = attVis
                });
            }

            // numCell walks the columns while i walks the template cells. A cell is taken only
            // when its position equals the current column's NumberColumns. For example, with
            // NumberColumns 0, 2, 3 and a fourth column, cells 0, 2 and 3 are taken. Cell 1 is
            // skipped, and the loop stops once three cells exist.
            var numCell = 0;
            for (var i = 0; i < template.Elements("cell").Count(); i++)
            {
                // An excluded cell index that equals a column's NumberColumns stops the matching
                // for that column and every later one. Those positions are then filled by
                // appendEmptyCells.
                if (excludeCell != i && cols[numCell].NumberColumns == i)
                {
                    //Контекстное отображение ячеек в строке
                    var templatecell = template.Elements("cell").ElementAt(i);
                    b2NRow.Columns.Add(GetGridRowCell(templatecell, cols[numCell], part, numSheet, numRow, enabled));
                    numCell++;
                    // The row is filled up to one less than the column count, so the last column
                    // never gets a template cell.
                    if (numCell == (cols.Count - 1)) break;
                }
            }
            // Rows with fewer template cells than needed are padded with read-only placeholders.
            if (b2NRow.Columns.Count < (cols.Count - 1))
            {
                appendEmptyCells(cols, b2NRow);
            }

            // copy_custom on the row template registers the row with Copy under its row template
            // key.
            if (template.Attribute("copy_custom") != null)
            {
                Copy.AddCopyCustomItem(
                    b2NRow.RowTemplate,
                    new CopyCustomElement
                    {
                        Key = b2NRow.RowTemplate,
                        TypeElement = CopyCustomElementEnum.ElRow,
                        Value = Convert.ToInt16(template.Attribute("copy_custom").Value)
                    });
            }

            return b2NRow;
        }

        /// <summary>
        /// Pads a row to cols.Count - 1 cells with read-only placeholders. Each placeholder gets
        /// the field name of the column at its position.
        /// </summary>
        private void appendEmptyCells(List<B2GridColumn> cols, B2Row row)
        {
            if (row.Columns.Count < (cols.Count - 1))
            {
                // The row template must be at least 10 characters long, because Substring throws
                // otherwise. The first 10 characters are the prefix of every placeholder template
                // key.
                var kt = row.RowTemplate.Substring(0, 10); // template вида ч103ф14151819ф1
                // The key suffix is the sheet number followed by the row number, both formatted
                // with eight.
                var ktEnd = row.SheetNumber.ToString(eight) + row.RowNumber.ToString(eight);
                int x;
                // Characters 10 and 11 of each existing cell key are read as a number. Empty or
                // non-numeric keys count as 0, and an empty row gives 0. Non-empty keys shorter
                // than 12 characters make Substring throw.
                var kt2 =
                    row.Columns.Select(
                        s => string.IsNullOrEmpty(s.Key) ? 0 : (int.TryParse(s.Key.Substring(10, 2), out x) ? x : 0)).DefaultIfEmpty(0).Max();
                // Placeholders start at the current cell count, so the field names line up with
                // column positions.
                for (var i = row.Columns.Count; i < (cols.Count - 1); i++)
                {
                    // Numbering continues after the highest existing number, written as two
                    // digits. For example, existing "03" and "05" give placeholders "06", "07" and
                    // so on.
                    var kte = kt + (++kt2).ToString("00");
                    var k = kte + ktEnd;
                    // Placeholders are read-only, read-only in the parent, and use the read-only
                    // colour. Key adds the sheet/row suffix to the template key.
                    row.Columns.Add(new B2Cell
                    {
                        IsReadOnly = true,
                        IsReadOnlyParent = true,
                        BColor = B2Color.Readonly,
                        Name = cols[i].FieldName,
                        KeyTemplate = kte,
                        Key = k
                    });
                }
            }
        }
    }
}
