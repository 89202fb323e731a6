/*
 * Drives the document grid of a tree-container form: reading selected rows, opening and deleting
 * documents, exporting the list, filtering, reloading data, and adjusting cell text and header
 * sorting. Selection helpers turn grid rows into DocumentGroupInfo items or document IDs for
 * callers. OpenForm runs permission and duplicate checks, then shows a wait overlay while the
 * document manager builds the document window, and publishes a child-refresh event afterwards.
 * That event and the options-changed event are routed to RefreshAsync by Subscrube and detached by
 * Unsubscrube when the form closes. SaveSelected keeps selected handles and the scroll position in
 * fields that RestoreSelected later reapplies.
 */
using System.Linq.Expressions;
using DrasaVex.Client.Desktop.Module;
using DrasaVex.Client.Desktop.Navigator.Helper;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Domain.Security.Context.User;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Unity;
using DrasaVex.Client.Desktop.WaitForms;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Interface.MessageBox;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.UserInterface.Excel;
using DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs;
using DrasaVex.Client.Main.Controller.Utils;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr;
using DrasaVex.Core;
using DrasaVex.Core.Exceptions;
using DrasaVex.Domain.Enums;
using DevExpress.XtraSplashScreen;
using CommonServiceLocator;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.ExternalComm;
using SevenZip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Security.Cryptography.Xml;
using Microsoft.Win32;
using File = System.IO.File;
using System.Data;
using Csla;
using Csla.Core;
using DevExpress.CodeParser.CSharp.Ast;
using DevExpress.XtraGrid.Columns.States;
using DevExpress.XtraPrinting;
using dBASE.NET;
using DrasaVex.Client.Desktop.Navigator;
using DrasaVex.Client.Main.ViewModel.Utils;
using DevExpress.Compression;
using DevExpress.CompressionEncoding.LZMA;
using DrasaVex.Client.Desktop.MCHD;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraPivotGrid;
using System.Xml.Serialization;
using SortOrder = DevExpress.Data.ColumnSortOrder;
using Word = Microsoft.Office.Interop.Word;
using DrasaVex.Domain.Security.Context;
using W = DocumentFormat.OpenXml.Wordprocessing;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.ExternalComm.Module.Interface;
using System.ComponentModel.DataAnnotations;
using DevExpress.XtraRichEdit.API.Native;
using DocumentFormat.OpenXml;
using DevExpress.XtraSpellChecker;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Web;
using System.Xml.XPath;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Client.Desktop.Navigator.Helper;
using DevExpress.Xpf.Core;
using DevExpress.XtraReports.UI;
using Group = DrasaVex.Domain.DocumentGroup.Info.DocumentGroupInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Win;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    public partial class TreeContainerForm : XtraForm
    {
        /// <summary>
        /// When nothing is multi-selected but a row is focused, yields a one-item list holding the
        /// focused row; otherwise maps each selected handle to its row. The second branch is a lazy
        /// LINQ query, so the grid is read when the result is enumerated. Example: no selection,
        /// focused handle 3 gives row 3; no selection and no focused row (negative handle) gives an
        /// empty sequence.
        /// </summary>
        private IEnumerable<DocumentGroupInfo> GetSelectedDocInfos()
        {
            return gvOP.SelectedRowsCount == 0 && gvOP.FocusedRowHandle >= 0
                ? new List<DocumentGroupInfo>()
                {
                    (DocumentGroupInfo) gvOP.GetRow(gvOP.FocusedRowHandle)
                }
                : gvOP.GetSelectedRows().Select(x => (DocumentGroupInfo) gvOP.GetRow(x));
        }

        /// <summary>
        /// Returns the IDs of selected rows that already have a document, optionally narrowed by
        /// aFilter; rows without DocumentId are dropped first, so the filter never sees them.
        /// </summary>
        private List<Guid> GetSelectedDocIDs(Predicate<DocumentGroupInfo> aFilter = null)
        {
            if (aFilter == null)
            {
                // A null filter becomes accept-all so the Where step below needs no null check.
                aFilter = x => true;
            }
            IEnumerable<DocumentGroupInfo> sItems = GetSelectedDocInfos();
            // Filtering on HasValue before reading .Value keeps rows without a document from
            // throwing.
            return sItems.Where(x => x.DocumentId.HasValue)
                .Where(x => aFilter(x))
                .Select(x => x.DocumentId.Value).ToList();
        }
        
        /// <summary>
        /// Statuses other than InWork, ReadyToPass and Passed (those the row menu passes) map to null.
        /// </summary>
        private OperationGroupTypeEnum? Recode(DocumentStatus st)
        {
            // Each of the three handled statuses maps to its change-status operation, e.g. Ready
            // gives ChangeStatusReady; every other value leaves the switch and reaches the null
            // return.
            switch (st)
            {
                case DocumentStatus.InProgress:
                    return OperationGroupTypeEnum.ChangeStatusWork;
                case DocumentStatus.Ready:
                    return OperationGroupTypeEnum.ChangeStatusReady;
                case DocumentStatus.Passed:
                    return OperationGroupTypeEnum.ChangeStatusSend;
              
            }
            return null;
        }

        /// <summary>
        /// Removes the RefreshAsync subscriptions made in Subscrube once the form is closed.
        /// </summary>
        private void TreeContainerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Unsubscrube();
        }

        /// <summary>
        /// Writes the grid to a temporary .xlsx whose name is a fixed prefix plus a new Guid,
        /// leaving out the four status/image columns, then hands the written file to xlExporter to
        /// show.
        /// </summary>
        private void ExportListExcel()
        {
            var path = "Список документов_" + Guid.NewGuid();
            if (path.Length > 220)
            {
                path = path.Substring(1, 220);
            }
            var pathTemp = Path.Combine(Path.GetTempPath(), path) + ".xlsx";
            // ToExcel returns the path it actually wrote; an empty or whitespace result means no
            // file is shown.
            pathTemp = ConvertGridToExcel.ToExcel<DocumentGroupInfo>(gvOP, "Список", ConvertGridToExcel.CreateColList(gvOP, new List<string>()
            {
                "CalcStatus",
                "CheckStatus",
                "XsdCheckStatus",
                "ImageIndex"
            }), pathTemp);
            if (!string.IsNullOrWhiteSpace(pathTemp))
            {
                // The exporter gets a splash envelope tied to this form plus its own message box
                // and Excel runner objects.
                new xlExporter(Guid.Empty, "", "0", envelopSplash.getSplashEnvelop(this, true)) { DocFormNum = "0",
                        mbox = new excelDialogs.CMsgBox(),
                        excelRunner = new excelDialogs.ExcelRunner()
                }.Show(pathTemp);
            }
        }

        /// <summary>
        /// Opens a fixed web address through the shell's default handler.
        /// </summary>
        private void PersonArea()
        {
            Process.Start("https://lk.fss.ru/");
        }

        /// <summary>
        /// Gatekeeps and opens a document window for a grid row. Rows without a document must pass
        /// NavHelper.CanCreateDoc and NoCreateDoc; fixed documents need edit rights; existing
        /// documents are then checked for an already open form and for obsolescence. Any failed
        /// check returns silently.
        /// </summary>
        private void OpenForm(DocumentGroupInfo doc, bool readOnly = false)
        {
            // Selection and scroll are stored first so RestoreSelected can put them back after the
            // grid refreshes.
            SaveSelected();
            var createBackup = true;
            var m = _container.Resolve<IB2DocumentManager>();

            if (doc.DocStatus == DocumentStatus.NotExist)
            {
                if (!NavHelper.CanCreateDoc(doc.ReportStreamId, doc.PeriodId, doc.DocTypeId, doc.DocFormId))
                {
                    return;
                }
                // NoCreateDoc both vetoes creation and may change createBackup through its out
                // parameter, which later becomes askQuestion.
                if (m.NoCreateDoc(doc.PeriodId, doc.DocFormNum, out createBackup))
                {
                    return;
                }
            }
            else
            {
                if (doc.DocStatus == DocumentStatus.Fixed)
                {
                    // A fixed document is opened only with edit rights on it; DocumentId is
                    // assumed to have a value for any status other than NotCreated.
                    if (!SC.Obj.IsGrantForDoc(DocPermissions.OperationEdit, doc.DocumentId.Value))
                    {
                        return;
                    }
                }
            }
            var haveBlockedDoc = false;
            if (doc.DocumentId != null)
            {
                var m2 = _container.Resolve<IB2DocumentManager>();
                // A true result means the document is already shown or blocked, so the rest of the
                // method is skipped.
                haveBlockedDoc = m2.ShowOpenDocumentForm(doc.DocumentId.Value);
                if (!haveBlockedDoc)
                {
                    var dataReport = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(doc.DocumentId.Value));
                    // The slot fetched here only serves the obsolescence check; a fresh one is
                    // fetched again inside the try below.
                    haveBlockedDoc = m2.CheckDocForObsoleteBeforeOpen(this, ref dataReport);

                }
            }
            if (!haveBlockedDoc)
            {
                // The overlay is created here but shown only after the duplicate check, so the
                // early return inside the try leaves nothing visible and the finally block checks
                // visibility before closing.
                var overlayForm = new SplashScreenManager(null, typeof(FormListWaitForm), false, false);
                try
                {
                    bool showWarning = LocalSettings.Instance.ShowWarningDoublingSameFormDoc;
                    NavigatorReportSlotInfo dataReport = null;
                    // A row without a document is looked up by stream, period, form number and
                    // taxpayer; an existing one by its document id.
                    if (doc.DocumentId == null)
                    {
                        dataReport = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotCriteria(doc.ReportStreamId, doc.PeriodId, null, doc.DocFormNum, null, false, doc.TaxPayerId));
                    }
                    else
                    {
                        dataReport = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(doc.DocumentId.Value));
                    }

                    if (doc.DocumentId == null)
                    {
                        // The duplicate-form warning applies only to new documents and only when
                        // the local setting is on. Accepting suppresses the backup question,
                        // Canceling aborts, and any other result continues with createBackup
                        // unchanged.
                        if (showWarning)
                        {
                            var res = new CheckIsSameFormIdDocument(dataReport, doc.LevelType).CanContinue();

                            if (res == SameDocResult.Accepting)
                            {
                                createBackup = false;
                            }
                            else if (res == SameDocResult.Canceling)
                            {
                                return;
                            }
                        }
                    }

                    // The locker is shared through B2LocalContext and passed to the wait form; its
                    // button is visible only for the two listed form type Guids and only when the
                    // slot already has a document.
                    B2LocalContext.WaitFormLocker = new WaitFormLocker
                    {
                        IsCanceled = false,
                        ButtonVisible = ((dataReport.DocFormTypeId == Guid.Parse("074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B"))
                                         || (dataReport.DocFormTypeId == Guid.Parse("639365BC-9DBB-4F81-ACA1-27B02760AE29")))
                                        && dataReport.DocumentId != null,
                    };
                    overlayForm.ShowWaitForm();                    
                    overlayForm.SendCommand(FormListWaitForm.WaitFormCommand.SendObject, B2LocalContext.WaitFormLocker);

                    // The result is cast with as, so a non-FormDocument result shows nothing, yet
                    // the refresh event below is still published.
                    var box = m.CreateFormDocument(overlayForm, dataReport, MdiParent, readOnly, askQuestion: createBackup) as FormDocument;
                    box?.Show();
                    
                    var childRefreshEvent = ea.GetEvent<B2NodeChildRefreshEvent>();
                    childRefreshEvent.Publish(new B2NodeChildRefreshEventArgs {ItemType = NavigatorItemType.ReportSlot });
                }
                catch (B2CancelByUserException)
                {
                    // Thrown when the user cancels during document creation; the user gets an
                    // information message instead of a window.
                    XtraMessageBox.Show("Открытие документа прервано.", "Открытие документа", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    if (overlayForm.IsSplashFormVisible)
                    {
                        overlayForm.CloseWaitForm();
                    }
                    // A fresh locker replaces the shared one on every path, so a cancel flag from
                    // this open does not carry over to the next wait form.
                    B2LocalContext.WaitFormLocker = new WaitFormLocker();
                }

            }
        }

        /// <summary>
        /// Удаление документа
        /// </summary>
        private void DeleteDocument(DocumentGroupInfo doc)
        {
            // The row must have a document, because DocumentId.Value throws when it is null.
            var m = _container.Resolve<IB2DocumentManager>();
            var result = m.DeleteReport(doc.DocumentId.Value);
            if (result)
            {
                // The refresh is published only after a successful delete and, unlike OpenForm,
                // names this form's navigator.
                var childRefreshEvent = ea.GetEvent<B2NodeChildRefreshEvent>();
                childRefreshEvent.Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.ReportSlot, NavigatorId = _navigator });
            }
        }
        
        private void LoadMchd()
        {
            // Opens a constant address through the shell.
            Process.Start(B2Constants.FnsTrustsB2B);
        }

        /// <summary>
        /// Проверка доверенности в хранилище
        /// </summary>
        /// <param name="docId">Идентификатор документа</param>
        /// <param name="docNum">Номер (название) файла для проверки в хранилище</param>
        private void VerifyMchd(Guid docId, string docNum)
        {
            // Only the warrant identifier nmch is used; the number and date outputs are ignored
            // here.
            MchUtils.GetWarrantAttr(docId, docNum, out var nmch, out var numberMch, out var dateOut);
            if (!string.IsNullOrEmpty(nmch))
            {
                 // The identifier replaces the $GD$ placeholder in the constant address template;
                 // a missing identifier shows an error box instead.
                 Process.Start(B2Constants.McdTrustGuid.Replace("$GD$", nmch));
            } else UserInterface.OiDialogs.ErrorMsgBox("В документе не найден уникальный номер (GUID) доверенности.", "Проверка наличия доверенности в едином блокчейн хранилище МЧД ФНС России");
        }

        #region Events

        /// <summary>
        /// Hit-tests the current mouse position converted to grid coordinates, so double-clicks on
        /// headers, group rows or empty space do nothing.
        /// </summary>
        private void gvOP_DoubleClick(object sender, EventArgs e)
        {
            GridView view = (GridView)sender;
            System.Drawing.Point pt = ((Control)view.GridControl).PointToClient(Control.MousePosition);
            var info = view.CalcHitInfo(pt);
            if (info.InRowCell && gvOP.FocusedRowHandle >= 0 && gvOP.RowCount > 0)
            {
                var row = gvOP.GetRow(gvOP.FocusedRowHandle);
                if (row == null)
                {
                    return;
                }
                var dg = (DocumentGroupInfo)row;
                // Only in-work documents and rows without a document open for editing; every other
                // status opens read-only.
                var readOnly = !(dg.DocStatus == DocumentStatus.InProgress || dg.DocStatus == DocumentStatus.NotExist);
                // The read-only flag follows the document status as described above.
                OpenForm(dg, readOnly);
            }
        }

        /// <summary>
        /// For the KoName column each row gets its own memo editor whose context image is picked by
        /// GetNumImage from that row's TypeCode. Convert.ToInt16 turns a null cell into 0 and
        /// throws on a non-numeric value.
        /// </summary>
        private void gvOP_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == "KoName")
            {
                RepositoryItemMemoEdit repositoryItemMemoEdit = new RepositoryItemMemoEdit();

                var typeCodeProtocol = Convert.ToInt16(gvOP.GetRowCellValue(e.RowHandle, gvOP.Columns["TypeCode"]));
                repositoryItemMemoEdit.ContextImage = imageCollection.Images[GetNumImage(typeCodeProtocol)];
                e.RepositoryItem = repositoryItemMemoEdit;
            }
        }

        private void gvOP_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RefrfeshStatus();
        }

        /// <summary>
        /// Writes the status caption. With rows present and none selected, row 0 is selected first,
        /// so the caption reads e.g. "1 of 10". When the row count equals a positive filter limit,
        /// e.g. 500 rows with a limit of 500, a limit suffix is added even if exactly that many
        /// rows matched.
        /// </summary>
        private void RefrfeshStatus()
        {
            gvOP.Focus();
            if (gvOP.RowCount == 0)
            {
                fText.Caption = $"Всего {gvOP.RowCount}";
            }
            else
            {
                if (gvOP.SelectedRowsCount == 0)
                {
                    gvOP.SelectRow(0);
                }
                fText.Caption = $"Выбрано {gvOP.SelectedRowsCount} из {gvOP.RowCount}";
            }
            if (_filter.RowCount > 0 && gvOP.RowCount == _filter.RowCount)
            {
                fText.Caption += " (выдача ограничена " + _filter.RowCount + " строками)";
            }
        }

        /// <summary>
        /// Stores row handles, which are positions in the current view, so RestoreSelected
        /// reselects whatever rows sit at those positions then.
        /// </summary>
        private void SaveSelected()
        {
            _selectedDoc = gvOP.GetSelectedRows();
            _scrollPos = gvOP.TopRowIndex;
        }

        /// <summary>
        /// Adds the stored handles to the current selection without clearing it, and focuses and
        /// reveals the first one. The top row index is set last, so the saved scroll position wins
        /// over MakeRowVisible.
        /// </summary>
        private void RestoreSelected()
        {
            if (_selectedDoc != null)
            {
                foreach (var r in _selectedDoc)
                {
                    gvOP.SelectRow(r);
                }
                if (_selectedDoc.Length > 0)
                {
                    gvOP.FocusedRowHandle = _selectedDoc[0];
                    gvOP.MakeRowVisible(_selectedDoc[0]);
                }
            }
            gvOP.TopRowIndex = _scrollPos;
        }

        /// <summary>
        /// Returns field name, caption and width for every column except the four status/image
        /// ones, ordered by VisibleIndex. Hidden columns are included and, having VisibleIndex -1,
        /// come first.
        /// </summary>
        public List<string[]> GetList()
        {
            var list = new List<string[]>();
            var nonVisible = new List<string>()
            {
                "CalcStatus",
                "CheckStatus",
                "XsdCheckStatus",
                "ImageIndex"
            };

            foreach (var c in gvOP.Columns.Where(t => !nonVisible.Contains(t.FieldName)).OrderBy(c => c.VisibleIndex))
            {
                list.Add(new[] {c.FieldName, c.Caption, c.Width.ToString()});
            }

            return list;
        }

        #endregion

        #region Subscribe / Unsubscribe

        /// <summary>
        /// Both events are routed to the same RefreshAsync handler; Unsubscrube must detach exactly
        /// these two.
        /// </summary>
        private void Subscrube()
        {
            var menuPopulatedEvent = ea.GetEvent<B2NodeChildRefreshEvent>();
            menuPopulatedEvent.Subscribe(RefreshAsync);

            var optEvt = ea.GetEvent<OptionsChangedEvent>();
            optEvt.Subscribe(RefreshAsync);
        }

        private void Unsubscrube()
        {
            var menuPopulatedEvent = ea.GetEvent<B2NodeChildRefreshEvent>();
            menuPopulatedEvent.Unsubscribe(RefreshAsync);

            var optEvt = ea.GetEvent<OptionsChangedEvent>();
            optEvt.Unsubscribe(RefreshAsync);
        }

        #endregion

        /// <summary>
        /// Does nothing without a filter. When a saved layout already exists under the navigator
        /// key it is overwritten with the current one before the dialog opens. On OK the chosen
        /// period, period name and id are copied into the shared _filter and ChangeFilter applies
        /// them; cancelling leaves the filter untouched.
        /// </summary>
        private async void Filter()
        {
            if (_filter == null) return;

            var gridState = new GridStates.GridStates(gvOP);
            if (gridState.IsExistState(_navigator.ToString()))
            {
                gridState.SaveState(_navigator.ToString());
                ChangePeriod($"Текущий период: {_filter.PeriodName}");
            }

            FormFilter form = new FormFilter(_filter);
            if (form.ShowDialog() == DialogResult.OK)
            {
                _filter.Period = form.Period;
                _filter.PeriodName = form.PeriodName;
                _filter.PeriodId = form.PeriodId;

                ChangePeriod($"Текущий период: {form.PeriodName}");
                ChangeFilter();
            }

            
        }

        /// <summary>
        /// After resetting the tree's period, the operation container is refreshed only when the
        /// returned period carries a report stream id.
        /// </summary>
        private void CancelFilter()
        {
            if (_filter == null) return;

            ExpandedTree.Instance.ResetPeriod(); // Сбрасываем параметры периода у родительского узла - так как связь только через "Обновить" после того как убрали фильтры
            var result = ExpandedTree.Instance.GetPeriod();

            if (result.ReportStreamId != null)
            {
                ExpandedTree.Instance.RefreshOperationContainer(result.ReportStreamId, true);
            }
        }

        /// <summary>
        /// Saves the grid layout under the navigator key before reloading, awaits the documents,
        /// then rebinds them and clears sorting. When a filter is set, its period is pushed back to
        /// the tree.
        /// </summary>
        public async void RefreshData()
        {
            var gridState = new GridStates.GridStates(gvOP);
            gridState.SaveState(_navigator.ToString());

            var data = await Loader.GetDocuments((Guid) _navigator);

            bindingSource1.Clear();
            using (gvOP.BeginDataUpdate())
            {
                gvOP.ClearGrouping();//отключить группировку

                // Walks rows from the last handle down, so DeleteRow does not shift the handles
                // still to be visited. Rows carrying a parent id are removed and the others
                // collapsed.
                int i = gvOP.RowCount;
                while (i-- > 0)
                {
                    var pr = gvOP.GetRowCellValue(i, "ParentrRowId");

                    if ((pr != null) && (DBNull.Value.Equals(pr)== false))
                    {
                        gvOP.DeleteRow(i);
                    }
                    else
                    {
                        gvOP.SetRowExpanded(i, false);
                    }
                }
            }
            bindingSource1.DataSource = data;

            gvOP.ClearSorting();
            gvOP.SortInfo.ClearGroupAndSorting();

            ChangePeriod($"Дата формирования: {DateTime.Now}");

            if (_filter == null) return;

            ExpandedTree.Instance.SetPeriod(_filter.ReportStreamId, $"Период расчета: {_filter.PeriodName}", _filter);
        }

        /// <summary>
        /// Runs only when the data source is a DocumentGroupInfoList and the list index is in
        /// range.
        /// </summary>
        private void gvOP_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            var dgList = bindingSource1.DataSource as DocumentGroupInfoList;
            if (dgList == null || e.ListSourceRowIndex < 0 || e.ListSourceRowIndex >= dgList.Count)
            {
                return;
            }
            var row = dgList[e.ListSourceRowIndex];
            if (e.Column.FieldName == this.colState.FieldName)
            {
                // Sent status: an integrated row with a consignment Guid and a status past
                // WaitingReceipt gets one of two texts depending on WaitingReceiptND.
                if (row.DocStatus == DocumentStatus.Integrated && !string.IsNullOrEmpty(row.DocKonGuid) && row.DocKonStatus > DocumentKonStatus.WaitingReceipt)
                {
                    e.DisplayText = row.DocKonStatus == DocumentKonStatus.WaitingReceiptND ? "Отправлен в СФР" : "Отправлен";
                }

                // Runs after the check above, so for TksStatus 1 or 2 this text overrides the one
                // set there.
                if (row.DocStatus == DocumentStatus.Integrated && (row.TksStatus == 1 || row.TksStatus == 2))
                {
                    e.DisplayText = "Отправлен";
                    return;
                }
            }
            else if (e.Column.FieldName == this.colInstanceNumber.FieldName)
            {
                // Rows that cannot have instances show a blank instance number.
                if (!row.CanInstantiate)
                {
                    e.DisplayText = "";
                    return;
                }
                // Instance 1 is blanked when no other document shares doc type, taxpayer, period,
                // stream and correction number. Example: a lone first instance shows blank; if a
                // second instance exists, both show their numbers.
                if (row.InstanceNumber == 1 && row.InstanceNumber != null)
                {
                    if (!dgList.Any(a => a.DocTypeId == row.DocTypeId && a.TaxPayerId == row.TaxPayerId && a.PeriodId == row.PeriodId && a.ReportStreamId == row.ReportStreamId && a.DocumentId != row.DocumentId && a.CorrectionNumber == row.CorrectionNumber))
                    {
                        e.DisplayText = "";
                        return;
                    }
                }
            }
            else if (e.Column.FieldName == this.colCorrectionNumber.FieldName)
            {
                // A zero correction number shows blank; Convert.ToInt32 also maps a null value to
                // 0.
                if (Convert.ToInt32(e.Value) == 0)
                {
                    e.DisplayText = "";
                }
            }
        }

        /// <summary>
        /// A header click cycles that column through None, Descending, Ascending and back to None.
        /// All other sorting is cleared first, so only one column sorts at a time.
        /// </summary>
        private void gvOP_MouseDown(object sender, MouseEventArgs e)
        {
            GridView g = sender as GridView;

            var h = g.CalcHitInfo(e.Location);
            if (h.HitTest == GridHitTest.Column)
            {
                SortOrder currentOrder = SortOrder.None;
                // The current order is read before ClearSorting, which would reset it.
                currentOrder = h.Column.SortOrder;
                g.ClearSorting();

                if (currentOrder == SortOrder.None)
                {
                    h.Column.SortOrder = SortOrder.Descending;
                }
                else if (currentOrder == SortOrder.Descending)
                {
                    h.Column.SortOrder = SortOrder.Ascending;
                }
                else { h.Column.SortOrder = SortOrder.None; }

                g.RefreshData();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container when disposing, then lets the base form release
            // its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
