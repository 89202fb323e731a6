/*
 * Turns XML report templates into the grid rows and cells of a standard report, with a type,
 * editor, read-only state, colour, alignment, format and current value for each cell. GetGridRow
 * walks the band_column entries of a grid description and finds the matching cell template for
 * each column. It hands that template to GetGridRowCell and collects the results into a B2Row.
 * GetGridRowCell also fills shared registries: formulas for Enabled, Value, Scheme, Validate and
 * Color go to B2FormulaList, and dictionaries, custom copies, key bindings and cell info are
 * registered too. Values are read from B2W, ReportPar, Bc, Bk and Cc, which the class keeps
 * elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Calculate.PreviosCopy;
using DrasaVex.Client.Main.Controller.StandartReport;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DataGridSource;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Parsing.Others;
using DrasaVex.Core.Utils;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Util;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Main.Controller.StandardReport
{
    public partial class B2StandardReport : Module.Interface.IB2StandardReport
    {
        /// <summary>
        /// Builds one row from a row element. It returns null when the row has no non-empty
        /// link_key, so callers must handle a missing row. SheetNumber and Height go through
        /// Convert.ToInt16, so a non-numeric numSheet or height attribute throws.
        /// </summary>
        private B2Row GetGridRow(XElement rowXml, XElement b2W, XElement b2NGridXml, List<B2GridColumn> cols,
            B2ReportPart part,
            string numSheet = null, string numRow = null, int excludeCell = -1, bool enabled=true)
        {
            // The link_key becomes the row template key and is also the gate for building the row
            // at all.
            var patternType = string.Empty;
            if (rowXml.Attribute("link_key") != null)
            {
                patternType = rowXml.Attribute("link_key").Value;
            }

            if (string.IsNullOrEmpty(patternType))
            {
                return null;
            }

            // A row is visible in test mode, when it has no visible attribute, when Bc.Visible
            // accepts that attribute, or when ReportPar.VisibleAll is set. Height is read from
            // b2W, not from the row element.
            var row = new B2Row()
            {
                Columns = new List<B2Cell>(),
                RowTemplate = !string.IsNullOrEmpty(patternType) ? patternType : null,
                IsVisible = ReportPar.IsTestMode || (rowXml.Attribute("visible") == null ||
                            (rowXml.Attribute("visible") != null &&
                             Bc.Visible(rowXml.Attribute("visible").Value)) || ReportPar.VisibleAll),
                SheetNumber = !string.IsNullOrEmpty(numSheet) ? Convert.ToInt16(numSheet) : 0,
                Height = b2W.Attribute("height") != null ? Convert.ToInt16(b2W.Attribute("height").Value) : (short?)null,
                PatternRow = rowXml.Attribute("pattern") != null ? rowXml.Attribute("pattern").Value : null,
            };
            // currentCell indexes cols and only advances when a cell is actually built, so cols is
            // consumed in order while band columns are scanned by position.
            var currentCell = 0;
            var bNGridCollector = b2NGridXml.Element("band_columns");
            if (bNGridCollector != null)
            {
                var nConnectors = bNGridCollector.Elements("band_column").ToList();

                for (int i = 0; i < nConnectors.Count(); i++)
                {
                    // The band column at position excludeCell is skipped; the default of -1
                    // matches no position.
                    if (excludeCell != i)
                    {
                        // A band column is used only when its position equals NumberColumns of the
                        // next unused column. For example, if cols has NumberColumns 0, 2 and 5,
                        // then only positions 0, 2 and 5 produce cells.
                        if (cols[currentCell].NumberColumns == i)
                        {
                            var bindingKey = nConnectors[i].Attribute("link_key");
                            if (bindingKey != null)
                            {
                                var value = bindingKey.Value;
                                // The leading // makes the XPath search the whole document that
                                // b2W belongs to, not only b2W's children, and the first cell with
                                // that key is taken. A link_key with no matching cell adds nothing
                                // and does not advance currentCell.
                                var template = b2W.XPathSelectElement(string.Format("//cell[@key='{0}']", value));
                                if (template != null)
                                {
                                    row.Columns.Add(GetGridRowCell(template, cols[currentCell],part, numSheet, numRow,enabled));

                                    currentCell++;
                                    // The loop stops as soon as currentCell reaches cols.Count -
                                    // 1.
                                    if (currentCell == cols.Count - 1)
                                        break;
                                }
                            }
                        }
                    }
                }
            }

             
            // Добавление пользовательской копии
            if (rowXml.Attribute("copy_custom") != null)
            {
                // The copy_custom value is registered under the row template key. It must parse as
                // a 16-bit integer or Convert.ToInt16 throws.
                Copy.AddCopyCustomItem(row.RowTemplate,
                    new CopyCustomElement(){Key = row.RowTemplate, TypeElement = CopyCustomElementEnum.ElRow, Value= Convert.ToInt16(rowXml.Attribute("copy_custom").Value)});
            }

            return row;
        }

        /// <summary>
        /// Picks a display colour. A colour outside the four standard ones (Ordinar, Calculated,
        /// Dynamic, Readonly) is returned unchanged. Otherwise the checks run in order: read-only,
        /// then calculated, then dynamic, then cell type, with later ones reached only when earlier
        /// ones fail.
        /// </summary>
        public static Color SetColor(string cellType, bool isReadonly, bool isCalc, Color bColor, bool isDynamic = false)
        {
            if (bColor != B2Color.Ordinar && bColor != B2Color.Calculated && bColor != B2Color.Dynamic &&
                bColor != B2Color.Readonly)
                return bColor;

            if (isReadonly)
                return B2Color.Readonly;

            if (isCalc)
                return B2Color.Calculated;
            
            if (isDynamic)
            {
                return B2Color.Dynamic;
            }


            // Dictionary types K and C and dialog types SA, SL, SP and SF get their own colour.
            // Any other type keeps the colour passed in.
            switch (cellType)
            {
                case "K":
                case "C":
                    return B2Color.Dictionary;


                case "SA":
                case "SL":
                case "SP":
                case "SF":
                    return B2Color.Dialog;
            }


            return bColor;
        }

        /// <summary>
        /// Builds one cell from its template and registers its formulas, dictionary, copy settings,
        /// key binding and cell info as side effects. It starts read-only with string type and the
        /// Ordinar colour, and template attributes then relax or override these.
        /// </summary>
        private B2Cell GetGridRowCell(XElement template, B2GridColumn col,
            B2ReportPart part,
            string numSheet = null, string numRow = null, bool enabled=true)
        {
            var props = new B2Properties();

            var isReadOnly = true;
            var isReadOnlyParent = false;
            var dictProps = new B2DictProperties();

            var typeEdit = CellEditorTypeEnum.None;
            var type = CellTypeEnum.String;
            var color = B2Color.Ordinar;
            var isBind = false;

            // value_type may be a plain code such as N, a code with a parameter such as T(50), or
            // an expression that Bc.GetCellType resolves to a code.
            var templType = template.Attribute("value_type") == null ? null : template.Attribute("value_type").Value;

            var formula = template.Attribute("express") != null &&
                          !string.IsNullOrWhiteSpace(template.Attribute("express").Value)
                ? template.Attribute("express").Value
                : null;

            // b2n_key is preferred over key. Empty numSheet or numRow are passed as -1. When
            // neither attribute exists the key is null, and the cell is then never bound or loaded
            // from Bk.
            var key = template.Attribute("b2n_key") != null ? CellKey.ConvertCellNumber(template.Attribute("b2n_key").Value, null,
                Convert.ToInt32(string.IsNullOrEmpty(numSheet) ? "-1" : numSheet),Convert.ToInt32(string.IsNullOrEmpty(numRow)?"-1":numRow)) : (template.Attribute("key") != null ? CellKey.ConvertCellNumber(template.Attribute("key").Value, null,
                Convert.ToInt32(string.IsNullOrEmpty(numSheet) ? "-1" : numSheet),
                Convert.ToInt32(string.IsNullOrEmpty(numRow) ? "-1" : numRow)) : null);
            // The template key is the first CellKey.KeyLengthOld characters of the full key, so a
            // non-empty key shorter than that makes Substring throw.
            var keyTemplate = !string.IsNullOrEmpty(key) ? key.Substring(0, CellKey.KeyLengthOld) : null;

            var par = "";

            // Only value_type strings longer than two characters are parsed. Short codes such as
            // N, SA or F# go straight to the type checks below.
            if (!string.IsNullOrWhiteSpace(templType) && templType.Length > 2)
            {
                if (templType.Contains("("))
                {
                    // Splitting on both brackets turns T(50) into T, 50 and an empty string. That
                    // gives three parts, so par becomes 50 from the join below. A two-part result
                    // happens only without a closing bracket, as with T(50.
                    var templTypes = templType.Split(new[]
                    {
                        '(', ')',

                    });

                    // When the text before the bracket names a known base function, the whole
                    // string is treated as a formula and stored in TypeFormula, and the real cell
                    // type comes from evaluating it.
                    if (B2BaseFunctionList.ListOfFunctions.ContainsKey(templTypes[0].ToUpper()))
                    {
                        props.TypeFormula = templType;
                        templType = Bc.GetCellType(templType, key);
                    }
                    else
                    {
                        templType = templTypes[0];
                        if (templTypes.Length == 2)
                        {
                            par = templTypes[1];
                        }
                        else
                        {
                            par = string.Join("", templTypes.ToList().GetRange(1, templTypes.Length - 1));
                        }

                    }
                }
                else
                {
                    // A long value_type without brackets is also treated as a formula evaluated
                    // into a type code.
                    props.TypeFormula = templType;
                    templType = Bc.GetCellType(templType, key);
                }
            }


            // Any type starting with T is a text cell. A type starting with TX (case ignored) also
            // sets IsX. The type is then normalised to T for alignment, CellType and binding.
            if (!string.IsNullOrWhiteSpace(templType) && templType.StartsWith("T"))
            {
                type = CellTypeEnum.String;
                typeEdit = CellEditorTypeEnum.String;
                if (templType.ToUpper().StartsWith("TX")) props.IsX = true;


                string parValue = par;

                int aValueCount = 1;
                if (template.Attribute("value_keys") != null)
                {
                    // Each extra value key widens the default length. If the extracted value_keys
                    // list splits into two parts on semicolons, aValueCount is 3 and the default
                    // MaxLength is 750.
                    aValueCount = Convert.ToInt32(B2BaseFunctions.ExtractList(template.Attribute("value_keys").Value).Split(new[] { ';' }).Count() + 1);
                }

                if (string.IsNullOrWhiteSpace(parValue))
                {
                    props.MaxLength = 250 * aValueCount;
                }
                else
                {
                    // An explicit parameter is evaluated into a length. A result of 0 falls back
                    // to the same default as having no parameter.
                    props.MaxLength = Bc.GetMaxLength(parValue, key);

                    if (props.MaxLength == 0)
                    {
                        props.MaxLength = 250 * aValueCount;
                    }
                }

                templType = "T";
               
            }
            else if (!string.IsNullOrWhiteSpace(templType) && templType == "S")
            {
                // An S cell uses a spin editor, and its MaxLength is set only when a parameter was
                // given.
                type = CellTypeEnum.String;
                typeEdit = CellEditorTypeEnum.Spin;
                string parValue = par;

                if (!string.IsNullOrWhiteSpace(parValue))
                {
                    props.MaxLength = Bc.GetMaxLength(parValue, key);
                }
                templType = "S";

            }
            else
            {
                // Codes are compared in upper case; a null type is treated as empty and falls to
                // default. The default branch marks the cell with the Readonly colour, which is
                // turned back to Ordinar below if the cell turns out editable.
                switch ((templType ?? "").ToUpper())
                {
                    case "K":
                    case "C":
                        type = CellTypeEnum.String;
                        typeEdit = CellEditorTypeEnum.String;
                        color = B2Color.Dictionary;
                        break;
                    case "S":
                        type = CellTypeEnum.String;
                        break;
                    case "D":
                        type = CellTypeEnum.Date;
                        typeEdit = CellEditorTypeEnum.DateTime;
                        break;
                    case "M":
                        type = CellTypeEnum.MoneyWithFraction;
                        break;
                    case "N":
                        type = CellTypeEnum.Double;
                        typeEdit = CellEditorTypeEnum.Numeric;
                        break;
                    case "SA":
                    case "SL":
                    case "SP":
                    case "T":
                    case "SF":
                        typeEdit = CellEditorTypeEnum.String;
                        type = CellTypeEnum.String;
                        color = B2Color.Dialog;
                        break;
                    case "F*":
                    case "F#":
                    case "F":
                    case "FR":
                        type = CellTypeEnum.String;
                        typeEdit = CellEditorTypeEnum.String;
                        break;
                    default:
                        type = CellTypeEnum.String;
                        color = B2Color.Readonly;
                        break;



                }
            }

            // A disabled parent row forces the cell read-only and also records that the lock came
            // from the parent, which feeds ReadOnly in the cell info.
            if (!enabled)
            {
                isReadOnly = true;
                isReadOnlyParent = true;
            }
            else if (template.Attribute("enable") == null)
            {
                // Without an enable attribute the cell stays read-only.
                isReadOnly = true;
            }
            else
            {
                var enter = template.Attribute("enable").Value;
                if (string.IsNullOrWhiteSpace(enter))
                {
                    isReadOnly = true;
                }
                else if (enter.Length <= 2)
                {
                    // A short enable value is a flag: only 0 keeps the cell read-only, so 1 or any
                    // other one- or two-character value makes it editable.
                    isReadOnly = enter == "0";
                }
                else
                {
                    // A longer enable value is an expression. It is evaluated once now and also
                    // registered as an Enabled formula for later recalculation, and the cell is
                    // marked bound so it gets a key binding.
                    isReadOnly = !Bc.GetEnabledEdit(enter, key);
                    isBind = true;

                    //регистрируем выражение для рассчета после всех
                   B2FormulaList.Instance.AddFormula(new B2Formula() {KeyTemplate = keyTemplate , Attribute = CalculateAttributeEnum.Enabled, ReportId = ReportPar.ReportId,Formula=enter});
                }
            }

            if (template.Attribute("triad_off") != null)
            {
                props.TriadOff = template.Attribute("triad_off").Value == "1";
            }
            // space is the number of leading spaces added to displayed values; it must parse as a
            // 16-bit integer.
            props.Space = template.Attribute("space") != null ? Convert.ToInt16(template.Attribute("space").Value) : 0;
            props.ColKey = col.ColKey;

            SetCellHintProperty(template, props); // устанавливаем свойство подсказки для ячейки

            // The enable decision overrides the type colour. For example, an unknown type with
            // enable 1 leaves the default branch's Readonly colour and becomes Ordinar.
            if (isReadOnly)
                color = B2Color.Readonly;
            else if (color == B2Color.Readonly)
                color = B2Color.Ordinar;
            props.EditorTypeEnum = typeEdit;
            props.Type = type;


            var align = template.Attribute("align") == null ? null : template.Attribute("align").Value;
            // Alignment uses the normalised type, so T(50) aligns as T.
            props.Alignment = GetAlignment(templType, align);

            var value = template.Value;
            if (!string.IsNullOrWhiteSpace(value))
            {
                value = value.Trim();
            }

            // A literal value starting with = is evaluated. Trim removes = from both ends before
            // Bc.Express runs, and the evaluated text becomes both the value and TemplateValue.
            if (!string.IsNullOrWhiteSpace(value) && value.StartsWith("="))
            {
                value = Bc.Express(value.Trim(new[] { '=' }), null, null);
            }
            props.TemplateValue = value;

            var cell = new B2Cell()
            {
                Name = col.FieldName,
                Value = value,
                OldValue = value,
                Key = key,
                KeyTemplate = keyTemplate,
                Properties = props,
                DictProperties = dictProps,
                CellType = templType,
                BColor = color,
                IsBind = isBind,

                IsReadOnly = isReadOnly,
                IsReadOnlyParent = isReadOnlyParent,
                Parameter = par,
                PatternData = template.Attribute("pattern_data") == null ? null : template.Attribute("pattern_data").Value

                

            };

            if (template.Attribute("recalculate") != null)
            {
                cell.Properties.RecalculateCell = template.Attribute("recalculate").Value;
            }

            // Добавление пользовательской копии
            if (template.Attribute("copy_custom") != null)
            {
                Copy.AddCopyCustomItem(cell.KeyTemplate,
                    new CopyCustomElement() { Key = cell.KeyTemplate, TypeElement = CopyCustomElementEnum.ElCell, Value = Convert.ToInt16(template.Attribute("copy_custom").Value) });
            }


            // определяем расчитываемая, если да - регистрируем
            if (!string.IsNullOrEmpty(formula))
            {
                // A formula cell counts as calculated when it has no scheme, when in test mode, or
                // when Bc.Scheme accepts the scheme for this key. Only editable calculated cells
                // switch to the Calculated colour.
                if (template.Attribute("scheme") == null || (template.Attribute("scheme") != null && (ReportPar.IsTestMode || Bc.Scheme(template.Attribute("scheme").Value, cell.Key))))
                {
                    if (!cell.IsReadOnly)
                    {
                        cell.BColor = B2Color.Calculated;
                    }
                    cell.IsCalculate = true;
                }
                else
                {
                    cell.IsCalculate = false;
                }
            }
            else
            {
                cell.IsCalculate = false;
            }
            
            // регистрируем выражение для рассчета после всех
            if (!string.IsNullOrEmpty(formula))
            {
                // The Value formula is registered even when the scheme currently rejects it. The
                // scheme is registered too, so both can be evaluated again later.
                B2FormulaList.Instance.AddFormula(new B2Formula() { KeyTemplate = cell.KeyTemplate, Attribute = CalculateAttributeEnum.Value, ReportId = ReportPar.ReportId, Formula = formula });

                if (template.Attribute("scheme") != null)
                {
                    B2FormulaList.Instance.AddFormula(new B2Formula() { KeyTemplate = cell.KeyTemplate, Attribute = CalculateAttributeEnum.Scheme, ReportId = ReportPar.ReportId, Formula = template.Attribute("scheme").Value });
                }
            }

            // корректируем отображаемое значение по отступам
            if (!string.IsNullOrEmpty(value) && props.Space > 0)
            {
                // Padding changes only the displayed value. For example, value 12 with space 3
                // becomes three spaces followed by 12, while OldValue stays 12 at this point.
                cell.Value = value.PadLeft(value.Length + props.Space);
            }
            // определяем словарь и регистрируем его для привязки
            if ((template.Attribute("dict_key") != null && template.Attribute("dict_key").Value != "null") ||
                (!string.IsNullOrWhiteSpace(col.DictKey) && (cell.CellType == "K" || cell.CellType == "C")))
            {
                // The cell's own dict_key wins over the column's DictKey.
                cell.DictProperties.DictionaryKey = template.Attribute("dict_key") != null ? template.Attribute("dict_key").Value : col.DictKey;
                var doc = B2W.Element("dictionaries");
                if (template.Attribute("dict_preview") != null)
                {
                    cell.DictProperties.DictionaryPreview = template.Attribute("dict_preview").Value;
                }

                if (template.Attribute("dict_filter") != null)
                {
                    cell.DictProperties.DictFilter = template.Attribute("dict_filter").Value;
                }

                // The dictionary is registered for this report together with the B2W document and
                // the preview setting, which must be read first.
                B2DictionaryContainer.Instance.Register(cell.DictProperties.DictionaryKey, B2W, ReportPar.ReportId, cell.DictProperties.DictionaryPreview);

                if (template.Attribute("dict_input") != null)
                {
                    cell.DictProperties.DictionaryInput = template.Attribute("dict_input").Value == "1";
                }
                else
                {
                    cell.DictProperties.DictionaryInput = false;
                }

                // A dictionary cell is always edited as a string. It keeps the Calculated colour
                // if it is calculated, and any type other than K or C is rewritten to K.
                cell.Properties.EditorTypeEnum = CellEditorTypeEnum.String;
                cell.Properties.Type = CellTypeEnum.String;
                if (!cell.IsCalculate)
                    cell.BColor = B2Color.Dictionary;
                cell.CellType = cell.CellType != "K" && cell.CellType != "C" ? "K" : cell.CellType;
            }

            // обработка шаблона-группы синтетических счетов и патерна
            if (templType == "SP" && template.Attribute("pattern_key") != null)
            {
                // The pattern key is read only for SP cells, judged by the normalised type and not
                // by CellType, which may have been rewritten to K above.
                cell.KeyPattern = template.Attribute("pattern_key").Value;
            }


            if (template.Attribute("dict_set") != null)
            {
                cell.DictProperties.DictionarySet = template.Attribute("dict_set").Value;
            }

            if (template.Attribute("dict_set_del") != null)
            {
                cell.DictProperties.DictionarySetDel = template.Attribute("dict_set_del").Value=="1";
            }

            // регистрируем выражение для валидации ячейки
            if (template.Attribute("validate") != null)
            {
                // Validation expressions are only registered here and flagged on the cell; nothing
                // evaluates them in this method.
                B2FormulaList.Instance.AddFormula(new B2Formula() {KeyTemplate = cell.KeyTemplate, Attribute = CalculateAttributeEnum.Validate, ReportId = ReportPar.ReportId, Formula = template.Attribute("validate").Value});
                cell.IsValidate = true;
            }
            else
            {
                cell.IsValidate = false;
            }


            if (template.Attribute("back_color") != null)
            {
                var bc = template.Attribute("back_color").Value;
                // An all-digit back_color is an integer colour that ColorTranslator.FromWin32
                // decodes with red in the low byte. Any other text is an expression that is
                // registered as a Color formula and evaluated now. A null result keeps the colour
                // chosen so far.
                if (!string.IsNullOrWhiteSpace(bc) && RENBERIO.SysLib.Stable.IsDigitalString(bc))
                {
                    cell.BColor =
                        System.Drawing.ColorTranslator.FromWin32(
                            Convert.ToInt32(template.Attribute("back_color").Value));
                }
                else
                {
                    B2FormulaList.Instance.AddFormula(new B2Formula()
                    {
                        KeyTemplate = cell.KeyTemplate,
                        Attribute = CalculateAttributeEnum.Color,
                        ReportId = ReportPar.ReportId,
                        Formula = bc
                    });
                    var bCol = Bc.Color(bc, key);
                    if (bCol.HasValue) cell.BColor = bCol.Value;
                }
            }

            if (template.Attribute("font") != null)
            {
                props.FontStyle = FontUtils.GetListStyles(template.Attribute("font").Value);
            }


            // Format mask precedence: the cell's own format attribute, then the report part's
            // non-blank FormatMask, then the format attribute on B2W. If none exists the mask is
            // left unset.
            if (template.Attribute("format") != null)
            {
                props.FormatMask = template.Attribute("format").Value;
            }
            else
            {

                if (part != null && !string.IsNullOrWhiteSpace(part.FormatMask))
                {
                    props.FormatMask = part.FormatMask;

                }
                else if (B2W.Attribute("format") != null)
                {
                    props.FormatMask = B2W.Attribute("format").Value;

                }
            }



            // In tested mode only editable cells get generated data, and stored values are not
            // read. Otherwise a cell with a key takes its stored value from Bk.
            if (ReportPar.IsTested && !cell.IsReadOnly)
            {
                cell.Value = TestData.GenerateValue(ReportPar.ReportId, cell);
            }
            else if (!ReportPar.IsTested && !string.IsNullOrWhiteSpace(cell.Key))
            {

                var cellG = Bk.GetValue(cell.Key);

                // A stored value that is itself an expression starting with = is not shown; the
                // cell keeps its current value instead.
                if (!string.IsNullOrWhiteSpace(cellG) && cellG.StartsWith("="))
                {
                    cellG = cell.Value;
                }
                if (!string.IsNullOrEmpty(cellG))
                {

                    // Value and OldValue are set to the same padded text so the loaded value and
                    // its baseline match.
                    cell.Value = cellG.PadLeft(cellG.Length + props.Space);
                    cell.OldValue = cellG.PadLeft(cellG.Length + props.Space);
                }
            }
            if ((template.Attribute("b2n_bind") != null && template.Attribute("b2n_bind").Value == "1"))
            {
                cell.IsBind = true;
            }

            // Any calculated cell or any cell with a value_type is bound, in addition to b2n_bind
            // set to 1 and enable expressions.
            if (cell.IsCalculate || template.Attribute("value_type") != null)
            {
                cell.IsBind = true;
            }
            // Cells whose template key is twelve zeros and cells without a key are never
            // registered. Of the rest, only editable, calculated or bound cells get a key binding
            // and a cell info entry.
            if (cell.KeyTemplate != "000000000000" && !string.IsNullOrEmpty(cell.Key))
            {
                if (!cell.IsReadOnly || cell.IsCalculate || cell.IsBind)
                {
                    // Row and sheet numbers are parsed back out of the full key. IsTemp is true
                    // when the context holds a value for this template key.
                    B2KeyBindingContainer.GetContainer(ReportPar.ReportId, -1, null).Register(new B2KeyBinding()
                    {
                        Key = cell.Key,
                        KeyTemplate = cell.KeyTemplate,
                        Type = ControlTypeEnum.Cell,
                        RowNumber = Convert.ToInt32(CellKey.GetRow_N(cell.Key)),
                        SheetNumber = Convert.ToInt32(CellKey.GetSheet_N(cell.Key)),
                        IsTemp = !(Cc.GetContextItemValue(cell.KeyTemplate) == null),
                        Value = cell.Value,
                        OldValue = cell.OldValue,
                        CellType = templType,
                        FormatMask = cell.Properties.FormatMask,
                        TemplateValue = cell.Properties.TemplateValue,
                        IsCalculated = cell.IsCalculate

                    }, false, true);

                    // Сохраняем информацию о ячейке
                    B2CellInfoList.Instance.RegisterCell(ReportPar.ReportId, new B2CellInfo()
                    {
                        KeyCell = cell.KeyTemplate,
                        ReportId = ReportPar.ReportId,
                        TypeCell = cell.CellType,
                        DictKey = cell.DictProperties != null ? cell.DictProperties.DictionaryKey : null,
                        DictSet = cell.DictProperties != null ? cell.DictProperties.DictionarySet : null,
                        Recalculate = cell.Properties != null ? cell.Properties.RecalculateCell : null,
                        FormatMask = cell.Properties.FormatMask,
                        PatternKey = cell.KeyPattern,
                        PatternData = cell.PatternData,
                        ReadOnly = cell.IsReadOnly || cell.IsReadOnlyParent
                    });


                }
            }

            // корректируем цвет
            if ((cell.BColor == B2Color.Dialog || cell.BColor == B2Color.Dictionary))
            {
                if (cell.IsReadOnly)
                    cell.BColor = B2Color.Readonly;
            }

            return cell;
        }

        /// <summary>
        /// Fills the cell hint from the hints table in B2W. A hint attribute is evaluated first if
        /// it starts with =, then matched against the index attribute of the hint entries. With no
        /// hint attribute the hint is empty.
        /// </summary>
        private void SetCellHintProperty(XElement template, B2Properties prop)
        {
            if (template.Attribute("hint") != null)
            {
                string hint = CalcHintProperty(template.Attribute("hint").Value);
                // The last hints element in the document is used, and within it the first hint
                // with a matching index. An unmatched index gives an empty hint, but with no hints
                // element at all the hint is left unchanged.
                XElement hints = B2W.Descendants("hints").LastOrDefault();
                if (hints != null)
                {
                    XElement xElement =
                        hints.Descendants("hint")
                            .FirstOrDefault(h => h.Attribute("index") != null && h.Attribute("index").Value == hint);
                    prop.Hint = xElement == null ? string.Empty : xElement.Value;
                }
            }
            else
            {
                prop.Hint = string.Empty;
            }
        }

        private string CalcHintProperty(string text)
        {
            // TrimStart removes every leading =, so ==1+1 and =1+1 evaluate the same expression.
            if (!string.IsNullOrWhiteSpace(text) && text.StartsWith("="))
            {
                return Bc.Express(text.TrimStart('='));
            }
            return text;
        }

        /// <summary>
        /// Maps an align code to an alignment: 0 and 3 give Left, 1 gives Right, and 2 or any other
        /// value gives Center.
        /// </summary>
        private static CellAlignmentEnum GetAlignment(string align)
        {
            var res = CellAlignmentEnum.Center;

            switch (align)
            {
                case "0":
                    res = CellAlignmentEnum.Left;
                    break;

                case "1":
                    res = CellAlignmentEnum.Right;
                    break;

                case "2":
                    res = CellAlignmentEnum.Center;
                    break;

                case "3":
                    res = CellAlignmentEnum.Left;
                    break;
            }

            return res;
        }

        private static CellAlignmentEnum GetAlignment(string cellType, string align)
        {
            var res = CellAlignmentEnum.Center;
            switch (align)
            {
                case "0":
                    res = CellAlignmentEnum.Left;
                    return res;

                case "1":
                    res = CellAlignmentEnum.Right;
                    return res;

                case "2":
                    res = CellAlignmentEnum.Center;
                    return res;

                case "3":
                    res = CellAlignmentEnum.Left;
                    return res;
            }

            switch ((string.IsNullOrWhiteSpace(cellType) ? " " : cellType).Substring(0, 1))
            {
                case "N":
                case "K":
                case "M":
                    res = CellAlignmentEnum.Right;
                    break;

                case "S":
                case "T":
                case "C":
                case "I":
                case "F":
                    res = CellAlignmentEnum.Left;
                    break;

                default:
                    res = CellAlignmentEnum.Center;
                    break;
            }
            return res;
        }
    }
}
