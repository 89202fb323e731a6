/*
 * Turns a layout group model into a DevExpress LayoutControlGroup. Caption, id, visibility and
 * expand-button settings are copied from the model, and table mode adds auto-sized row and column
 * definitions. A binding that carries the model's layout order is subscribed and registered before
 * the group is returned to the caller, who places it in a layout.
 */
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DrasaVex.Client.Main.Controller.Bindings;
using B2LayoutGroup = DrasaVex.Client.Main.ViewModel.B2LayoutGroup;

namespace DrasaVex.Client.Main.Controller
{
    public class B2LayoutGroupController
    {
        /// <summary>
        /// Holds the model of the most recent Execute call, and each call overwrites it.
        /// </summary>
        private B2LayoutGroup _model;

        public LayoutControlGroup Execute(B2LayoutGroup obj)
        {
            _model = obj;

            var layoutControlGroup = new LayoutControlGroup
            {
                CustomizationFormText = _model.Caption,
                Location = new System.Drawing.Point(0, 0),
                Name = _model.Id,
                Text = _model.Caption,
                Padding = new DevExpress.XtraLayout.Utils.Padding(5),
                TextVisible = _model.CaptionVisible,
                ExpandButtonMode = DevExpress.Utils.Controls.ExpandButtonMode.Normal,
                GroupBordersVisible = _model.CaptionVisible,
                ExpandButtonVisible = _model.ExpandButtonVisible,
                Visibility = _model.IsVisible ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never
            };

            // This variable refers to the same group object, so the table settings below change
            // the group that is returned.
            var layoutControlGroupTabledMode = layoutControlGroup;

            if (obj.IsTableMode)
            {
                // установка табличного расположения элементов
                layoutControlGroupTabledMode.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Table;
                // Indices 0 and 1 reuse row definitions that the code expects to exist once the
                // mode is Table, and later indices are appended. For example, RowCount 4 makes
                // rows 0 and 1 AutoSize and adds rows 2 and 3. With RowCount 1, row 1 keeps its
                // existing size type.
                for (int i = 0; i < obj.RowCount; i++)
                {
                    if (i < 2)
                        layoutControlGroupTabledMode.OptionsTableLayoutGroup.RowDefinitions[i].SizeType = SizeType.AutoSize;
                    else
                        layoutControlGroupTabledMode.OptionsTableLayoutGroup.RowDefinitions.Add(new RowDefinition(layoutControlGroupTabledMode) { SizeType = SizeType.AutoSize });
                }

                // Columns follow the same index rule as rows, driven by ColumnCount.
                for (int i = 0; i < obj.ColumnCount; i++)
                {
                    if (i < 2)
                        layoutControlGroupTabledMode.OptionsTableLayoutGroup.ColumnDefinitions[i].SizeType = SizeType.AutoSize;
                    else
                        layoutControlGroupTabledMode.OptionsTableLayoutGroup.ColumnDefinitions.Add(new ColumnDefinition(layoutControlGroupTabledMode) { SizeType = SizeType.AutoSize });
                }

            }

            var binding = new B2LayoutGroupBinding(_model, layoutControlGroup)
            {
                B2ControlType = _model.Type,
                UiControlType = layoutControlGroup.GetType().ToString(),
                ReportId = _model.ReportId,
                ReportPartId = _model.ReportPartId,
                LayoutOrder = obj.LayoutOrder
            };
            binding.SubscribeToEvents();

            B2BindingContainer.Instance.Register(binding);

            return layoutControlGroup;
        }
    }
}
