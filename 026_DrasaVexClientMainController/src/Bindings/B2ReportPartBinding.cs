/*
 * Binds one report-part document tab to its view-model part and reacts to that tab being
 * activated, deactivated, focused or unfocused in a TabbedView. On activation it clears the status
 * bar and wires the clear, find and find-next commands into the shared DocumentCommands; floating
 * documents also get a key-down subscription. It then marks itself as the main form's active
 * binding, and deactivation undoes these steps. Search walks the report's key bindings that share
 * the part's two-character key prefix and focuses the first visible match. Clearing resets grids
 * and button edits, then refreshes the report, and the prev/next buttons step through the layout
 * groups named by _layoutOrder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using NLog;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.UserInterface.Dialog.SearchInReportPartDialog;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using Prism.Commands;
using Prism.Events;
using CommonServiceLocator;

namespace DrasaVex.Client.Main.Controller.Bindings
{
  public class B2ReportPartBinding : IB2Binding, IDisposable, IB2ReportPartBinding
  {
    /// <summary>
    /// Resolved once from the service locator; every publish and subscribe in this class goes
    /// through this aggregator instance.
    /// </summary>
    private readonly EventAggregator _ea = ServiceLocator.Current.GetInstance<EventAggregator>();
    private readonly BaseDocument _uiControl;
    private readonly ViewModel.B2ReportPart _b2Control;
    private readonly B2KeyBindingContainer _reportKeyBindingContainer;
    private readonly B2ReportBinding _reportBinding;
    private readonly Logger _logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// _layoutOrder lists layout values in display order, _currentLayout holds one of those values
    /// rather than a position, and _isActivated keeps activation and deactivation from running
    /// twice in a row.
    /// </summary>
    private int[] _layoutOrder;
    private int _currentLayout;
    private bool _isActivated;

    public B2ReportPartBinding(ViewModel.B2ReportPart b2Control, BaseDocument layoutGroup, int[] layoutOrder)
    {
      _b2Control = b2Control;
      _uiControl = layoutGroup;
      _layoutOrder = layoutOrder;
      if (_layoutOrder != null)
      {
        // With a layout order given, the part starts on its first entry and SetLayout(0) expands
        // the group for position 0.
        _currentLayout = _layoutOrder[0];
        SetLayout(0);
      }
      // Container for the whole report's key bindings; search and clearing read and write values
      // through it.
      _reportKeyBindingContainer = B2KeyBindingContainer.GetContainer(_b2Control.ReportId, -1, null);

      // The as cast leaves _reportBinding null when the stored report binding is of another type.
      _reportBinding = B2BindingContainer.Instance.GetReportBinding(_b2Control.ReportId) as B2ReportBinding;
    }

    public B2ReportBinding ReportBinding
    {
      get { return _reportBinding; }
    }

    public bool IsFloat
    {
      // A floating document has no parent container, which is how floating is detected here and in
      // SubscribeToKeyEvents.
      get { return ((Document)_uiControl).Parent == null; }
    }

    public object UiControl
    {
      get { return _uiControl; }
    }

    public ViewModel.Interfaces.IB2Control B2Control
    {
      get { return _b2Control; }
    }

    public SimpleButton UiButtonNext { get; set; }
    public SimpleButton UiButtonPrev { get; set; }

    public string Id { get; set; }

    public string ReportId { get; set; }
    public string ReportPartId { get; set; }

    public string UiControlType { get; set; }

    public ControlTypeEnum B2ControlType { get; set; }

    private DelegateCommand _clearPageCommand;

    public DelegateCommand ClearPageCommand
    {
      // Created lazily and cached, so RegisterCommand and UnregisterCommand always receive the
      // same instance.
      get { return _clearPageCommand ?? (_clearPageCommand = new DelegateCommand(OnClearPage, ClearPageCanExecute)); }
    }

    protected void OnClearPage()
    {
      // Answering No returns before any data is touched.
      if (
        XtraMessageBox.Show(
          "Вы действительно хотите удалить все данные листа <" + B2Control.Caption + ">?",
          "Подтверждение операции", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
      {
        return;
      }

      B2BindingContainer.CloseEdit(ReportId);

      // The active part code is captured before the refresh so that part can be reactivated
      // afterwards.
      var activeDoc = _reportBinding.GetActivePartCode();
      var sp1 = new SplashScreenManager(null, typeof (WaitForm5), true, true);
      var loadedGrids = new List<B2Formula>();
      sp1.ShowWaitForm();
      sp1.SetWaitFormCaption(" Подождите ");
      sp1.SetWaitFormDescription(" Идет очистка листа ...");
      // ClearPage appends the formulas of the grids it cleared to loadedGrids; RefreshList runs
      // only when that list is non-empty.
      ClearPage(_b2Control, ref loadedGrids);
      PostClear(_b2Control);
      if (loadedGrids.Count > 0)
        _reportBinding.RefreshList(loadedGrids);
      _reportBinding.RefreshAll(activeDoc, true, false);

      if (sp1.IsSplashFormVisible) sp1.CloseWaitForm();
      if (activeDoc != null)
      {
        // BeginInvoke queues the reactivation on the form's message loop, so it runs after this
        // handler and the refresh have finished.
        _reportBinding.DocumentForm.BeginInvoke(new Action(() =>
        {
          _reportBinding.ActivateExistingReportPart(activeDoc);
        }));
      }

    }

    private void PostClear(ViewModel.B2ReportPart part)
    {
      // The first two characters of the key template identify the part's keys, e.g. template
      // "A1xyz" gives "A1". Sheet-0 keys with that prefix and a non-blank value are reset to their
      // ornamental value.
      var code = part.KeyTemplate.Substring(0, 2);
      const int ns = 0;
      var f1 = _reportKeyBindingContainer.Bindings
        .Where(b => b.Value.Key.StartsWith(code) &&
          b.Value.SheetNumber == ns &&
          !String.IsNullOrWhiteSpace(b.Value.Value)).ToList();
      foreach (var pair in f1)
      {
        _reportKeyBindingContainer.SetValue(pair.Key, _reportKeyBindingContainer.GetOrnamentalValue(pair.Value.KeyTemplate),
          false, false, false, true, false, false, true);
      }
    }

    protected bool ClearPageCanExecute()
    {
      return !B2Control.IsReadOnly;
    }        

    private DelegateCommand<FindSettings> _findCommand;
    public DelegateCommand<FindSettings> FindCommand
    {
      get { return _findCommand ?? (_findCommand = new DelegateCommand<FindSettings>(OnFind, FindCanExecute)); }
    }

    private bool FindCanExecute(FindSettings fs)
    {
      // Always enabled; OnFind itself returns when no settings can be found.
      return true;
    }

    private void OnFind(FindSettings findSettings)
    {
      // An explicit settings argument wins; otherwise the document form's settings are used, and
      // with neither the method returns.
      var fs = findSettings ?? (_reportBinding.DocumentForm == null ? null : _reportBinding.DocumentForm.FindSettings);
      if (fs == null) return;

      var form = new FindForm(fs);
      // A cancelled dialog leaves the previous search state untouched.
      if (form.ShowDialog() != DialogResult.OK) 
        return;

      // A fresh search clears the previous result so scanning restarts from the first match.
      fs.ResetSearchResult();
      B2SearchInReportPartEventHandler(new B2SearchInReportPartEventArgs {Settings = fs});
    }

    private DelegateCommand<FindSettings> _findNextCommand;

    public DelegateCommand<FindSettings> FindNextCommand
    {
      get { return _findNextCommand ?? (_findNextCommand = new DelegateCommand<FindSettings>(OnFindNext, FindNextCanExecute)); }
    }

    private bool FindNextCanExecute(FindSettings afs)
    {
      // Find-next is enabled only when there is a non-empty query.
      var fs = afs ?? _reportBinding.DocumentForm.FindSettings;
      return fs != null && !String.IsNullOrEmpty(fs.Query);
    }

    private void OnFindNext(FindSettings findSettings)
    {
      var fs = findSettings ?? _reportBinding.DocumentForm.FindSettings;
      if (fs != null)
      {
        fs.Accomplished = false;
        // If the last hit was in another part, the result is reset so this part is searched from
        // its start; otherwise the search resumes after the previous hit.
        if (fs.ReportPartId != null && fs.ReportPartId != ReportPartId)
          fs.ResetSearchResult();
      }
      B2SearchInReportPartEventHandler(new B2SearchInReportPartEventArgs {Settings = fs});
    }    

    public void RegisterCommands()
    {
      // Unregistering first keeps a repeated call from adding the same command twice to the
      // composite commands.
      UnregisterCommands();

      DocumentCommands.ClearPageCommand.RegisterCommand(ClearPageCommand);
      DocumentCommands.FindCommand.RegisterCommand(FindCommand);
      DocumentCommands.FindNextCommand.RegisterCommand(FindNextCommand);
    }

    public void RaiseCanExecuteCommands()
    {
      ClearPageCommand.RaiseCanExecuteChanged();
      FindCommand.RaiseCanExecuteChanged();
      FindNextCommand.RaiseCanExecuteChanged();
    }

    public XtraForm DocumentForm
    {
      get { return ReportBinding == null ? null : ReportBinding.DocumentForm; }
    }
    
    private void UnregisterCommands()
    {
      DocumentCommands.ClearPageCommand.UnregisterCommand(ClearPageCommand);
      DocumentCommands.FindCommand.UnregisterCommand(FindCommand);
      DocumentCommands.FindNextCommand.UnregisterCommand(FindNextCommand);
    }

    public void SubscribeToEvents()
    {
      // View events are hooked only when the document has a manager whose view is a TabbedView.
      if (_uiControl.Manager != null)
      {
        var view = _uiControl.Manager.View as TabbedView;
        if (view != null)
        {
          view.DocumentActivated += OnDocumentActivated;
          view.DocumentDeactivated += OnDocumentDeactivated;
          view.GotFocus += OnGotFocus;
          view.LostFocus += OnLostFocus;
        }
      }

      if (UiButtonNext != null)
      {
        UiButtonNext.Click += OnClickNext;
        UiButtonPrev.Click += OnClickPrev;
      }
    }

    private void SubscribeToKeyEvents()
    {
      // Unsubscribing first avoids a double subscription; docked documents return with no key
      // handler.
      UnsubscribeFromKeyEvents();
	    if (((Document)_uiControl).Parent != null) return;
      if (_uiControl.Control != null)
      {
	      var e = _ea.GetEvent<B2KeyDownInFloatDocEvent>();
	      e.Subscribe(KeyDownInFloadDocHandler);
      }
    }

    private void KeyDownInFloadDocHandler(B2KeyDownInFloatDocEventArgs e)
    {
      // The key event is shared by all parts, so only a floating document whose report and part
      // ids match reacts.
      if (!IsFloat || e.ReportId != ReportId || e.ReportPartId != ReportPartId) return;
      if (e.Args.Control && e.Args.KeyCode == Keys.F)
      {
        // Ctrl+F refreshes the main menu's find items, then runs find with null settings so OnFind
        // falls back to the document form's settings; F3 runs find-next the same way.
        var mf = Application.OpenForms["MainForm"] as IMainMenuForm;
        if (mf != null)
        {
          mf.RefreshFindMenuItems();
          if (DocumentCommands.FindCommand.CanExecute(null))
            DocumentCommands.FindCommand.Execute(null);
        }
      }
      else if (e.Args.KeyCode == Keys.F3)
      {
        DocumentCommands.FindNextCommand.Execute(null);
      }
    }

    private void OnLostFocus(Object sender, EventArgs eventArgs)
    {
      if (_uiControl.Manager != null)
      {
        var view = _uiControl.Manager.View as TabbedView;
        // Focus changes act only when this document is the view's active document.
        if (view != null && view.ActiveDocument == _uiControl)
        {
          DeactivateDocument();
        }
      }
    }

    private void OnGotFocus(Object sender, EventArgs eventArgs)
    {
      if (_uiControl.Manager != null)
      {
        var view = _uiControl.Manager.View as TabbedView;
        if (view != null && view.ActiveDocument == _uiControl)
        {
          ActivateDocument();
        }
      }
    }

    private void B2SearchInReportPartEventHandler(B2SearchInReportPartEventArgs e)
    {
      // The previous cursor is restored in finally, even when the search throws.
      var oldC = Cursor.Current;
      Cursor.Current = Cursors.WaitCursor;
      try
      {
        var bindingContainer = _reportKeyBindingContainer;
        var keyTmpl = _b2Control.KeyTemplate.Substring(0, 2);
        // A binding matches when its value contains, equals or starts with the query,
        // case-insensitively, per the enabled modes; deleted and temporary bindings never match.
        var list = bindingContainer.Bindings.Where(b =>
          {
            if (b.Value.KeyTemplate.Substring(0, 2) == keyTmpl &&
                b.Value.Value != null)
            {
              if (e.Settings.Contains && b.Value.Value != null && b.Value.Value.ToLower().Contains(e.Settings.Query.ToLower()) ||
                  e.Settings.WholeString && String.Equals(b.Value.Value, e.Settings.Query, StringComparison.CurrentCultureIgnoreCase) ||
                  e.Settings.StartWith && b.Value.Value != null && b.Value.Value.ToLower().StartsWith(e.Settings.Query.ToLower()))
                return !b.Value.IsDeleted && !b.Value.IsTemp;
            }
            return false;            
          }).OrderBy(b2 => b2.Key);

        foreach (var b in list.Skip(e.Settings.SearchPosInSheet))
        {
          if (b.Key != null)
          {
            var binding = b.Value.Binding as B2GridBinding;
            if (binding != null)
            {
              // Forcing initialization ensures columns and rows exist before they are looked up.
              if (!binding.GridView.GridControl.IsLoaded)
                binding.GridView.GridControl.ForceInitialize();

              var column = binding.GridView.Columns[b.Value.FieldName];
              // A match in a hidden row or column is counted in SkippedInSheet and the scan moves
              // on.
              if (binding.IsRowVisible(b.Value.RowId) && column.Visible)
              {
                // The grid row is found by its Id column value matching the binding's row id.
                var focusedRowHandle = binding.GridView.LocateByValue("Id", b.Value.RowId);
                e.Settings.SetSearchResult(true, ReportPartId, (Control) b.Value.Binding.UiControl,focusedRowHandle,column.VisibleIndex,b.Value.SheetNumber);
                binding.ShowSearchResult(e.Settings);
                break;
              }
              else
                e.Settings.SkippedInSheet ++;
            }
            else
            {
              var eBinding = b.Value.Binding as B2ButtonEditBinding;
              if (eBinding != null)
              {
                // Button edits have no row or column, so -1 is stored for both.
                if (((ButtonEdit)eBinding.UiControl).Visible)
                {
                  e.Settings.SetSearchResult(true, ReportPartId, (Control)b.Value.Binding.UiControl, -1, -1, b.Value.SheetNumber);
                  eBinding.ShowSearchResult(e.Settings);
                  break;
                }
                else
                  e.Settings.SkippedInSheet++;
              }
            }
          }
        }
        // Completion is published whether or not a match was found.
        var searchCompleteMessage = _ea.GetEvent<B2SearchInReportPartCompleteEvent>();
        searchCompleteMessage.Publish(new B2SearchInReportPartCompleteEventArgs {Settings = e.Settings});
      }
      catch (Exception ex)
      {
        _logger.Error(ex, "Ошибка при поиске");
        XtraMessageBox.Show("Ошибка при поиске" + Environment.NewLine + ex.Message, "Ошибка", MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
      }
      finally
      {
        Cursor.Current = oldC;
      }
    }

    private void OnDocumentDeactivated(object sender, DocumentEventArgs e)
    {
      if (e.Document == _uiControl)
      {
        DeactivateDocument();
      }
    }

    private void DeactivateDocument()
    {
      // Deactivating an inactive binding does nothing.
      if (!_isActivated) return;

      // Group parts publish an event instead of touching commands and key events themselves.
      if (_b2Control.IsReportPartGroup)
      {
        var e = _ea.GetEvent<B2ReportPartWithGroupDeactivatedEvent>();
        e.Publish(new B2ReportPartWithGroupDeactivatedEventArgs
        {
          ReportId = _b2Control.ReportId,
          ReportPartId = _b2Control.ReportPartId
        });
      }
      else
      {
        UnregisterCommands();
        UnsubscribeFromKeyEvents();
      }
      NullActiveReportPartBinding();
      _isActivated = false;
    }

    private void NullActiveReportPartBinding()
    {
      // The main form's active binding is cleared only when the part's first child is not a group.
      if (_b2Control.Controls.Any() && !(_b2Control.Controls[0] is B2ReportPartGroup))
      {
        var mfContainer = Application.OpenForms["MainForm"] as IMainMenuForm;
        if (mfContainer != null)
          mfContainer.ActiveReportPartBinding = null;
      }

    }

    private void OnDocumentActivated(object sender, DocumentEventArgs e)
    {
      if (e.Document == _uiControl)
      {
        ActivateDocument();
      }
    }

    private void ActivateDocument()
    {
      // The status bar text is reset on every call, before the _isActivated check; ReportId must
      // parse as a Guid.
      var event1 = _ea.GetEvent<B2StatusBarMessageEvent>();
      event1.Publish(new B2StatusBarMessageEventArgs
      {
        Text = " ",
        TextColor = Color.Black,
        ReportId = new Guid(ReportId)
      });

      if (_isActivated) return;
      if (_b2Control.IsReportPartGroup)
      {
        var e = _ea.GetEvent<B2ReportPartWithGroupActivatedEvent>();
        e.Publish(new B2ReportPartWithGroupActivatedEventArgs
        {
          ReportId = _b2Control.ReportId,
          ReportPartId = _b2Control.ReportPartId
        });
      }
      else
      {
        RegisterCommands();
        SubscribeToKeyEvents();
      }
      // Same rule as NullActiveReportPartBinding: only parts whose first child is not a group
      // become the main form's active binding.
      if (_b2Control.Controls.Any() && !(_b2Control.Controls[0] is B2ReportPartGroup))
      {
        var mfContainer = Application.OpenForms["MainForm"] as IMainMenuForm;
        if (mfContainer != null)
          mfContainer.ActiveReportPartBinding = this;
      }

      _isActivated = true;
    }

    private void OnClickNext(object sender, EventArgs e)
    {
      // _currentLayout holds a value from _layoutOrder while c is its position.
      var c = Array.FindIndex(_layoutOrder, ee => ee == _currentLayout);
      // At the last entry nothing changes. With order [3, 1, 2] and current value 1, c is 1, so
      // the current value becomes 2 and SetLayout(2) is called.
      if (c == _layoutOrder.Count() - 1)
        return;
      _currentLayout = _layoutOrder[c + 1];
      SetLayout(c + 1);
    }

    private void OnClickPrev(object sender, EventArgs e)
    {
      var c = Array.FindIndex(_layoutOrder, ee => ee == _currentLayout);
      // At the first entry nothing changes.
      if (c == 0)
        return;
      _currentLayout = _layoutOrder[c - 1];
      SetLayout(c - 1);
    }

    /// <summary>
    /// num is a position in _layoutOrder; each top-level group with a binding is expanded when its
    /// B2LayoutGroup LayoutNumber equals num and collapsed otherwise.
    /// </summary>
    private void SetLayout(int num)
    {
      var lg = ((LayoutControl) _uiControl.Control).Root;
      foreach (var baseLayoutItem in ((IList) lg.Items))
      {
        var layoutControlGroup = baseLayoutItem as LayoutControlGroup;
        if (layoutControlGroup != null && B2BindingContainer.Instance.GetBindingForUiControl(ReportId, layoutControlGroup) != null)
        {
          var binding =
            B2BindingContainer.Instance.GetBindingForUiControl(ReportId, layoutControlGroup);
          var b2 = binding.B2Control as B2LayoutGroup;
          if (b2 != null && b2.LayoutNumber == num)
            layoutControlGroup.Expanded = true;
          else
            layoutControlGroup.Expanded = false;
        }
      }
      // Prev is disabled at position 0 and Next at the last position.
      if (UiButtonPrev != null)
        UiButtonPrev.Enabled = num != 0;
      if (UiButtonNext != null)
        UiButtonNext.Enabled = (num != _layoutOrder.Length - 1);
    }

    /// <summary>
    /// Releases the main form's reference, all view and button handlers, the commands and the key
    /// subscription.
    /// </summary>
    public void Dispose()
    {
      NullActiveReportPartBinding();

      UnsubscribeFromEvents();

      UnregisterCommands();
      UnsubscribeFromKeyEvents();
    }

    public void UnsubscribeFromEvents()
    {
      if (_uiControl.Manager != null)
      {
        var view = _uiControl.Manager.View as TabbedView;
        if (view != null)
        {
          view.GotFocus -= OnGotFocus;
          view.LostFocus -= OnLostFocus;
          view.DocumentActivated -= OnDocumentActivated;
          view.DocumentDeactivated -= OnDocumentDeactivated;
        }
      }
      // Only non-group parts subscribe to key events, so only they unsubscribe here.
      if (!_b2Control.IsReportPartGroup)
      {
        UnsubscribeFromKeyEvents();
      }
      if (UiButtonNext != null)
      {
        UiButtonNext.Click -= OnClickNext;
        UiButtonPrev.Click -= OnClickPrev;
      }
    }

    private void UnsubscribeFromKeyEvents()
    {
      var e = _ea.GetEvent<B2KeyDownInFloatDocEvent>();
      e.Unsubscribe(KeyDownInFloadDocHandler);
    }

    /// <summary>
    /// Очищает вкладку
    /// </summary>
    /// <param name="part">вкладка</param>
    public void ClearPage(ViewModel.B2ReportPart part, ref List<B2Formula> rezl)
    {
      // Clearing is skipped when this report has no grid or label bindings for the part.
      var g1 = B2BindingContainer.Instance.Bindings.Count(b => b.ReportId == ReportId  && b.ReportPartId == part.Id &&
        (b.B2ControlType == ControlTypeEnum.DataGrid || b.B2ControlType == ControlTypeEnum.Label));
      if(g1==0) return;

      if (part.Controls != null && part.Controls.Count > 0)
      {
        ClearControl(part.Controls, ref rezl);
      }
    }    

    /// <summary>
    /// Walks the control tree depth first: button edits get their ornamental value, grids are
    /// cleared and add their formulas to rezl, and children are visited after their parent.
    /// </summary>
    public void ClearControl(List<ViewModel.Interfaces.IB2Control> list, ref List<B2Formula> rezl)
    {
      IB2Binding bind;
      foreach (var c in list)
      {
        if (c is ViewModel.B2ButtonEdit)
        {
          _reportKeyBindingContainer.SetValue(((ViewModel.B2ButtonEdit) c).Key,
            _reportKeyBindingContainer.GetOrnamentalValue(((ViewModel.B2ButtonEdit) c).Key),
            false, false, false, false, false, false, true);
        }
        else if (c is ViewModel.DataGrid.B2Grid)
        {
          bind = B2BindingContainer.Instance.GetBinding(ReportId, c);
          if(bind != null)
            ((B2GridBinding)bind).ClearGrid(ref rezl);
        }
        if (c.Controls != null && c.Controls.Count > 0)
        {
          ClearControl(c.Controls, ref rezl);
        }
      }
    }

    /// <summary>
    /// Перезагружает всю текущую вкладку
    /// </summary>
    public void RefreshReportPart()
    {
      // The group id stays Guid.Empty unless the part is dynamic, in which case its group id is
      // parsed.
      var id = Guid.Empty;
      var par = B2BindingContainer.Instance.Bindings.FirstOrDefault
        (b => b.B2ControlType == ControlTypeEnum.ReportPart && b.ReportPartId == ReportPartId);
      if (par != null)
      {
        var part = (ViewModel.B2ReportPart)par.B2Control;
        if (part.IsDynamic)
          id = Guid.Parse(part.ReportPartGroupId);
      }
      var element = _ea.GetEvent<B2ReportPartRefreshEvent>();
      // No specific grid is passed; FocusedRowHandle is int.MinValue.
      element.Publish(new B2ReportPartRefreshEventArgs
        {
          ReportId = Guid.Parse(ReportId),
          ReportPartId = Guid.Parse(ReportPartId),
          ReportPartGroupId = id,
          B2Grid = null,
          FocusedRowHandle = int.MinValue
        });
    }

    /// <summary>
    /// Every grid of this part is normalized, and the part is refreshed once if any grid returned
    /// true.
    /// </summary>
    public void Normalized()
    {
      var refresh = false;
      foreach (var bind in B2BindingContainer.Instance.Bindings.Where(b => b.ReportId == ReportId && b.B2ControlType == ControlTypeEnum.DataGrid &&
        b.ReportPartId == ReportPartId))
      {
        if (((B2GridBinding) bind).Normalized())
          refresh = true;
      }
      if (refresh)
        RefreshReportPart();
    }
  }
}
