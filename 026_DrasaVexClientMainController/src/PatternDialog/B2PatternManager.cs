/*
 * Builds dialog models for pattern input from pattern definitions and shows them to the user. Each
 * GetPatternInput overload turns a pattern, pattern-row or pattern-grid definition into a
 * B2PatternInput with fresh GUID ids. The first two overloads add one control per item through
 * GetPatternItem, which maps the item's value-type code to an editor kind and a background colour.
 * Each ShowPattern looks the key up in B2PatternList for the report and builds the matching model.
 * It then resolves the dialog service from the Unity container, shows the model and returns the
 * edited string or list, or null when the dialog gives no result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CommonServiceLocator;
using Unity;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface.PatternInputDialog;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternGrid;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternRow;
using DrasaVex.Client.Main.ViewModel.Pattern;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Controller.PatternDialog {
    public static class B2PatternManager {

        /// <summary>
        /// Builds one editor control for a pattern item from its value-type code, and a blank code
        /// counts as "S". Plain "D" gives a date editor and returns at once. Any other code gives a
        /// button editor, whose editor kind and colour are set by the switch below. Both kinds get
        /// a new GUID Id, the caller's report ids and rez as Parent. OnlyOne is true only when
        /// rez.OnlyOne is 1.
        /// </summary>
        public static IB2Control GetPatternItem(B2PatternItem one, B2PatternInput rez, string reportId, string reportPartId, string value = null) {
            string type = string.IsNullOrWhiteSpace(one.ValueType) ? "S" : one.ValueType;
            if (type == "D") {
                // Date editors always accept dictionary input, unlike button editors, where C and
                // K codes turn it off.
                var dateEdit = new B2DateEdit() {
                    Caption = one.Desc,
                    CaptionFontStyle = one.FontStyle,
                    CellType = type,
                    IsReadOnly = one.ReadOnly,
                    Id = Guid.NewGuid().ToString(),
                    IsCalculate = false,
                    Properties = {
                        FormatMask = one.Format,
                        FontStyle = one.FontStyle
                    },
                    DictProperties = {
                        DictionaryKey = one.DictKey,

                        DictionaryInput = true,
                        DictionaryPreview = one.DictPreview,
                    },
                    Key = "0".PadRight(CellKey.KeyLengthOld + CellKey.KeyLengthDynamicShet + CellKey.KeyLengthDynamicRow, '0'),
                    KeyTemplate = "0".PadRight(CellKey.KeyLengthOld, '0'),
                    ReportId = reportId,
                    ReportPartId = reportPartId,
                    Parent = rez,
                    OnlyOne = rez.OnlyOne == 1
                };
                return dateEdit;
            }

            // Splits a parameter off codes of the form type(param), and splitting on both brackets
            // drops them. "SE(ab)" gives "SE", "ab" and a trailing empty piece, so the branch
            // below joins "ab" and "" into "ab". An unclosed "SE(ab" gives exactly two pieces.
            // Codes of two characters or fewer are never split.
            string param = "";
            if (!string.IsNullOrWhiteSpace(type) && type.Length > 2 && type.Contains("(")) {
                string[] types = type.Split(new[] {'(', ')'});
                type = types[0];
                if (types.Length == 2) {
                    param = types[1];
                }
                else {
                    // Nested or repeated brackets are flattened: "F(a(b))" splits into "F", "a",
                    // "b", "", "", and the parameter becomes "ab".
                    param = String.Join("", types.ToList().GetRange(1, types.Length - 1));
                }
            }

            // Caption falls back to a single space when the description is blank. Dictionary input
            // is off for codes starting with C or K, which are given a dictionary dialog editor
            // below.
            var rezNotDate = new B2ButtonEdit {
                Caption = string.IsNullOrWhiteSpace(one.Desc) ? " " : one.Desc,
                CaptionFontStyle = one.FontStyle,
                CellType = type,
                IsReadOnly = one.ReadOnly,
                Id = Guid.NewGuid().ToString(),
                IsCalculate = false,
                Properties = {
                    FormatMask = one.Format,
                    FontStyle = one.FontStyle
                },
                DictProperties = {
                    DictionaryKey = one.DictKey,

                    DictionaryInput = !type.StartsWith("C") && !type.StartsWith("K"),
                    DictionaryPreview = one.DictPreview,
                    DictionarySet = one.DictSet,
                },
                Key = "0".PadRight(CellKey.KeyLengthOld + CellKey.KeyLengthDynamicShet + CellKey.KeyLengthDynamicRow, '0'),
                KeyTemplate = "0".PadRight(CellKey.KeyLengthOld, '0'),
                ReportId = reportId,
                ReportPartId = reportPartId,
                Parent = rez,
                OnlyOne = rez.OnlyOne == 1,
                Parameter = param,
                KeyPattern = one.PatternKey,
                CellPatternKey = one.KeyCell,
                Check = one.Check,
                CheckBool = one.CheckBool
            };

            // Only the first character picks the family. Codes outside K, C, D, M, S and F keep
            // the editor settings from the initializer.
            switch (rezNotDate.CellType[0].ToString()) {
                case "K":
                case "C":
                    rezNotDate.Properties.EditorTypeEnum = CellEditorTypeEnum.Dialog;
                    rezNotDate.BColor = B2Color.Dictionary;
                    // A two-character code such as "C3" carries the dictionary column count in its
                    // second character, and the type is then cut down to "C". The digit's value is
                    // taken by subtracting '0' from the character: for '3' it gives 3.
                    if (rezNotDate.CellType.Length == 2) {
                        rezNotDate.DictProperties.NumCol = Convert.ToInt16(rezNotDate.CellType[1] - '0');
                        rezNotDate.CellType = rezNotDate.CellType[0].ToString();
                    }
                    break;
                // Reached only by D codes other than plain "D", such as one that carried a
                // parameter, because plain "D" already returned a date editor above.
                case "D":
                    rezNotDate.Properties.EditorTypeEnum = CellEditorTypeEnum.DateTime;
                    break;
                case "M":
                    rezNotDate.Properties.EditorTypeEnum = CellEditorTypeEnum.Calc;
                    break;
                // Within the S family only the listed two-letter codes get an editor, and plain
                // "S" and other S codes are left unchanged. SA, SL, SP and SF use the dialog
                // colour, SK and SC the dictionary colour, and SE a string editor with pattern
                // selection on.
                case "S":
                    switch (rezNotDate.CellType) {
                        case "SA":
                        case "SL":
                        case "SP":
                        case "SF":
                            rezNotDate.Properties.EditorTypeEnum = CellEditorTypeEnum.Dialog;
                            rezNotDate.BColor = B2Color.Dialog;
                            break;
                        case "SK":
                        case "SC":
                            rezNotDate.Properties.EditorTypeEnum = CellEditorTypeEnum.Dialog;
                            rezNotDate.BColor = B2Color.Dictionary;
                            break;
                        case "SE":
                            rezNotDate.Properties.EditorTypeEnum = CellEditorTypeEnum.String;
                            rezNotDate.Properties.PatternSelect = true;
                            break;
                    }
                    break;
                // Only F, F# and F* become dialog editors; other F codes are left as built.
                case "F":
                    switch (rezNotDate.CellType) {
                        case "F":
                        case "F#":
                        case "F*":
                            rezNotDate.Properties.EditorTypeEnum = CellEditorTypeEnum.Dialog;
                            rezNotDate.BColor = B2Color.Dialog;
                            break;
                    }
                    break;
            }
            return rezNotDate;
        }

        /// <summary>
        /// Builds a dialog model from a pattern: header fields with defaults, one control per item,
        /// and then the value loaded through FromString. Returns null for a null pattern, although
        /// a part id GUID is made first.
        /// </summary>
        public static B2PatternInput GetPatternInput(B2Pattern elem, string reportId, string keyPattern, string value = null) {

            var reportPartId = Guid.NewGuid().ToString();
            if (elem == null) return null;
            // The alternative delimiter is chosen when it is set and the value is either blank or
            // contains it; otherwise the main delimiter is used. With delimiter ";" and
            // alternative "|", value "a|b" picks "|", "a;b" picks ";", and null picks "|". Width
            // scale defaults to 1.0, and OnlyOne is 1 only for header text "1".
            var rez = new B2PatternInput {
                Id = Guid.NewGuid().ToString(),
                Caption = elem.Header.Title ?? "Камеральные проверки",
                Note = elem.Header.Note ?? "Введите данные",
                ReportId = reportId,
                ReportPartId = reportPartId,
                WidthScale = elem.Header.WidthScale == null ? 1.0 : elem.Header.WidthScale.Value,
                Delimeter = string.IsNullOrEmpty(elem.Header.AltDelimiter) || (!(value ?? "").Contains(elem.Header.AltDelimiter) && !String.IsNullOrWhiteSpace(value)) ? elem.Header.Delimiter : elem.Header.AltDelimiter,
                Change = elem.Header.Change,
                Controls = new List<IB2Control>(),
                OnlyOne = elem.Header.OnlyOne == "1" ? 1 : 0,
                NotEmptytItem = elem.Header.NotEmptyItem,
                Dynamic = elem.Header.Dynamic,
                Key = keyPattern,
                IsTable = false,
            };
            // A blank delimiter, from either source, falls back to a comma.
            if (string.IsNullOrWhiteSpace(rez.Delimeter))
                rez.Delimeter = ",";
            if (elem.Items != null) {
                var n = elem.Items.Count;
                // For dynamic patterns with a value, the control count grows to the number of
                // pieces in the value and never drops below the item count. Each character of the
                // delimiter string splits on its own.
                if (!String.IsNullOrWhiteSpace(value) && elem.Header.Dynamic) {
                    n = Math.Max(value.Split(rez.Delimeter.ToCharArray()).Count(), elem.Items.Count);
                }
                for (int i = 0; i < n; i++) {
                    // Indexes past the item list reuse the last item. With 2 items and value
                    // "a,b,c,d", 4 controls are made, and the last three come from the second
                    // item.
                    var pat = elem.Items[Math.Min(elem.Items.Count - 1, i)];
                    rez.Controls.Add(GetPatternItem(pat, rez, reportId, reportPartId, value));
                    // Each item with a dictionary key registers it with the shared container,
                    // together with the B2W of the ListReport entry whose ReportId matches. That
                    // report must be in the list, because the FirstOrDefault result is
                    // dereferenced.
                    if (pat.DictKey != null) {
                        B2DictionaryContainer.Instance.Register(pat.DictKey, B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId).B2W, reportId);
                    }
                }
            }
            // Called once the control list is complete, and a null value is passed on as it is.
            rez.FromString(value);
            return rez;
        }

        /// <summary>
        /// Follows the same steps as the B2Pattern overload. The header's OnlyOne, NotEmptyItem and
        /// Dynamic are not copied to rez, so they keep their defaults there. Dynamic is still read
        /// from the header to size the control list.
        /// </summary>
        public static B2PatternInput GetPatternInput(B2PatternRow elem, string reportId, string keyPattern, string value = null) {

            var reportPartId = Guid.NewGuid().ToString();
            if (elem == null) return null;
            var rez = new B2PatternInput {
                Id = Guid.NewGuid().ToString(),
                Caption = elem.Header.Title ?? "Камеральные проверки",
                Note = elem.Header.Note ?? "Введите данные",
                ReportId = reportId,
                ReportPartId = reportPartId,
                WidthScale = elem.Header.WidthScale == null ? 1.0 : elem.Header.WidthScale.Value,
                Delimeter = string.IsNullOrEmpty(elem.Header.AltDelimiter) || (!(value ?? "").Contains(elem.Header.AltDelimiter) && !String.IsNullOrWhiteSpace(value)) ? elem.Header.Delimiter : elem.Header.AltDelimiter,
                Change = elem.Header.Change,
                Controls = new List<IB2Control>(),

                Key = keyPattern,

                IsTable = false,

            };
            if (String.IsNullOrWhiteSpace(rez.Delimeter))
                rez.Delimeter = ",";
            if (elem.Items != null) {
                var n = elem.Items.Count;
                if (!String.IsNullOrWhiteSpace(value) && elem.Header.Dynamic) {
                    n = Math.Max(value.Split(rez.Delimeter.ToCharArray()).Count(), elem.Items.Count);
                }
                for (int i = 0; i < n; i++) {
                    var pat = elem.Items[Math.Min(elem.Items.Count - 1, i)];
                    rez.Controls.Add(GetPatternItem(pat, rez, reportId, reportPartId, value));
                    if (pat.DictKey != null) {
                        B2DictionaryContainer.Instance.Register(pat.DictKey, B2StandardReport.ListReport.FirstOrDefault(r => r.ReportPar.ReportId == reportId).B2W, reportId);
                    }
                }
            }
            rez.FromString(value);
            return rez;
        }

        /// <summary>
        /// Builds a table dialog model in which rez holds a single B2PatternGridInput whose columns
        /// mirror the definition's columns. Unlike the other overloads there is no null check on
        /// elem, and the delimiter defaults to ";". No value is loaded here; patternData is given
        /// to the grid instead.
        /// </summary>
        public static B2PatternInput GetPatternInput(B2PatternGrid elem, string reportId, string keyPattern, int numSheet, int numRow, string patternData) {
            var reportPartId = Guid.NewGuid().ToString();
            var rez = new B2PatternInput {
                Id = Guid.NewGuid().ToString(),
                Caption = elem.Header.Title ?? "Камеральные проверки",
                Note = elem.Header.Note ?? "Введите данные",
                ReportId = reportId,
                ReportPartId = reportPartId,
                Delimeter = string.IsNullOrEmpty(elem.Header.Delimiter) ? ";" : elem.Header.Delimiter,
                Controls = new List<IB2Control>(),

                Key = keyPattern,

                RowLimit = elem.Header.RowLimit,
                IsTable = true,
            };

            var grid = new B2PatternGridInput {
                ReportId = reportId,
                Caption = rez.Caption,
                Delimiter = rez.Delimeter,
                Type = ControlTypeEnum.PatternGrid,
                PatternData = patternData,
                RowLimit = elem.Header.RowLimit,

                Columns = new List<B2PatternGridInputColumn>(),
            };
            int i = 1;
            // Columns get field names col1, col2 and so on, in definition order. Each caption is
            // resolved by the report's B2Calculate item against an empty dynamic cell key for the
            // given sheet and row.
            foreach (var col in elem.Columns) {
                // SetDictValue is set only for a value type of exactly "C". A column is read-only
                // when it is not enabled.
                var item = new B2PatternGridInputColumn {
                    Cell = col.CellKey,
                    Key = col.Key,
                    Caption = B2Calculate.GetNewItem(reportId).GetCaption(col.Desc, CellKey.MakeEmptyDynamicCellKey(numSheet, numRow)),
                    FieldName = "col" + i,
                    RowNum = numRow,
                    SheetNum = numSheet,
                    ValueType = col.ValueType,
                    DictKey = col.DictKey,
                    DictSet = col.DictSet,
                    DictPreview = col.DictPreview,
                    FormatMask = col.Format,
                    NumberColumns = col.NumCol,
                    Styles = col.FontStyle,
                    SetDictValue = col.ValueType == "C",
                    Width = (int)col.Width,
                    PatternName = col.PatternName,
                    IsReadOnly = !col.Enable,
                    NumHeader = col.NumHeader,
                };

                grid.Columns.Add(item);
                i++;
            }
            rez.Controls.Add(grid);
            return rez;
        }

        /// <summary>
        /// Looks the key up first as a pattern, then as a pattern row. "SF" is fetched with a null
        /// report id, so the same pattern serves every report. If neither lookup matches, elem
        /// stays null and the dialog is still shown with it. Returns the dialog's Value, or null
        /// when the dialog returns no result.
        /// </summary>
        public static string ShowPattern(string keyPattern, string reportId, string val) {
            B2PatternInput elem = null;

            if (B2PatternList.Instance.IsPattern(reportId, keyPattern)) {
                B2Pattern pat = keyPattern == "SF"
                    ? B2PatternList.Instance.GetPattern(null, "SF")
                    : B2PatternList.Instance.GetPattern(reportId, keyPattern);
                elem = GetPatternInput(pat, reportId, keyPattern, val);
            }else
            if (B2PatternList.Instance.IsPatternRow(reportId, keyPattern)) {
                var pat = B2PatternList.Instance.GetPatternRow(reportId, keyPattern);
                elem = GetPatternInput(pat, reportId, keyPattern, val);
            }
            // The dialog service is resolved from the Unity container on every call.
            var dlg = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IPatternInputDialogService>();
            PatternInputDialogServiceResult rz=dlg.ShowDialog(elem);
            if (rz!=null) {
                return rz.Value;
            }
            return null;
        }

        /// <summary>
        /// Grid variant: the grid is built for sheet 0 and row 0 with empty pattern data, and the
        /// current values are handed to the dialog with it. Returns the dialog's Values, or null
        /// when there is no result. A key that is not a grid still opens the dialog with a null
        /// model.
        /// </summary>
        public static List<string> ShowPattern(string keyPattern, string reportId, List<string> vals) {
            B2PatternInput elem = null;
            if (B2PatternList.Instance.IsPatternGrid(reportId, keyPattern)) {
                var grid = B2PatternList.Instance.GetPatternGrid(reportId, keyPattern);
                elem = GetPatternInput(grid, reportId, keyPattern, 0, 0, "");
            }
            var dlg = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IPatternInputDialogService>();
            PatternInputDialogServiceResult rz=dlg.ShowDialog(elem, vals);
            if (rz != null) {
                return rz.Values;

            }
            return null;
        }
    }
}
