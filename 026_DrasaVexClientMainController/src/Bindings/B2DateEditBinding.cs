/*
 * Connects a DevExpress DateEdit to its B2DateEdit model inside one report part and keeps the two
 * in step through ApplyChangeToModel and ApplyChangeToView. Once SubscribeToEvents has run, the UI
 * handlers do several jobs: they move between editors from the keyboard, offer copy and paste
 * through a custom context menu, highlight and select the text on focus, and warn when the model
 * is read-only. Edited values go either straight into the model or into the report's key binding
 * container, which can then refresh the part caption and run validation. The constructor reads the
 * shared B2BindingContainer, so the report and report part bindings must be registered before this
 * binding is created.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using CommonServiceLocator;
using NLog;
using Prism.Events;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Pattern;

namespace DrasaVex.Client.Main.Controller.Bindings
{
  /// <summary>
  /// Other controls are reached only through B2BindingContainer, B2KeyBindingContainer,
  /// B2ControlHelper and the Prism event aggregator, never by direct references.
  /// </summary>
  public class B2DateEditBinding : IB2Binding, IDisposable
  {
    private readonly DateEdit _uiControl;
    private readonly B2DateEdit _b2Control;
    private readonly IB2ReportPartBinding _reportPartBinding;
    /// <summary>
    /// Resolved once in the constructor and used only in the caption branch of
    /// UiControlEditValueChanged.
    /// </summary>
    private B2ReportBinding _reportBinding;
    private readonly Logger _logger = LogManager.GetCurrentClassLogger();

    public B2DateEditBinding(B2DateEdit b2Control, DateEdit dateEdit, String reportId, String reportPartId, ControlTypeEnum b2ControlType, String uiControlType)
    {
      _b2Control = b2Control;
      _uiControl = dateEdit;
      ReportId = reportId;
      ReportPartId = reportPartId;
      B2ControlType = b2ControlType;
      UiControlType = uiControlType;
      var bindingsList = B2BindingContainer.Instance.Bindings;
      // Takes the first binding of this report whose control id equals ReportPartId; the as cast
      // yields null when none matches or it is not a report part binding, and the key handler
      // checks for null before reading IsFloat.
      _reportPartBinding = bindingsList.FirstOrDefault(b => b.ReportId == ReportId && b.B2Control.Id == ReportPartId) as IB2ReportPartBinding;
      // A direct cast: a non-null binding of another type throws here, while null passes through.
      _reportBinding = (B2ReportBinding)B2BindingContainer.Instance.GetReportBinding(ReportId);
    }

    public object UiControl { get { return _uiControl; } }
    public IB2Control B2Control { get { return _b2Control; } }

    /// <summary>
    /// Stores the editor's displayed text, not the DateTime in EditValue, so the model holds the
    /// formatted string.
    /// </summary>
    public void ApplyChangeToModel()
    {
      _b2Control.Value = _uiControl.Text;
      _b2Control.ValueId = ValueId;
    }

    /// <summary>
    /// Reverse of ApplyChangeToModel; ValueId is only carried on this binding between the two
    /// calls.
    /// </summary>
    public void ApplyChangeToView()
    {
      _uiControl.Text = _b2Control.Value;
      ValueId = _b2Control.ValueId;
    }

    /// <summary>
    /// Each handler added here has a matching removal in UnsubscribeFromEvents, which Dispose
    /// relies on; keep the two lists in step.
    /// </summary>
    public void SubscribeToEvents()
    {
      _uiControl.ButtonClick += UiControlOnButtonClick;
      _uiControl.EditValueChanged += UiControlEditValueChanged;
      _uiControl.KeyDown += UiControlKeyDown;
      _uiControl.MouseWheel += UiControlMouseWheel;
      _uiControl.DoubleClick += UiControlDoubleClick;
      _uiControl.Enter += UiControlOnEnter;
      _uiControl.Leave += UiControlOnLeave;
      _uiControl.MouseUp += UiControlOnMouseUp;
      _uiControl.MouseClick += UiControlOnMouseClick;
      _uiControl.Properties.BeforeShowMenu += PropertiesOnBeforeShowMenu;
    }

    /// <summary>
    /// Replaces the editor's built-in menu with the same copy and paste items that
    /// UiControlOnMouseClick builds; paste appears only when the model is writable and the
    /// clipboard holds text.
    /// </summary>
    private void PropertiesOnBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
    {
      e.Menu.Items.Clear();
      e.Menu.Items.Add(new DXMenuItem("Копировать      Ctrl+C", (o, args) => OnCopy(), Resources.ReportPartGroup));
      if (!_b2Control.IsReadOnly && Clipboard.ContainsData(DataFormats.Text))
        e.Menu.Items.Add(new DXMenuItem("Вставить            Ctrl+V", (o, args) => OnPaste(), Resources.Paste_16x16));
    }

    private void UiControlOnMouseClick(object sender, MouseEventArgs e)
    {
      // Selecting first may move focus and raise Enter, so the highlight is scheduled before any
      // popup appears at the click point.
      _uiControl.Select();
      if (e.Button == MouseButtons.Right)
      {
        var popupMenu = new DXPopupMenu { MenuViewType = MenuViewType.Default };
        popupMenu.Items.Add(new DXMenuItem("Копировать      Ctrl+C", (o, args) => OnCopy(), Resources.ReportPartGroup));
        if (!_b2Control.IsReadOnly && Clipboard.ContainsData(DataFormats.Text))
          popupMenu.Items.Add(new DXMenuItem("Вставить            Ctrl+V", (o, args) => OnPaste(), Resources.Paste_16x16));
        popupMenu.Show(new SkinMenuManager(UserLookAndFeel.Default), _uiControl, e.Location);
      }
    }
    /// <summary>
    /// Set once SelectTextEdit has scheduled the highlight or a key was pressed; while true,
    /// SelectTextEdit returns early. Leave resets it.
    /// </summary>
    private Boolean _onEnterFlag;
    /// <summary>
    /// Limits the mouse-up reselection to once per focus session; reset in Leave.
    /// </summary>
    private Boolean _onLeftMouseUpFlag;

    /// <summary>
    /// Trace of a left click into the editor: Enter calls SelectTextEdit, which sets _onEnterFlag;
    /// mouse-up then sees true and false, clears the flag, selects again and sets
    /// _onLeftMouseUpFlag, so later clicks leave the caret where the user puts it.
    /// </summary>
    private void UiControlOnMouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left && _onEnterFlag && !_onLeftMouseUpFlag)
      {
        _onEnterFlag = false;
        SelectTextEdit();
        _onLeftMouseUpFlag = true;
      }
    }

    /// <summary>
    /// The colour and selection are posted with BeginInvoke so they run after the current focus or
    /// mouse message; the flag is set at once, so a second call before Leave does nothing.
    /// </summary>
    private void SelectTextEdit()
    {
      if (_onEnterFlag) return;
      _uiControl.BeginInvoke(new Action(() =>
      {
        var skin = GridSkins.GetSkin(UserLookAndFeel.Default);
        _uiControl.BackColor = skin.TranslateColor(SystemColors.Highlight);
        // An empty editor gets the highlight colour but no selection.
        if (!string.IsNullOrEmpty(_uiControl.Text))
        {
          _uiControl.SelectionStart = 0;
          _uiControl.SelectionLength = _uiControl.Text.Length;
        }
      }));
      _onEnterFlag = true;
    }

    private void OnCopy()
    {
      DoCopy();
    }

    private void OnPaste()
    {
      DoPaste();
    }

    public void UnsubscribeFromEvents()
    {
      _uiControl.ButtonClick -= UiControlOnButtonClick;
      _uiControl.EditValueChanged -= UiControlEditValueChanged;
      _uiControl.KeyDown -= UiControlKeyDown;
      _uiControl.MouseWheel -= UiControlMouseWheel;
      _uiControl.DoubleClick -= UiControlDoubleClick;
      _uiControl.Enter -= UiControlOnEnter;
      _uiControl.Leave -= UiControlOnLeave;
      _uiControl.MouseUp -= UiControlOnMouseUp;
      _uiControl.MouseClick -= UiControlOnMouseClick;
      _uiControl.Properties.BeforeShowMenu -= PropertiesOnBeforeShowMenu;
    }

    /// <summary>
    /// Deferred like the highlight; restores the model's own background colour, and clearing both
    /// flags lets the next Enter select again.
    /// </summary>
    private void UiControlOnLeave(object sender, EventArgs eventArgs)
    {
      _uiControl.BeginInvoke(new Action(() =>
      {
        _uiControl.DeselectAll();
        _uiControl.BackColor = _b2Control.BColor;
      }));
      _onEnterFlag = false;
      _onLeftMouseUpFlag = false;
    }

    private void UiControlOnEnter(object sender, EventArgs eventArgs)
    {
      SelectTextEdit();
    }

    /// <summary>
    /// The wheel scrolls the parent LayoutControl instead of acting on the editor; with Ctrl held
    /// the handler returns and leaves the event alone. A positive Delta (wheel forward) lowers
    /// VScrollPos, moving the view up.
    /// </summary>
    private void UiControlMouseWheel(object sender, MouseEventArgs e)
    {
      var dateEdit = sender as DateEdit;
      if ((Control.ModifierKeys & (Keys.Control)) == Keys.Control)
        return;

      if (dateEdit != null)
      {
        // Only a LayoutControl that is the direct parent is scrolled.
        var layoutControl = dateEdit.Parent as LayoutControl;
        if (layoutControl != null)
          layoutControl.Scroller.VScrollPos -= e.Delta;
      }
    }

    /// <summary>
    /// Branches that return stop all later checks, so Delete, copy, paste and the function keys
    /// never reach the read-only warning at the end.
    /// </summary>
    private void UiControlKeyDown(object sender, KeyEventArgs e)
    {
      // Any key marks the editor as entered, so an Enter-driven SelectTextEdit returns early until
      // Leave.
      _onEnterFlag = true;
      // Inside a B2PatternInput, Down sends Tab unless this is the last control; elsewhere the
      // helper finds the next editor. Handled is set whether or not a target was found.
      if (e.KeyCode == Keys.Down)
      {
        B2PatternInput patternParent = _b2Control.Parent as B2PatternInput;
        if (patternParent != null)
        {
          if (patternParent.Controls.Last() != _b2Control)
            SendKeys.Send("{TAB}");
        }
        else
        {
          IB2Control nextControl;
          if (B2ControlHelper.GetNextEditorControl(_b2Control, out nextControl))
          {
            B2ControlHelper.FocusUiControl(nextControl, null, true);
            e.Handled = true;
            e.SuppressKeyPress = true;
            return;
          }
        }
        e.Handled = true;
      }

      if (e.KeyCode == Keys.Up)
      {
        // Mirror of Down: "+{TAB}" is Shift+Tab in SendKeys syntax, and the first control of the
        // pattern stays put.
        B2PatternInput patternParent = _b2Control.Parent as B2PatternInput;
        if (patternParent != null)
        {
          if (patternParent.Controls.First() != _b2Control)
            SendKeys.Send("+{TAB}");
        }
        else
        {
          IB2Control nextControl;
          if (B2ControlHelper.GetPrevEditorControl(_b2Control, out nextControl))
          {
            B2ControlHelper.FocusUiControl(nextControl, null, false);
            e.Handled = true;
            e.SuppressKeyPress = true;
            return;
          }
        }
        e.Handled = true;
      }

      // When KeyTemplate differs from the template compared here, the value is cleared by key in
      // the report's key container; otherwise only the editor's EditValue is emptied.
      if (!_b2Control.IsReadOnly && e.KeyCode == Keys.Delete)
      {
        var uiControl = sender as DateEdit;
        var b2Be = (B2DateEdit)B2BindingContainer.Instance.GetBindingForUiControl(ReportId, uiControl).B2Control;
        if (b2Be.KeyTemplate != "000000000000")
          B2KeyBindingContainer.GetContainer(ReportId).SetValue(b2Be.Key, null);
        else
          _uiControl.EditValue = null;
        e.Handled = true;
        return;
      }
      // Ctrl+C copies without setting Handled, unlike Ctrl+V, which suppresses the key.
      if (e.Control && e.KeyCode == Keys.C)
      {
        DoCopy();
        return;
      }
      else if (e.Control && e.KeyCode == Keys.V)
      {
        DoPaste();
        e.Handled = true;
        e.SuppressKeyPress = true;
        return;
      }
      else if (e.Control && e.KeyCode == Keys.F || e.KeyCode == Keys.F3 || e.KeyCode == Keys.F7 || e.KeyCode == Keys.F8 || e.KeyCode == Keys.F9)
      {
        // && binds tighter than ||, so F3, F7, F8 and F9 match with or without Ctrl, and F only
        // with Ctrl. In a floating report part the key is published with the report and part ids;
        // in every case it is swallowed.
        if (_reportPartBinding != null && _reportPartBinding.IsFloat)
        {
          var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
          var eventObj = eventAggregator.GetEvent<B2KeyDownInFloatDocEvent>();
          eventObj.Publish(new B2KeyDownInFloatDocEventArgs { Args = e, ReportId = ReportId, ReportPartId = ReportPartId });
        }
        e.Handled = true;
        e.SuppressKeyPress = true;
        return;
      }
      // Walks forward through editors until one is a ButtonEdit, a DateEdit, or a grid accepted by
      // FilterGrid, or until the helper finds none. Example: text, text, DateEdit ends on that
      // DateEdit.
      if (e.KeyCode == Keys.Return)
      {
        IB2Control next = null, b2Control = _b2Control;
        bool rez2 = false;
        while (B2ControlHelper.GetNextEditorControl(b2Control, out next) && (next.Type != ControlTypeEnum.DataGrid || (next.Type == ControlTypeEnum.DataGrid && !B2BindingContainer.FilterGrid((B2Grid)next, LocalSettings.Instance.FillDataIncludeCalculate))) && (next.Type != ControlTypeEnum.ButtonEdit && next.Type != ControlTypeEnum.DateEdit))
        {
          b2Control = next;
        }
        // next keeps whatever the last helper call returned, so focus moves whenever it is
        // non-null.
        if (next != null)
        {
          Action act = null;
          var bind_ui = B2BindingContainer.Instance.GetBinding(next);
          if (bind_ui != null)
          {
            var reportBinding = B2BindingContainer.Instance.GetReportBinding(ReportId);
            if (reportBinding != null)
            {
              var form = ((B2ReportBinding)reportBinding).DocumentForm;
              // Focus is posted to the document form so it happens after this key event; a grid is
              // also asked for its first cell using the fill direction and include-calculate
              // settings.
              form.BeginInvoke(act = (() =>
              {
                ((Control)bind_ui.UiControl).Focus();
                if (next is B2Grid)
                  rez2 = ((B2GridBinding)bind_ui).GetFirstCell(LocalSettings.Instance.FillDataHorizontal, LocalSettings.Instance.FillDataIncludeCalculate);
              }));
            }
          }
        }
      }
      // On a read-only model, any key outside these navigation, modifier and system keys is
      // suppressed and answered with a message.
      if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Escape && e.KeyCode != Keys.Left &&
          e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down &&
          e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior && e.KeyCode != Keys.End &&
          e.KeyCode != Keys.Home && e.KeyCode != Keys.Return && e.KeyCode != Keys.Capital &&
          e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey && e.KeyCode != Keys.Menu &&
          e.KeyCode != Keys.Snapshot && e.KeyCode != Keys.Pause && e.KeyCode != Keys.NumLock &&
          e.KeyCode != Keys.LWin && e.KeyCode != Keys.RWin && e.KeyCode != Keys.F9 && _b2Control.IsReadOnly)
      {
        e.SuppressKeyPress = true;
        XtraMessageBox.Show("Документ открыт только для чтения",
                            "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Information);
        e.Handled = true;
      }
    }

    /// <summary>
    /// DateTime.Parse uses the current culture; text that is not a date throws and is only logged,
    /// leaving the editor unchanged.
    /// </summary>
    private void DoPaste()
    {
      if (_b2Control.IsReadOnly)
      {
        XtraMessageBox.Show("Документ открыт только для чтения",
                            "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      try
      {
        var value = Clipboard.GetText();
        _uiControl.EditValue = DateTime.Parse(value);
      }
      catch (Exception e)
      {
        _logger.Error(e, "Ошибка при вставке из буфера обмена.");
      }
    }

    private void DoCopy()
    {
      try
      {
        // Copies the selection if there is one, else the whole text; an empty editor copies
        // nothing, and clipboard exceptions are only logged.
        if (!string.IsNullOrEmpty(_uiControl.Text))
          Clipboard.SetText(string.IsNullOrEmpty(_uiControl.SelectedText) ? _uiControl.Text : _uiControl.SelectedText);
      }
      catch (Exception exception)
      {
        _logger.Error(exception, "Ошибка при копировании в буфер обмена.");
      }
    }

    /// <summary>
    /// Compares the editor's screen edges with the layout control's visible edges and scrolls when
    /// the editor reaches either edge.
    /// </summary>
    public void ChangeContainerScrollPosition()
    {
      var layoutControl = _uiControl.Parent as LayoutControl;
      if (layoutControl != null)
      {
        int bottomEditor, bottomLayoutControl, topEditor, topLayoutControl;
        var editorScreenPoint = _uiControl.PointToScreen(_uiControl.Location);
        bottomEditor = editorScreenPoint.Y + _uiControl.Height;
        bottomLayoutControl = _uiControl.PointToScreen(new Point(0, layoutControl.DisplayRectangle.Height)).Y;
        var editorScreenPoint1 = _uiControl.PointToScreen(_uiControl.Location);
        topEditor = editorScreenPoint1.Y;
        topLayoutControl = _uiControl.PointToScreen(new Point(0, layoutControl.Location.Y)).Y;
        // Scrolls by at least one editor height: with height 20, an overlap of 5 scrolls 20 and an
        // overlap of 45 scrolls 45.
        if (bottomEditor >= bottomLayoutControl)
          layoutControl.Scroller.VScrollPos += Math.Max(_uiControl.Height, bottomEditor - bottomLayoutControl); // высота строки
        else if (topEditor <= topLayoutControl)
          layoutControl.Scroller.VScrollPos -= Math.Max(_uiControl.Height, topLayoutControl - topEditor);
      }
    }
    /// <summary>
    /// Only shows the read-only warning; this handler does nothing else.
    /// </summary>
    void UiControlDoubleClick(object sender, EventArgs eventArgs)
    {
      if (_b2Control.IsReadOnly)
        XtraMessageBox.Show("Документ открыт только для чтения",
                        "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    void UiControlOnButtonClick(object sender, ButtonPressedEventArgs buttonPressedEventArgs)
    {
      if (_b2Control.IsReadOnly)
        XtraMessageBox.Show("Документ открыт только для чтения",
                        "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// The model is looked up again through the sender, and the value takes one of two paths: store
    /// it on the model and return, or write it by key and then update the caption and validate.
    /// </summary>
    void UiControlEditValueChanged(object sender, EventArgs e)
    {
      var dateEdit = sender as DateEdit;
      var b2Be = (B2DateEdit)B2BindingContainer.Instance.GetBindingForUiControl(ReportId, sender).B2Control;
      if (b2Be.KeyTemplate == "000000000000")
      {
        // An empty editor stores null rather than a string.
        b2Be.Value = dateEdit != null && dateEdit.EditValue != null ? dateEdit.EditValue.ToString() : null;
        // A non-empty value, with the editor's Tag (cast to bool) true, clears every other
        // DateEdit under the same parent. Any sibling handler this triggers sees a null value, so
        // the clearing stops there.
        if (!string.IsNullOrWhiteSpace(b2Be.Value) && (bool)_uiControl.Tag)
        {
          foreach (var control in _uiControl.Parent.Controls)
          {
            if (control is DateEdit && control != _uiControl)
            {
              ((DateEdit)control).EditValue = null;
            }
          }
        }
        return;
      }
      else if (dateEdit != null)
      {
        B2KeyBindingContainer.GetContainer(ReportId).SetValue(b2Be.Key, dateEdit.EditValue != null ? dateEdit.EditValue.ToString() : null);
        var keyBinding = B2KeyBindingContainer.GetContainer(ReportId).GetBinding(b2Be.Key);
        // Missing or temporary key bindings stop after the value is stored, with no caption update
        // and no validation.
        if (keyBinding == null || keyBinding.IsTemp)
          return;
        // First throws if this report has no ReportPart binding for the model's part.
        var rpBind = (B2ReportPart)B2BindingContainer.Instance.Bindings.First(b => b.ReportId == ReportId && b.ReportPartId == b2Be.ReportPartId && b.B2ControlType == ControlTypeEnum.ReportPart).B2Control;
        // The caption is rebuilt from KeyCaption and the binding's sheet number only when
        // KeyCaption contains this key template, and subscribers are told of the new caption.
        if (!string.IsNullOrWhiteSpace(rpBind.KeyCaption) && rpBind.KeyCaption.Contains(b2Be.KeyTemplate))
        {
          rpBind.Caption = _reportBinding.GetCaption(rpBind.KeyCaption, keyBinding.SheetNumber);
          var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
          var reportPartCaptionChangeEvent = eventAggregator.GetEvent<B2ReportPartCaptionChangeEvent>();
          reportPartCaptionChangeEvent.Publish(new B2ReportPartCaptionChangeEventArgs { Caption = rpBind.Caption, ReportPartId = rpBind.Id });
        }
      }
      // Reached only on the key path, because the other path returned earlier; the formula is
      // looked up by report, key template and the Validate attribute.
      if (b2Be.IsValidate)
        B2Calculate.GetItem(ReportId).Validate(B2FormulaList.Instance.GetFormula(ReportId, b2Be.KeyTemplate, CalculateAttributeEnum.Validate), b2Be.Key);
    }

    public string Id { get; set; }
    public string ReportId { get; set; }
    public string ReportPartId { get; set; }
    public String UiControlType { get; set; }
    public ControlTypeEnum B2ControlType { get; set; }
    /// <summary>
    /// Plain number moved between view and model by the Apply methods.
    /// </summary>
    public int ValueId { get; set; }

    /// <summary>
    /// Only detaches the handlers; this binding stays registered in B2BindingContainer.
    /// </summary>
    public void Dispose()
    {
      this.UnsubscribeFromEvents();
    }
  }
}
