/*
 * Builds a DevExpress DateEdit control from a B2DateEdit view-model: it parses the model's text as
 * a date, then applies the read-only state, mask, calendar button, colour and width. It then
 * creates a B2DateEditBinding for the model and control, subscribes it to events and registers it
 * in the shared B2BindingContainer before returning the control. The model is kept in a field that
 * each Execute call overwrites.
 */
#region Using directive

using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Core;

#endregion

namespace DrasaVex.Client.Main.Controller
{
    public class B2DateTimeEditController
    {
        private B2DateEdit _model;

        public DateEdit Execute(B2DateEdit dateEdit)
        {
            
            _model = dateEdit;

            // A blank value, or one not exactly in dd.MM.yyyy form such as "5.1.2024", leaves
            // EditValue null. The text box stays visible only for dictionary input without a key
            // pattern.
            var item = new DateEdit
            {
                Name = _model.Id,
                EditValue = string.IsNullOrWhiteSpace(_model.Value) || !DateTime.TryParseExact(_model.Value, "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None,out var time)
                    ? null
                    : (object)time,
                ToolTip = _model.Tooltip,
                EnterMoveNextControl = true,
                Properties = { ReadOnly = _model.IsReadOnly, Mask =
                {
                    MaskType = MaskType.DateTimeAdvancingCaret
                },
                                ShowDropDown = ShowDropDown.DoubleClick,
                                NullDate = DateTime.MinValue,
                                NullText = string.Empty,
                                TextEditStyle = _model.DictProperties.DictionaryInput && string.IsNullOrWhiteSpace(_model.KeyPattern) ? TextEditStyles.Standard : TextEditStyles.HideTextEditor
                }
            };
            
            item.Tag = dateEdit.OnlyOne;
            
            // The first button is turned into a left-side glyph showing the calendar image.
            item.Properties.Buttons[0].Visible = true;
            item.Properties.Buttons[0].Kind = ButtonPredefines.Glyph;
            item.Properties.Buttons[0].Image = Properties.Resources.calendar;
            item.Properties.Buttons[0].IsLeft = true;

            // Read-only hides every button, including the calendar glyph set just above.
            if (_model.IsReadOnly)
            {
                for (int i = 0; i < item.Properties.Buttons.Count; i++)
                {
                    item.Properties.Buttons[i].Visible = false;
                }
            }
          
            item.Properties.Appearance.BackColor = dateEdit.BColor;
            // A width of 0 falls back to a fixed 200; height 0 in both sizes leaves the height
            // free.
            if (_model.Width != 0)
            {
                item.MaximumSize = new System.Drawing.Size(_model.Width, 0);
                item.MinimumSize = new System.Drawing.Size(_model.Width, 0);
            }
            else
            {
                item.MaximumSize = new System.Drawing.Size(200, 0);
                item.MinimumSize = new System.Drawing.Size(200, 0);
            }

            var binding = new B2DateEditBinding(_model, item, _model.ReportId, _model.ReportPartId, _model.Type, item.GetType().ToString());
            binding.SubscribeToEvents();
            B2BindingContainer.Instance.Register(binding);
            return item;
        }

    }
}
