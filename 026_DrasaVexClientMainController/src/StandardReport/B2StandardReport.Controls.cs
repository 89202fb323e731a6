/*
 * Builds report-form controls from two XML sources: a B2W template whose "rows" hold "row" and
 * "cell" elements under twelve-character keys, and a B2N element that places a control and may
 * override its text, size and style. GetButtonEdit resolves the row and cell for an editable field
 * and builds a B2ButtonEdit. While doing so it registers visibility, value, validation and scheme
 * formulas, copy rules, dictionaries, key bindings and cell info in shared singleton containers,
 * so calling it has side effects beyond its return value. GetLabel builds a static caption and
 * falls back to the matching B2W cell or row for any attribute the B2N element lacks. isB2NVisible
 * and the extract helpers look up rows and cells, returning null or empty values instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Calculate.PreviosCopy;
using DrasaVex.Client.Main.Controller.StandartReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Parsing.Others;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Client.Solver;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Controller.StandardReport
{
    public partial class B2StandardReport : IB2StandardReport
    {
        /// <summary>
        /// Finds the B2W row and cell named by the B2N element, copies layout and type data into a
        /// new B2ButtonEdit, evaluates visibility and the initial value, and registers the cell's
        /// formulas and bindings keyed by its key template.
        /// </summary>
        private B2ButtonEdit GetButtonEdit(XElement template, XElement templateB2N,
            string partId, B2ReportPart part, string numSheet)
        {
            var rowKey = templateB2N.HasAttribute("row_key") ? templateB2N.Attribute("row_key").Value : string.Empty;

            // Without row_key, the row key comes from cell_key: the first seven characters are
            // kept and five zeros appended, so "1234567890AB" becomes "123456700000".
            if (string.IsNullOrEmpty(rowKey))
            {
                rowKey = templateB2N.Attribute("cell_key").Value;
                rowKey = rowKey.Substring(0, 7) + "00000";
            }

            // First throws when no direct child row has the key, so every button must point at an
            // existing B2W row; extractRowOrNull, used by GetLabel, returns null instead.
            var e = template.Element("rows").Elements("row").First(c => c.Attribute("key") != null && c.Attribute("key").Value == rowKey);

            var cellKey = templateB2N.HasAttribute("cell_key_name") ? templateB2N.Attribute("cell_key_name").Value :string.Empty;

            // The caption cell is optional, but a cell_key_name naming no cell in the row makes
            // First throw.
            var label = string.IsNullOrEmpty(cellKey)
                    ? null
                    : e.Elements("cell").First(c => c.Attribute("key") != null && c.Attribute("key").Value == cellKey);

            var caption = "";

            // An explicit name attribute takes precedence over the text of the caption cell.
            if (templateB2N.Attribute("name") != null)
                caption = templateB2N.Attribute("name").Value;
            else
                caption = label != null ? label.Value : string.Empty;

            // A caption starting with "=" is treated as an expression and replaced by the result
            // of Bc.Express; Trim strips '=' from both ends.
            if (caption.StartsWith("="))
                caption = Bc.Express(caption.Trim('='));


            // cell_key is required here, since reading Value on a missing attribute throws
            // NullReferenceException.
            cellKey = templateB2N.Attribute("cell_key").Value;

            var element = e.Elements("cell").First(c => c.Attribute("key") != null && c.Attribute("key").Value == cellKey);

            // An empty numSheet becomes sheet -1 in the converted key. IsCalculate is true only
            // when the cell has an express attribute and either has no scheme, runs in test mode,
            // or Bc.Scheme returns true for the key. Widths are read as Int16 twips and converted
            // to pixels, so values outside the short range throw.
            var result = new B2ButtonEdit
            {
                Caption = caption,
                Id = Guid.NewGuid().ToString(),
                Key =
                    CellKey.ConvertCellNumber(element.Attribute("key").Value, null,
                        Convert.ToInt32(string.IsNullOrEmpty(numSheet) ? "-1" : numSheet), -1),
                CellType = element.Attribute("value_type") == null ? null : element.Attribute("value_type").Value,
                ReportId = ReportPar.ReportId,
                ReportPartId = partId,
                IsCalculate =
                    element.Attribute("express") != null &&
                    (element.Attribute("scheme") == null ||
                     (element.Attribute("scheme") != null &&
                      (ReportPar.IsTestMode ||
                       Bc.Scheme(element.Attribute("scheme").Value,
                           CellKey.ConvertCellNumber(element.Attribute("key").Value, null,
                               Convert.ToInt32(string.IsNullOrEmpty(numSheet) ? "-1" : numSheet), -1)))))
                ,
                Properties = new B2Properties(),
                DictProperties = new B2DictProperties(),
                EditorWidth = templateB2N.HasAttribute("EditorWidth") ? ((int)Convert.ToInt16(templateB2N.Attribute("EditorWidth").Value)).ConvertTwipsToPixels(MeasureDirection.Horizontal) : 0,
                Width =  templateB2N.HasAttribute("Width") ? ((int) Convert.ToInt16(templateB2N.Attribute("Width").Value)).ConvertTwipsToPixels(MeasureDirection.Horizontal) : 0,
                IsReadOnly = part.IsReadOnly,
            };

            // The visibility formula registered below uses this template; it is replaced later by
            // the first twelve characters of Key before the other formulas and bindings are
            // registered.
            result.KeyTemplate = CellKey.GetTemplate(result.Key);

            var strVisible = e.Attribute("visible") != null ? e.Attribute("visible").Value : null;

            // && binds tighter than ||, so the row is visible in test mode, when it has no visible
            // attribute, when Bc.Visible accepts its expression, or when VisibleAll is set.
            result.IsVisible = ReportPar.IsTestMode || e.Attribute("visible") == null
               || strVisible != null && Bc.Visible(strVisible, result.Key) || ReportPar.VisibleAll;

            // A height of "0" on the B2W template root hides the control whatever the row-level
            // result was.
            result.IsVisible = result.IsVisible && 
                (template.Attribute("height") == null || template.Attribute("height").Value != "0");

            if (templateB2N.HasAttribute("height"))
                result.Height = ((int) Convert.ToInt16(templateB2N.Attribute("height").Value))
                    .ConvertTwipsToPixels(MeasureDirection.Vertical);


            // Only visibility expressions longer than two characters are registered for
            // re-evaluation; shorter ones are evaluated once above.
            if (strVisible != null && strVisible.Length > 2)
                B2FormulaList.Instance.AddFormula(new B2Formula
                {
                    KeyTemplate = result.KeyTemplate,
                    Attribute = CalculateAttributeEnum.Visible,
                    ReportId = ReportPar.ReportId,
                    Formula = strVisible
                });

            if (element.Attribute("recalculate") != null)
                result.Properties.RecalculateCell = element.Attribute("recalculate").Value;



            // B2NWidth overrides Width and is used as a raw number without twip conversion.
            if (templateB2N.HasAttribute("B2NWidth"))
                result.Width = Convert.ToInt32(templateB2N.Attribute("B2NWidth").Value);

            // Missing grid position attributes default to row 0, column 0 and span 0.
            result.RowIndex = templateB2N.Attribute("row_index") == null
                ? 0
                : Convert.ToInt32(templateB2N.Attribute("row_index").Value);

            result.ColumnIndex = templateB2N.Attribute("column_index") == null
                ? 0
                : Convert.ToInt32(templateB2N.Attribute("column_index").Value);

            result.ColumnSpan = templateB2N.Attribute("column_span") == null
                ? 0
                : Convert.ToInt32(templateB2N.Attribute("column_span").Value);

            // Only the exact value "1" enables auto-size alignment.
            result.IsAutoSizeTextAlign = templateB2N.Attribute("auto_size_text_align") != null &&
                                         templateB2N.Attribute("auto_size_text_align").Value == "1";


            // Substring throws if Key is shorter than twelve characters; an empty or null Key
            // leaves the template null.
            result.KeyTemplate = !string.IsNullOrEmpty(result.Key) ? result.Key.Substring(0, 12) : null;


            if (B2LocalContext.ShowHint) result.Tooltip = "(" + result.KeyTemplate + ") - " + result.Key;


            // A copy_custom value on the row wins over one on the cell; it is parsed as Int16.
            if (e.Attribute("copy_custom") != null || element.Attribute("copy_custom") != null)
                Copy.AddCopyCustomItem(result.KeyTemplate,
                    new CopyCustomElement
                    {
                        Key = result.KeyTemplate,
                        TypeElement = CopyCustomElementEnum.ElCell,
                        Value =
                            Convert.ToInt16(e.Attribute("copy_custom") != null
                                ? e.Attribute("copy_custom").Value
                                : element.Attribute("copy_custom").Value)
                    });



            // Словарные свойства
            if (element.Attribute("dict_key") != null)
            {
                // A dictionary-backed cell takes its key, optional filter and preview from the
                // cell, and the dictionary is registered together with the B2W template and report
                // id.
                result.DictProperties.DictionaryKey = element.Attribute("dict_key").Value;
                result.DictProperties.DictFilter = element.Attribute("dict_filter") != null
                    ? element.Attribute("dict_filter").Value
                    : null;
                result.DictProperties.DictionaryPreview = element.Attribute("dict_preview") != null
                    ? element.Attribute("dict_preview").Value
                    : null;
                B2DictionaryContainer.Instance.Register(result.DictProperties.DictionaryKey, B2W, ReportPar.ReportId,
                    result.DictProperties.DictionaryPreview);

                // dict_set is copied only when present, so DictionarySet stays at its default
                // otherwise.
                if (element.Attribute("dict_set") != null)
                    result.DictProperties.DictionarySet = element.Attribute("dict_set").Value;

                // Dictionary input is allowed only for dict_input "1"; when absent the value can
                // only be chosen from the dictionary.
                if (element.Attribute("dict_input") != null)
                    result.DictProperties.DictionaryInput = element.Attribute("dict_input").Value == "1";
                else
                    result.DictProperties.DictionaryInput = false; // read-only
            }
            else
            // Свойства поля
            {
                // Cells without a dictionary always accept typed input.
                result.DictProperties.DictionaryInput = true;
            }


            // Свойства ячейки
            {
                // Types not matched by the switch below keep this default editor type.
                var edit = default(CellEditorTypeEnum);
                var type = element.Attribute("value_type") == null ? null : element.Attribute("value_type").Value;

                var parValue = "";

                // Types of one or two characters, such as "N" or "SP", go straight to the switch;
                // longer ones are parsed as a function call or resolved through Bc.GetCellType.
                if (!string.IsNullOrWhiteSpace(type) && type.Length > 2)
                {
                    // Splitting on both parentheses turns "X(5)" into "X", "5" and an empty
                    // string, so the parameter joins to "5"; a string without the closing
                    // parenthesis gives two parts and the second is used as is.
                    if (type.Contains("("))
                    {
                        var types = type.Split('(', ')');
                        // When the part before the parenthesis names a known base function
                        // (matched in upper case), the whole string is kept as TypeFormula and
                        // Bc.GetCellType computes the actual type for this key.
                        if (B2BaseFunctionList.ListOfFunctions.ContainsKey(types[0].ToUpper()))
                        {
                            result.Properties.TypeFormula = type;
                            type = Bc.GetCellType(type, result.Key);
                        }
                        else
                        {
                            type = types[0];
                            parValue = types.Length == 2
                                ? types[1]
                                : string.Join("", types.ToList().GetRange(1, types.Length - 1));
                        }
                    }
                    else
                    {
                        // A long type without parentheses is likewise kept as a formula and
                        // resolved for this key.
                        result.Properties.TypeFormula = type;
                        type = Bc.GetCellType(type, result.Key);
                    }
                }


                result.Parameter = parValue;

                // Matching is case-insensitive and null is treated as an empty type. K and C get
                // the dictionary colour, the S types the dialog colour; the F types only select a
                // string editor.
                switch ((type ?? "").ToUpper())
                {
                    case "K":
                    case "C":
                        edit = CellEditorTypeEnum.String;
                        result.BColor = B2Color.Dictionary;
                        break;

                    case "D":
                        edit = CellEditorTypeEnum.DateTime;
                        break;

                    case "N":
                        edit = CellEditorTypeEnum.MaskedEditText;
                        break;

                    case "SA":
                    case "SL":
                    case "SP":
                    case "SF":
                        edit = CellEditorTypeEnum.String;
                        result.BColor = B2Color.Dialog;
                        break;

                    case "F*":
                    case "F":
                    case "F#":
                    case "FR":
                        edit = CellEditorTypeEnum.String;
                        break;
                }

                result.Properties.EditorTypeEnum = edit;


                // Unlike the switch, this comparison is case-sensitive, so only an upper-case "SP"
                // picks up pattern_key.
                if (type == "SP" && element.Attribute("pattern_key") != null)
                    result.KeyPattern = element.Attribute("pattern_key").Value;


                // The format mask comes from the cell first, then the report part, then the B2W
                // template root.
                if (element.Attribute("format") != null)
                    result.Properties.FormatMask = element.Attribute("format").Value;
                else if (!string.IsNullOrWhiteSpace(part.FormatMask))
                    result.Properties.FormatMask = part.FormatMask;
                else
                if (B2W.Attribute("format") != null)
                    result.Properties.FormatMask = B2W.Attribute("format").Value;



                var align = template.Attribute("align") == null ? null : template.Attribute("align").Value;

                result.Properties.Alignment = GetAlignment(type, align);


                // The value formula is registered only for a non-blank express attribute.
                if (element.Attribute("express") != null && !string.IsNullOrWhiteSpace(element.Attribute("express").Value))
                    B2FormulaList.Instance.AddFormula(new B2Formula
                    {
                        KeyTemplate = result.KeyTemplate,
                        Attribute = CalculateAttributeEnum.Value,
                        ReportId = ReportPar.ReportId,
                        Formula = element.Attribute("express").Value
                    });

                // IsValidate mirrors whether a validate formula was registered for this key
                // template.
                if (element.Attribute("validate") != null)
                {
                    B2FormulaList.Instance.AddFormula(new B2Formula
                    {
                        KeyTemplate = result.KeyTemplate,
                        Attribute = CalculateAttributeEnum.Validate,
                        ReportId = ReportPar.ReportId,
                        Formula = element.Attribute("validate").Value
                    });
                    result.IsValidate = true;
                }
                else
                    result.IsValidate = false;


                if (element.Attribute("scheme") != null)
                    B2FormulaList.Instance.AddFormula(new B2Formula
                    {
                        KeyTemplate = result.KeyTemplate,
                        Attribute = CalculateAttributeEnum.Scheme,
                        ReportId = ReportPar.ReportId,
                        Formula = element.Attribute("scheme").Value
                    });


                // back_color is read as a Win32 colour integer and overrides any colour chosen
                // from the cell type.
                if (element.Attribute("back_color") != null)
                {
                    result.BColor =
                        ColorTranslator.FromWin32(Convert.ToInt32(element.Attribute("back_color").Value));
                }
                
                if (element.Attribute("font") != null)
                    result.Properties.FontStyle = FontUtils.GetListStyles(element.Attribute("font").Value);

                // The caption inherits the font and background of the caption cell; a font_style
                // on the B2N element then overrides that font.
                if (label != null && label.Attribute("font") != null)
                    result.CaptionFontStyle = FontUtils.GetListStyles(label.Attribute("font").Value);
                if (label != null && label.Attribute("back_color") != null)
                    result.CaptionBColor = ColorTranslator.FromWin32(Convert.ToInt32(label.Attribute("back_color").Value));

                if (templateB2N.Attribute("font_style") != null)
                    result.CaptionFontStyle = FontUtils.GetListStyles(templateB2N.Attribute("font_style").Value);


                // The initial value comes from generated test data, from the key template itself
                // in keys-only mode, or from the stored value for an existing report; new reports
                // leave Value unset.
                if (ReportPar.IsTested)
                    result.Value = StandartReport.TestData.GenerateValue(ReportPar.ReportId, null,
                        result);
                else if (ReportPar.OnlyKeys)
                    result.Value = result.KeyTemplate;
                else if (!ReportPar.IsNew)
                {
                    var value = Bk.GetValue(result.Key);
                    // Value and OldValue start equal, and an empty stored value leaves both unset.
                    if (!string.IsNullOrEmpty(value))
                    {
                        result.Value = value;
                        result.OldValue = value;
                    }
                }

                // A key template of twelve zeros is not registered in the binding or cell-info
                // containers.
                if (result.KeyTemplate != "000000000000")
                {
                    // Row and sheet numbers are parsed from the full key with Convert.ToInt32,
                    // which throws if those key parts are not numeric.
                    B2KeyBindingContainer.GetContainer(ReportPar.ReportId).Register(new B2KeyBinding
                    {
                        Key = result.Key,
                        KeyTemplate = result.KeyTemplate,
                        Type = ControlTypeEnum.Cell,
                        RowNumber =
                            Convert.ToInt32(
                                CellKey.GetRow_N(result.Key)),
                        SheetNumber =
                            Convert.ToInt32(CellKey.GetSheet_N(result.Key)),
                        Value = result.Value,
                        OldValue = result.OldValue,
                        CellType = type,
                        FormatMask = result.Properties.FormatMask,
                        TemplateValue = result.Properties.TemplateValue,
                        IsCalculated = result.IsCalculate
                    });

                    B2CellInfoList.Instance.RegisterCell(ReportPar.ReportId,
                        new B2CellInfo
                        {
                            KeyCell = result.KeyTemplate,
                            ReportId = ReportPar.ReportId,
                            TypeCell = result.CellType,
                            DictKey = result.DictProperties != null ? result.DictProperties.DictionaryKey : null,
                            DictSet = result.DictProperties != null ? result.DictProperties.DictionarySet : null,
                            Recalculate = result.Properties != null ? result.Properties.RecalculateCell : null,
                            FormatMask = result.Properties.FormatMask,
                            ReadOnly = result.IsReadOnly
                        });
                }

                return result;
            }
        }

        /// <summary>
        /// Builds a caption control from the B2N element, falling back to the B2W cell named by
        /// cell_key for text, colour, font, alignment and hint. ns and keyTemplate form the key
        /// against which visibility is evaluated.
        /// </summary>
        private B2Label GetLabel(XElement b2wTemplate, XElement templateB2N, string partId, int ns, string keyTemplate)
        {
            XElement b2wCell = null;
            XElement b2wRow = null;



            // The row key is derived as in GetButtonEdit, but missing rows or cells yield null
            // here rather than an exception.
            if (templateB2N.HasAttribute("cell_key"))
            {
                var cellKey = templateB2N.Attribute("cell_key").Value;
                var rowKey = cellKey.Substring(0, 7).PadRight(12, '0');

                b2wRow = extractRowOrNull(b2wTemplate, rowKey);
                b2wCell = b2wRow == null ? null :  extractCellOrNull(cellKey, b2wRow);
            }

            // Non-blank text inside the B2N element wins over the text of the B2W cell.
            var caption = !string.IsNullOrWhiteSpace(templateB2N.Value)
                ? templateB2N.Value
                : b2wCell != null ? b2wCell.Value : string.Empty;


            var result = new B2Label
            {
                Caption = caption,
                ReportId = ReportPar.ReportId,
                ReportPartId = partId,
                Id = Guid.NewGuid().ToString(),
                Alignment = CellAlignmentEnum.Left,
                ShowBorder = false,
                ShowIcon = false,
                FontStyle = FontStyle.Regular
            };


            // The cell colour applies first; BColor, and otherwise the named colour B2NColor, on
            // the B2N element replace it.
            if (b2wCell != null && b2wCell.HasAttribute("back_color"))
            {
                result.BColor = ColorTranslator.FromWin32(Convert.ToInt32(b2wCell.Attribute("back_color").Value));
            }


            if (templateB2N.Attribute("FColor") != null)
                result.FColor = ColorTranslator.FromWin32(Convert.ToInt32(templateB2N.Attribute("FColor").Value));

            if (templateB2N.Attribute("BColor") != null)
                result.BColor = ColorTranslator.FromWin32(Convert.ToInt32(templateB2N.Attribute("BColor").Value));
            else if (templateB2N.Attribute("B2NColor") != null)
                result.BColor = Color.FromName(templateB2N.Attribute("B2NColor").Value);




            // A font size of 0 is stored when the B2N element gives none.
            if (templateB2N.Attribute("font_size") != null)
                result.FontSize = Convert.ToInt32(templateB2N.Attribute("font_size").Value);
            else
                result.FontSize = 0;

            if (templateB2N.Attribute("space") != null)
            {
                result.Space = Convert.ToInt32(templateB2N.Attribute("space").Value);

                // space indents the caption by that many spaces, so "Total" with space 3 becomes "
                // Total".
                result.Caption = result.Caption.PadLeft(result.Caption.Length + result.Space);
            }


            result.ShowBorder = templateB2N.HasAttribute("show_border") && templateB2N.Attribute("show_border").Value == "1";
            result.ShowIcon = templateB2N.HasAttribute("show_icon") && templateB2N.Attribute("show_icon").Value == "1";


            // font_style on the B2N element wins over the font of the B2W cell.
            if (templateB2N.Attribute("font_style") != null)
                result.FontStyle = GetStyle(templateB2N.Attribute("font_style").Value);
            else if (b2wCell != null && b2wCell.HasAttribute("font"))
                result.FontStyle = GetStyle(b2wCell.Attribute("font").Value);


            // Alignment comes from the B2N element, then the B2W cell, then "0"; "0" keeps Left,
            // "1" gives Center, "2" gives Right, and any other value Left.
            var templateAlign = templateB2N.HasAttribute("align")
                    ? templateB2N.Attribute("align").Value
                    : (b2wCell != null && b2wCell.HasAttribute("align") ? b2wCell.Attribute("align").Value : "0");

            if ("0" != templateAlign)
            {
                switch (templateAlign)
                {
                    case "0":
                        result.Alignment = CellAlignmentEnum.Left;
                        break;
                    case "1":
                        result.Alignment = CellAlignmentEnum.Center;
                        break;
                    case "2":
                        result.Alignment = CellAlignmentEnum.Right;
                        break;
                    default:
                        result.Alignment = CellAlignmentEnum.Left;
                        break;
                }
            }


            if (b2wCell != null && b2wCell.HasAttribute("hint"))
            {
                result.Hint = GetHintFromB2W(b2wCell);
            }

            // A hint on the B2N element replaces one taken from the B2W cell.
            if (templateB2N.HasAttribute("hint"))
            {
                result.Hint = GetHintFromB2N(templateB2N);
            }



            // The element's own visible expression wins over the row's; with neither, the label is
            // always visible.
            var visible = templateB2N.Attribute("visible") != null
                ? templateB2N.Attribute("visible").Value
                : b2wRow != null && b2wRow.HasAttribute("visible") ? b2wRow.Attribute("visible").Value : null;

            if (visible != null)
            {
                result.IsVisible = ReportPar.IsTestMode
                   || Bc.Visible(visible, CellKey.ConvertCellNumber(keyTemplate, null, ns, -1));

                // Label visibility formulas are registered under the label's generated Id instead
                // of a cell key template, so they apply to this one control.
                if (visible.Length > 2)
                    B2FormulaList.Instance.AddFormula(new B2Formula
                    {
                        KeyTemplate = result.Id,
                        Attribute = CalculateAttributeEnum.VisibleLabel,
                        ReportId = ReportPar.ReportId,
                        Formula = visible
                    });
            }
            else
            {
                result.IsVisible = true;
            }


            // width is read as Int16 twips and converted to horizontal pixels; a missing width
            // gives 0.
            result.Width = templateB2N.Attribute("width") == null ? 0 : ((int) Convert.ToInt16(templateB2N.Attribute("width").Value))
                           .ConvertTwipsToPixels(MeasureDirection.Horizontal);

            return result;
        }

        /// <summary>
        /// Elements without row_key are always visible. Otherwise the element's visible expression,
        /// or else the B2W row's, is evaluated; an empty expression counts as visible. Unlike
        /// GetButtonEdit, numSheet is passed straight to Convert.ToInt32 with no -1 mapping for an
        /// empty string.
        /// </summary>
        private bool isB2NVisible(XElement b2wTemplate, XElement b2nElement, string numSheet)
        {
            var rowKey = b2nElement.HasAttribute("row_key") ? b2nElement.Attribute("row_key").Value : string.Empty;

            if (!string.IsNullOrEmpty(rowKey))
            {
                var visible = b2nElement.HasAttribute("visible")
                    ? b2nElement.Attribute("visible").Value
                    : (extractB2wRowVisible(b2wTemplate, rowKey));

                return (string.IsNullOrEmpty(visible)) ||
                       Bc.Visible(visible, CellKey.ConvertCellNumber(rowKey, null, Convert.ToInt32(numSheet), -1));
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string when the row or its visible attribute is missing, which
        /// isB2NVisible treats as visible.
        /// </summary>
        private string extractB2wRowVisible(XElement b2wTemplate, string rowKey)
        {
            var result = string.Empty;
            var b2wRow = extractRowOrNull(b2wTemplate, rowKey);
            if (b2wRow != null && b2wRow.HasAttribute("visible"))
            {
                result = b2wRow.Attribute("visible").Value;
            }
            return result;
        }

        /// <summary>
        /// Rows are searched at any depth below "rows", and the first match wins when keys repeat.
        /// A missing "rows" element or any exception in the search gives null.
        /// </summary>
        private XElement extractRowOrNull(XElement b2wTemplate, string rowKey)
        {
            XElement b2wRow = null;
            try
            {
                var rows = b2wTemplate.Element("rows");
                
                b2wRow = rows == null 
                    ? null 
                    : rows.Descendants("row").FirstOrDefault(r => r.HasAttribute("key") && rowKey == r.Attribute("key").Value);
            }
            catch
            {
                b2wRow = null;
            }
            return b2wRow;
        }

        /// <summary>
        /// A null row throws inside the try and is turned into null, so callers need not check the
        /// row first.
        /// </summary>
        private XElement extractCellOrNull(string cellKey, XElement b2wRow)
        {
            XElement b2wCell = null;
            try
            {
                b2wCell = b2wRow.Descendants("cell").FirstOrDefault(c => c.HasAttribute("key") && cellKey == c.Attribute("key").Value);
            }
            catch
            {
                b2wCell = null;
            }
            return b2wCell;
        }

        /// <summary>
        /// Derives the row key from the first seven characters of the cell key, as GetLabel does; a
        /// key shorter than seven characters throws here, since the Substring is outside any try.
        /// </summary>
        private XElement extractB2WCellOrNull(XElement b2wTemplate, string cellKey)
        {
            var row = cellKey.Substring(0, 7).PadRight(12, '0');
            var b2wRow = extractRowOrNull(b2wTemplate, row);
            return b2wRow == null ? null : extractCellOrNull(cellKey, b2wRow);
        }

    }
}
