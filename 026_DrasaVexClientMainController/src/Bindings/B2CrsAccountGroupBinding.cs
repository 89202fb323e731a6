/*
 * Wraps a CrsGroupControl for one report and report part, forwarding sheet-level work to it:
 * focus, error colouring, saving, searching and clearing. The constructor looks up the parent
 * report binding and the hot-key container by report id, so ReportId is set before either lookup.
 * The control loads nothing until Init is called. B2CrsPartBinding makes that call on the first
 * activation of the part and then sets IsActive. Dispose detaches the float-document key handler,
 * closes the CoincidenceForm windows, and releases the control's scroll before the control itself.
 */
using System;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Controller.UserInterface.UserControl;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.UserInterface;
using DevExpress.XtraEditors;
using NLog;
using Prism.Events;
using Prism.Commands;
using System.Windows;
using System.Collections.Generic;
using DrasaVex.Client.UserInterface.WaitFormInternal;
using CommonServiceLocator;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    public class B2CrsAccountGroupBinding : IB2Binding, IDisposable
    {
        private readonly DrasaVex.Client.Main.ViewModel.B2CrsAccountGroup _b2Control;
        private readonly CrsGroupControl _uiControl;
        /// <summary>
        /// Stays false until B2CrsPartBinding.ActivateDocument calls Init and then sets it to true,
        /// so the sheets load only once per binding.
        /// </summary>
        public bool IsActive;
        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Resolved through the service locator while the object is built, so the locator must be
        /// configured before any binding is created.
        /// </summary>
        private readonly Prism.Events.EventAggregator _eventAggregator =
            CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();

        /// <summary>
        /// The binding of reports to which this binding is belonged by containment.
        /// </summary>
        public B2ReportBinding ReportBinding { get; private set; }

        /// <summary>
        /// Report hot keys binding container.
        /// </summary>
        public B2KeyBindingContainer ReportKeyBindingContainer { get; private set; }

        #region Constructor

        /// <summary>
        /// Both lookups key on ReportId, so it is assigned first; ReportBinding is null when the
        /// registered parent is not a B2ReportBinding, because the result is cast with as.
        /// </summary>
        public B2CrsAccountGroupBinding(ViewModel.B2CrsAccountGroup b2Control, CrsGroupControl uiControl, string reportId, string reportPartId)
        {
            _b2Control = b2Control;
            _uiControl = uiControl;
            ReportId = reportId;
            ReportPartId = reportPartId;
            IsEditForm = b2Control.IsEditForm;
            var parent = B2BindingContainer.Instance.GetReportBinding(ReportId);
            ReportBinding = parent as B2ReportBinding;
            ReportKeyBindingContainer = B2KeyBindingContainer.GetContainer(ReportId);
        }

        #endregion

        #region IB2Binding Members

        public object UiControl
        {
            get { return _uiControl; }
        }

        public IB2Control B2Control
        {
            get { return _b2Control; }
        }

        public string Id { get; set; }

        public string ReportId { get; set; }

        public string ReportPartId { get; set; }

        public string UiControlType { get; set; }

        public ControlTypeEnum B2ControlType { get; set; }

        public bool IsEditForm { get; set; }

        /// <summary>
        /// Loads the control for this report, in edit or view mode as read from the view model in
        /// the constructor.
        /// </summary>
        public void Init()
        {
            _uiControl.Init(ReportId, IsEditForm);
        }

        #region Subscribe to events

        public void SubscribeToEvents()
        {
        }
        #endregion Subscribe to events

        #region Register commands

        public void RegisterCommands()
        {
        }

        public void RaiseCanExecute()
        {
        }

        #endregion Register commands

        #region Unregister commands

        private void UnregisterCommands()
        {
        }

        #endregion Unregister commands

        #region Dispose

        /// <summary>
        /// Performs the report release.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeFromEvents();
            UnregisterCommands();
            UnsubscribeFromKeyEvents();
            // This static call takes no report id, so it is not scoped to the report being
            // disposed.
            CoincidenceForm.CloseAllForm();
            // The scroll part of the control is released before the control itself is disposed.
            _uiControl.DisposeScroll();
            _uiControl.Dispose();
        }

        #endregion Dispose

        #region Unsubscribe from events

        /// <summary>
        /// Cancels all event subscriptions.
        /// </summary>
        public void UnsubscribeFromEvents()
        {
        }

        #endregion Unsubscribe from events

        #endregion IB2Binding Members

        #region Properties

        /// <summary>
        /// Passes a list of integer sheet identifiers to the control to be marked as erroneous.
        /// </summary>
        public void SetErrrorSheet(List<int> sheet)
        {
            _uiControl.SetErrrorSheet(sheet);
        }

        public void SetFocusedRow(int sheetId)
        {
            _uiControl.SetFocusedRow(sheetId);
        }

        public int GetFocusedRowId()
        {
            return _uiControl.GetFocusedRowId();
        }

        public int GetFocusedSheetNum()
        {
            return _uiControl.GetFocusedSheetNum();
        }

        /// <summary>
        /// Saving is asynchronous unless false is passed; B2CrsPartBinding relies on the default
        /// when it switches parts.
        /// </summary>
        public void SaveCurrentAccount(bool isAsynch = true)
        {
            _uiControl.SaveCurrentAccount(isAsynch);
        }

        public bool IsExcludedSheet()
        {
            return _uiControl.IsExcludedSheet();
        }

        public void CloseEditor()
        {
            _uiControl.CloseEditor();
        }

        public int GetMaxShhetNum()
        {
            return _uiControl.GetMaxSheetNum();
        }

        public void RefreshCurrentAccount()
        {
            _uiControl.Bind(-1, true);
        }

        public void ClearPage()
        {
            _uiControl.ClearPage();
        }

        public string GetCurrentSheetName()
        {
            return _uiControl.GetCurrentSheetName();
        }

        public void RefreshDecimal()
        {
            _uiControl.RefreshDecimal();
        }

        public void SetFocusCell(string property, int sheetId)
        {
            _uiControl.SetFocusCell(property, sheetId);
        }

        /// <summary>
        /// The sheet index and the names of the error cells are handed unchanged to the control,
        /// which recolours that sheet.
        /// </summary>
        public void ReColorSheet(int sheetCurrentF8, System.Collections.Generic.IReadOnlyList<string> listErrorCell)
        {
            _uiControl.ReColorSheet(sheetCurrentF8, listErrorCell);
        }

        /// <summary>
        /// With the default false, the control clears colouring on its own default scope; true asks
        /// it to clear everything.
        /// </summary>
        public void ClearColorSheet(bool isAll = false)
        {
            _uiControl.ClearColorSheet(isAll);
        }


        /// <summary>
        /// Returns whatever dictionary the control exposes, keyed by integer, with CrsSheet values.
        /// </summary>
        public Dictionary<int, DrasaVex.Domain.CrsDocument.Massive.CrsSheet> GetList()
        {
            return _uiControl.GetList();
        }

        /// <summary>
        /// B2CrsPartBinding ignores this return value and reads the Accomplished flag on the
        /// settings instead.
        /// </summary>
        public bool Find(FindSettings fs)
        {
            return _uiControl.Find(fs);
        }

        #endregion Properties

        #region Event handlers

        #region Key down

        private void KeyDownInFloatDocHandler(B2KeyDownInFloatDocEventArgs e)
        {
        }
        #endregion Key down

        #endregion Event handlers

        #region Unsubscribe from key events

        private void UnsubscribeFromKeyEvents()
        {
            // Removes KeyDownInFloatDocHandler from the shared float-document key event, so that
            // event holds no reference to this binding once Dispose has run.
            var ea = ServiceLocator.Current.GetInstance<EventAggregator>();
            B2KeyDownInFloatDocEvent keyDownInFloatDocEvent = ea.GetEvent<B2KeyDownInFloatDocEvent>();
            keyDownInFloatDocEvent.Unsubscribe(KeyDownInFloatDocHandler);
        }

        #endregion Unsubscribe from key events
    }
}
