/*
 * Builds a DevExpress button editor for one report cell from a B2ButtonEdit model. It sets the
 * editor's look, size and input mask from the model and wires the editor into the binding
 * containers. Execute stores the model and the report's key container in fields, then applies
 * appearance. It then picks a numeric or date mask, each with a Validating handler that parses the
 * typed text and writes it back through the key container's SetValue. Finally it registers a
 * B2ButtonEditBinding in the global container and, for keyed cells, a B2KeyBinding in the report
 * container, reapplying any value already stored under the same key.
 */
using System;
using System.ComponentModel;
using System.Drawing;using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.OverridedUIC;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Utils;
using DrasaVex.Core;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Main.Controller
{
    public class B2ButtonEditController
    {
        private B2ButtonEdit _model;
        /// <summary>
        /// Each Execute call overwrites both fields. The Validating handlers read _bk when they
        /// fire, not when they are created, so they use the container stored by the latest Execute
        /// call on the same instance.
        /// </summary>
        private B2KeyBindingContainer _bk;
        
        /// <summary>
        /// Returns a new editor on each call. The model's ReportId selects both the key container
        /// and the report binding. The cast below throws InvalidCastException if the report binding
        /// registered for that id is not a B2ReportBinding.
        /// </summary>
        public OiButtonEdit Execute(B2ButtonEdit btnEdit)
        {
            _model = btnEdit;

            _bk = B2KeyBindingContainer.GetContainer(btnEdit.ReportId);
            var reportBinding = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(btnEdit.ReportId);

            var result = new OiButtonEdit
                {
                    Name = _model.Id, Text = _model.Value
                };

            // Подсказка
            result.ToolTip = _model.Tooltip;

            // редактор возврата
            result.EnterMoveNextControl = true;

            // Только чтение
            result.Properties.ReadOnly = _model.IsReadOnly;

            // Free typing is allowed only for dictionary input without a key pattern. For example,
            // DictionaryInput true with a blank KeyPattern gives Standard, while a non-blank
            // KeyPattern or DictionaryInput false disables typing in the text box.
            result.Properties.TextEditStyle = _model.DictProperties.DictionaryInput && string.IsNullOrWhiteSpace(_model.KeyPattern)
                                                  ? TextEditStyles.Standard
                                                  : TextEditStyles.DisableTextEditor;

            // отмечаем в теге режим ввода значений
            result.Tag = _model.OnlyOne;

            // Выравнивание
            result.Properties.Appearance.TextOptions.HAlignment = _model.Properties.Alignment == CellAlignmentEnum.Center
                                                                      ? HorzAlignment.Center
                                                                      : _model.Properties.Alignment == CellAlignmentEnum.Left
                                                                            ? HorzAlignment.Near
                                                                            : HorzAlignment.Far;

            // Кнопка
            result.Properties.Buttons[0].Visible = !string.IsNullOrWhiteSpace(_model.DictProperties.DictionaryKey)
                                                    || !string.IsNullOrWhiteSpace(_model.KeyPattern) 
                                                    || (!string.IsNullOrWhiteSpace(_model.CellType) && _model.CellType.StartsWith("F"));
            
            // The first button is shown when the cell has a dictionary key, a key pattern or a
            // CellType starting with "F", and it is drawn as a glyph rather than a predefined
            // arrow. A read-only model hides it again further down, whatever was set here.
            result.Properties.Buttons[0].Kind = ButtonPredefines.Glyph;
            result.Properties.Buttons[0].Image = Resources.next_32x32;

            // File editors on "F" cells swap the default glyph for a folder image. CellType is
            // null-guarded here because StartsWith on null would throw.
            if (_model.Properties.EditorTypeEnum == CellEditorTypeEnum.FileEditor)
            {
                if ((_model.CellType ?? string.Empty).StartsWith("F"))
                {
                    result.Properties.Buttons[0].Image = Resources.file_in_folder;
                }
            }

            // The button goes to the left only for right-aligned text, so it sits on the side
            // opposite the text.
            result.Properties.Buttons[0].IsLeft = _model.Properties.Alignment == CellAlignmentEnum.Right;
            
            // Runs after the visibility rule above, so read-only overrides the dictionary, pattern
            // and file settings and hides every button.
            if (_model.IsReadOnly)
            {
                for (var i = 0; i < result.Properties.Buttons.Count; i++)
                {
                    result.Properties.Buttons[i].Visible = false;
                }
            }

            // Задание ширины 
            if (_model.Width != 0)
            {
                // Equal minimum and maximum sizes pin the editor to exactly Width × Height.
                result.MaximumSize = new Size(_model.Width, _model.Height);
                result.MinimumSize = new Size(_model.Width, _model.Height);

                // A non-zero EditorWidth replaces Width and also sets Size directly. For example,
                // Width 300 with EditorWidth 150 leaves the editor 150 wide.
                if (_model.EditorWidth != 0)
                {
                    result.MaximumSize = new Size(_model.EditorWidth, _model.Height);
                    result.MinimumSize = new Size(_model.EditorWidth, _model.Height);
                    result.Size        = new Size(_model.EditorWidth, _model.Height);
                }
            }
            else
            {
                // Without a model width the editor is pinned to 200 pixels wide. The 0 height
                // leaves the height unconstrained in both limits.
                result.MaximumSize = new Size(200, 0);
                result.MinimumSize = new Size(200, 0);
            }

            //// формат числа, если записано
            if (_model.Properties != null)
            {
                // Calculated cells get the fixed calculated background regardless of BColor.
                result.Properties.Appearance.BackColor = _model.IsCalculate ? B2Color.Calculated : _model.BColor;
                if (_model.IsCalculate)
                {
                    // если изменено - подсветим
                    var bnd = _bk.GetBinding(_model.Key);
                    // Looks up the key binding already held by the report container. A calculated
                    // cell whose stored binding is marked as edited is drawn in a distinct fore
                    // colour.
                    if (bnd != null && bnd.IsEdited)
                    {
                        result.Properties.Appearance.ForeColor = Color.DarkOrchid;
                    }
                }

                // Numeric editors take one of three paths. A FormatMask selects an integer or
                // fraction regex plus format-mask validation, a RegExMask is used as given, and
                // otherwise the fraction regex applies. Each path parses the text to decimal in
                // Validating.
                if (_model.Properties.EditorTypeEnum == CellEditorTypeEnum.Numeric)
                {
                    if (!string.IsNullOrEmpty(_model.Properties.FormatMask))
                    {
                        // A format without a dot, such as "0", allows an optional minus and up to
                        // 29 digits. A format such as "0.00" allows digits with a dot or comma
                        // followed by any further digits.
                        if (!_model.Properties.FormatMask.Contains("."))
                        {
                            // целое число
                            result.Properties.Mask.MaskType  = MaskType.RegEx;
                            result.Properties.Mask.EditMask = @"-?\d{0,29}";
                        }
                        else
                        {
                            // дробное
                            result.Properties.Mask.MaskType = MaskType.RegEx;
                            result.Properties.Mask.EditMask = @"-?\d*([\.\,]\d*)?";
                        }

                        // Empty text passes without writing anything. The other numeric branches
                        // instead store a formatted zero for blank text.
                        result.Validating += (sender, e) =>
                        {
                            var textEdit = sender as TextEdit;
                            if (textEdit == null || string.IsNullOrEmpty(textEdit.Text))
                            {
                                return;
                            }

                            var val = NumberFormatHelper.ReplaceNumberSeparators(textEdit.Text);

                            // A non-empty result is the error text shown to the user. Cancelling
                            // Validating keeps focus in the editor until the text is corrected.
                            var badFormatMask = NumberFormatHelper.ValidateFormatMask(val,
                                                                                      btnEdit.Properties.FormatMask,
                                                                                      btnEdit.Properties.EditorTypeEnum);
                            if (!string.IsNullOrEmpty(badFormatMask))
                            {
                                XtraMessageBox.Show(String.Format("Несоответствие формату ввода значения.\n\nВведенное значение {0}."
                                    + "\n" + badFormatMask, val), "Несоответствие формату", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                e.Cancel = true;
                                return;
                            }

                            decimal dval = 0;
                            if (!string.IsNullOrWhiteSpace(val))
                            {
                                // TryParse uses the current culture and fails on non-numeric text
                                // or on values beyond the decimal range. Either failure shows the
                                // range message and cancels the edit.
                                var trc = decimal.TryParse(val, out dval); // дробное или целое

                                if (!trc)
                                {
                                    XtraMessageBox.Show(string.Format(
                                        @"Введенное значение выходит за рамки допустимого диапазона.{0}",
                                        string.Empty), @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                    e.Cancel = true;
                                    return;
                                }
                            }

                            /* это будет выполняться до того, как произойдёт отправка полей на сервер. */
                            if (btnEdit.Key != "0000000000000000000000000000")
                            {
                                // Stores the value formatted with FormatMask and then passed
                                // through TrimZero. For example, 12.5 with the mask "0.00" is
                                // formatted as "12.50" before TrimZero runs.
                                _bk.SetValue(btnEdit.Key, NumberFormatHelper.TrimZero(dval.ToString(btnEdit.Properties.FormatMask ?? "0.#############################"), btnEdit.Properties.FormatMask), true, false, false, true, false, false, true);
                            }
                            else
                            {
                                // For a key equal to the literal compared above, the formatted
                                // value goes straight into the editor instead of into the key
                                // container.
                                result.EditValue = dval.ToString(btnEdit.Properties.FormatMask ?? "0.#############################");
                            }
                        };
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(_model.Properties.RegExMask))
                        {
                            result.Properties.Mask.MaskType = MaskType.RegEx;
                            // The model's RegExMask is applied unchanged. Whatever text the
                            // pattern admits must still parse as a decimal, or the edit is
                            // cancelled.
                            result.Properties.Mask.EditMask = _model.Properties.RegExMask;
                            result.Validating               += (sender, e) =>
                            {
                                var textEdit = sender as TextEdit;
                                if (textEdit == null)
                                {
                                    return;
                                }

                                var val = NumberFormatHelper.ReplaceNumberSeparators(textEdit.Text);
 
                                decimal dval = 0;
                                // Blank text leaves dval at 0, so SetValue receives the formatted
                                // zero.
                                if (!string.IsNullOrWhiteSpace(val))
                                {
                                    var trc = decimal.TryParse(val, out dval); // дробное или целое

                                    if (!trc)
                                    {
                                        XtraMessageBox.Show(string.Format(
                                            @"Введенное значение выходит за рамки допустимого диапазона.{0}",
                                            string.Empty), @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                        e.Cancel = true;
                                        return;
                                    }
                                }

                                // Without a FormatMask, the fallback pattern keeps up to 29
                                // decimals and drops trailing zeros, so 3.50 is formatted as
                                // "3.5".
                                _bk.SetValue(btnEdit.Key, NumberFormatHelper.TrimZero(dval.ToString(btnEdit.Properties.FormatMask ?? "0.#############################"), btnEdit.Properties.FormatMask), true, false, false, true, false, false, true);
                            };
                        } else
                        {
                            // With no mask at all, the fraction regex is used: an optional minus,
                            // digits and one dot or comma.
                            result.Properties.Mask.MaskType = MaskType.RegEx;
                            result.Properties.Mask.EditMask = @"-?\d*([\.\,]\d*)?";
                            result.Validating += (sender, e) =>
                            {
                                var textEdit = sender as TextEdit;
                                if (textEdit == null)
                                {
                                    return;
                                }

                                var val = NumberFormatHelper.ReplaceNumberSeparators(textEdit.Text);

                                decimal dval = 0;
                                if (!string.IsNullOrWhiteSpace(val))
                                {
                                    var trc = decimal.TryParse(val, out dval); // дробное или целое

                                    if (!trc)
                                    {
                                        XtraMessageBox.Show(string.Format(
                                            @"Введенное значение выходит за рамки допустимого диапазона.{0}",
                                            string.Empty), @"Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                        e.Cancel = true;
                                        return;
                                    }
                                }

                                _bk.SetValue(btnEdit.Key, NumberFormatHelper.TrimZero(dval.ToString(btnEdit.Properties.FormatMask ?? "0.#############################"),btnEdit.Properties.FormatMask), true, false, false, true, false, false, true);
                            };
                        }
                    }
                }
                else if (_model.Properties.EditorTypeEnum == CellEditorTypeEnum.DateTime)
                {
                    /* при "ДАТА" вводим текст; маска - "только даты" */
                    var txt = result.Text;
                    // The editor's initial text is read before the mask is set. If it matches
                    // dd.MM.yyyy in the client culture, EditValue is replaced with the parsed
                    // DateTime so the mask can display it.
                    result.Properties.Mask.MaskType                 = MaskType.DateTime;
                    result.Properties.Mask.Culture                  = B2Culture.ClientCulture;
                    result.Properties.Mask.EditMask                 = @"dd.MM.yyyy";
                    result.Properties.Mask.UseMaskAsDisplayFormat = true;

                    DateTime df;
                    if (!string.IsNullOrWhiteSpace(txt) && DateTime.TryParseExact(txt, @"dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out df))
                    {
                        result.EditValue = df;
                    }

                    // Empty text is accepted without writing. Non-matching text cancels with an
                    // error, and a valid date is written back as dd.MM.yyyy text.
                    result.Validating += (sender, e) =>
                    {
                        var textEdit = sender as TextEdit;
                        if (textEdit == null || string.IsNullOrEmpty(textEdit.Text))
                        {
                            return;
                        }

                        DateTime df2;
                        if (!DateTime.TryParseExact(textEdit.Text, @"dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out df2))
                        {
                            XtraMessageBox.Show(string.Format(
                                @"Несоответствие формату: в поле должна быть введена дата{0}",
                                string.Empty),
                              @"Ошибка",
                              MessageBoxButtons.OK, MessageBoxIcon.Error);

                            e.Cancel = true;
                            return;
                        }

                        _bk.SetValue(btnEdit.Key, df2.ToString(@"dd.MM.yyyy"), true, false, false, true, false, false, true);
                    };
                }
            }

            // The UI type name passed here is the runtime type name of the editor.
            var binding = new B2ButtonEditBinding(_model,
                                                  result,
                                                  _model.ReportId,
                                                  _model.ReportPartId,
                                                  _model.Type,
                                                  result.GetType().ToString());

            // The binding subscribes to editor events before it is registered in the global
            // container.
            binding.SubscribeToEvents();
            B2BindingContainer.Instance.Register(binding);

            // Key bindings are created only when KeyTemplate differs from this literal.
            if (_model.KeyTemplate != "000000000000")
            {
                // Read before Register, so storedBinding is any entry left under the same key by
                // an earlier build. reportBinding is dereferenced only when such an entry exists.
                var storedBinding = _bk.GetBinding(_model.Key);
                // RowNumber and SheetNumber come from the key through CellKey and Convert.ToInt32,
                // which throws FormatException for non-numeric parts. Value and OldValue are taken
                // from the stored entry unless the report keeps only keys, and from the model
                // otherwise.
                _bk.Register(new B2KeyBinding
                {
                    Binding       = binding,
                    Key           = _model.Key,
                    KeyTemplate   = _model.KeyTemplate,
                    Type          = ControlTypeEnum.ButtonEdit,
                    RowNumber     = Convert.ToInt32(CellKey.GetRow_N(_model.Key)),
                    SheetNumber   = Convert.ToInt32(CellKey.GetSheet_N(_model.Key)),
                    Value         = storedBinding != null && (!reportBinding.OnlyKeys) ? storedBinding.Value : _model.Value,
                    OldValue      = storedBinding != null && (!reportBinding.OnlyKeys) ? storedBinding.OldValue : _model.OldValue,
                    FormatMask    = _model.Properties.FormatMask,
                    CellType      = _model.CellType,
                    TemplateValue = _model.Properties.TemplateValue,
                    IsCalculated  = _model.IsCalculate
                }, false, true);

                if (storedBinding != null && (!reportBinding.OnlyKeys))
                {
                    // нам надо, вопреки установленной паролем защите от изменений, заставить формулу пересчитаться.
                    if ((storedBinding.Value != _model.Value) || (storedBinding.OldValue != _model.OldValue))
                    {
                        // A deleted stored entry is left unapplied. Otherwise its value is pushed
                        // through SetValue and its OldValue is copied into the model, so model and
                        // container agree.
                        if (!storedBinding.IsDeleted)
                        {
                            _bk.SetValue(_model.Key, storedBinding.Value, true, false, false, false, false, false, true);

                            _model.OldValue = storedBinding.OldValue;
                        }
                    }
                }
            }

            return result;
        }
    }
}
