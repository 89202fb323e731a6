/*
 * Connects one report cell model (B2ButtonEdit) to a DevExpress button editor on screen, moving
 * its text both ways and reacting to the editor's events. Once SubscribeToEvents has wired the
 * handlers, typing, button clicks and double-clicks lead into ShowEditor. ShowEditor opens a
 * pattern dialog, a file dialog or one of several dictionary pickers, chosen by the cell's
 * CellType and dictionary settings. A chosen value goes either straight into the editor's
 * EditValue or into the report's B2KeyBindingContainer, depending on the cell's KeyTemplate.
 * UiControlEditValueChanged then pushes changes into the model, dependent cells, part captions and
 * validation. Copy and paste come from context menus, keyboard shortcuts and the shared document
 * commands attached by RegisterCommands.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Images;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraLayout;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.ExternalComm.Module.Interface;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromBDDictionary;
using DrasaVex.Client.Main.Controller.InteractionServices.SelectFromDictionary;
using DrasaVex.Client.Main.Controller.PatternDialog;
using DrasaVex.Client.Main.Controller.Properties;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.Module.Interface.PatternInputDialog;
using DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary;
using DrasaVex.Client.Main.Module.Interface.SelectFromTreeListBdDictionary;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.DictionaryGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern;
using DrasaVex.Client.Main.ViewModel.Pattern;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Domain.NsiOkei.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.Util;
using Prism.Commands;
using Prism.Events;
using System.IO;
using DrasaVex.Domain.NsiCbc.Info;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiCurrency.Info;
using DrasaVex.Domain.NsiOkfs.Info;
using DrasaVex.Domain.NsiOkopf.Info;
using DrasaVex.Domain.NsiOkp.Info;
using DrasaVex.Domain.NsiOkpd2.Info;
using DrasaVex.Domain.NsiTnved.Info;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>
    /// One instance binds exactly one editor to one model cell. Handlers are attached only when
    /// SubscribeToEvents is called, and Dispose removes handlers and shared commands again.
    /// </summary>
    public class B2ButtonEditBinding : IB2Binding, IDisposable, IB2ButtonEditBinding
    {
        /// <summary>
        /// The on-screen editor; every handler reads or writes its text, selection, colours and
        /// EditValue.
        /// </summary>
        readonly OverridedUIC.OiButtonEdit _uiControl;
        /// <summary>
        /// The model cell whose Value, Key, KeyTemplate, CellType, IsReadOnly, IsCalculate and
        /// DictProperties drive every decision below.
        /// </summary>
        readonly B2ButtonEdit _b2Control;
        /// <summary>
        /// The last typed character, kept only if it is a letter or digit, otherwise null. It is
        /// passed to every dictionary dialog and is reset to null by OnClear.
        /// </summary>
        private string _lastKey;
        /// <summary>
        /// Marks that the on-enter selection has already run for the current focus period, so
        /// SelectTextEdit returns early while it is set. Leave clears it, the first left mouse-up
        /// clears it, and KeyDown sets it.
        /// </summary>
        private bool _onEnterFlag;
        /// <summary>
        /// Lets the mouse-up reselection happen at most once per focus period; Leave resets it.
        /// </summary>
        private bool _onLeftMouseUpFlag;
        /// <summary>
        /// Binding of the report part that contains this cell, looked up once in the constructor.
        /// It stays null when no match exists or the match is not an IB2ReportPartBinding, and then
        /// search keys are swallowed without being forwarded.
        /// </summary>
        private readonly IB2ReportPartBinding _reportPartBinding;

        /// <summary>
        /// Cached calculation object for ReportId, used when a report-specific pattern is looked up
        /// in ShowEditor.
        /// </summary>
        private Calculate.B2Calculate _reportCalculate;
        public Calculate.B2Calculate ReportCalculate
        {
            // The ?? assignment caches the first non-null result; a null from GetItem is not
            // cached, so the lookup is repeated on the next access.
            get { return _reportCalculate ?? (_reportCalculate = Calculate.B2Calculate.GetItem(ReportId)); }
        }
        /// <summary>
        /// Created lazily and then reused, so RegisterCommands and UnregisterCommands pass the same
        /// instance to the composite command; a new instance each time could never be unregistered.
        /// </summary>
        public DelegateCommand CopyCommand
        {
            get { return _copyCommand ?? (_copyCommand = new DelegateCommand(OnCopy, OnCopyCanExecute)); }
        }
        /// <summary>
        /// Copy is always enabled; DoCopy copes with empty text by clearing the clipboard.
        /// </summary>
        private bool OnCopyCanExecute() { return true; }

        public DelegateCommand PasteCommand
        {
            get { return _pasteCommand ?? (_pasteCommand = new DelegateCommand(OnPaste, PasteCanExecute)); }
        }
        /// <summary>
        /// Always reports executable; the read-only refusal happens inside DoPaste, which shows a
        /// message instead of pasting.
        /// </summary>
        private bool PasteCanExecute() { return true; }

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Resolved through the service locator when the object is constructed, so the locator must
        /// be configured before any binding is created.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
        private readonly EventAggregator _eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
        /// <summary>
        /// Report binding for ReportId, used to rebuild report-part captions when a key-bound value
        /// changes.
        /// </summary>
        private B2ReportBinding _reportBinding;
        private DelegateCommand _copyCommand;
        private DelegateCommand _pasteCommand;

        /// <summary>
        /// Only stores identifiers and looks up related bindings; no event is attached here, so the
        /// caller must call SubscribeToEvents afterwards.
        /// </summary>
        public B2ButtonEditBinding(B2ButtonEdit b2Control, OverridedUIC.OiButtonEdit buttonEdit, string reportId, string reportPartId, ControlTypeEnum b2ControlType, string uiControlType)
        {
            _b2Control = b2Control;
            _uiControl = buttonEdit;
            ReportId = reportId;
            ReportPartId = reportPartId;
            B2ControlType = b2ControlType;
            UiControlType = uiControlType;

            // Matches a binding of the same report whose control Id equals ReportPartId. The
            // as-cast yields null when that binding has another type.
            _reportPartBinding = B2BindingContainer.Instance.Bindings.FirstOrDefault(b => b.ReportId == ReportId && b.B2Control.Id == ReportPartId) as IB2ReportPartBinding;
            // Direct cast: a binding of another type throws InvalidCastException here, while a
            // null result passes through.
            _reportBinding = (B2ReportBinding) B2BindingContainer.Instance.GetReportBinding(ReportId);
        }

        #region Implementation of IB2Binding

        public object UiControl
        {
            get { return _uiControl; }
        }
        public IB2Control B2Control
        {
            get { return _b2Control; }
        }
        /// <summary>
        /// Focus is set before scrolling, so the parent container is scrolled to the control that
        /// now holds the caret.
        /// </summary>
        public void ShowSearchResult(FindSettings fs)
        {
            _uiControl.Focus();
            ScrollHelper.ScrollToControl(_uiControl.Parent, fs);
        }

        /// <summary>
        /// Copies the editor text and ValueId into the model; ApplyChangeToView does the reverse,
        /// so the two calls must be paired around any edit.
        /// </summary>
        public void ApplyChangeToModel()
        {
            _b2Control.Value = _uiControl.Text;
            _b2Control.ValueId = ValueId;
        }
        public void ApplyChangeToView()
        {
            _uiControl.Text = _b2Control.Value;
            ValueId = _b2Control.ValueId;
        }
        /// <summary>
        /// Adding a handler that is already attached makes C# invoke it twice, so this must not be
        /// called again without UnsubscribeFromEvents in between.
        /// </summary>
        public void SubscribeToEvents()
        {
            _uiControl.ButtonClick += UiControlOnButtonClick;
            _uiControl.EditValueChanged += UiControlEditValueChanged;
            _uiControl.KeyDown += UiControlKeyDown;
            _uiControl.MouseWheel += UiControlMouseWheel;
            _uiControl.DoubleClick += UiControlDoubleClick;
            _uiControl.Properties.BeforeShowMenu += PropertiesOnBeforeShowMenu;
            _uiControl.MouseUp += UiControlOnMouseUp;
            _uiControl.MouseClick += UiControlOnMouseClick;
            _uiControl.Enter += UiControlOnEnter;
            _uiControl.Leave += UiControlOnLeave;
            _uiControl.Paint += UiControlOnPaint;
            _uiControl.KeyPress += UiControlOnKeyPress;
        }

        /// <summary>
        /// Only single letters or digits survive. For example, pressing 'a' stores "a", while a
        /// space or punctuation stores null, so dictionary dialogs receive no search seed.
        /// </summary>
        private void UiControlOnKeyPress(object sender, KeyPressEventArgs e)
        {
            _lastKey = e.KeyChar.ToString();
            if (!_lastKey.All(char.IsLetterOrDigit))
            {
                _lastKey = null;
            }
        }

        /// <summary>
        /// Draws a 2-pixel black frame over the editor's focus rectangle while it has focus.
        /// Nothing is drawn when the view info is not a ButtonEditViewInfo.
        /// </summary>
        private void UiControlOnPaint(object sender, PaintEventArgs e)
        {
            
            if (_uiControl.Focused )
            {
                var vi = _uiControl.GetViewInfo() as ButtonEditViewInfo;
                if (vi!=null)
                {
                    e.Graphics.DrawRectangle(new Pen(Color.Black, 2f), vi.FocusRect);
                }
            }
        }

        /// <summary>
        /// Select first so a right-click also moves focus here. The menu is rebuilt on every click:
        /// copy always appears, paste only for editable cells while the clipboard holds text, clear
        /// only for editable cells, and the calculation view only for calculated cells in debug
        /// mode.
        /// </summary>
        private void UiControlOnMouseClick(object sender, MouseEventArgs e)
        {
            
            _uiControl.Select();
            if (e.Button == MouseButtons.Right)
            {
                var dxMenu = new DXPopupMenu { MenuViewType = MenuViewType.Menu };
                dxMenu.Items.Add(new DXMenuItem("Копировать      Ctrl+C", delegate(object o, EventArgs args) { OnCopy(); }, Resources.ReportPartGroup));
                if (!_b2Control.IsReadOnly && Clipboard.ContainsData(DataFormats.Text))
                    dxMenu.Items.Add(new DXMenuItem("Вставить            Ctrl+V", delegate(object o, EventArgs args) { OnPaste(); }, Resources.Paste_16x16));
                if (!_b2Control.IsReadOnly)
                    dxMenu.Items.Add(new DXMenuItem("Очистить", delegate(object o, EventArgs args) { OnClear(); }, ImageResourceCache.Default.GetImage("images/actions/clear_16x16.png")));
                if (_b2Control.IsCalculate && B2LocalContext.IsDebug)
                    dxMenu.Items.Add(new DXMenuItem("Показать расчет", delegate(object o, EventArgs args) { OnShowCalcCell(); }));
                // Skinned with the default look and feel and opened at the click point, in the
                // editor's coordinates.
                dxMenu.Show(new SkinMenuManager(UserLookAndFeel.Default), _uiControl, e.Location);
            }
        }
        /// <summary>
        /// On the first left mouse-up after Enter, the flag is cleared so that SelectTextEdit runs
        /// again. The selection made on entry is therefore reapplied after the click that placed
        /// the caret. _onLeftMouseUpFlag keeps later clicks from repeating it.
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
        private void UiControlOnLeave(object sender, EventArgs eventArgs)
        {
            // Deferred with BeginInvoke so it runs after the focus change finishes. It removes the
            // selection and replaces the highlight set by SelectTextEdit with the calculated
            // colour or the cell's own background.
            _uiControl.BeginInvoke(new Action(() =>
            {
                _uiControl.DeselectAll();
                _uiControl.BackColor = _b2Control.IsCalculate ? B2Color.Calculated : _b2Control.BColor;
            }));
            // The main form is found by name among the open forms; if it is absent or does not
            // implement IMainMenuForm, nothing is cleared.
            var form = Application.OpenForms["MainForm"] as IMainMenuForm;
            if (form != null)
            {
                form.ActiveButtonEditBinding = null;
            }
            // Both flags are reset so the next Enter starts a fresh focus period.
            _onEnterFlag = false;
            _onLeftMouseUpFlag = false;
        }
        /// <summary>
        /// Registers this binding as the main form's active button edit while it has focus;
        /// UiControlOnLeave removes it again.
        /// </summary>
        private void UiControlOnEnter(object sender, EventArgs eventArgs)
        {
            SelectTextEdit();
            var form = Application.OpenForms["MainForm"] as IMainMenuForm;
            if (form != null)
            {
                form.ActiveButtonEditBinding = this;
            }
        }
        /// <summary>
        /// Runs at most once per focus period. Select-all with the skin highlight colour happens
        /// only when the cell Key equals the literal tested here. The flag is set in every case, so
        /// later calls do nothing until Leave or mouse-up resets it.
        /// </summary>
        private void SelectTextEdit()
        {
            if (_onEnterFlag)
            {
                return;
            }
            if (_b2Control.Key == "0000000000000000000000000000")
            {
                // Deferred so the selection and colour are applied after the editor has finished
                // its own focus handling.
                _uiControl.BeginInvoke(new Action(() => 
                { _uiControl.SelectAll();
                Skin skin = GridSkins.GetSkin(UserLookAndFeel.Default);
                // The highlight colour is taken from the current grid skin, so it follows the
                // active look and feel.
                _uiControl.BackColor = skin.TranslateColor(SystemColors.Highlight);}));
            }
            _onEnterFlag = true;
        }
        /// <summary>
        /// Clearing follows one of two paths chosen by KeyTemplate. In the first, the key binding
        /// container sets the cell to null. In the second, the editor's EditValue and every sibling
        /// editor named in DictionarySet are cleared. When the value actually changes, setting
        /// EditValue raises EditValueChanged, which moves the change into the model.
        /// </summary>
        private void OnClear()
        {
            var edit = _uiControl;
            if (edit != null)
            {
                // The model is taken again from the container for this editor, rather than from
                // _b2Control; the direct cast throws if the binding holds a different control
                // type.
                var b2Control = (B2ButtonEdit)B2BindingContainer.Instance.GetBindingForUiControl(ReportId, edit).B2Control;
                if (b2Control.KeyTemplate != "000000000000")
                {
                    B2KeyBindingContainer.GetContainer(ReportId).SetValue(b2Control.Key, null, true, false, false, true, false, false, true);
                    _lastKey = null;
                }
                else
                {
                    _uiControl.EditValue = null;
                    if (b2Control.DictProperties != null && !string.IsNullOrWhiteSpace(b2Control.DictProperties.DictionarySet))
                    {
                        // Example: DictionarySet "a;b" gives ["a","b"]. Each entry goes through
                        // CellKey.RemoveNNXXX before it is compared with a sibling's
                        // CellPatternKey.
                        var arr = b2Control.DictProperties.DictionarySet.Split(';');
                        var arr1 = arr.Select(s => CellKey.RemoveNNXXX(s)).ToList();
                        // Only controls with the same parent container are visited; editors
                        // elsewhere on the form are not cleared.
                        foreach (Control control in _uiControl.Parent.Controls)
                        {
                            var binding = B2BindingContainer.Instance.GetBindingForUiControl(control);
                            if (binding != null && binding.B2ControlType == ControlTypeEnum.ButtonEdit)
                            {
                                var b2ButtonEdit = binding.B2Control as B2ButtonEdit;
                                if (b2ButtonEdit != null && arr1.Contains(b2ButtonEdit.CellPatternKey))
                                {
                                    ((OverridedUIC.OiButtonEdit) control).EditValue = null;
                                }
                            }
                        }
                    }
                    _lastKey = null;
                }
                
                
            }
        }
        /// <summary>
        /// Menu and command entry points delegate to DoCopy and DoPaste, so all copy and paste
        /// paths share one implementation.
        /// </summary>
        private void OnCopy()
        {
            DoCopy();
        }
        private void OnPaste()
        {
            DoPaste();
        }
        /// <summary>
        /// Shows the CalcCell dialog modally for the current document id and this cell's key; it is
        /// reachable only from the debug-only menu item.
        /// </summary>
        private void OnShowCalcCell()
        {
            var standardReport = B2StandardReport.GetItem(ReportId);
            var frm = new CalcCell(standardReport.Document.Id, _b2Control.Key);
            frm.ShowDialog();
        }
        /// <summary>
        /// The editor's built-in context menu is emptied first and refilled with the same items as
        /// the right-click menu, under the same read-only, clipboard and debug conditions.
        /// </summary>
        private void PropertiesOnBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            e.Menu.Items.Clear();
            e.Menu.Items.Add(new DXMenuItem("Копировать      Ctrl+C", delegate(object o, EventArgs args) { OnCopy(); }, Resources.ReportPartGroup));
            if (!_b2Control.IsReadOnly && Clipboard.ContainsData(DataFormats.Text))
                e.Menu.Items.Add(new DXMenuItem("Вставить            Ctrl+V", delegate(object o, EventArgs args) { OnPaste(); }, Resources.Paste_16x16));
            if (!_b2Control.IsReadOnly)
                e.Menu.Items.Add(new DXMenuItem("Очистить", delegate(object o, EventArgs args) { OnClear(); }, ImageResourceCache.Default.GetImage("images/actions/clear_16x16.png")));
            if (_b2Control.IsCalculate && B2LocalContext.IsDebug)
                e.Menu.Items.Add(new DXMenuItem("Показать расчет", delegate(object o, EventArgs args) { OnShowCalcCell(); }));
        }
        /// <summary>
        /// Removes the handlers from the editor; Dispose calls this before unregistering the
        /// commands.
        /// </summary>
        public void UnsubscribeFromEvents()
        {
            _uiControl.ButtonClick -= UiControlOnButtonClick;
            _uiControl.EditValueChanged -= UiControlEditValueChanged;
            _uiControl.KeyDown -= UiControlKeyDown;
            _uiControl.MouseWheel -= UiControlMouseWheel;
            _uiControl.DoubleClick -= UiControlDoubleClick;
            _uiControl.Properties.BeforeShowMenu -= PropertiesOnBeforeShowMenu;
            _uiControl.MouseUp -= UiControlOnMouseUp;
            _uiControl.MouseClick -= UiControlOnMouseClick;
            _uiControl.Enter -= UiControlOnEnter;
            _uiControl.Leave -= UiControlOnLeave;
            _uiControl.Paint -= UiControlOnPaint;

        }

        /// <summary>
        /// Wheel movement scrolls the parent LayoutControl instead of the editor. A delta of +120
        /// lowers VScrollPos by 120, scrolling up. With Ctrl held the event is left alone, and
        /// nothing happens when the parent is not a LayoutControl.
        /// </summary>
        private void UiControlMouseWheel(object sender, MouseEventArgs e)
        {
            ButtonEdit b2CheckBox = sender as ButtonEdit;
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                return;
            }
            if (b2CheckBox != null)
            {
                var lc = b2CheckBox.Parent as LayoutControl;
                if (lc != null)
                {
                    lc.Scroller.VScrollPos -= e.Delta;
                }
            }
        }

        /// <summary>
        /// Key dispatcher, checked in this order: Down/Up navigation, Delete, Ctrl+C and Ctrl+V,
        /// search keys, Return, Ctrl+T, and finally any typing key. Several branches return early,
        /// so the final typing block runs only for keys not consumed above.
        /// </summary>
        private void UiControlKeyDown(object sender, KeyEventArgs e)
        {
            // Marks the enter selection as done, so SelectTextEdit does not re-select while the
            // user is typing.
            _onEnterFlag = true;
            // Inside a B2PatternInput, Down becomes Tab to the next field unless this is the last
            // field, and the key is always consumed. Elsewhere focus moves to the next editor if
            // there is one; otherwise handling falls through to the later checks.
            if (e.KeyCode == Keys.Down)
            {
                var pattern = _b2Control.Parent as B2PatternInput;
                if (pattern != null)
                {
                    if (pattern.Controls.Last() != _b2Control)
                        SendKeys.Send("{TAB}");
                    e.Handled = true;
                    return;
                }
                IB2Control nextEditor = null;
                if (_b2Control.GetNextEditorControl(out nextEditor))
                {
                    B2ControlHelper.FocusUiControl(nextEditor, null, true);
                    e.Handled = true;
                    return;
                }
            }
            // Mirror of Down: the "+" prefix in SendKeys means Shift, so "+{TAB}" moves to the
            // previous pattern field.
            if (e.KeyCode == Keys.Up)
            {
                var pattern = _b2Control.Parent as B2PatternInput;
                if (pattern != null)
                {
                    if (pattern.Controls.First() != _b2Control)
                        SendKeys.Send("+{TAB}");
                    e.Handled = true;
                    return;
                }
                IB2Control prevEditor = null;
                if (_b2Control.GetPrevEditorControl(out prevEditor))
                {
                    B2ControlHelper.FocusUiControl(prevEditor, null, false);
                    e.Handled = true;
                    return;
                }
            }
            // Delete clears an editable cell. It does not return, but the typing block below skips
            // Delete, so no editor opens afterwards.
            if (!_b2Control.IsReadOnly && e.KeyCode == Keys.Delete)
            {
                OnClear();
                e.Handled = true;
            }
            // Ctrl+C copies but leaves e.Handled unset. The editor's own key processing therefore
            // still sees it, while the typing block is skipped because Ctrl is held.
            if (e.Control && e.KeyCode == Keys.C)
            {
                DoCopy();
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                // Handled and with its key press suppressed, so the editor does not paste a second
                // time on its own.
                DoPaste();
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            else if ((e.Control && e.KeyCode == Keys.F) || e.KeyCode == Keys.F3 || e.KeyCode == Keys.F7 || e.KeyCode == Keys.F8 || e.KeyCode == Keys.F9)
            {
                // Ctrl+F, F3, F7, F8 and F9 are forwarded as an event only when the report part is
                // floating. In every case they are swallowed here.
                if (_reportPartBinding != null && _reportPartBinding.IsFloat)
                {
                    var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                    B2KeyDownInFloatDocEvent eventArg = eventAggregator.GetEvent<B2KeyDownInFloatDocEvent>();
                    eventArg.Publish(new B2KeyDownInFloatDocEventArgs { Args = e, ReportId = ReportId, ReportPartId = ReportPartId });
                }
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            else if (e.KeyCode == Keys.Return)
            {
                IB2Control next = null;
                IB2Control curr = _b2Control;
                IB2Control curr2 = _b2Control;
                var rez=false;
                for (;
                    curr.GetNextEditorControl(out next) && (next.Type != ControlTypeEnum.DataGrid
                    || (next.Type == ControlTypeEnum.DataGrid && !B2BindingContainer.FilterGrid(
                        (B2Grid)next, LocalSettings.Instance.FillDataIncludeCalculate))) &&
                        next.Type != ControlTypeEnum.ButtonEdit &&
                        next.Type != ControlTypeEnum.DateEdit;
                    curr = next)
                {
                    
                }
                if (next != null)
                {
                    var bind_ui = B2BindingContainer.Instance.GetBinding(next);
                    if (bind_ui != null)
                    {
                        var bind_rep = B2BindingContainer.Instance.GetReportBinding(ReportId);
                        if (bind_rep != null)
                        {

                            // Focus is moved through the document form's message queue, so it
                            // happens after the current key event completes. rez is set only
                            // inside that deferred action.
                            var doc = ((B2ReportBinding)bind_rep).DocumentForm;
                            doc.BeginInvoke(new Action(() =>
                            {
                                // первый курсор перейдет в заполняемую таблицу
                                B2ControlHelper.FocusUiControl(next, null, true);
                                if (next is B2Grid)
                                {
                                    // For a grid, the cursor goes to the first fillable cell,
                                    // following the horizontal-order and include-calculated
                                    // settings; rez is false when no such cell exists.
                                    rez = ((B2GridBinding)bind_ui).GetFirstCell(LocalSettings.Instance.FillDataHorizontal,
                                    LocalSettings.Instance.FillDataIncludeCalculate);
                                }
                                else
                                {
                                    rez = true;
                                }
                                if (!rez)
                                {
                                    // перестановка курсора, если в таблице нет ячеек для заполнения
                                    B2ControlHelper.FocusUiControl(
                                curr2, null, true);
                                }
                            }));

                        }
                    }
                }
            }
            else if (e.Control && e.KeyCode == Keys.T && !_b2Control.IsReadOnly)
            {
                var eventArg = _eventAggregator.GetEvent<B2AddDynamicSheetEvent>();
                eventArg.Publish(new B2AddDynamicSheetEventArgs { ReportPartId = _b2Control.ReportPartId });
            }
            
            // Every key outside this list of navigation, modifier, system and Backspace keys,
            // pressed without Ctrl, counts as typing.
            if (e.KeyCode != Keys.Tab && e.KeyCode != Keys.Escape && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.PageDown && e.KeyCode != Keys.PageUp 
                && e.KeyCode != Keys.End && e.KeyCode != Keys.Home && e.KeyCode != Keys.Return && e.KeyCode != Keys.CapsLock && e.KeyCode != Keys.ShiftKey && e.KeyCode != Keys.ControlKey 
                && e.KeyCode != Keys.Menu && e.KeyCode != Keys.Snapshot && e.KeyCode != Keys.Pause && e.KeyCode != Keys.NumLock && e.KeyCode != Keys.LWin && e.KeyCode != Keys.RWin 
                && e.KeyCode!=Keys.Back
                && e.KeyCode != Keys.F9
                && !e.Control)
            {
                // Typing into a read-only cell is suppressed. The read-only message appears only
                // when KeyTemplate differs from the literal tested here.
                if (_b2Control.IsReadOnly)
                {
                    e.SuppressKeyPress = true;
                    if (_b2Control.KeyTemplate != "000000000000")
                    {
                        XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    e.Handled = true;
                    return;
                }
                // Opens the editor dialog instead of accepting typed text when dictionary input is
                // disabled or the cell has a KeyPattern. Delete is left out so it only clears the
                // cell.
                if (!_b2Control.DictProperties.DictionaryInput || !string.IsNullOrWhiteSpace(_b2Control.KeyPattern))
                {
                    if (e.KeyCode != Keys.Delete)
                    {
                        ShowEditor((ButtonEdit)sender);
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Read-only cells show a message and nothing is pasted. Otherwise the text is applied
        /// through EditValue by one of four cases: hidden text editor, empty text, replace
        /// selection, or insert at caret. Any exception is swallowed, so a failing paste reports
        /// nothing.
        /// </summary>
        private void DoPaste()
        {
            if (_b2Control.IsReadOnly)
            {
                XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            try
            {
                string text = Clipboard.GetText();
                // With a hidden text editor there is no caret, so the clipboard text replaces the
                // whole value.
                if (_uiControl.Properties.TextEditStyle == TextEditStyles.HideTextEditor)
                {
                    _uiControl.EditValue = text;
                }
                else
                {
                    // Empty text: the clipboard becomes the value and the caret goes to the end.
                    if (string.IsNullOrEmpty(_uiControl.MaskBox.MaskBoxText))
                    {
                        _uiControl.EditValue = text;
                        _uiControl.MaskBox.MaskBoxSelectionStart = _uiControl.MaskBox.TextLength;
                    }
                    else if (_uiControl.MaskBox.MaskBoxSelectionLength > 0)
                    {
                        // Replace selection, for example text "abcdef" with selection start 2 and
                        // length 2, and clipboard "XY". This builds "ab" + "XY" + "ef" = "abXYef",
                        // with the caret at 2+2=4.
                        var stringBuilder = new StringBuilder();
                        stringBuilder.Append(_uiControl.MaskBox.MaskBoxText.Substring(0, _uiControl.MaskBox.MaskBoxSelectionStart));
                        stringBuilder.Append(text);
                        var num = _uiControl.MaskBox.MaskBoxSelectionStart + text.Length;
                        var num2 = _uiControl.MaskBox.MaskBoxSelectionStart + _uiControl.MaskBox.MaskBoxSelectionLength;
                        // The tail is appended only when the selection ends before the end of the
                        // text; a selection reaching the end leaves no suffix.
                        if (_uiControl.MaskBox.TextLength > num2)
                        {
                            stringBuilder.Append(_uiControl.MaskBox.MaskBoxText.Substring(num2, _uiControl.MaskBox.TextLength - num2));
                        }
                        _uiControl.EditValue = stringBuilder.ToString();
                        _uiControl.MaskBox.MaskBoxSelectionStart = num;
                    }
                    else
                    {
                        // Insert at caret, for example "abc" with the caret at 1 and clipboard
                        // "Z". This gives "aZbc", with the caret moved to 1+1=2.
                        var maskBoxSelectionStart = _uiControl.MaskBox.MaskBoxSelectionStart + text.Length;
                        _uiControl.EditValue = _uiControl.MaskBox.MaskBoxText.Insert(_uiControl.MaskBox.MaskBoxSelectionStart, text);
                        _uiControl.MaskBox.MaskBoxSelectionStart = maskBoxSelectionStart;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Empty text clears the clipboard instead of copying an empty string; otherwise the
        /// selected text is copied, or the whole text when nothing is selected.
        /// </summary>
        private void DoCopy()
        {
            if (string.IsNullOrEmpty(_uiControl.Text))
            {
                Clipboard.Clear();
                return;
            }

            Clipboard.SetText(string.IsNullOrEmpty(_uiControl.SelectedText) ? _uiControl.Text : _uiControl.SelectedText);
        }


        /// <summary>
        /// Scrolls the parent LayoutControl so the editor is brought into view, using Y values
        /// obtained through _uiControl.PointToScreen. Scrolling goes down when the editor's bottom
        /// reaches the visible bottom, and up when its top reaches the panel top.
        /// </summary>
        public void ChangeContainerScrollPosition()
        {
            var lc = _uiControl.Parent as LayoutControl;
            if (lc != null)
            {
                var posCheckBoxHeight = _uiControl.PointToScreen(_uiControl.Location).Y + _uiControl.Height;
                var posAllheight = _uiControl.PointToScreen(new Point(0, lc.DisplayRectangle.Height)).Y;
                var posCheckBox = _uiControl.PointToScreen(_uiControl.Location).Y;
                var posPanel = _uiControl.PointToScreen(new Point(0, lc.Location.Y)).Y;
                if (posCheckBoxHeight >= posAllheight)
                {
                    // The step is at least one editor height. Example: height 20 and overflow 5
                    // scrolls by 20; overflow 35 scrolls by 35.
                    lc.Scroller.VScrollPos += Math.Max(_uiControl.Height,
                        (posCheckBoxHeight - posAllheight));
                }
                else if (posCheckBox <= posPanel)
                {
                    lc.Scroller.VScrollPos -= Math.Max(_uiControl.Height,
                        (posPanel - posCheckBox));
                }

            }
        }
        /// <summary>
        /// Read-only cells only show a message. Otherwise the editor dialog opens, and any
        /// exception is logged and rethrown.
        /// </summary>
        private void UiControlDoubleClick(object sender, EventArgs eventArgs)
        {
            if (_b2Control.IsReadOnly)
            {
                XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            var be = sender as ButtonEdit;
            try
            {
                ShowEditor(be);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Same rule as double-click: the message for read-only cells, otherwise ShowEditor with
        /// exceptions logged and rethrown.
        /// </summary>
        private void UiControlOnButtonClick(object sender, ButtonPressedEventArgs buttonPressedEventArgs)
        {
            if (_b2Control.IsReadOnly)
            {
                XtraMessageBox.Show("Документ открыт только для чтения", "Редактирование документа", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            var be = sender as ButtonEdit;
            try
            {
                ShowEditor(be);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Shows the wait cursor and chooses one input path from the cell model fetched through the
        /// container. The paths, in order: a pattern dialog for CellType SP or SF, a file dialog
        /// for CellTypes beginning with F, an in-report dictionary, a database dictionary, and a
        /// tree database dictionary. Each path writes its result either to EditValue or to the key
        /// binding container, depending on KeyTemplate.
        /// </summary>
        private void ShowEditor(ButtonEdit be)
        {
            Cursor memo = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            var binding = B2BindingContainer.Instance.GetBindingForUiControl(ReportId, be);
            var tmpl2 = (B2ButtonEdit) binding.B2Control;
            var reportBinding = (B2ReportBinding) B2BindingContainer.Instance.GetReportBinding(ReportId);
            // Because && binds tighter than ||, this is true whenever CellType is "SP" or "SF".
            if (!string.IsNullOrWhiteSpace(tmpl2.CellType) && tmpl2.CellType == "SP" || tmpl2.CellType == "SF")
            {
                // SP looks up a report-specific pattern by KeyPattern, calculation and key; SF
                // uses one shared pattern looked up by the name "SF" alone.
                var pattern = tmpl2.CellType == "SP" ? B2PatternList.Instance.GetPattern(ReportId, tmpl2.KeyPattern, ReportCalculate, tmpl2.Key) : B2PatternList.Instance.GetPattern(null, "SF", null, null);
                // The dialog starts with the editor text when KeyTemplate equals the literal, and
                // otherwise with the value stored in the key binding container under the cell key.
                var patternInput = B2PatternManager.GetPatternInput(pattern, ReportId, tmpl2.KeyPattern, tmpl2.KeyTemplate == "000000000000" ? be.Text : B2KeyBindingContainer.GetContainer(ReportId).GetValue(tmpl2.Key));

                IPatternInputDialogService patternInputDialogService = _container.Resolve<IPatternInputDialogService>();
                try
                {
                    // A null result means the dialog was cancelled and nothing is written; the
                    // finally block restores the cursor either way.
                    PatternInputDialogServiceResult result = patternInputDialogService.ShowDialog(patternInput);
                    if (result != null)
                    {
                        if (tmpl2.KeyTemplate == "000000000000")
                        {
                            _uiControl.EditValue = result.Value;
                        }
                        else
                        {
                            B2KeyBindingContainer.GetContainer(ReportId).SetValue(tmpl2.Key, result.Value,
                                true, false, false, true, false, false);
                        }
                    }
                }
                finally
                {
                    Cursor.Current = memo;
                }
                return;
            }
            if (!string.IsNullOrWhiteSpace(tmpl2.CellType))
            {
                // What gets stored depends on CellType. For "F" it is the file name with
                // extension, for "F*" the name without extension, and for any other F type the
                // full path. Example: C:\data\a.xml gives "a.xml", "a" or the full path.
                if ((tmpl2.CellType ?? "").StartsWith("F"))
                {
                    try
                    {
                        OpenFileDialog openFileDialog = new OpenFileDialog();
                        openFileDialog.InitialDirectory = "c:\\\\";
                        try
                        {
                            // Parameter serves as the dialog filter. An invalid filter string
                            // makes the Filter setter throw ArgumentException, which falls back to
                            // all files.
                            openFileDialog.Filter = string.IsNullOrWhiteSpace(tmpl2.Parameter)
                                ? "All files (*.*)|*.*"
                                : tmpl2.Parameter;
                        }
                        catch
                        {
                            openFileDialog.Filter = "All files (*.*)|*.*";
                        }
                        openFileDialog.RestoreDirectory = true;
                        if (openFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            string fs = openFileDialog.FileName;
                            if (tmpl2.CellType == "F")
                            {
                                fs = openFileDialog.SafeFileName;
                            }
                            else if (tmpl2.CellType == "F*")
                            {
                                fs = Path.GetFileNameWithoutExtension(fs);
                            }
                            if (tmpl2.KeyTemplate == "000000000000")
                            {
                                _uiControl.EditValue = fs;
                            }
                            else
                            {
                                B2KeyBindingContainer.GetContainer(ReportId).SetValue(tmpl2.Key, fs,
                                    true, false, false, true, false, false);
                            }
                        }
                    }
                    finally
                    {
                        Cursor.Current = memo;
                    }
                    return;
                }
            }
            // Without a dictionary key no picker applies, so the method ends here.
            if (tmpl2.DictProperties.DictionaryKey == null)
            {
                return;
            }
            // In-report dictionary path: used only when the key is non-empty and the dictionary
            // exists for this report.
            if (tmpl2.DictProperties != null &&
                !string.IsNullOrWhiteSpace(tmpl2.DictProperties.DictionaryKey) &&
                B2DictionaryContainer.Instance.IfExistDict(tmpl2.DictProperties.DictionaryKey, ReportId))
            {
                memo = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                var ifChangeValue = false;
                List<B2Formula> formulas;
                var listResFormulas = new List<B2Formula>();
                try
                {
                    if (!string.IsNullOrEmpty(tmpl2.DictProperties.DictionaryKey))
                    {
                        SelectFromDictionaryService dict = new SelectFromDictionaryService
                            ();
                        B2DictionaryGrid grid =
                            B2DictionaryContainer.Instance.GetDictionary(ReportId,
                                tmpl2.DictProperties.DictionaryKey,
                                tmpl2.DictProperties.DictionaryPreview, tmpl2.DictProperties.DictFilter);
                        // The grid is told which cell it serves before the dialog opens.
                        grid.Cell = tmpl2.Key;
                        B2KeyBindingContainer refCont = B2KeyBindingContainer.GetContainer(ReportId);
                        
                        // The dialog receives whether free input is allowed, the current value and
                        // the last typed character.
                        SelectFromDictionaryServiceResult result =
                            dict.ShowDialog(grid, tmpl2.DictProperties.DictionaryInput, tmpl2.Value, _lastKey);
                        if (result != null)
                        {
                            // Either a selected row or free text typed as NewValue counts as a
                            // result; only the first selected row is used.
                            if (result.Rows.Count > 0 || !string.IsNullOrWhiteSpace(result.NewValue))
                            {
                                var refer = "";
                                B2DictionaryRow row = null;
                                if (result.Rows.Count > 0)
                                {
                                    row = result.Rows.First();
                                }
                                // Columns default to key 0 and value 1. With AttrCode and AttrName
                                // on the grid, they are found by name. Otherwise a "key" column is
                                // paired with "name", then "value", then the other of the first
                                // two. Example: [Id, key, value] gives key 1, value 2.
                                var ifKey = 0;
                                var ifVal = 1;
                                if (row != null &&
                                    !string.IsNullOrWhiteSpace(grid.AttrCode) &&
                                    !string.IsNullOrWhiteSpace(grid.AttrName))
                                {
                                    ifKey =
                                        row.Columns.FindIndex(c => c.Name == grid.AttrCode);
                                    ifVal =
                                        row.Columns.FindIndex(c => c.Name == grid.AttrName);
                                }
                                else if (row != null)
                                {
                                    if (row.Columns.Any(c => c.Name == "key"))
                                    {
                                        ifKey = row.Columns.FindIndex(c => c.Name == "key");
                                        ifVal =
                                            row.Columns.FindIndex(c => c.Name == "name");
                                        if (ifVal == -1)
                                        {
                                            ifVal = row.Columns.FindIndex(c => c.Name == "value");
                                        }
                                        if (ifVal == -1)
                                        {
                                            ifVal = ifKey == 0 ? 1 : 0;
                                        }
                                    }
                                }
                                if (row != null)
                                {
                                    // Indices are clamped to the last column. Then an "Id" column
                                    // is replaced by the other index. Example: [Id, name] with key
                                    // 0 becomes key 1, so Id is never stored.
                                    if (ifVal > row.Columns.Count - 1)
                                    {
                                        ifVal = row.Columns.Count - 1;
                                    }
                                    if (ifKey > row.Columns.Count - 1)
                                    {
                                        ifKey = row.Columns.Count - 1;
                                    }
                                    if (row.Columns[ifKey].Name == "Id")
                                    {
                                        ifKey = ifVal;
                                    }
                                    else if (row.Columns[ifVal].Name == "Id")
                                    {
                                        ifVal = ifKey;
                                    }
                                }
                                if (row != null)
                                {
                                    // A "K" cell stores the key column and every other type stores
                                    // the value column.
                                    refer = (tmpl2.CellType == "K")
                                        ? row.Columns[ifKey].Value
                                        : row.Columns[ifVal].Value;
                                    if (tmpl2.KeyTemplate == "000000000000")
                                    {
                                        be.EditValue = refer;
                                    }
                                    else
                                    {
                                        refCont.SetValue(tmpl2.Key, refer, true, false,
                                            false, true, false, false);
                                        // RefreshModel sits on the left of || so it runs every
                                        // time, even after ifChangeValue is already true; its
                                        // formulas are collected for the refresh below.
                                        ifChangeValue = refCont.RefreshModel(tmpl2.Key, out formulas) || ifChangeValue;
                                        if (formulas != null && formulas.Count > 0)
                                        {
                                            listResFormulas.AddRange(formulas);
                                        }
                                    }
                                }
                                else
                                {
                                    // With no row, the free text the user typed is stored
                                    // unchanged.
                                    if (tmpl2.KeyTemplate == "000000000000")
                                    {
                                        be.EditValue = result.NewValue;
                                    }
                                    else
                                    {
                                        refCont.SetValue(tmpl2.Key, result.NewValue,
                                            true, false, false, true, false,
                                            false);
                                    }
                                }
                                if (!string.IsNullOrEmpty(tmpl2.DictProperties.DictionarySet) &&
                                    row != null)
                                {
                                    int i = 0;
                                    // For a list, entry i receives column i of the row. Blank
                                    // entries are skipped but still advance i. Example: "a;;b"
                                    // gives a column 0 and b column 2; targets are resolved
                                    // relative to this cell's key.
                                    if (tmpl2.DictProperties.DictionarySet.IndexOf(";", StringComparison.Ordinal) != -1)
                                    {
                                        foreach (var s in tmpl2.DictProperties.DictionarySet.Split(';'))
                                        {
                                            if (!string.IsNullOrEmpty(s.Trim()))
                                            {
                                                string refId =
                                                    CellKey.ConvertCellNumber(s.Trim(), tmpl2.Key, -1, -1);
                                                refCont.SetValue(refId,
                                                    row.Columns[i].Value,
                                                    false, false, false, true, false, false);
                                                ifChangeValue = refCont.RefreshModel(refId, out formulas) || ifChangeValue;
                                                if (formulas != null && formulas.Count > 0)
                                                {
                                                    listResFormulas.AddRange(formulas);
                                                }
                                            }
                                            i++;
                                        }
                                    }
                                    else
                                    {
                                        // A single target gets the opposite column from the one
                                        // stored in this cell: the value column for "K" cells, and
                                        // the key column otherwise.
                                        var refId = CellKey.ConvertCellNumber(tmpl2.DictProperties.DictionarySet.Trim(), tmpl2.Key, -1, -1);
                                        if (tmpl2.CellType == "K")
                                        {
                                            refCont.SetValue(refId,
                                                row.Columns[ifVal].Value,
                                                false, false, false, true, false, false);
                                        }
                                        else
                                        {
                                            refCont.SetValue(refId,
                                                row.Columns[ifKey].Value,
                                                false, false, false, true, false, false);
                                        }
                                        ifChangeValue = refCont.RefreshModel(refId, out formulas) || ifChangeValue;
                                        if (formulas != null && formulas.Count > 0)
                                        {
                                            listResFormulas.AddRange(formulas);
                                        }
                                    }
                                }
                                else
                                {
                                    // Without a DictionarySet, NumCol can place a specific row
                                    // column directly into the editor.
                                    if (tmpl2.DictProperties.NumCol.HasValue &&
                                        row != null)
                                    {
                                        be.EditValue =
                                            row.Columns[(int) tmpl2.DictProperties.NumCol.Value].
                                                Value;
                                    }
                                }
                                if (reportBinding != null)
                                {
                                    // When values changed and formulas were collected, only those
                                    // formulas are recalculated and the active tab is restored
                                    // later. Otherwise the whole template of this key is refreshed
                                    // and its tab activated.
                                    if (ifChangeValue && (listResFormulas.Count > 0))
                                    {
                                        var doc = reportBinding.GetActivePartCode();
                                        reportBinding.RefreshList(listResFormulas);
                                        reportBinding.DocumentForm.BeginInvoke(
                                            new Action(
                                                () => { reportBinding.ActivateTabForName(doc); }));
                                    }
                                    else
                                    {
                                        reportBinding.RefreshAll(
                                            CellKey.GetTemplateCode(
                                                tmpl2.Key), true, false);
                                        reportBinding.ActivateTabForName(
                                            CellKey.GetTemplateCode(
                                                tmpl2.Key));
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs even when the dialog throws, so the cursor and the list names are
                    // always restored and updated.
                    Cursor.Current = memo;
                    if (reportBinding != null)
                    {
                        reportBinding.UpdateListName();
                    }
                }
            }
            else if (DbDictionary.IsDictionaryDb(tmpl2.DictProperties.DictionaryKey))
            {
                var service = _container.Resolve<ISelectFromBdDictionaryService>();
                string header = "";
                string captions = "";
                string initOkpd2 = "";
                switch (tmpl2.DictProperties.DictionaryKey.Split('(')[0])
                {
                    case ("country"):
                        header = "Страны";
                        captions = "NumberCode,ShortName,FullName";
                        break;
                    case ("tax_insp"):
                        header = "Налоговые инспекции";
                        captions = "Code,FullName";
                        initOkpd2 = "Fns";
                        break;
                    case ("ListKBK"):
                    case ("kbk"):
                        header = "Коды бюджетной классификации";
                        captions = "Code,FullName";
                        if (tmpl2.DictProperties.DictionaryKey.Contains("("))
                        {
                            string s = tmpl2.DictProperties.DictionaryKey.Split('(')[1];
                            initOkpd2 = s.Trim(')');
                        }
                        else
                        {
                            initOkpd2 = null;
                        }
                        break;
                    case ("currency_dig"):
                        header = "Коды валют";
                        captions = "NumCode,CurrName";
                        break;
                    case ("currency"):
                        header = "Коды валют";
                        captions = "IsoCode,CurrName";
                        break;
                    case ("okfs"):
                        header = "ОКФС";
                        captions = "Code,Name";
                        break;
                    case ("okopf"):
                        header = "ОКОПФ";
                        captions = "Code,Name";
                        break;
                    case ("okei"):
                        header = "ОКЕИ";
                        captions = "Code,Name";
                        break;
                    case ("r_region"):
                        header = "Регионы";
                        captions = "Code,FullName,OrderNum";
                        break;
                    default:
                        return;
                }
                try
                {
                    var result = service.ShowDialog(ReportId, header, tmpl2.DictProperties.DictionaryKey.Split('(')[0],
                        captions, initOkpd2, tmpl2.Value, _lastKey, tmpl2.DictProperties.DictionaryInput);
                    if (result != null)
                    {
                        string key = "";
                        string value = "";
                        // Each row type is cast by the same prefix, and the switch takes two
                        // fields from it. For these dictionaries value holds the code-like field
                        // and key holds the name-like field.
                        switch (tmpl2.DictProperties.DictionaryKey.Split('(')[0])
                        {
                            case ("country"):
                                value = ((CountryInfo)result.Row).NumberCode;
                                key = ((CountryInfo)result.Row).ShortName;
                                break;
                            case ("tax_insp"):
                                value = ((StateAgencyOfficeInfo)result.Row).Code;
                                key = ((StateAgencyOfficeInfo)result.Row).FullName;
                                break;
                            case ("ListKBK"):
                            case ("kbk"):
                                value = ((NsiCbcInfo)result.Row).Code;
                                key = ((NsiCbcInfo)result.Row).ShortName;
                                break;
                                case ("currency_dig"):
                                key = ((NsiCurrencyInfo)result.Row).CurrName;
                                value = ((NsiCurrencyInfo)result.Row).NumCode;
                                break;
                                case ("currency"):
                                value = ((NsiCurrencyInfo)result.Row).IsoCode;
                                key = ((NsiCurrencyInfo)result.Row).CurrName;
                                break;
                                case ("okved"):
                                value = ((Domain.NsiOkved.Info.OkvedInfo)result.Row).Code;
                                key = ((Domain.NsiOkved.Info.OkvedInfo)result.Row).Name;
                                break;
                                case ("okfs"):
                                value = ((OkfsInfo)result.Row).Code;
                                key =  ((OkfsInfo)result.Row).Name;
                                break;
                                case ("okopf"):
                                key = ((OkopfInfo)result.Row).Name;
                                value = ((OkopfInfo)result.Row).Code;
                                break;
                                case ("okei"):
                                key = ((OkeiInfo)result.Row).Name;
                                value = ((OkeiInfo)result.Row).Code;
                                break;
                                case ("r_region"):
                                key = ((RegionInfo)result.Row).FullName;
                                value = ((RegionInfo)result.Row).Code;
                                break;
                        }
                        // "K" cells store the code-like field and other cells the name-like field;
                        // refVal keeps the other one for the companion cell.
                        var refer = (tmpl2.CellType == "K") ? value : key;
                        var refVal = (tmpl2.CellType == "K") ? key : value;

                        var refCont = B2KeyBindingContainer.GetContainer(ReportId);
                        // The value is always written to the container; the editor is also set
                        // when KeyTemplate equals the literal.
                        refCont.SetValue(tmpl2.Key, refer, true, false,
                            false, true, false, false);
                        if (tmpl2.KeyTemplate == "000000000000")
                        {
                            _uiControl.EditValue = refer;
                        }
                        // The companion cell is filled only when DictionarySet has no semicolon
                        // after its first character and KeyTemplate differs from the literal.
                        if (!string.IsNullOrEmpty(tmpl2.DictProperties.DictionarySet) && (tmpl2.DictProperties.DictionarySet.IndexOf(";", StringComparison.Ordinal) <= 0)
                            && tmpl2.KeyTemplate != "000000000000")
                        {
                            refCont.
                                SetValue(
                                    CellKey.ConvertCellNumber(tmpl2.DictProperties.DictionarySet.Trim(),
                                        tmpl2.Key, -1, -1),
                                    refVal,
                                    true, false, false, true, false,
                                    false);
                        }
                    }
                }
                finally
                {
                    Cursor.Current = memo;
                }
            }
            else if (DbDictionary.IsTreeDictionaryDb(tmpl2.DictProperties.DictionaryKey))
            {
                memo = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                var okpd2Caption = "";
                var dbOkpd2 = "";
                try
                {
                    dbOkpd2 = B2DictionaryContainer.GetDictionaryCode(tmpl2.DictProperties.DictionaryKey);
                    switch (dbOkpd2)
                    {
                        case "tnved":
                            okpd2Caption = "ТН ВЭД";
                            break;
                        case "okp":
                            okpd2Caption = "OKП";
                            break;
                        case "okpd2":
                            okpd2Caption = "OKПД2";
                            break;
                    }
                    var service = _container.Resolve<ISelectFromTreeListBdDictionaryService>();
                    var result = service.ShowDialog(okpd2Caption, dbOkpd2, tmpl2.Value, _lastKey, tmpl2.DictProperties.DictionaryInput);
                    var key = "";
                    var value = "";
                    if (result != null && result.Row != null)
                    {
                        // Here key holds the code and value the name, so, as with the flat
                        // database dictionaries, "K" cells again receive the code.
                        switch (tmpl2.DictProperties.DictionaryKey.Split('(')[0])
                        {
                            case ("tnved"):
                                key = ((Tnved)result.Row).Code;
                                value = ((Tnved)result.Row).Name;
                                break;
                            case ("okp"):
                                key = ((Okp)result.Row).Code;
                                value = ((Okp)result.Row).CodeName;
                                break;
                            case ("okpd2"):
                                key = ((Okpd2)result.Row).Code;
                                value = ((Okpd2)result.Row).CodeName;
                                break;
                        }
                        var refer = (tmpl2.CellType == "K") ? key : value;
                        var refVal = (tmpl2.CellType == "K") ? value : key;

                        var refCont = B2KeyBindingContainer.GetContainer(ReportId);
                        refCont.SetValue(tmpl2.Key, refer, true, false,
                            false, true, false, false);
                        if (tmpl2.KeyTemplate == "000000000000")
                        {
                            _uiControl.EditValue = refer;
                        }
                        // Same companion-cell rule as the flat database dictionary path.
                        if (!string.IsNullOrEmpty(tmpl2.DictProperties.DictionarySet) &&
                            (tmpl2.DictProperties.DictionarySet.IndexOf(";", StringComparison.Ordinal) <= 0)
                            && tmpl2.KeyTemplate != "000000000000")
                        {
                            refCont.
                                SetValue(CellKey.ConvertCellNumber(tmpl2.DictProperties.DictionarySet.Trim(), tmpl2.Key, -1, -1), refVal,
                                    true, false, false, true, false,
                                    false);
                        }
                    }
                }
                finally
                {
                    Cursor.Current = memo;
                    
                }
            }
        }

        /// <summary>
        /// Pushes editor changes to the model. With the literal KeyTemplate, the text goes into
        /// Value and may clear or fill sibling editors. Otherwise the value goes through the key
        /// binding container, followed by caption refresh, validation and edited-value colouring.
        /// </summary>
        private void UiControlEditValueChanged(object sender, EventArgs e)
        {
            
            var edit = sender as ButtonEdit;
            var b2Be = (B2ButtonEdit) B2BindingContainer.Instance.GetBindingForUiControl(ReportId, sender).B2Control;
            if (b2Be.KeyTemplate == "000000000000")
            {
                b2Be.Value = edit.EditValue != null ? edit.EditValue.ToString() : null;
                // A true bool in Tag makes a non-empty value exclusive: every other OiButtonEdit
                // in the same parent is cleared.
                if (!string.IsNullOrWhiteSpace(b2Be.Value) && _uiControl.Tag is bool && (bool)_uiControl.Tag)
                {
                    foreach (var control in _uiControl.Parent.Controls)
                    {
                        if (control is OverridedUIC.OiButtonEdit && control != _uiControl)
                        {
                            ((OverridedUIC.OiButtonEdit)control).EditValue = null;
                        }
                    }

                }
                else if (b2Be.DictProperties != null && !string.IsNullOrWhiteSpace(b2Be.DictProperties.DictionarySet) && edit.EditValue != null)
                {
                    var key = b2Be.DictProperties.DictionaryKey;
                    var setArr = b2Be.DictProperties.DictionarySet.Split(';');
                    var arrOut = setArr.Select(s => CellKey.RemoveNNXXX(s)).ToList();
                    var type = b2Be.CellType;
                    // Looks up the dictionary row for the new value to fill the editors named in
                    // DictionarySet.
                    var row = B2DictionaryContainer.Instance.GetRow(key, ReportId, b2Be.Value, null);
                    // A single target gets column 0 for CellType "C" and column 1 otherwise. With
                    // several targets, each editor gets the column at its pattern key's position.
                    // Example: for set "a;b", the editor with key b gets column 1.
                    if (arrOut.Count() == 1)
                    {
                        foreach (var control in _uiControl.Parent.Controls)
                        {
                            var binding = B2BindingContainer.Instance.GetBindingForUiControl(control);
                            if (binding != null && binding.B2ControlType == ControlTypeEnum.ButtonEdit)
                            {
                                var b2ButtonEdit = binding.B2Control as B2ButtonEdit;
                                if (b2ButtonEdit != null && b2ButtonEdit.CellPatternKey == arrOut[0])
                                {
                                    ((OverridedUIC.OiButtonEdit)control).EditValue = row.Columns[type == "C" ? 0 : 1].Value;
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (var control in _uiControl.Parent.Controls)
                        {
                            var binding = B2BindingContainer.Instance.GetBindingForUiControl(control);
                            if (binding != null && binding.B2ControlType == ControlTypeEnum.ButtonEdit)
                            {
                                var b2ButtonEdit = binding.B2Control as B2ButtonEdit;
                                if (b2ButtonEdit != null && arrOut.Contains(b2ButtonEdit.CellPatternKey))
                                {
                                    ((OverridedUIC.OiButtonEdit)control).EditValue = row[arrOut.IndexOf(b2ButtonEdit.CellPatternKey)].Value;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                B2KeyBindingContainer.GetContainer(ReportId).SetValue(b2Be.Key, edit.EditValue != null ? edit.EditValue.ToString() : null, true, false, false, true, false, false);
                var kd = B2KeyBindingContainer.GetContainer(ReportId).GetBinding(b2Be.Key);
                // Further processing stops when the key has no binding or its binding is
                // temporary.
                if (kd == null || kd.IsTemp) return;
                var rpts = B2BindingContainer.Instance.Bindings.Where(b => b.ReportId == ReportId && b.ReportPartId == b2Be.ReportPartId && b.B2ControlType == ControlTypeEnum.ReportPart);
                if (rpts.Any())
                {
                    var rpt = (B2ReportPart)rpts.FirstOrDefault().B2Control;
                    // A report part whose caption template contains this cell's KeyTemplate gets
                    // its caption rebuilt for the sheet number, and the change is published so
                    // views can update.
                    if (!string.IsNullOrWhiteSpace(rpt.KeyCaption) && rpt.KeyCaption.Contains(b2Be.KeyTemplate))
                    {
                        rpt.Caption = _reportBinding.GetCaption(rpt.KeyCaption, kd.SheetNumber);
                        var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                        var eventArg = eventAggregator.GetEvent<B2ReportPartCaptionChangeEvent>();
                        eventArg.Publish(new B2ReportPartCaptionChangeEventArgs { Caption = rpt.Caption, ReportPartId = rpt.Id });
                    }
                }
                if (b2Be.IsValidate)
                {
                    // Runs the Validate formula registered for this KeyTemplate against this
                    // specific key.
                    B2Calculate.GetItem(ReportId).Validate(B2FormulaList.Instance.GetFormula(ReportId, b2Be.KeyTemplate, CalculateAttributeEnum.Validate), b2Be.Key);
                }
                if (b2Be.IsCalculate)
                {
                    var keyBind = B2KeyBindingContainer.GetContainer(ReportId).GetBinding(b2Be.Key);
                    // A calculated cell whose value was edited by hand is drawn in DarkOrchid;
                    // this handler never resets the colour.
                    if (keyBind != null && keyBind.IsEdited)
                    {
                        edit.Properties.Appearance.ForeColor = Color.DarkOrchid;

                    }
                }
            }

        }


        #endregion

        #region Implementation of IB2UiControlBinding
        /// <summary>
        /// Not set by the constructor; ValueId below is copied to and from the model by
        /// ApplyChangeToModel and ApplyChangeToView.
        /// </summary>
        public string Id { get; set; }
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
        public string UiControlType { get; set; }
        public ControlTypeEnum B2ControlType { get; set; }
        public int ValueId { get; set; }

        #endregion

        /// <summary>
        /// Detaches editor handlers and removes this binding's commands from the shared copy and
        /// paste commands.
        /// </summary>
        public void Dispose()
        {
            UnsubscribeFromEvents();
            UnregisterCommands();
        }
        #region Implementation of IB2UiControlBinding

        /// <summary>
        /// Unregisters first, so repeated calls never leave the same command registered twice in
        /// the shared composite commands.
        /// </summary>
        public void RegisterCommands()
        {
            UnregisterCommands();
            DocumentCommands.CopyCommand.RegisterCommand(CopyCommand);
            DocumentCommands.PasteCommand.RegisterCommand(PasteCommand);
        }

        /// <summary>
        /// Relies on the lazily cached command instances, so it removes exactly what
        /// RegisterCommands added.
        /// </summary>
        private void UnregisterCommands()
        {
            DocumentCommands.CopyCommand.UnregisterCommand(CopyCommand);
            DocumentCommands.PasteCommand.UnregisterCommand(PasteCommand);
        }

        #endregion
    }
}
