/*
 * Shows the result of a control-ratio check in up to four grid tabs: template errors, big-data
 * section errors, personal-accounting (PFR) errors and CRS errors. From each error the user can
 * jump to the matching place in the report, export the protocol, or open it as text. The
 * constructor decides which tabs are visible and which one opens first, binds the four error lists
 * from the B2VerProcessResult, sets button visibility and keeps the result in Rez for the export
 * handlers. Row clicks and focus changes drive navigation: big-data rows through the report
 * binding's section grids, CRS rows through the CRS binding, template rows through a resolved
 * IB2WReportBinding, and PFR rows by raising PfrErrorClick. The _pfrErrorClickEnabled flag keeps
 * focus changes caused by binding, closing or outside selection from being reported back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using Microsoft.Practices.ObjectBuilder2;
using CommonServiceLocator;
using Unity; using Unity.Resolution;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.CoreLib;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.Util;


namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    public partial class VerifyUk : XtraUserControl
    {
        /// <summary>
        /// Set once in the constructor. When true, the close button and the position column are
        /// hidden, and big-data and template-row navigation do nothing.
        /// </summary>
        private readonly bool _isGroupOper;

        /// <summary>
        /// Holds only real errors, copied from rez.OnlyErrorCount. Warnings and other messages are
        /// summed into WarningCount.
        /// </summary>
        public int ErrorCount;
        public int WarningCount;

        private DrasaVex.Client.Main.Controller.StandardReport.ReportParams _rp;
        private DrasaVex.Client.Main.Controller.Bindings.B2ReportBinding _rb;
        /// <summary>
        /// Reassigned on every big-data navigation to the grid of the section being shown.
        /// </summary>
        private DrasaVex.Client.Main.Controller.Bindings.B2BigGridBinding _gb;
        private DrasaVex.Client.Main.Controller.Bindings.B2KeyBindingContainer _kb;
        private DrasaVex.Client.Main.Controller.Calculate.Dynamic.B2DynamicContainer _dc;

        /// <summary>
        /// Prefix for big-data group captions, set only for profit, VAT and Ino big-data forms. For
        /// other forms it stays null, and string concatenation then shows the section number alone.
        /// </summary>
        private string _groupName;

        private bool _isProcess;

        /// <summary>
        /// Gates PfrErrorClick. It is false while the constructor binds data, after the close
        /// button is pressed, and while SelectPfrErrorWithSubDoc moves the selection, so those
        /// focus changes are not echoed to the listener.
        /// </summary>
        private bool _pfrErrorClickEnabled;

        /// <summary>
        /// Raised only when the user focuses a PFR row whose SubDocID is not zero.
        /// </summary>
        public event PfrErrorClickEventHandler PfrErrorClick;

        /// <summary>
        /// Kept so the HTML, Excel, CSV, text and SQLite exports can read the original lists rather
        /// than the grids.
        /// </summary>
        public B2VerProcessResult Rez;

        public VerifyUk(B2VerProcessResult rez, ReportParams rp, bool isGroupOper = false)
        {
            InitializeComponent();

            _rp = rp;
            // The report binding is looked up by report id and used later to switch tabs and fetch
            // section grids for big-data navigation. The dynamic container resolves real row
            // numbers when a template error points into a dynamic row.
            _rb = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(_rp.ReportId);
            _kb = B2KeyBindingContainer.GetContainer(_rp.ReportId, -1, null);
            _dc = B2DynamicContainer.Instance;

            _isGroupOper = isGroupOper;
            _pfrErrorClickEnabled = false;
            if (isGroupOper)
            {
                barButtonItem2.Visibility = BarItemVisibility.Never;
            }

            // The template tab stays visible if big data is included, template errors exist,
            // neither big data nor PFR was requested, or a fatal error text is set. For example, a
            // PFR-only check with no template errors and no fatal error hides it.
            xtraTabTemplate.PageVisible
                = (rp.IncludeBigData || (rez.TemplateErrors.Count > 0)
                   || (!rp.IncludeBigData && !rp.IncludePFR)
                   || !string.IsNullOrEmpty(rez.FatalError));
            xtraTabBigData.PageVisible = rp.IncludeBigData;
            // The PFR tab depends on whether the result has PFR errors to show, while the CRS tab
            // follows the CrsBigData flag even when the CRS list is empty.
            xtraTabPfr.PageVisible = rez.HasPfrErrorsToShow();
            xtraTabCrs.PageVisible = rp.CrsBigData;

            // Новый режим отображения в новых ресурсах
            if (TemplateUtils.IsOfrfatcaMain(rp.DocFormNum) || TemplateUtils.IsOfrcrsMain(rp.DocFormNum))
                VisibleMode(false);
            else
                VisibleMode(LocalSettings.Instance.ShowFullValidateLogs);

            // Picks the opening tab by priority: big-data errors first, then CRS errors, then PFR
            // errors. Otherwise the designer's default template tab stays selected. A tab switch
            // here fires SelectedPageChanged, which hides the display mode button.
            if (rp.IncludeBigData && rez.BigDataErrors.Count > 0)
            {
                xtraTabControl.SelectedTabPage = xtraTabBigData;
            }
            else if (rez.CrsErrors.Count > 0)
            {
                xtraTabControl.SelectedTabPage = xtraTabCrs;
                // Focus moves to the CRS grid and row handle 0 is requested before the CRS list is
                // bound further down.
                gvCrs.Focus();
                gvCrs.FocusedRowHandle = 0;
            }
            else if (rez.HasPfrErrorsToShow())
            {
                xtraTabControl.SelectedTabPage = xtraTabPfr;
            }

            // Replaces the designer caption so the header breaks into two lines.
            gv.Columns["Condition"].Caption = "Проверочное соотношение." + Environment.NewLine + "Должно выполняться следующее условие";

            b2TemplateErrorBindingSource.DataSource = rez.TemplateErrors;
            // Turns '^' in big-data error texts into line breaks. This changes the objects inside
            // rez, so every later export of Rez.BigDataErrors sees the same line breaks.
            rez.BigDataErrors.ForEach(f =>
            {
                f.Error = f.Error.Replace("^", Environment.NewLine);
            });
            b2BigDataErrorBindingSource.DataSource = rez.BigDataErrors;
            gcPfr.DataSource = rez.PfrErrors;
            gcCrs.DataSource = rez.CrsErrors;

            // Both views have a group count of one in the designer. Expanding all groups shows
            // every error row without the user opening each group.
            gv.ExpandAllGroups();
            gvBD.ExpandAllGroups();

            if (_isGroupOper)
            {
                // In group mode the image column that marks errors with a known position is
                // hidden, since row clicks do not navigate there.
                gv.Columns["IsExistPositionError"].Visible = false;
            }

            Rez = rez;

            // The PFR tab caption comes from the PFR engine for this form. A null answer falls
            // back to the generic caption.
            string sPfrTabName = B2Factory.PfrEngine.GetPfrErrorsTabName(rp.DocFormNum);
            if (sPfrTabName == null) sPfrTabName = "Раздел персонифицированного учета";
            xtraTabPfr.Text = sPfrTabName;

            // Sets the big-data tab caption and group prefix per form family. The Ino branch picks
            // among three captions by the two form checks, first match wins.
            if (TemplateUtils.IsProfitBigData(_rp.DocFormNum))
            {
                _groupName = @"Приложение ";
                xtraTabBigData.Text = @"Результат проверки приложения 2";
            }
            else if (TemplateUtils.IsNdsBigData(_rp.DocFormNum))
            {
                _groupName = @"Раздел ";
                xtraTabBigData.Text = @"Результат проверки разделов 8-12";
            }
            else if (TemplateUtils.IsInoBigData(_rp.DocFormNum))
            {
                _groupName = @"Раздел ";
                xtraTabBigData.Text = DrasaVex.Core.Utils.TemplateUtils.IsInoBigDataDo2024(_rp.DocFormNum) ? @"Результат проверки разделов 3.2 и 3.3" :
                    DrasaVex.Core.Utils.TemplateUtils.IsInoBigDataDo2026(_rp.DocFormNum) ? @"Результат проверки разделов 3.2, 3.3 и 4.2" : @"Результат проверки разделов 3.2, 3.3, 3.4 и 4.2";
            }

            ErrorCount = rez.OnlyErrorCount;
            // Other messages are counted with warnings, so ErrorCount plus WarningCount covers
            // everything the result reports apart from OnlyErrorCount's own split.
            WarningCount = rez.WarningCount + rez.OthersCount;

            Refresh();
            // Only now is PFR click reporting switched on, after the binding above has settled the
            // PFR grid's focus.
            _pfrErrorClickEnabled = true;
            // The CSV button appears outside group mode when CRS is included and has errors, or
            // when an Ofrfatca main form has template errors. Because && binds tighter than ||,
            // the Ofrfatca test needs both parts true.
            barButtonItem5.Visibility = !isGroupOper && ((rp.CrsBigData && rez.CrsErrors.Any()) ||
                TemplateUtils.IsOfrfatcaMain(rp.DocFormNum) && rez.TemplateErrors.Any()) ?
                BarItemVisibility.Always : BarItemVisibility.Never;
            // The SQLite export writes only CRS errors, so it is offered only when CRS is
            // included, has errors, and this is not a group operation.
            barButtonItem7.Visibility = !isGroupOper && rp.CrsBigData && rez.CrsErrors.Any() ?
                BarItemVisibility.Always : BarItemVisibility.Never;

        }

        /// <summary>
        /// Writes one HTML file per non-empty error list. The template list goes to the chosen
        /// name, and the other lists go to sibling files with a suffix.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            saveFileDialog1.Filter = @"Html file (*.html)|*.html";
            saveFileDialog1.FileName = null;
            // Cancelling the dialog leaves without writing anything.
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;
            string templatefile = null, filetobd = null, filetopfr = null, filetoCrs = null;

            using (WaitFormManager.Show("... Идет экспорт данных ...", "", EnWait.None))
            {

                if (Rez.TemplateErrors.Count > 0)
                {
                    templatefile = saveFileDialog1.FileName;
                    // The second argument is one bool per grid column: true when the column is
                    // visible and has a non-blank caption. This drops hidden and caption-less
                    // columns such as Tab and Sign.
                    var toHTML_Table = DataTableToHTML.toHTML_Table(
                        ((List<B2TemplateError>)b2TemplateErrorBindingSource.List).ToDataTable(),
                        gv.Columns.Select(c => c.Visible && !string.IsNullOrWhiteSpace(c.Caption)).ToList(), "Tab");
                    File.WriteAllText(templatefile, toHTML_Table);
                }

                if (Rez.BigDataErrors.Count > 0)
                {
                    // Only the first two big-data columns, Count and Error, are considered, each
                    // by its own visibility.
                    var toHTML_Table = DataTableToHTML.toHTML_Table(
                        ((List<B2BigDataError>)b2BigDataErrorBindingSource.List).ToDataTable(),
                        gvBD.Columns.ToList().GetRange(0, 2).Select(s => s.Visible).ToList(), null);
                    var path = saveFileDialog1.FileName.Split('.').ToList();
                    // The sibling name drops the last dot-separated part and adds a suffix. For
                    // example, "C:\out\rep.v1.html" splits into three parts, keeps "C:\out\rep"
                    // and "v1", and becomes "C:\out\rep.v1_BD.html".
                    filetobd = path.GetRange(0, saveFileDialog1.FileName.Split('.').Count() - 1).JoinStrings(".") + "_BD.html";
                    File.WriteAllText(filetobd, toHTML_Table);
                }

                if (Rez.HasPfrErrorsToShow())
                {
                    var toHTML_Table = DataTableToHTML.toHTML_Table(Rez.PfrErrors.ToHtmlDataTable(), null, null);
                    var path = saveFileDialog1.FileName.Split('.').ToList();
                    filetopfr = path.GetRange(0, saveFileDialog1.FileName.Split('.').Count() - 1).JoinStrings(".") + "_Pfr.html";
                    File.WriteAllText(filetopfr, toHTML_Table);
                }

                if (Rez.CrsErrors.Count > 0)
                {
                    // Each CRS error is copied with its ErrorLevel passed as the enum's integer
                    // text, and the copies are exported instead of the bound objects.
                    var errorsOutputList = new List<B2CrsError>();
                    //Передача списка ошибок для отображения на экран
                    foreach (var el in Rez.CrsErrors)
                    {
                        //Создание копии объекта, для корректного отображения
                        var newObj = new B2CrsError(el.OrderSheet, el.Sheet, el.ErrorCode, el.Error,
                                                    el.SheetId, el.Propertys, el.Caption, el.ClientNo,
                                                    el.ClientCurator, el.ClientCategory,
                                                    ((int)el.ErrorLevel).ToString());
                        errorsOutputList.Add(newObj);
                    }

                    var toHTML_Table = DataTableToHTML.toHTML_Table(
                        ((List<B2CrsError>)errorsOutputList).ToDataTable(),
                        gvCrs.Columns.Select(c => c.Visible && !string.IsNullOrWhiteSpace(c.Caption)).ToList(), null);
                    var path = saveFileDialog1.FileName.Split('.').ToList();
                    filetoCrs = path.GetRange(0, saveFileDialog1.FileName.Split('.').Count() - 1).JoinStrings(".") + "_CRS.html";
                    File.WriteAllText(filetoCrs, toHTML_Table);
                }

            }
            if (XtraMessageBox.Show("Протокол проверки по контрольным соотношениям сохранен. Открыть папку с файлом?", "Баланс-2Н",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                // Explorer opens with the first file actually written selected, in the order
                // template, big data, PFR, CRS.
                System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + (templatefile ?? (filetobd ?? (filetopfr ?? filetoCrs))) + "\"");
            }
        }

        /// <summary>
        /// Closes the protocol panel through the hosting FormDocument. PFR click reporting is
        /// switched off first so focus changes during closing are not raised.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            var parentForm = ParentForm;
            if (parentForm != null)
            {
                _pfrErrorClickEnabled = false;
                if (parentForm is FormDocument)
                    ((FormDocument)parentForm).OpenClosePanel(true);
            }
        }

        /// <summary>
        /// Group rows in the template grid take their caption from the Tab value of the group's
        /// first data row, wrapped in a blue colour tag. A null Tab leaves the default caption.
        /// </summary>
        private void gridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            int dataHandle = view.GetDataRowHandleByGroupRowHandle(e.RowHandle);

            object val = view.GetRowCellValue(dataHandle, view.Columns["Tab"]);
            if (val != null) info.GroupText = @"<color=Blue>" + view.GetRowCellValue(dataHandle, view.Columns["Tab"]) + @"</color>";
        }

        /// <summary>
        /// Builds big-data group captions from the group value. For Ino forms, stored codes are
        /// shown as dotted section numbers.
        /// </summary>
        private void gvBD_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            // Any value the switch does not list is shown as is. For example, "31" becomes "3.3",
            // while "5" stays "5".
            var num = info.GroupValueText;
            if (DrasaVex.Core.Utils.TemplateUtils.IsInoBigData(_rp.DocFormNum))
            {
                switch (info.GroupValueText)
                {
                    case "3":
                    case "4":
                    case "32":
                        num = "3.2";
                        break;
                    case "31":
                    case "41":
                    case "33":
                        num = "3.3";
                        break;
                    case "34":
                        num = "3.4";
                        break;
                    case "42":
                        num = "4.2";
                        break;
                        default:
                        break;
                }
            }
            info.GroupText = @"<color=Blue>" + _groupName + num + @"</color>";
        }


        private void gvBD_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Skipped in group mode. _isProcess can also block it.
            if (_isProcess || _isGroupOper) return;
            DoSomething(e.FocusedRowHandle);
        }

        /// <summary>
        /// Moves the report to the section, row and column named by the focused big-data error. It
        /// runs from row click, focus change and grid focus.
        /// </summary>
        private void DoSomething(int focusedRowHandle)
        {
            // Negative handles are group rows, and int.MinValue is the invalid handle, so only
            // data rows navigate.
            if (focusedRowHandle != int.MinValue && focusedRowHandle >= 0)
            {
                // Reads the focused row, not the handle passed in. Callers rely on the two being
                // the same row.
                if (_isGroupOper) return;
                var row = (B2BigDataError)gvBD.GetFocusedRow();

                string I = row.Section.ToString();

                // For form 844, dotted section numbers map back to the tab names "3" and "31".
                // Forms 990 and 1078 drop the dot instead, for example "3.4" becomes "34". Other
                // forms use the section text unchanged.
                if (_rp.DocFormNum == Convert.ToString(844))
                {
                    if (I == "3.2")
                        I = "3";
                    else if (I == "3.3")
                        I = "31";
                }
                else if (_rp.DocFormNum == Convert.ToString(990) || _rp.DocFormNum == Convert.ToString(1078))
                {
                    if (I == "3.2")
                        I = "32";
                    else if (I == "3.3")
                        I = "33";
                    else if (I == "3.4")
                        I = "34";
                    else if (I == "4.2")
                        I = "42";
                }

                // Switches the report to that section's tab first, then fetches its grid binding
                // for the selection below.
                _rb.ActivateTabForName(I);
                _gb = _rb.GetGrid(I);

                // Grid columns are named "Col" plus the error's column number. If no such column
                // exists, the report tab is shown without moving the selection.
                if (_gb.GridView.Columns.FirstOrDefault(c => c.FieldName == "Col" + row.Column) == null)
                {
                    return;
                }

                // Selection is reset to the first cell before the target is set, so the earlier
                // selected cell does not remain selected together with the new one.
                _gb.GridView.ClearSelection();
                _gb.GridView.FocusedRowHandle = 0;
                _gb.GridView.FocusedColumn = _gb.GridView.Columns[0];
                _gb.GridView.SelectCell(0, _gb.GridView.Columns[0]);

                // The error's Row is one-based and row handles are zero-based. For example, Row 5
                // with Column 3 focuses handle 4 in column "Col3" and scrolls both into view.
                _gb.GridView.FocusedRowHandle = row.Row - 1;
                _gb.GridView.FocusedColumn = _gb.GridView.Columns.FirstOrDefault(c => c.FieldName == "Col" + row.Column);
                _gb.GridView.SelectCell(_gb.GridView.FocusedRowHandle, _gb.GridView.FocusedColumn);
                _gb.GridView.MakeRowVisible(_gb.GridView.FocusedRowHandle);
                _gb.GridView.MakeColumnVisible(_gb.GridView.FocusedColumn);
            }
        }

        private void gvBD_GotFocus(object sender, EventArgs e)
        {
            if (_isGroupOper) return;
            var gv = sender as GridView;
            // Leaves when focus arrives with no data row current, such as on a group row or an
            // empty grid.
            if (gv == null || gv.FocusedRowHandle == int.MinValue || gv.FocusedRowHandle < 0)
            {
                return;
            }

            // Re-runs navigation for the current row when the grid receives focus, so coming back
            // to the list shows the position again. The call is made twice.
            DoSomething(gv.FocusedRowHandle);
            DoSomething(gv.FocusedRowHandle);
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The saved setting and the new mode are both taken from LeftSide's current
            // visibility, so each click flips between full and compact view and remembers the
            // choice.
            LocalSettings.Instance.ShowFullValidateLogs = !gv.Columns["LeftSide"].Visible;
            VisibleMode(!gv.Columns["LeftSide"].Visible);
        }

        /// <summary>
        /// True gives the full view with expression values, sheet and row. False gives the compact
        /// view, with client columns only for Ofrfatca main forms.
        /// </summary>
        private void VisibleMode(bool rez)
        {
            if (rez)
            {
                // In full view the client columns are hidden, and every value column gets a fixed
                // position from 0 to 9.
                gv.Columns["LeftSide"].Visible = true;
                gv.Columns["OperationMark"].Visible = true;
                gv.Columns["RightSide"].Visible = true;
                gv.Columns["Difference"].Visible = true;
                gv.Columns["Sheet"].Visible = true;
                gv.Columns["Row"].Visible = true;
                gv.Columns["ClientNum"].Visible = false;
                gv.Columns["CuratorCode"].Visible = false;
                gv.Columns["ClientCategory"].Visible = false;
                gv.Columns["Code"].VisibleIndex = 0;
                gv.Columns["ErrorType"].VisibleIndex = 1;
                gv.Columns["Condition"].VisibleIndex = 2;
                gv.Columns["Justification"].VisibleIndex = 3;
                gv.Columns["LeftSide"].VisibleIndex = 4;
                gv.Columns["OperationMark"].VisibleIndex = 5;
                gv.Columns["RightSide"].VisibleIndex = 6;
                gv.Columns["Difference"].VisibleIndex = 7;
                gv.Columns["Sheet"].VisibleIndex = 8;
                gv.Columns["Row"].VisibleIndex = 9;
            }
            else
            {
                // The compact view never touches Sheet and Row, so they keep whatever visibility
                // they already had.
                if (TemplateUtils.IsOfrfatcaMain(_rp.DocFormNum))
                {
                    gv.Columns["ClientNum"].Visible = true;
                    gv.Columns["CuratorCode"].Visible = true;
                    gv.Columns["ClientCategory"].Visible = true;
                }
                else
                {
                    gv.Columns["ClientNum"].Visible = false;
                    gv.Columns["CuratorCode"].Visible = false;
                    gv.Columns["ClientCategory"].Visible = false;
                }

                gv.Columns["LeftSide"].Visible = false;
                gv.Columns["OperationMark"].Visible = false;
                gv.Columns["RightSide"].Visible = false;
                gv.Columns["Difference"].Visible = false;
                gv.Columns["Code"].VisibleIndex = 0;
                gv.Columns["ErrorType"].VisibleIndex = 1;
                gv.Columns["Condition"].VisibleIndex = 2;
                gv.Columns["Justification"].VisibleIndex = 3;
                // Client columns follow Justification only for Ofrfatca main forms. Otherwise they
                // are hidden above and need no position.
                if (TemplateUtils.IsOfrfatcaMain(_rp.DocFormNum))
                {
                    gv.Columns["ClientNum"].VisibleIndex = 4;
                    gv.Columns["CuratorCode"].VisibleIndex = 5;
                    gv.Columns["ClientCategory"].VisibleIndex = 6;
                }
            }
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // The display mode button only affects the template grid, so it is shown just on that
            // tab.
            if (e.Page == xtraTabTemplate)
                barButtonItem3.Visibility = BarItemVisibility.Always;
            else
                barButtonItem3.Visibility = BarItemVisibility.Never;

        }

        private void gvBD_RowClick(object sender, RowClickEventArgs e)
        {
            // A click on an already focused row does not change focus, so the click handler
            // navigates again.
            DoSomething(e.RowHandle);
        }

        /// <summary>
        /// Only the ErrorType cell of PFR data rows is painted, with the colour and image the error
        /// itself supplies. Empty colour or null image leaves that part as default.
        /// </summary>
        private void gcPfrView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            Color cellColor = Color.Empty;
            Image image = null;

            if (e.RowHandle >= 0)
            {
                B2PfrError pfrError = (B2PfrError)gcPfrView.GetRow(e.RowHandle);
                if (pfrError != null)
                {
                    switch (e.Column.FieldName)
                    {
                        case "ErrorType":
                            cellColor = pfrError.GetErrorTypeColor();
                            image = pfrError.GetErrorTypeImage();
                            break;
                    }
                }

                if (cellColor != Color.Empty)
                {
                    DxGridUtils.SetColor(e, cellColor);
                }

                if (image != null)
                {
                    DxGridUtils.SetImage(e, image);
                }
            }
        }

        /// <summary>
        /// Selects the first PFR error of the given sub-document when the selection is driven from
        /// outside this control. Zero ids, a hidden PFR tab, a missing list or no match do nothing.
        /// </summary>
        internal void SelectPfrErrorWithSubDoc(long aSubDocID)
        {
            if (aSubDocID == 0) return;
            if (!xtraTabPfr.PageVisible) return;

            var selectedOb = (B2PfrError)DxGridUtils.GetSelectedRowObject(gcPfrView);
            if ((selectedOb != null) && (selectedOb.SubDocID == aSubDocID)) return; //не меняем текущий - будет путать

            // The lookup needs the bound list to be a B2PfrErrorsList. Any other data source type
            // ends the call.
            var dataSource = gcPfr.DataSource as B2PfrErrorsList;
            if (dataSource == null) return;
            int foundIndex = dataSource.GetFirstIndexOfSubDoc(aSubDocID);
            if (foundIndex < 0) return;

            // The previous flag value is restored in finally rather than set to true. A call made
            // while the panel is closed therefore keeps reporting off, and an exception during
            // selection still restores it.
            bool oldValue = _pfrErrorClickEnabled;
            _pfrErrorClickEnabled = false;
            try
            {
                DxGridUtils.SetSelectedRowDataSourceIndex(gcPfrView, foundIndex);
                if (!ReferenceEquals(xtraTabControl.SelectedTabPage,xtraTabPfr))
                {
                    xtraTabControl.SelectedTabPage = xtraTabPfr;
                }
            }
            finally
            {
                _pfrErrorClickEnabled = oldValue;
            }
        }

        protected virtual void OnPfrErrorClick(PfrErrorClickEventArgs e)
        {
            // The handler is copied to a local first, so a listener removed between the null check
            // and the call does not cause a null call.
            PfrErrorClickEventHandler handler = PfrErrorClick;
            if (handler != null) handler(this, e);
        }

        private void gcPfrView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Nothing is raised while reporting is off, for rows that are not PFR errors, or for
            // errors with SubDocID 0.
            if (!_pfrErrorClickEnabled) return;
            B2PfrError pfrError = (B2PfrError)gcPfrView.GetFocusedRow();
            if (pfrError == null) return;
            if (pfrError.SubDocID == 0) return;

            OnPfrErrorClick(new PfrErrorClickEventArgs
                            {
                                SubDocID = pfrError.SubDocID
                            });
        }

        /// <summary>
        /// Exports each non-empty grid to its own .xlsx file. The chosen name takes the template
        /// grid, and the _BD, _Pfr and _CRS siblings take the others.
        /// </summary>
        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {

            saveFileDialog1.Filter = @"Xlsx file (*.xlsx)|*.xlsx";
            saveFileDialog1.FileName = null;
            string OutFile = null;
            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;

            using (WaitFormManager.Show("... Идет экспорт данных ...", "", EnWait.None))
            {

                var outFolder = saveFileDialog1.FileName;
                // Sibling names come from the directory and extensionless name. For example,
                // "C:\out\rep.xlsx" gives "C:\out\rep_BD.xlsx".
                var exptoBD = Path.Combine(Path.GetDirectoryName(outFolder), Path.GetFileNameWithoutExtension(outFolder) + "_BD.xlsx");
                var exptoPfr = Path.Combine(Path.GetDirectoryName(outFolder), Path.GetFileNameWithoutExtension(outFolder) + "_Pfr.xlsx");
                var exptoCrs = Path.Combine(Path.GetDirectoryName(outFolder), Path.GetFileNameWithoutExtension(outFolder) + "_CRS.xlsx");

                var options = new XlsxExportOptionsEx { ExportType = DevExpress.Export.ExportType.WYSIWYG };
                if (Rez.TemplateErrors.Count > 0)
                {
                    // The image column that marks errors with a known position is excluded from
                    // the template export.
                    OutFile = ConvertGridToExcel.ToExcel<B2TemplateError>(gv, "Шаблоны",
                                                         ConvertGridToExcel.CreateColList(gv, new List<string> { "IsExistPositionError" }), outFolder);
                }

                if (Rez.BigDataErrors.Count > 0)
                {
                    OutFile = ConvertGridToExcel.ToExcel<B2BigDataError>(gvBD, "BigData", ConvertGridToExcel.CreateColList(gvBD, null), exptoBD);
                }

                if (Rez.HasPfrErrorsToShow())
                {
                    var viewPfr = gcPfr.DefaultView as GridView;
                    OutFile = ConvertGridToExcel.ToExcel<B2PfrError>(viewPfr, "ПФР", ConvertGridToExcel.CreateColList(viewPfr, null), exptoPfr);
                }

                if (Rez.CrsErrors.Count > 0)
                {
                    OutFile = ConvertGridToExcel.ToExcel<B2CrsError>(gvCrs, "CRS", ConvertGridToExcel.CreateColList(gvCrs, null), exptoCrs);
                }


            }
            if (XtraMessageBox.Show("Протокол проверки по контрольным соотношениям сохранен. Открыть папку с файлом?", "Баланс-2Н",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                // OutFile holds the last file written, so Explorer selects the CRS file if one was
                // made, otherwise the latest earlier one.
                System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + OutFile + "\"");
            }
        }

        private void gvCrs_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            DisplayRow();
        }

        private void gvCrs_RowClick(object sender, RowClickEventArgs e)
        {
            DisplayRow();
        }

        /// <summary>
        /// Shows the focused CRS error in the report. It focuses the account sheet by SheetId,
        /// recolours it by the comma-separated property list, and focuses the named cell. It is
        /// public, so callers outside the grid events can repeat the navigation.
        /// </summary>
        public void DisplayRow()
        {
            if (gvCrs.FocusedRowHandle >= 0)
            {
                var row = gvCrs.GetFocusedRow();
                if (row != null)
                {
                    var crsError = row as B2CrsError;
                    if (crsError != null)
                    {
                        // If the CRS binding for this report is not found, nothing is shown.
                        var grid = B2BindingContainer.Instance.GetBindingForCrsUc(_rp.ReportId, true);
                        if (grid != null)
                        {
                            grid.SetFocusedRow(crsError.SheetId);
                            // A blank Propertys value passes an empty list, so the sheet is
                            // recoloured with no highlighted properties.
                            grid.ReColorSheet(crsError.SheetId, string.IsNullOrWhiteSpace(crsError.Propertys) ? new List<string>() : crsError.Propertys.Split(',').ToList());
                            grid.SetFocusCell(crsError.Propertys, crsError.SheetId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only Caption cells merge, and only when both rows belong to the same Sheet. Every other
        /// column is forced not to merge, overriding AllowCellMerge. The casts require Sheet to
        /// hold a boxed int.
        /// </summary>
        private void gvCrs_CellMerge(object sender, CellMergeEventArgs e)
        {
            if (e.Column.FieldName == "Caption")
            {
                var val1 = (Int32)gvCrs.GetRowCellValue(e.RowHandle1, "Sheet");
                var val2 = (Int32)gvCrs.GetRowCellValue(e.RowHandle2, "Sheet");
                e.Merge = val1 == val2;
                e.Handled = true;
            }
            else
            {
                e.Merge = false;
                e.Handled = true;
            }
        }

        private void gvCrs_RowStyle(object sender, RowStyleEventArgs e)
        {
            // The focused row and any selected rows get the same background, so the current
            // account stays visible in the merged layout.
            if (gvCrs.FocusedRowHandle == e.RowHandle)
            {
                e.Appearance.BackColor = Color.Khaki;
            }
            else if (gvCrs.IsRowSelected(e.RowHandle))
            {
                e.Appearance.BackColor = Color.Khaki;
            }
        }

        /// <summary>
        /// Translates the template error's cell list into cell keys for the clicked sheet and row,
        /// then asks the report binding to paint them and show the first one. Group mode and clicks
        /// outside a data cell are ignored.
        /// </summary>
        private void gv_RowClick(object sender, RowClickEventArgs e)
        {
            if (!_isGroupOper && e.HitInfo.InRowCell)
            {
                // SheetNum, RowNum and CellsList are read by field name from the bound error, not
                // from grid columns. They must hold an int, an int and a text list.
                var sheetNum = (int)gv.GetRowCellValue(e.RowHandle, "SheetNum");
                var rowNum = (int)gv.GetRowCellValue(e.RowHandle, "RowNum");
                var allCells = gv.GetRowCellValue(e.RowHandle, "CellsList");

                if (allCells == null || string.IsNullOrWhiteSpace(allCells.ToString()))
                {
                    return;
                }

                // CellsList is a ';'-separated list of keys, with '#' trimmed from each end.
                var cells = allCells.ToString().Split(';').Select(s => s.Trim('#')).ToList();
                int counter = 0;
                foreach (var cell in cells.ToList())
                {
                    // Only keys of at least 12 characters are converted. Converted keys are
                    // written back into the list from index 0 in order.
                    if (cell.Length >= 12)
                    {
                        var doValue = Convert.ToInt32(CellKey.GetRow_W(cell, false));
                        // When the error's Row shows a single space and the cell's template row is
                        // dynamic, the key's row index picks the real row number from the dynamic
                        // list. The replaced rowNum carries over to later cells in the loop.
                        if (_dc.IsDynamicRow(_rp.ReportId, CellKey.GetTemplateZero(cell)) && gv.GetRowCellValue(e.RowHandle, "Row").ToString() == " ")
                        {
                            var dd = _dc.GetElement(_rp.ReportId, cell, cell, sheetNum.ToString());
                            if (dd != null && dd.DynamicList.Count > doValue)
                            {
                                rowNum = dd.DynamicList[doValue];
                            }
                        }

                        // Each key is rebuilt from its template form with the clicked sheet and
                        // the row found above.
                        cells[counter] = CellKey.ConvertCellNumber(CellKey.GetTemplateZero(cell), null, sheetNum, rowNum);
                        counter++;
                    }
                }

                // Resolving the report binding, painting and showing the cell can fail. Any
                // exception is swallowed so a click never breaks the protocol view.
                try
                {
                    var rep = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IB2WReportBinding>(new ParameterOverride("reportId", _rp.ReportId));

                    rep.CellPaint(cells);
                    rep.CellView(cells[0], PartEngineType.Template);
                }
                catch
                { }
            }

        }

        /// <summary>
        /// Writes a CSV file: the CRS list when CrsBigData is set, otherwise the template list.
        /// Rows are sorted by curator, client and sheet.
        /// </summary>
        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            saveFileDialog1.Filter = @"Csv file(*.csv)|*.csv";
            saveFileDialog1.FileName = null;

            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;

            // The last four characters are assumed to be the extension. For example,
            // "C:\x\log.csv" becomes "C:\x\log_CRS.csv" for CRS and stays "C:\x\log.csv"
            // otherwise.
            var outFile = saveFileDialog1.FileName.Substring(0, saveFileDialog1.FileName.Length - 4) +
                           (_rp.CrsBigData ? "_CRS.csv" : ".csv");

            using (WaitFormManager.Show("... Идет экспорт данных ...", "", EnWait.None))
            {
                if (_rp.CrsBigData)
                {
                    // Encoding.Default is the system ANSI code page on .NET Framework. The file is
                    // overwritten, not appended.
                    var fsCrs = new StreamWriter(outFile, false, Encoding.Default);
                    fsCrs.WriteLine("\"Идентификатор счёта\";\"Код ошибки\";\"Текст ошибки\";\"Номер клиента\";\"Куратор клиента\";\"Категория клиента\"");
                    foreach (var error in Rez.CrsErrors.OrderBy(o => o.ClientCurator).ThenBy(o => o.ClientNo).ThenBy(o => o.Sheet))
                    {
                        // Fields are quoted and separated by ';'. Embedded quotes are removed
                        // rather than doubled, and the error code is wrapped in brackets.
                        fsCrs.WriteLine("\"" + error.Caption.Replace("\"", "") + "\";\"[" + error.ErrorCode.Replace("\"", "") +
                            "]\";\"" + error.Error.Replace("\"", "") + "\";\"" + error.ClientNo.Replace("\"", "") +
                            "\";\"" + error.ClientCurator.Replace("\"", "") + "\";\"" + error.ClientCategory.Replace("\"", "") + "\"");
                    }
                    fsCrs.Close();
                }
                else
                {
                    var fsTemplate = new StreamWriter(outFile, false, Encoding.Default);
                    fsTemplate.WriteLine("\"Код\";\"Формулировка\";\"Условие\";\"Обоснование\";\"Номер клиента\";\"Куратор клиента\";\"Категория клиента\";\"Лист\";\"Строка\"");
                    foreach (var error in Rez.TemplateErrors.OrderBy(o => o.CuratorCode).ThenBy(o => o.ClientNum).ThenBy(o => o.Sheet))
                    {
                        // Every text field of the template error is used with Replace, so each
                        // must be non-null.
                        fsTemplate.WriteLine("\"" + error.Code.Replace("\"", "") + "\";\"" + error.ErrorType.Replace("\"", "") + "\";\"" + error.Condition.Replace("\"", "") +
                            "\";\"" + error.Justification.Replace("\"", "") + "\";\"" + error.ClientNum.Replace("\"", "") + "\";\"" + error.CuratorCode.Replace("\"", "") +
                            "\";\"" + error.ClientCategory.Replace("\"", "") + "\";\"" + error.Sheet.Replace("\"", "") + "\";\"" + error.Row.Replace("\"", "") + "\"");
                    }
                    fsTemplate.Close();
                }
            }

            if (XtraMessageBox.Show("Протокол проверки по контрольным соотношениям сохранен. Открыть папку с файлом?", "Баланс-2Н",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + outFile + "\"");
            }
        }

        /// <summary>
        /// Writes the whole protocol as plain text to a new file in the temp folder, then opens it
        /// in Notepad.
        /// </summary>
        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Expression values, sheet and row are added only for forms other than Ofrfatca and
            // Ofrcrs main forms, and only when the full view setting is on.
            var isExistDetailedMode = !DrasaVex.Core.Utils.TemplateUtils.IsOfrfatcaMain(_rp.DocFormNum) && !DrasaVex.Core.Utils.TemplateUtils.IsOfrcrsMain(_rp.DocFormNum) && LocalSettings.Instance.ShowFullValidateLogs;

            // The timestamp uses hh, the 12-hour clock. Two exports at the same second, or twelve
            // hours apart, share a name.
            string fileLog = Path.Combine(Path.GetTempPath(),
                                  "LogF8__" + DateTime.Now.ToString("dd.MM.yyyy.hh.mm.ss") + ".txt");


            var fsTemplate = new StreamWriter(fileLog, false, Encoding.Default);
            fsTemplate.WriteLine("Перечень ошибок и предупреждений, выявленных в ходе проверки и формирования документа.");
            var streamInfo = ReportStreamInfo.GetReportStream(_rp.ReportStreamId);
            var periodInfo = ReportPeriodInfo.GetById(_rp.PeriodId);
            fsTemplate.WriteLine("Документ: " + _rp.DocFormCaption + @", " + periodInfo.PeriodFullName);
            fsTemplate.WriteLine(streamInfo.ReportStreamName);
            fsTemplate.WriteLine(@"==========================================================================");
            fsTemplate.WriteLine(@" ");
            if (Rez.TemplateErrors.Any())
            {
                var tab = "";
                foreach (var error in Rez.TemplateErrors)
                {
                    var line = new StringBuilder();
                    // A section header is written whenever Tab differs from the previous error.
                    // Errors of one tab form a single block only if the list keeps them together.
                    if (error.Tab != tab)
                    {
                        line.AppendLine(" ");
                        line.AppendLine("Раздел: " + error.Tab);
                        tab = error.Tab;
                        line.AppendLine(" ");
                    }

                    // Any error type containing the word for warning, in any letter case, is
                    // shortened to the plain warning label.
                    if (error.ErrorType.ToUpper().Contains("ПРЕДУПРЕЖДЕНИЕ"))
                    {
                        line.Append("Предупреждение: ");
                    }
                    else
                    {
                        line.Append(error.ErrorType + ": ");
                    }

                    line.Append(@"[" + error.Code + "]")
                        .Append(" ").Append(error.Condition).Append(" ").Append(error.Justification).Append(" ");
                    // Client number, category and curator are appended only for Ofrcrs main forms.
                    if (TemplateUtils.IsOfrcrsMain(_rp.DocFormNum))
                    {
                        line.Append(error.ClientNum).Append(" ").Append(error.ClientCategory).Append(" ").Append(error.CuratorCode);
                    }
                    if (isExistDetailedMode)
                    {
                        if (!string.IsNullOrWhiteSpace(error.OperationMark))
                        {
                            // The operation mark is turned into words by Core.Operation.GetNameOp
                            // and placed between the left and right values.
                            line.Append("Значение ").Append(error.LeftSide).Append(" должно быть ").Append(Core.Operation.GetNameOp(error.OperationMark)).Append(" значению ").Append(error.RightSide).Append(" ");
                            if (!string.IsNullOrWhiteSpace(error.Difference))

                            {
                                line.Append(" Разница: ").Append(error.Difference);
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(error.Sheet)) line.Append(" Лист: ").Append(error.Sheet);
                        if (!string.IsNullOrWhiteSpace(error.Row)) line.Append(" Строка: ").Append(error.Row);
                    }
                    fsTemplate.WriteLine(line.ToString());
                }
                fsTemplate.WriteLine(@"==========================================================================");
            }

            if (Rez.BigDataErrors.Any())
            {
                // -1 never matches a real section, so the first big-data error always starts a
                // header.
                var section = -1m;
                foreach (var error in Rez.BigDataErrors)
                {
                    var line = new StringBuilder();
                    if (error.Section != section)
                    {
                        line.AppendLine(" ");
                        line.AppendLine(@"Раздел: " + error.Section);
                        section = error.Section;
                    }

                    line.Append(error.Count).Append(" ").Append(error.Error);
                    fsTemplate.WriteLine(line.ToString());
                }
                fsTemplate.WriteLine(@"==========================================================================");
            }

            if (Rez.HasPfrErrorsToShow())
            {
                var fio = "";
                foreach (var error in Rez.PfrErrors)
                {
                    var line = new StringBuilder();
                    // People are grouped by name plus SNILS plus INN. The INN is left out when the
                    // name text already contains it.
                    var fioSnilsInn = error.Fio + (!string.IsNullOrWhiteSpace(error.PersonSnils) ? ", " + "СНИЛС: " + error.PersonSnils : "") + (!string.IsNullOrWhiteSpace(error.PersonInn) && !error.Fio.Contains(error.PersonInn) ? ", " + "ИНН: " + error.PersonInn : "");
                    if (fio != fioSnilsInn)
                    {
                        line.AppendLine(" ");
                        line.AppendLine(fioSnilsInn);
                        fio = fioSnilsInn;
                        line.AppendLine(" ");
                    }

                    line.Append(error.ErrorType).Append(" ").Append(!string.IsNullOrWhiteSpace(error.Place) ? "(" + error.Place + ")" + ": " : "").Append(error.Message);
                    line.AppendLine(" ");
                    fsTemplate.WriteLine(line.ToString());
                }
                fsTemplate.WriteLine(@"==========================================================================");
            }

            if (Rez.CrsErrors.Any())
            {
                var sheet = "";
                foreach (var error in Rez.CrsErrors)
                {
                    var line = new StringBuilder();
                    // A new account block starts whenever Caption changes from the previous CRS
                    // error.
                    if (sheet != error.Caption)
                    {
                        line.AppendLine(" ");
                        line.Append("По счёту: <").Append(error.Caption).Append(">");
                        sheet = error.Caption;
                        line.AppendLine(" ");
                    }

                    line.Append(error.Caption).Append(" [").Append(error.ErrorCode).Append("] ").Append(error.Error);
                    line.Append(" ").Append(error.ClientNo).Append(" ").Append(error.ClientCurator).Append(" ").Append(error.ClientCategory);
                    fsTemplate.WriteLine(line.ToString());
                }
                fsTemplate.WriteLine(@"==========================================================================");
            }
            fsTemplate.Close();

            // If Notepad cannot be started, the file is opened with its default associated
            // program.
            try
            {
                System.Diagnostics.Process.Start("notepad.exe", fileLog);
            }
            catch (Exception)
            {
                System.Diagnostics.Process.Start(fileLog);
            }
        }

        /// <summary>
        /// Saves the CRS errors into a SQLite file in batches, in the same sorted order as the CSV
        /// export. The user can cancel between rows.
        /// </summary>
        private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
        {
            Int32 insertValue = 2000; //Размер пакета для вставки строк в БД
            saveFileDialog1.Filter = @"Database file(*.db)|*.db";
            saveFileDialog1.FileName = @"B2N_work.db";

            if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) return;

            var dbFile = saveFileDialog1.FileName;

            var numString = new List<Int32>();
            var sheetCaption = new List<string>();
            var errorCode = new List<string>();
            var errorText = new List<string>();
            var clientNo = new List<string>();
            var clientCurator = new List<string>();
            var clientCategory = new List<string>();

            var startTime = DateTime.Now;
            using (var progress = WaitFormManager.Show("... Идет экспорт данных ...", @" 0 из " + Rez.CrsErrors.Count, EnWait.ShowCancelBtn))
            {
                // LogF8Crs is created for the chosen file before any rows are collected, and is
                // disposed once the loop ends or is cancelled.
                var db = new DrasaVex.CoreDb.VerifyKs.LogF8Crs(true, dbFile);

                var counter = 1;
                int pack = 0;
                Int32 totalCount = Rez.CrsErrors.Count;

                foreach (var error in Rez.CrsErrors.OrderBy(o => o.ClientCurator).ThenBy(o => o.ClientNo).ThenBy(o => o.Sheet)) //Сортировка при выводе
                {
                    // Rows are numbered from 1 in output order, and the seven lists always grow
                    // together so each insert receives aligned columns.
                    numString.Add(counter);
                    sheetCaption.Add(error.Caption);
                    errorCode.Add(error.ErrorCode);
                    errorText.Add(error.Error);
                    clientNo.Add(error.ClientNo);
                    clientCurator.Add(error.ClientCurator);
                    clientCategory.Add(error.ClientCategory);

                    counter++;
                    pack++;

                    // A batch is flushed every 2000 rows and again when the end is near. With 5000
                    // errors, flushes follow rows 2000, 4000, 4999 and 5000, so the final row goes
                    // alone.
                    if (pack >= insertValue || counter >= totalCount)
                    {
                        db.InsertLogMass(numString, sheetCaption, errorCode, errorText, clientNo, clientCurator, clientCategory);
                        numString.Clear();
                        sheetCaption.Clear();
                        errorCode.Clear();
                        errorText.Clear();
                        clientNo.Clear();
                        clientCurator.Clear();
                        clientCategory.Clear();
                        
                        pack = 0;
                        // counter has already moved past the last added row, so counter - 1 is the
                        // number of rows handed to the database.
                        progress.SubCaption = @"" + (counter - 1) + @" из " + Rez.CrsErrors.Count;
                    }
                    // Cancel is checked after the possible flush. Rows already inserted stay in
                    // the file, and unflushed rows in the lists are dropped.
                    if (progress.IsCancelPressed)
                    {
                        break;
                    }
                }

                db.Dispose();
            }

            // Only in this mode is the elapsed export time shown.
            if (B2LocalContext.IsTelvatra)
            {
                TimeSpan waitTime = DateTime.Now - startTime;
                OiDialogs.InfoMsgBox("Время экспорта: " + waitTime, null);
            }
        }


        /// <summary>
        /// Colours the Count cell of big-data rows by error level, and only for forms where
        /// IsInoBigDataPosle2024 holds.
        /// </summary>
        private void gvBD_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName != "Count" || !DrasaVex.Core.Utils.TemplateUtils.IsInoBigDataPosle2024(_rp.DocFormNum)) return;
            var view = sender as GridView;
            var typeErrorStr = view.GetRowCellValue(e.RowHandle, "ErrorLevel");
            DrasaVex.Client.Main.Controller.VerifyKS.ErrorLevelEnum type;

            // The level is read as text and parsed, so a name or a numeric value both work. A
            // missing or unknown value keeps the default colour.
            if (typeErrorStr == null || !Enum.TryParse(typeErrorStr.ToString(), out type)) return;
            e.Appearance.BackColor = SetColor(type);
        }
        /// <summary>
        /// Same colouring as above, applied to the ErrorType cell of template errors for every
        /// form.
        /// </summary>
        private void gv_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName != "ErrorType") return;
            var view = sender as GridView;
            var typeErrorStr = view.GetRowCellValue(e.RowHandle, "ErrorLevel");
            DrasaVex.Client.Main.Controller.VerifyKS.ErrorLevelEnum type;

            if (typeErrorStr == null || !Enum.TryParse(typeErrorStr.ToString(), out type)) return;
            e.Appearance.BackColor = SetColor(type);
        }

        /// <summary>
        /// Same colouring, applied to the ErrorCode cell of CRS errors.
        /// </summary>
        private void gvCrs_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName != "ErrorCode") return;
            var view = sender as GridView;
            var typeErrorStr = view.GetRowCellValue(e.RowHandle, "ErrorLevel");
            DrasaVex.Client.Main.Controller.VerifyKS.ErrorLevelEnum type;

            if (typeErrorStr == null || !Enum.TryParse(typeErrorStr.ToString(), out type)) return;
            e.Appearance.BackColor = SetColor(type);
        }

        /// <summary>
        /// Warning is light yellow, Error light coral, FatalError orange-red, and Message white.
        /// Any other level returns B2Color.None.
        /// </summary>
        private Color SetColor(DrasaVex.Client.Main.Controller.VerifyKS.ErrorLevelEnum type)
        {
            if (type == DrasaVex.Client.Main.Controller.VerifyKS.ErrorLevelEnum.Warning) return Color.LightYellow;
            if (type == DrasaVex.Client.Main.Controller.VerifyKS.ErrorLevelEnum.Error) return Color.LightCoral;
            if (type == DrasaVex.Client.Main.Controller.VerifyKS.ErrorLevelEnum.FatalError) return Color.OrangeRed;
            if (type == DrasaVex.Client.Main.Controller.VerifyKS.ErrorLevelEnum.Message) return Color.White;
            return B2Color.None;
        }
    }
}
