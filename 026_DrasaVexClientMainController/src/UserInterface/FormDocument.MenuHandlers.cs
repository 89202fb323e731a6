/*
 * Connects the document window's bar items to the shared DocumentCommands. Most clicks just
 * execute a command, with no argument or with the current toggle state or find settings. When the
 * report instance has Pfr parts, an editor side for personified accounting is loaded by name at
 * run time, and activation, document recreation and error selection are passed on to it. Menu
 * items added for one document are kept in fCreatedMenus under their logical name and registered
 * with the main menu form. Each activation of the window makes them visible, and when they are
 * destroyed their click handlers are removed and they are unregistered. Error panels in the lower
 * split panel raise events that become a selected sub-document, a CRS sheet cell or a report cell.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using CommonServiceLocator;
using Unity; using Unity.Resolution;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Interface.Pfr;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface.UserControl;
using DrasaVex.Client.Main.Controller.Wrapper;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Interfaces;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain.EventLog;
using DocEditor = DrasaVex.Client.Main.Module.Interface.DocEditor;
using MainForm = DrasaVex.Client.Main.Module.Interface.MainForm;

#pragma warning disable 0618

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    public partial class FormDocument : XtraForm, IImportToEditorHost, IFormDocument, DocEditor.IFormDocument2
    {
        /// <summary>
        /// Runs on every activation of the window. The Pfr side, if present, reacts first. Then
        /// this document's added menu items are made visible again, and
        /// CoincidenceForm.CloseAllForm is called.
        /// </summary>
        private void FormDocument_Activated(object sender, EventArgs e)
        {
            if(_pfrEditorSide!=null) _pfrEditorSide.OnFormActivated();
            
            // Passing true sets Visibility to Always on every created item that has a bar item;
            // entries without one are skipped.
            ShowCreatedMenus(true);
            CoincidenceForm.CloseAllForm();
        }

        private void biSaveDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Like most handlers here, this only forwards the click to the matching command in
            // DocumentCommands, with a null parameter.
            DocumentCommands.SaveCommand.Execute(null);
        }

        private void biPrintDocument_ItemClick_1(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.PrintCommand.Execute(null);
        }

        private void biCalculateDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.CalculateCommand.Execute(null);
        }

        private void biValidateDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
             DocumentCommands.ValidateCommand.Execute(null);
        }

        private void biXsdValidateDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
             DocumentCommands.XsdValidateCommand.Execute(null);
        }

        private void biMoveDocumentData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
             DocumentCommands.MoveDataCommand.Execute(null);
        }
        private void biTurnData_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The check state after the click is the command parameter. The same state is then
            // published through the event aggregator, so listeners hear of the new turn mode only
            // after the command has run.
            DocumentCommands.TurnDataCommand.Execute(biTurnData.Checked);
            _eventAggregator.GetEvent<B2TurnModeChangedEvent>().Publish(new B2TurnModeChangedEventArgs(){TurnMode = biTurnData.Checked});
        }

        private void biFind_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
             DocumentCommands.FindCommand.Execute(null);
        }

        private void biAddRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
             DocumentCommands.AddRowCommand.Execute(null);
        }

        private void biDeleteRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
             DocumentCommands.DeleteRowCommand.Execute(null);
        }

        #region Import debug methods
        /// <summary>
        /// Does nothing outside development mode or for a read-only report. Otherwise it wraps a
        /// raw import into the document between TurnBeforeProcess and TurnAfterProcess, then makes
        /// this child form active again.
        /// </summary>
        public void theDebugImportRawToDocEditor_ItemClick()
        {
            if (!B2Stuff.IsDevelopmentMode())
                return;
            if(Rp.Readonly)
                return;

            // The previous turn state returned here is handed back to TurnAfterProcess below so it
            // is restored after the import. An empty DocId skips the import but still restores the
            // state.
            int saved_old_TURN = _report.TurnBeforeProcess(true);
            //---
            if (!string.IsNullOrEmpty(Rp.DocId))
            {
                // Guid.Parse throws a FormatException when DocId is non-empty but not a valid
                // GUID.
                Guid id = Guid.Parse(Rp.DocId);
                DrasaVex.Client.Main.Export.Importer.AskAndRawImportToDocumentFromDocEditor(id, this, null);
            }

            //---
            _report.TurnAfterProcess(saved_old_TURN, true);
            SetActiveChildForm();
        }

        public void ShowDebugDocumentForm()
        {
            // The using block disposes the dialog as soon as the modal ShowDialog call returns.
            using (DebugDocumentForm form = new DebugDocumentForm())
            {
                form.RefreshGrid(_report.ReportPar.ReportId);
                form.ShowDialog();
            }
        }

        #endregion

        private void sbiDocumentUnit_ItemDoubleClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // An empty caption on the status item means no document unit is shown, so a
            // double-click does nothing; the props form also needs a main menu form.
            if (String.IsNullOrEmpty(sbiDocumentUnit.Caption))
                return;

            if (_mainMenuForm != null)
            {
                _mainMenuForm.ShowDocumentPropsForm();
            }
        }

        private void biFindNext_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike the neighbouring handlers, find-next passes the current FindSettings as the
            // command parameter.
            DocumentCommands.FindNextCommand.Execute(FindSettings);
        }

        private void biClearRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClearRowCommand.Execute(null);
        }


        private void biClearColumn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClearColumnCommand.Execute(null);
        }

        private void biClearPage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClearPageCommand.Execute(null);
        }

        private void biClearCalCells_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClearCalcCellsCommand.Execute(null);
        }

        private void biClearDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.ClearDocumentCommand.Execute(null);
        }

        /// <summary>
        /// True only when PfrParts is non-null and holds at least one entry; a null collection
        /// counts as no parts.
        /// </summary>
        private bool NeedsPfrEditorSide(B2StandardReport aReport)
        {
            if (aReport.Instance.PfrParts != null && aReport.Instance.PfrParts.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// The editor side is created by assembly and type name through Activator.CreateInstance,
        /// so the type is resolved at run time. If the unwrapped object does not implement
        /// IPfrEditorSide, an InvalidOperationException is thrown.
        /// </summary>
        private IPfrEditorSide CreatePfrEditorSide(B2StandardReport aReport)
        {
            var ohandle = Activator.CreateInstance(
                assemblyName: "DrasaVex.Client.Main.Pfr",
                typeName: "DrasaVex.Client.Main.Pfr.Editor.PfrEditorSide"
             );
            var side = ohandle.Unwrap() as IPfrEditorSide;
            if (side == null)
                throw new InvalidOperationException("Не удается создать редактор персонифицированного учета.");
            
            // TryParse leaves Guid.Empty when DocId or ReportId is null or not a GUID, so Init
            // still runs instead of failing.
            Guid docId;
            Guid.TryParse(aReport.ReportPar.DocId, out docId);
            Guid repId;
            Guid.TryParse(aReport.ReportPar.ReportId, out repId);
            side.Init(docId, repId, this);

            return side;
        }

        /// <summary>
        /// Parses the ids the same way as CreatePfrEditorSide, with Guid.Empty for bad input.
        /// _pfrEditorSide must already be non-null, because it is used without a check.
        /// </summary>
        private void NotifyPfrEditorSideOnDocumentRecreated(B2StandardReport aReport)
        {
            Guid docId;
            Guid.TryParse(aReport.ReportPar.DocId, out docId);
            Guid repId;
            Guid.TryParse(aReport.ReportPar.ReportId, out repId);
            _pfrEditorSide.OnRecreateDocument(docId, repId);
        }

        /// <summary>
        /// A missing report parameter object is treated as read-only, so this check never
        /// dereferences a null Rp.
        /// </summary>
        private bool ReadOnly()
        {
            return (Rp == null) || Rp.Readonly;
        }
        
        /// <summary>
        /// This explicit interface property and the public PfrSide below return the same field.
        /// Both are null when the document has no Pfr side.
        /// </summary>
        IPfrEditorSide DocEditor.IFormDocument2.PfrSide
        {
            get { return _pfrEditorSide; }
        }
        public IPfrEditorSide PfrSide
        {
            get { return _pfrEditorSide; }
        }
        bool DocEditor.IFormDocument2.ReadOnly
        {
            get { return ReadOnly(); }
        }
        object DocEditor.IFormDocument2.ReportParams
        {
            get { return Rp; }
        }
        object DocEditor.IFormDocument2.StandardReport
        {
            get { return _report; }
        }

        /// <summary>
        /// Because of the as cast, this returns null when the main menu form does not implement
        /// IMainMenuForm2.
        /// </summary>
        MainForm.IMainMenuForm2 DocEditor.IFormDocument2.GetMainMenuForm()
        {
            return _mainMenuForm as MainForm.IMainMenuForm2;
        }
        /// <summary>
        /// A document counts as Pfr exactly when its editor side was created.
        /// </summary>
        public bool IsPfrDocument()
        {
            return _pfrEditorSide != null;
        }
        /// <summary>
        /// Modification events are not written to the event log. They only mark the report as
        /// changed in the binding container, and only when Rp exists and is writable. Every other
        /// event type is created through the INewEvent service resolved from Unity, tagged with the
        /// document id.
        /// </summary>
        void DocEditor.IFormDocument2.LogDocumentAction(EventType aEventType, string aOthersInfo)
        {
            if (aEventType == EventType.DocumentModified)
            {
                if (Rp != null && !ReadOnly())
                {
                    DrasaVex.Client.Main.Controller.Bindings.B2BindingContainer.Instance.SetReportChanged(Rp.ReportId, true);
                }
            }
            else
            {
                var eventSvc = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<Desktop.Module.Interface.INewEvent>();
                // Rp must be non-null here, and new Guid throws when DocId is null or not in GUID
                // format.
                eventSvc.Create(aEventType, new Guid(Rp.DocId), aOthersInfo);
            }
        }
        private void CreateDocumentDependentMenus()
        {
            int docPfkNum = 0;
            if (Rp != null)
            {
                // docPfkNum stays 0 when Rp is null, and that value is what the import check below
                // receives.
                docPfkNum = Stable.StrToInt(Rp.DocFormNum, 0); //Кэшируем номер формы в переменную
            }
            
            if (Importer.CanImportInvoiceBooksToDocument(docPfkNum))
            {
                var item = InsertMenuItem("import_invoice_nds", "Импортировать из XML-файлов книг и журналов", new ItemClickEventHandler(Menu_ImportInvoiceBooksToNds), "@doc", EnDisposition.After, "biImportDocFromXml", false);
                // The new item is disabled for a read-only document. InsertMenuItem returns the
                // TMenuItem whose DxItem is the registered bar item.
                item.DxItem.Enabled = !Rp.Readonly;
            }
        }

        /// <summary>
        /// Undoes InsertMenuItem. For each entry that has both a bar item and a handler, the click
        /// handler is detached before the item is unregistered. The collection is then emptied, so
        /// the same names can be inserted again.
        /// </summary>
        private void DestroyCreatedMenus()
        {
            // Casting through object compiles whatever the field's declared type is, and throws
            // InvalidCastException at run time if the form does not implement IMainMenuForm2.
            var iform2 = (MainForm.IMainMenuForm2)(object)_mainMenuForm;
            foreach (TMenuItem mi in fCreatedMenus.Values)
            {
                if (mi.DxItem != null && mi.Handler != null)
                {
                    mi.DxItem.ItemClick -= mi.Handler;
                    iform2.UnregisterMenuItem(mi.DxItem);
                }
            }
            fCreatedMenus.Clear();
        }

        private void ShowCreatedMenus(bool aVisible)
        {
            foreach (TMenuItem mi in fCreatedMenus.Values)
            {
                if (mi.DxItem != null)
                    mi.DxItem.Visibility = aVisible ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }
        /// <summary>
        /// Creates a bar button and registers it with the main menu form. It then links the button
        /// before or after the named sibling under aParentMenuPath. fCreatedMenus is keyed by
        /// aName, so inserting the same name again before DestroyCreatedMenus clears it collides
        /// with the existing entry.
        /// </summary>
        private TMenuItem InsertMenuItem(string aName, string aCaption, ItemClickEventHandler aHandler, string aParentMenuPath, EnDisposition aDisposition, string aMenuBeforeOrAfter, bool aBeginGroup)
        {
            var iform2 = (MainForm.IMainMenuForm2)(object)_mainMenuForm;

            // The counter keeps DevExpress names unique even when a logical name is reused. If it
            // starts at 0, the first import_invoice_nds item becomes import_invoice_nds_1 and a
            // later one import_invoice_nds_2.
            ++fUniqueNumbersCounter;
            var mi = new TMenuItem();
            mi.Name = aName;
            mi.DxName = aName + "_" + fUniqueNumbersCounter.ToString();
            mi.Handler = aHandler;

            fCreatedMenus.Add(aName, mi);
            
            DevExpress.XtraBars.BarItem item = new DevExpress.XtraBars.BarButtonItem()
            {
                Name = mi.DxName, Caption = aCaption
            };
            // The item returned by RegisterMenuItem replaces the local one. That returned instance
            // is the one that is linked, stored in mi.DxItem and subscribed.
            item = iform2.RegisterMenuItem(item);

            mi.DxItem = item;
            // A disposition other than Before or After leaves the item registered and subscribed
            // but not linked into any menu.
            switch (aDisposition)
            {
                case EnDisposition.Before:
                    iform2.AddMenuItemLinkBefore(item, aParentMenuPath, aMenuBeforeOrAfter, aBeginGroup);
                    break;
                case EnDisposition.After:
                    iform2.AddMenuItemLinkAfter(item, aParentMenuPath, aMenuBeforeOrAfter, aBeginGroup);
                    break;
            }
            // The handler is attached last, after linking; DestroyCreatedMenus later detaches it
            // through mi.Handler.
            item.ItemClick += aHandler;

            return mi;
        }

        /// <summary>
        /// Asks to save first and stops if that returns false. Otherwise the invoice-book import
        /// runs inside the same turn bracket as the raw import above.
        /// </summary>
        private void Menu_ImportInvoiceBooksToNds(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!SaveDocumentBeforeAction())
                return;

            int saved_old_TURN = _report.TurnBeforeProcess(true);
            //---
            if (!string.IsNullOrEmpty(Rp.DocId))
            {
                if (Rp.Readonly)
                    return;
                Guid id = Guid.Parse(Rp.DocId);
                DrasaVex.Client.Main.Export.Importer.AskAndImportInvoiceBooksFromDocEditor(id, this, null);
            }
            //---
            _report.TurnAfterProcess(saved_old_TURN, true);
            SetActiveChildForm();
        }
        
        /// <summary>
        /// Looks only at the direct children of the lower panel and returns the first control of
        /// type T, or null when none matches.
        /// </summary>
        private T FindBottomControl<T>() where T : Control
        {
            foreach (var c in splitContainerControl1.Panel2.Controls)
            {
                var t = c as T;
                if (t != null)
                    return t;
            }
            return null;
        }

        //Выделить указанную ошибку в Ук
        public void SelectPfrErrorWithSubDoc(long aSubDocId)
        {
            // Selection is skipped unless the split container shows both panels, because the
            // verification panel lives in the lower one.
            if (splitContainerControl1.PanelVisibility != SplitPanelVisibility.Both)
                return;
            var uk = FindBottomControl<VerifyUk>();
            if (uk == null)
                return;
            uk.SelectPfrErrorWithSubDoc(aSubDocId);
        }

        //Отключение всех контролов снизу от окна документа от событий
        private void DetachBottomControlsFromEvents()
        {
            // Unsubscribes the handlers this form attached to the verification and XSD panels.
            // Removing a delegate that was never attached has no effect, so calling this twice is
            // harmless.
            var uk = FindBottomControl<VerifyUk>();
            if (uk != null)
            {
                uk.PfrErrorClick -= VerifyUk_PfrErrorClick;
            }
            var xsdUk = FindBottomControl<XsdCheckUC>();
            if (xsdUk != null) xsdUk.ErrorAreaChanged -= XsdCheckUC_ErrorAreaChanged;
        }

        private void VerifyUk_PfrErrorClick(object sender, PfrErrorClickEventArgs e)
        {
            if (_pfrEditorSide != null)
            {
                // Clicking a Pfr error selects the matching sub-document; the click is ignored
                // when the document has no Pfr side.
                _pfrEditorSide.SelectSubDoc(e.SubDocID);
            }
        }

        //Обработка события об измении выделения в проверке по XSD
        private void XsdCheckUC_ErrorAreaChanged(object sender, ErrorAreaChangedEventArgs e)
        {
            // A null area means the XSD panel has no current selection, which maps to clearing the
            // highlight.
            if (e.Area != null)
            {
                SetAffectedArea(e.Area);
            }
            else
            {
                ClearAffectedArea();
            }
        }

        //Выделить на документе указанное место ошибки
        private void SetAffectedArea(AffectedArea aArea)
        {
            // Only the first entry of the area is used. A null or empty area falls back to
            // ClearAffectedArea.
            if (aArea == null || aArea.Count == 0)
            {
                ClearAffectedArea();
                return;
            }

            var i = aArea[0];
            var itype = aArea[0].ItemType;

            switch (itype)
            {
                case AffectedItemType.Pfr:
                    if (_pfrEditorSide != null)
                        _pfrEditorSide.SelectSubDoc(aArea[0].SubDocID);
                    break;
                // For CRS storage, the CRS binding for this report focuses the sheet's row. When
                // cells are listed, they are recolored and the cursor moves to the first of them.
                case AffectedItemType.CrsStorage:
                    var crsB = B2BindingContainer.Instance.GetBindingForCrsUc(Rp.ReportId);
                    if (crsB != null) 
                        crsB.SetFocusedRow(aArea[0].Sheet);
                    if (crsB != null && aArea[0].Cells != null && aArea[0].Cells.Any())
                    {
                        crsB.ReColorSheet(aArea[0].Sheet, aArea[0].Cells);
                        crsB.SetFocusCell(aArea[0].Cells[0],aArea[0].Sheet);//Устанавливаем курсор на первую ячейку
                    }
                    break;
                case AffectedItemType.NormalCell:
                    // Normal cells are shown through the report binding wrapper, and only when the
                    // item yields a non-empty key.
                    var strKprKey = aArea[0].GetStrKprKey();
                    if (!string.IsNullOrEmpty(strKprKey))
                    {
                        var wReport = GetReportBindingWrapper();
                        wReport.CellView(strKprKey, PartEngineType.Report);
                    }
                    break;
                default:
                    break;
            }
        }
        private void ClearAffectedArea()
        {
        }
        void DocEditor.IFormDocument2.ActivatePart(string aCode)
        {
            // The direct cast throws if the container returns a binding of another type; a null
            // binding is ignored.
            var binding = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(Rp.ReportId);
            if (binding != null)
                binding.ActivateExistingReportPart(aCode);
        }
        string DocEditor.IFormDocument2.ReportID { get { return Rp.ReportId; } }

        #region WReportBinding wrapper
        /// <summary>
        /// Created lazily on first use; the same wrapper for _report.ReportId is then returned on
        /// every call.
        /// </summary>
        private IB2WReportBinding GetReportBindingWrapper()
        {
            if (_repBindingWrapper == null)
                _repBindingWrapper = new WReportBinding(_report.ReportId);
            return _repBindingWrapper;
        }
        #endregion
         
        /// <summary>
        /// Acts only for form number 731. It clears group part 020000000000 and adds two sheets. It
        /// then writes 100, 200 and 300 into 02NN00400003 with the first index argument 0, 1 and 2,
        /// and finally refreshes the document data.
        /// </summary>
        public void TestInterfaceForDorosh()
        {
            if (Rp.DocFormNum != "731")
                return;

            var dm = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IB2DocumentManager>();
            dm.ClearGroupPart(Report.ReportId, "020000000000");
            int sheet;
            dm.AddSheet(Report.ReportId, "020000000000", out sheet);
            int sheet2;
            dm.AddSheet(Report.ReportId, "020000000000", out sheet2);

            dm.SetDynamicValue(Report.ReportId, "02NN00400003", "100", 0, 0);
            dm.SetDynamicValue(Report.ReportId, "02NN00400003", "200", 1, 0);
            dm.SetDynamicValue(Report.ReportId, "02NN00400003", "300", 2, 0);

            dm.RefreshDocumentData(Report.ReportId);
        }

        /// <summary>
        /// Both orientation handlers store ciHorizontal's state, so the setting follows that item
        /// whichever of the two raised the event.
        /// </summary>
        private void ciHorizontal_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            LocalSettings.Instance.FillDataHorizontal = this.ciHorizontal.Checked;
        }

        private void ciVertical_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            LocalSettings.Instance.FillDataHorizontal = this.ciHorizontal.Checked;
        }

        /// <summary>
        /// Both fill-data handlers store ciIncludeCalc's state, so the setting follows that item
        /// whichever of the two raised the event.
        /// </summary>
        private void ciOnlyData_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            LocalSettings.Instance.FillDataIncludeCalculate = ciIncludeCalc.Checked;
        }

        private void ciIncludeCalc_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            LocalSettings.Instance.FillDataIncludeCalculate = ciIncludeCalc.Checked;
        }

        private void biClear_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the Clear submenu when the clicked link is a sub-item link; any other link
            // type does nothing.
            var subItem = e.Link as BarSubItemLink;
            if (subItem != null)
                subItem.OpenMenu();
        }

        private void biMoveUtochDocumentData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocumentCommands.MoveUtochDataCommand.Execute(null);

        }

        /// <summary>
        /// Returns the CRS binding for this report, or null when there is none. On first request
        /// the binding is initialised and marked active, so Init runs only once per binding.
        /// </summary>
        private B2CrsAccountGroupBinding GetCrsBing()
        {
           var binding = B2BindingContainer.Instance.GetBindingForCrsUc(Rp.ReportId);
            if (binding!=null)
            {
                if (!binding.IsActive)
                {
                    binding.Init();
                    binding.IsActive = true;
                }

                return binding;
            }
            return null;
        }

        //Очистка ячеек выделения
        private void ClearCrsPaintCell()
        {
            // A binding wrapper is resolved from Unity with its reportId argument overridden by
            // this report's id. Then its painted cell highlighting is cleared.
            var repBinding = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IB2WReportBinding>(
                new ParameterOverride("reportId", Rp.ReportId));
            repBinding.CellPaintClear();
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var bclc = B2Calculate.GetItem(_report.ReportId);

            // The formula cache is cleared first, so both expressions below are parsed afresh
            // rather than taken from the cache.
            FormulaParsingCashContainer.ClearCash();//Очистка кэша!
            var res = bclc.Express("CheckPattern(938A8A.00087.ME.643;\\^([\\dA-Z]{6}.\\d{5}.(LE|SL|ME|BR|SP|SF|SD|SS|SB).\\d{3})$\\;1;0");
            var res2 = bclc.Express("CheckPattern(938A8A00087ME643;\\^([\\dA-Z]{6}.\\d{5}.(LE|SL|ME|BR|SP|SF|SD|SS|SB).\\d{3})$\\;1;0");
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs only for forms that IsInoBigData accepts. It uses a freshly created calculation
            // item initialised with true, and the wait form's caption names each step as it runs.
            if (Core.Utils.TemplateUtils.IsInoBigData(Rp.DocFormNum))
            {
                using (var waitForm = WaitFormManager.Show("Тест расчёта - инициализация"))
                {
                    var bclc = B2Calculate.GetNewItem(_report.ReportId, _report.ReportPar.DocId);
                    bclc.Init(true);
                    waitForm.Caption = "LZ4";
                    bclc.ExpressBigData("CreateLz4");
                    waitForm.Caption = "UpdateListData_02_1";
                    bclc.ExpressBigData("UpdateListData_02_1");
                }
            }
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        private void biCheckByPoPd_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {            
                DocumentCommands.CheckByPoPdCommand.Execute(null);
        }

        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Shows how many sheets the active tab's dynamic element holds. Nothing is shown when
            // there is no binding or no dynamic element for that tab.
            var binding = B2BindingContainer.Instance.GetReportBinding(Report.ReportId);
            if (binding != null)
            {
                var b = binding as B2ReportBinding;
                var tab = b.GetActivePartCode();
                var dyn = B2DynamicContainer.Instance.GetElement(Report.ReportId, tab);
                if (dyn != null)
                {
                    OiDialogs.InfoMsgBox("Вкладка " + tab + " листов " + dyn.DynamicList.Count);
                }
            }
        }

        private void barButtonItem5_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Opens the filter dialog modally, with a filter preset to context 01 and this
            // report's parameters.
            var frm = new DrasaVex.Client.Main.Controller.UserInterface.Dialog.FilterDialog.FilterDialog(new Domain.Filter.Filter()
            {
                CAcontext = "01",
                CAtext = "Бла-бла-бла" 
            }, Report.ReportPar);
            frm.ShowDialog();
        }

        //Надпись для пункта экспорта
        public string getCaptionExportExcelPattern()
        {
            // int.Parse throws when DocFormNum is not numeric. For forms in cExportExtraForms the
            // caption names the data: 844 gives "Экспортировать данные Раздела 3 в Excel-файл",
            // while a listed number without its own text gives "Экспортировать в Excel-файл".
            var formNum = int.Parse(Report.ReportPar.DocFormNum);
            if (cExportExtraForms.Contains(formNum))
                return string.Format("Экспортировать {0}в Excel-файл",
                    (844 == formNum ? "данные Раздела 3 " : 
                    739 == formNum ? "данные Отчета по счетам/выплатам FATCA " : 
                    777 == formNum || 716 == formNum ? "сведения о счетах " : ""));

            return "Экспортировать в шаблон Excel для обратного импорта";
        }

        private void bbiGnivcTester_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.CheckByGnivcTesterCommand.Execute(null);
        }

        private void biTestXml_ItemClick(object sender, ItemClickEventArgs e)
        {
            DocumentCommands.PilotExportToXmlCommand.Execute(null);
        }

        protected override void Dispose(bool disposing)
        {
            // Components are disposed only on an explicit Dispose call, not from a finalizer,
            // while the base class is called in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
