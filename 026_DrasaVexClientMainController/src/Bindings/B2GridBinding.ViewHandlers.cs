/*
 * Event handlers that tie a DevExpress grid view to the report's row and cell model. Each handler
 * reads the hidden "Id" value of a grid row, finds the matching row in _b2Control.DataSource.Rows
 * and works on the cell named by the column's FieldName. Row height, merging, colours, editor
 * choice and unbound column values all come from those cell objects. Edits go back through
 * ReportKeyBindingContainer, which stores the value and drives validation, recalculation and
 * linked refresh. Focus and selection handlers refresh command availability, register this binding
 * as active on the main form and publish the dynamic row position to the status bar through the
 * Prism event aggregator.
 */
namespace DrasaVex.Client.Main.Controller.Bindings
{
    using System;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using CommonServiceLocator;
    using NLog;
    using Prism.Commands;
    using Prism.Events;
    using DrasaVex.Client.Main.Controller.Calculate;
    using DrasaVex.Client.Main.Controller.Calculate.Enums;
    using DrasaVex.Client.Main.Controller.Calculate.Formula;
    using DrasaVex.Client.Main.Controller.Event;
    using DrasaVex.Client.Main.Module.Interface;
    using DrasaVex.Client.Main.ViewModel;
    using DrasaVex.Client.Main.ViewModel.Constants;
    using DrasaVex.Client.Main.ViewModel.DataGrid;
    using DrasaVex.Client.Main.ViewModel.DataGridSource;
    using DrasaVex.Client.Main.ViewModel.Enums;
    using DrasaVex.Client.Main.ViewModel.Utils;
    using DrasaVex.Core;
    using DrasaVex.CoreLib;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.Util;

    /// <summary>
    /// Связь между визуальным табличным элементов и бизнес-объектом.
    /// </summary>
    public partial class B2GridBinding : IB2Binding, IDisposable, IB2GridBinding
    {
        #region Обработчики событий

        /// <summary>
        /// Расчет высоты строки
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="e">Event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Обработка не типизироаннных ошибок")]
        private void GridViewOnCalcRowHeight(object sender, RowHeightEventArgs e)
        {
            // Height is chosen in priority order: the report's minimum-height flag keeps the
            // grid's own height, a positive stored row height comes next, and otherwise the height
            // is derived from the line count of the longest column.
            try
            {
                var report = _reportBinding.B2Control as B2Report;

                // With MinRowHeight set on the report, e.RowHeight is not touched, so the grid
                // keeps the height it computed itself.
                if (report != null && report.MinRowHeight) return;
                // The hidden Id column links a grid row to its data-source row; a row with no Id
                // value keeps the default height.
                var id = _gridView.GetRowCellValue(e.RowHandle, "Id");

                if (id == null) return;

                var row = _b2Control.DataSource.Rows[id.ToString()];

                // A positive stored height is kept in twips and converted to pixels by
                // VideoConvert; it overrides any text-based height and ends the handler.
                if (row.Height.HasValue && row.Height.Value > 0)
                {
                    var imputHeiht = VideoConvert.ConvertTwipsToPixels((int)row.Height.Value, MeasureDirection.Vertical);
                    e.RowHeight = imputHeiht;
                    return;
                }

                // The DPI of the grid's drawing surface scales the fixed padding that is added to
                // multi-line rows.
                var g = _gridView.GetViewInfo().GInfo.Graphics;

                // For example, at 96 dpi k is 0.96, so the padding of 6 * k = 5.76 is rounded up
                // to 6 pixels below.
                var k = g.DpiX / 100f;

                // A result of -1 means no column was chosen, and the grid's height is then left as
                // it is.
                var columnIndex = GetLongestColumnInRow(row);

                if (columnIndex > -1)
                {
                    var imputHeiht = 0;
                    var textHeight = 0;

                    if (row.Height.HasValue && row.Height.Value > 0)
                        imputHeiht = VideoConvert.ConvertTwipsToPixels((int)row.Height.Value, MeasureDirection.Vertical);
                    // The count computed for the chosen column multiplies the row font height;
                    // values of 1 or less are treated as a single line.
                    var height = CustomCalculateRowCountInCell(row, columnIndex);
                    
                    if (height > 1)
                    {
                        // Worked example: font height 15, count 3 and k 0.96 give ceil(45) +
                        // ceil(5.76) = 45 + 6 = 51 pixels.
                        textHeight = Convert.ToInt32(Math.Ceiling((float)_gridView.Appearance.Row.Font.Height * height)) + Convert.ToInt32(Math.Ceiling(6 * k));
                    }
                    else
                    {
                        // A single line uses just the font height, with no padding.
                        textHeight = _gridView.Appearance.Row.Font.Height;
                    }
                   
                    // The larger of the stored and text heights wins; when both are 0 the grid's
                    // height stays.
                    if (imputHeiht > 0 || textHeight > 0)
                        e.RowHeight = Math.Max(imputHeiht, textHeight);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown to the user, and the grid keeps the height it had
                // computed.
                _logger.Error(ex, "Произошла неожиданная ошибка.");
                XtraMessageBox.Show("Произошла неожиданная ошибка." + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Объединение
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="e">Event data.</param>
        private void GridViewCellMerge(object sender, CellMergeEventArgs e)
        {

            // Both compared grid rows are resolved through their Id values to data-source rows
            // before their cells are compared.
            var uuid1 = _gridView.GetRowCellValue(e.RowHandle1, "Id").ToString();
            var uuid2 = _gridView.GetRowCellValue(e.RowHandle2, "Id").ToString();


            // The cell is found by column name; FirstOrDefault gives null when the row has no such
            // column, and that blocks merging.
            var cell1 = _b2Control.DataSource.Rows[uuid1].Columns.FirstOrDefault(c => c.Name == e.Column.FieldName);
            var cell2 = _b2Control.DataSource.Rows[uuid2].Columns.FirstOrDefault(c => c.Name == e.Column.FieldName);

            // Cells merge only when both exist, both are read-only and both hold the same string
            // value, so an editable cell is never merged with its neighbour.
            if (
                cell1 != null
                && cell2 != null
                && cell1.Value == cell2.Value
                && cell2.IsReadOnly
                && cell1.IsReadOnly
            )
            {
                e.Merge = true;
            }
            else
            {
                e.Merge = false;
            }


            // Handled = true makes the grid use e.Merge as set here instead of its own comparison
            // of displayed values.
            e.Handled = true;
        }

        /// <summary>
        /// Обработчик изменения ячейки
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="e">Event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Обработка не типизироаннных ошибок")]
        private void GridViewCellChange(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // Rows without an Id value have no data-source row, so the change is ignored.
                var id = _gridView.GetRowCellValue(e.RowHandle, "Id");
                if (id == null)
                {
                    return;
                }

                var cell = _b2Control.DataSource.Rows[id.ToString()][e.Column.FieldName];
                var strValue = "";

                //Проверка значения датавременной ячейки
                if (cell.Properties.EditorTypeEnum == CellEditorTypeEnum.DateTime && e.Value != null)
                    strValue = DateTime.Parse(e.Value.ToString(), B2Culture.ClientCulture).ToShortDateString();
                else if (e.Value != null)
                    strValue = e.Value.ToString();

                // A cell without a key has no binding to store into, so the change stays only in
                // the grid.
                if (string.IsNullOrWhiteSpace(cell.Key)) return;

                var bind = ReportKeyBindingContainer.GetValue(cell.Key);
                // The new string is written under the cell's key before validation and the caption
                // check, so both see the edited value.
                ReportKeyBindingContainer.SetValue(cell.Key, strValue, false, false, false, true);

                // Validation uses the Validate formula registered for the report and the cell's
                // key template.
                if (cell.IsValidate)
                    ReportCalculate.Validate(B2FormulaList.Instance.GetFormula(ReportId, cell.KeyTemplate, CalculateAttributeEnum.Validate), cell.Key);

                //Привязка для отчета
                var rptBind = B2BindingContainer.Instance.GetBindingForReportPart(ReportId, ReportPartId);

                //Проверка активности привязки
                if (rptBind != null)
                {
                    //Финальная часть привязки для отчета
                    var rebinding = (B2ReportPart)rptBind.B2Control;
                    //Проверка измененной ключевой ячейки, относящейся к заголовку
                    if (!string.IsNullOrWhiteSpace(rebinding.KeyCaption) && rebinding.KeyCaption.Contains(cell.KeyTemplate))
                    {
                        // When the changed cell's key template is part of the report part's
                        // caption key, the caption is rebuilt for the sheet number taken from the
                        // cell key.
                        rebinding.Caption = _reportBinding.GetCaption(rebinding.KeyCaption, Convert.ToInt32(CellKey.GetSheet_N(cell.Key)));
                        // The new caption is published as a B2ReportPartCaptionChangeEvent so that
                        // subscribers showing the report part's title can update.
                        var eventAgregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                        var doubleExecuteEvent = eventAgregator.GetEvent<B2ReportPartCaptionChangeEvent>();
                        doubleExecuteEvent.Publish(new B2ReportPartCaptionChangeEventArgs { Caption = rebinding.Caption, ReportPartId = rebinding.Id });
                    }
                }

                //Получение заполненной связки
                var key = ReportKeyBindingContainer.GetBinding(cell.Key);
                // Without a filled binding for this key there is nothing to recalculate or
                // refresh.
                if (key == null) return;

                //Флаг - исключающий удаленне пустых связок при отпуске кнопки Del
                if (key.IsTemp) return;

                //Пересчитать указанную ячейку при изменении данных
                if (!string.IsNullOrWhiteSpace(cell.Properties.RecalculateCell))
                {
                    // RecalculateCell names another cell that must be recalculated whenever this
                    // one changes.
                    ReportKeyBindingContainer.RecalculateCell(cell.Key, cell.Properties.RecalculateCell);
                }

                //Обновление связанных объектов
                if (_nRefresh) ReportKeyBindingContainer.RefreshLinkedData(cell.Key, _b2Control, new Guid(id.ToString()));
            }
            catch (Exception ex)
            {
                var ms = "Произошла неожиданная ошибка.";
                _logger.Error(ex, ms);
                XtraMessageBox.Show(ms + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Выполнение действий над состоянием объекта при отрисовке ячейки системой управления
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="e">Event data.</param>
        private void GridViewOnRowCellStyle(object sender, RowCellStyleEventArgs e)
        {

            // inSelection tells whether this particular cell is selected in its row;
            // selectedCellsCount counts selected cells across the whole grid.
            var inSelection = _gridView.GetSelectedCells(e.RowHandle).Any(c => c.FieldName == e.Column.FieldName);
            var selectedCellsCount = _gridView.GetSelectedCells().Length;

            var uuid = _gridView.GetRowCellValue(e.RowHandle, "Id");

            // Rows without an Id value keep the grid's default appearance.
            if (uuid == null) return;


            var row = _b2Control.DataSource.Rows[uuid.ToString()];
            var columnName = e.Column.FieldName;
            var cell = row[columnName];

            if (cell != null)
            {
                // Custom colours apply only when at most one cell is selected or when this cell
                // lies outside the selection, so the grid's highlight stays visible in a
                // multi-cell selection.
                if (selectedCellsCount <= 1 || !inSelection)
                {
                    if (cell.Properties != null)
                    {
                        //Находим строку с фиксированным количеством строк и группируем динамические отчетов
                        if (row.DynamicRowGroup != null && !cell.IsReadOnly && !cell.IsCalculate)
                        {
                            // Editable, non-calculated cells of a dynamic row group switch from
                            // the ordinary to the dynamic colour; the colour is written back into
                            // the cell, so it lasts beyond this paint.
                            if (cell.BColor == B2Color.Ordinar)
                                cell.BColor = B2Color.Dynamic;
                        }

                        // Background and foreground come from the cell first and may then be
                        // overridden by the binding state below.
                        e.Appearance.BackColor = cell.BColor;
                        e.Appearance.ForeColor = cell.Properties.FColor;

                        //Окрашивание ячеек, которые не связались между собой.
                        if (!string.IsNullOrWhiteSpace(cell.Key))
                        {
                            // The key binding container is fetched lazily on the first styled cell
                            // that has a key and is cached in the field for later paints.
                            if (_reportKeyBindingContainer == null)
                            {
                                _reportKeyBindingContainer = B2KeyBindingContainer.GetContainer(ReportId);
                            }
                            var bind = _reportKeyBindingContainer.GetBinding(cell.Key);
                            // A binding marked as an error cell overrides the cell colour with the
                            // error colour.
                            if (bind != null && bind.IsErrorCell) e.Appearance.BackColor = B2Color.ErrorCell;
                            //котируемая ячейка
                            if (cell.IsCalculate && bind != null && (bind.IsEdited)) e.Appearance.ForeColor = Color.DarkOrchid;
                        }
                    }
                }

                //Проставление наборов шрифтов
                if (cell.Properties != null)
                {
                    foreach (var fontStyle in cell.Properties.FontStyle)
                    {
                        // XOR toggles each listed style against the current font, so a style
                        // already present is removed, and a style listed twice cancels out.
                        e.Appearance.Font = new Font(e.Appearance.Font, e.Appearance.Font.Style ^ fontStyle);
                    }
                }
            }

        }

        /// <summary>
        /// Устанавливает редактор для ячейки
        /// </summary>
        /// <param name="o">Контрол.</param>
        /// <param name="args">Event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Обработка не типизированных ошибок.")]
        private void GridViewOnCustomRowCellEdit(object o, CustomRowCellEditEventArgs args)
        {
            try
            {
                // Negative row handles mark non-data rows in the grid, and these keep their
                // default editor.
                if (args.RowHandle < 0) return;

                var id = _gridView.GetRowCellValue(args.RowHandle, "Id");
                if (id == null) return;

                // The editor depends on the cell's own properties, so cells in the same column can
                // use different editors.
                var cell = _b2Control.DataSource.Rows[id.ToString()][args.Column.FieldName];
                if (cell != null && cell.Properties != null)
                    args.RepositoryItem = GetEditorForCell(cell);
            }
            catch (Exception ex)
            {
                const string ms = "Ошибка при редактировании или просмотре значения ячейки.";
                _logger.Error(ex, ms);
                XtraMessageBox.Show(ms + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Вывод в наборе данных значений одной из колонок, не привязанных к данным.
        /// </summary>
        /// <param name="o">Контрол, который инициировал событие. Передается дополнительной информации о событии.</param>
        /// <param name="e">Аргумент.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Обработка не типизироаннных ошибок")]
        private void GridViewOnCustomUnboundColumnData(object o, CustomColumnDataEventArgs e)
        {
            try
            {
                // Only rows backed by a DataRowView can be matched to the data source through
                // their Id value; other rows are skipped.
                var rowview = e.Row as DataRowView;
                if (rowview == null) return;

                var row = _b2Control.DataSource.Rows[rowview["Id"].ToString()];
                var cell = row[e.Column.FieldName];

                if (cell != null && cell.Properties != null)
                {
                    // In OnlyKeys mode, editable, calculated or bound cells that have a key
                    // template show the template instead of their value, and any value written
                    // back in this mode is ignored.
                    if (_reportBinding.OnlyKeys && (!cell.IsReadOnly || cell.IsCalculate || cell.IsBind) && !string.IsNullOrWhiteSpace(cell.KeyTemplate))
                    {
                        if (e.IsGetData)
                            e.Value = cell.KeyTemplate;
                        return;
                    }

                    switch (cell.Properties.Type)
                    {
                        //Формат даты и времени создается отдельно -> внутри воможно несколько колонок Unbond всви формат
                        case CellTypeEnum.Date:
                            // Date cells yield a DateTime only when the stored string parses with
                            // the current culture; otherwise e.Value stays unset and the cell
                            // shows empty.
                            if (e.IsGetData)
                            {
                                DateTime day;
                                if (DateTime.TryParse(cell.Value, out day))
                                {
                                    e.Value = day;
                                }
                            }
                            else
                            {
                                // Values written by the grid are stored as strings in the cell.
                                cell.Value = e.Value.ToString();
                            }
                            break;

                        //Для всех остальных форматов используем текстовое представление
                        default:
                            if (e.IsGetData)
                            {
                                var val = cell.Value;

                                // Only cells of type "N" or "M" get numeric formatting and group
                                // separators; all other types show their stored text.
                                if (cell.CellType == "N" || cell.CellType == "M")
                                {
                                    decimal dVal = 0;
                                    if (decimal.TryParse(val, out dVal))
                                    {
                                        var format = cell.Properties.FormatMask;

                                        if (!string.IsNullOrWhiteSpace(cell.Properties.FormatMask))
                                        {
                                            // A mask whose fraction ends in "0#" or ".#" has its
                                            // fraction padded with '#' to 29 characters, so no
                                            // significant decimals are cut off. For example,
                                            // "0.0#" becomes "0." + "0#" followed by 27 '#'.
                                            if (cell.Properties.FormatMask.EndsWith("0#") || cell.Properties.FormatMask.EndsWith(".#"))
                                            {
                                                var ss = format.Split('.');

                                                if (ss.Length > 1)
                                                    format = ss[0] + "." + ss[1].PadRight(29, '#');
                                            }
                                        }

                                        // With no mask, the default pattern is used; the formatted
                                        // text and the format then go to TrimZero.
                                        val = NumberFormatHelper.TrimZero(dVal.ToString(format ?? "0.#############################"), format);
                                    }

                                    // Group separators are applied whether or not the value
                                    // parsed, following the report's ShowThousandsSep flag and the
                                    // cell's TriadOff setting.
                                    val = NumberFormatHelper.ApplyGroupSeparator(val, ((B2Report)_reportBinding.B2Control).ShowThousandsSep, cell.Properties.TriadOff);
                                }

                                // Space adds leading spaces after trimming; for example, "12" with
                                // Space 3 becomes "   12". Trimming first keeps the padding from
                                // adding up on repeated reads.
                                if (!string.IsNullOrWhiteSpace(val) && cell.Properties.Space > 0)
                                {
                                    val = val.Trim();
                                    val = val.PadLeft((cell.Properties.Space + val.Length));
                                }

                                e.Value = val;
                            }
                            else
                            {
                                // As with dates, values written by the grid are stored as strings.
                                cell.Value = e.Value.ToString();
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                var ms = "Произошла неожиданная ошибка.";
                _logger.Error(ex, ms);
                XtraMessageBox.Show(ms + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Выбор ячейки
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="selectionChangedEventArgs">Event data.</param>
        private void GridViewOnSelectionChanged(object sender, SelectionChangedEventArgs selectionChangedEventArgs)
        {
            // The clipboard commands depend on the selection, so their CanExecute is raised again
            // on every selection change.
            CopyToClipboardCommand.RaiseCanExecuteChanged();
            PasteFromClipboardCommand.RaiseCanExecuteChanged();

            var selectedCells = _gridView.GetSelectedCells();

            // With exactly one selected cell, that cell is repainted so that
            // GridViewOnRowCellStyle applies its custom colours again; these are dropped only for
            // multi-cell selections.
            if (selectedCells.Length == 1)
            {
                var cell = selectedCells.First();
                _gridView.RefreshRowCell(cell.RowHandle, cell.Column);
            }

            AddRowCommand.RaiseCanExecuteChanged();
            AddRowsCommand.RaiseCanExecuteChanged();
            DeleteRowCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Обработка LostFocus для _gridView
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="eventArgs">Event data.</param>
        private void GridViewOnLostFocus(object sender, EventArgs eventArgs)
        {
            // Leaving the grid view drops its selection, so no multi-cell highlight stays after
            // focus moves.
            GridView.ClearSelection();
        }

        #region New Style Rows showing new way

        /// <summary>
        /// Publishes "Строка: N из M" to the status bar for a focused row in a dynamic row group,
        /// and clears the message for any other focused row.
        /// </summary>
        public void ShowDynamicRowNumber()
        {
            // Int32.MinValue is the grid's invalid row handle, used when no row is focused;
            // nothing is published then.
            var handle = _gridView.FocusedRowHandle;
            if (handle != Int32.MinValue)
            {
                var eventAgregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                var sendMessage = eventAgregator.GetEvent<B2StatusBarMessageEvent>();

                var grid = (B2Grid) B2Control;

                var uuid = GetIdFromFocusedRow(_gridView);

                if (uuid == null) return;
                var row = grid.DataSource.Rows[uuid.ToString()];

                // A row outside a dynamic group publishes null text, which clears any earlier row
                // number for this report.
                if (row.DynamicRowGroup == null)
                {
                    sendMessage.Publish(new B2StatusBarMessageEventArgs
                    {
                        Text = null,
                        TextColor = Color.AliceBlue,
                        ReportId = new Guid(ReportId)
                    });
                    return;
                }

                var dictOfRowsVisible = grid.DataSource.Rows;
                // M counts the rows of the same dynamic group that are not deleted.
                var tmpNumRows = dictOfRowsVisible.Count(r => r.Value.DynamicRowGroup != null && r.Value.DynamicRowGroup == row.DynamicRowGroup && r.Value.IsDeleted == false);

                var colVisible = grid.DataSource.Rows.Values;

                // N is the focused row's position among those rows, in the order of the Rows
                // collection. For example, with rows A, B and C in a group, B deleted and focus on
                // C, the text reads "Строка: 2 из 2". A deleted focused row is not in the list, so
                // IndexOf gives -1 and the number shown is 0.
                var rows = colVisible.Where(r => r.DynamicRowGroup != null && r.DynamicRowGroup == row.DynamicRowGroup && r.IsDeleted == false).ToList();
                var rowNumber = rows.IndexOf(row) + 1;

                var dynString = "Строка: " + rowNumber + " из " + tmpNumRows;


                sendMessage.Publish(new B2StatusBarMessageEventArgs
                {
                    Text = dynString,
                    TextColor = Color.Black,
                    ReportId = new Guid(ReportId)
                });
            }
        }
      
        /// <summary>
        /// Обработчик события, возникающего при смене активной строки.
        /// </summary>
        /// <param name="sender">
        /// Контрол, который инициировал событие.
        /// </param>
        /// <param name="focusedRowChangedEventArgs">
        /// Параметры, переданные в обработчик.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Обработка не типизироаннных ошибок")]
        private void GridViewOnFocusedRowChanged(object sender, FocusedRowChangedEventArgs focusedRowChangedEventArgs)
        {
            try
            {
                // _lastKey and _mustShowEditor are reset on every row change, so their values do
                // not carry over to the newly focused row.
                _lastKey = null;

                // The row commands depend on the focused row, so each one has its CanExecute
                // raised again.
                InsertRowCommand.RaiseCanExecuteChanged();
                AddRowCommand.RaiseCanExecuteChanged();
                AddRowsCommand.RaiseCanExecuteChanged();
                DeleteRowCommand.RaiseCanExecuteChanged();
                ClearRowCommand.RaiseCanExecuteChanged();

                // Scroll position and status bar are brought in line with the new row after the
                // commands are refreshed.
                ChangeContainerScrollPosition();
                ShowDynamicRowNumber();
               
                _mustShowEditor = false;

            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the focus change itself is not undone.
                var ms = "Произошла неожиданная ошибка.";
                _logger.Error(ex, ms);
                XtraMessageBox.Show(ms + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

       #endregion

        #endregion

        /// <summary>
        /// Метод вызывается после отрисовки компонента.
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="paintEventArgs">Event data.</param>
        private void UiControlOnPaint(object sender, PaintEventArgs paintEventArgs)
        {
            // Removing the handler on every paint is harmless: removing a delegate that is not
            // attached does nothing.
            GridView.RowCountChanged -= GridViewOnRowCountChanged;
        }

        #region События, вызванные посредством вызова методом goto/movenextcontrol
        /// <summary>
        /// Срабатывает, когда контрол теряет фокус.
        /// </summary>
        /// <param name="sender">Инициатор события.</param>
        /// <param name="eventArgs">Event data.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Обработка не типизированных ошибок.")]
        private void UiControlOnLostFocus(object sender, EventArgs eventArgs)
        {
            //Очищает активную привязку
            
            var form = Application.OpenForms["MainForm"] as IMainMenuForm;
            // The main form is looked up by the name "MainForm" among open forms; if it is absent
            // or is not an IMainMenuForm, no active binding is cleared.
            if (form != null) form.ActiveGridBinding = null;

            //Отписываемся от клипбоардовских комманд
            UnregisterClipboardCommands();
            // The status bar is refreshed after the clipboard commands are unregistered.
            ShowDynamicRowNumber();
        }

        /// <summary>
        /// Обработчик события, срабатывающего при получении фокуса визуальным компонентом.
        /// </summary>
        /// <param name="sender">
        /// Контрол, который инициировал событие. Передается дополнительной информации о событии.
        /// </param>
        /// <param name="eventArgs">
        /// Параметры, переданные в обработчик события.
        /// </param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Обработка не типизированных ошибок.")]
        private void UiControlOnGotFocus(object sender, EventArgs eventArgs)
        {
            //Присваевает активную грид-привязку для главного контрола
            var form = Application.OpenForms["MainForm"] as IMainMenuForm;
            // The active binding on the main form lets the main menu's actions work on this grid
            // while it has focus.
            if (form != null) form.ActiveGridBinding = this;

            //Отображение номера динамической строки
            ShowDynamicRowNumber();
            
        }
        #endregion

        #region Методы

        /// <summary>
        /// Выполняет копирование ячеек.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Обработка не типизированных ошибок.")]
        private void DoCopyToClipboard()
        {
            try
            {
                // Output format: cells of one row are joined by tabs and rows by CRLF. For
                // example, selected cells 1 and 2 in one row and 3 in the next give "1\t2\r\n3".
                var mainView = GridView;
                if (mainView == null) return;
                var sb = new StringBuilder(string.Empty);

                var firstIndex = true;
                var currRowHandle = int.MinValue;

                // With nothing selected but a data cell focused, that cell is selected first, so
                // the copy has content.
                if (mainView.GetSelectedCells().Any() == false && GridView.FocusedColumn != null && GridView.FocusedRowHandle >= 0)
                {
                    MakeFocusedCellSelected();
                }

                foreach (var cell in mainView.GetSelectedCells())
                {
                    // int.MinValue marks that no row has been seen yet; a new row handle starts a
                    // new line and resets the tab flag.
                    if (currRowHandle == Int32.MinValue) currRowHandle = cell.RowHandle;
                    if (currRowHandle != cell.RowHandle)
                    {
                        sb.Append("\r\n"); currRowHandle = cell.RowHandle; firstIndex = true;
                    }
                    if (!firstIndex) sb.Append("\t");
                    var rowValue = mainView.GetRowCellValue(cell.RowHandle, cell.Column);
                    var str = string.Empty;
                    if (rowValue != null)
                    {
                        // Dates are copied as short date strings rather than with their time part.
                        if (rowValue is DateTime)
                        {
                            var rowDate = (DateTime)rowValue;
                            str = rowDate.ToShortDateString();
                        }
                        else
                        {
                            str = rowValue.ToString();
                        }
                    }

                    // если отчет предусматривает отображение разделителей разрядных групп, то надо удалить их при копировании ячейки в буфер обмена
                    if (((B2Report)_reportBinding.B2Control).ShowThousandsSep)
                    {
                        // Group separators are removed only for mask-editor cells and only the
                        // first character of the culture's separator is stripped; for example,
                        // with ',' as the separator, "1,234" becomes "1234".
                        var id = GridView.GetRowCellValue(cell.RowHandle, "Id");
                        if (id != null)
                        {
                            var c = _b2Control.DataSource.Rows[id.ToString()][cell.Column.FieldName];
                            if (c.Properties.EditorTypeEnum == CellEditorTypeEnum.MaskTextEditor)
                                str = str.Replace(new string(B2Culture.ClientCulture.NumberFormat.NumberGroupSeparator[0], 1),string.Empty);
                        }
                    }
                    sb.Append(str);
                    firstIndex = false;
                }

                var strPast = sb.ToString();
                // An empty result clears the clipboard, because Clipboard.SetText throws on an
                // empty string.
                if (string.IsNullOrEmpty(strPast))
                {
                    Clipboard.Clear();
                }
                else
                {
                    Clipboard.SetText(strPast);
                }
            }
            catch (Exception ex)
            {
                // A copy error is logged and shown, and the clipboard keeps whatever it held
                // before.
                const string ms = "Ошибка при копировании в буфер обмена.";
                _logger.Error(ex, ms);
                XtraMessageBox.Show(ms + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

    }
}
