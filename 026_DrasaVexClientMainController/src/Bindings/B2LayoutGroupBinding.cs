/*
 * Ties framework controls to DevExpress layout groups. B2LayoutGroupBinding only pairs a
 * B2LayoutGroup with its LayoutGroup. B2DynamicReportPartBinding pages through the child groups of
 * a LayoutControlGroup with next and previous buttons, expanding one group and collapsing the
 * others. It finds sibling bindings through B2BindingContainer.Instance and listens on the Prism
 * EventAggregator for activation and deactivation of its parent report part. While that part is
 * active and floating, Ctrl+F and F3 run the find commands, and grid-wide actions are passed on to
 * every grid binding of the same report part.
 */
using System;
using System.Linq;
using DevExpress.XtraLayout;
using Unity;
using NLog;
using DrasaVex.Client.Main.Module.Interface;
using CompositeCommands = DrasaVex.Client.Main.Module.Interface.CompositeCommands;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    #region BindingContainers
    /// <summary>
    /// Holds a framework layout group and its DevExpress group with no event wiring, so
    /// subscribing, unsubscribing and Dispose do nothing. Callers fill in the id and layout
    /// properties after construction.
    /// </summary>
    public class B2LayoutGroupBinding : IB2Binding
    {
        #region fields
        private readonly LayoutGroup _uiControl;
        private readonly B2LayoutGroup _b2Control;
        #endregion

        #region constructor
        public B2LayoutGroupBinding(B2LayoutGroup b2Control, LayoutGroup layoutGroup)
        {
            _b2Control = b2Control;
            _uiControl = layoutGroup;
        }
        #endregion

        #region IB2Binding Members

        public object UiControl { get { return _uiControl; } }

        public IB2Control B2Control
        {
            get { return _b2Control; }
        }
        public int[] LayoutOrder { get; set; }
        public string Id { get; set; }
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
        public string UiControlType { get; set; }
        public ControlTypeEnum B2ControlType { get; set; }

        public void SubscribeToEvents()
        {

        }

        public void UnsubscribeFromEvents()
        {

        }



        public void Dispose()
        {
            UnsubscribeFromEvents();
        }

        #endregion
    }
    #endregion

    #region Binding-Classes
    public class B2DynamicReportPartBinding : IB2Binding, IB2ReportPartBinding
    {
        private IUnityContainer _container = CommonServiceLocator.ServiceLocator.Current.GetInstance<IUnityContainer>();
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Tabbed document of the parent report part. It stays null when no binding is registered
        /// for that part or its UI control is not a tabbed Document.
        /// </summary>
        private readonly DevExpress.XtraBars.Docking2010.Views.Tabbed.Document _document;

        private readonly LayoutControlGroup _uiControl;
        private readonly B2ReportPart _b2Control;
        /// <summary>
        /// Layout numbers in paging order; _currentLayout holds one of these values, not a
        /// position.
        /// </summary>
        private int[] _layoutOrder;
        private int _currentLayout;
        private readonly B2ReportBinding _reportBinding;

        public B2DynamicReportPartBinding(
            B2ReportPart b2Control,
            DevExpress.XtraLayout.LayoutControlGroup container,
            int[] layoutOrder,
            ControlTypeEnum b2ControlType,
            string uiControlType,
            string reportId,
            string reportPartId)
        {
            B2ControlType = b2ControlType;
            UiControlType = uiControlType;
            ReportId = reportId;
            ReportPartId = reportPartId;
            _b2Control = b2Control;
            _uiControl = container;
            _layoutOrder = layoutOrder;

            // With no layout order no group is paged and _currentLayout stays 0. SetLayout runs
            // here before the button properties can be assigned, so the buttons are not enabled or
            // disabled at this point.
            if (_layoutOrder != null)
            {
                _currentLayout = this._layoutOrder[0];
                SetLayout(0);
            }
            IB2Binding binding = B2BindingContainer.Instance.GetReportBinding(_b2Control.ReportId);
            // The cast gives null when the registered report binding is missing or of another
            // type; DocumentForm and ReportBinding then return null.
            _reportBinding = binding as B2ReportBinding;

            // The document is looked up from the parent report part, not from this part.
            IB2Binding b2Binding = B2BindingContainer.Instance.GetBindingForReportPart(ReportId, B2Control.Parent.ReportPartId);
            if (b2Binding != null)
            {
                _document = b2Binding.UiControl as DevExpress.XtraBars.Docking2010.Views.Tabbed.Document;
            }
        }

        public bool IsFloat
        {
            // A document with no parent is treated as floating, that is, undocked from the tabbed
            // view.
            get { return _document.Parent == null; }
        }

        public void RaiseCanExecuteCommands()
        {
        }

        public DevExpress.XtraEditors.XtraForm DocumentForm
        {
            get
            {
                if (this._reportBinding != null)
                {
                    return _reportBinding.DocumentForm;
                }
                return null;
            }
        }

        public B2ReportBinding ReportBinding
        {
            get
            {
                return this._reportBinding;
            }
        }

        #region IB2Binding Members

        public object UiControl { get { return _uiControl; } }
        public DevExpress.XtraBars.Docking2010.Views.BaseDocument Document { get; set; }
        public DevExpress.XtraEditors.SimpleButton UiButtonNext { get; set; }
        public DevExpress.XtraEditors.SimpleButton UiButtonPrev { get; set; }

        public IB2Control B2Control
        {
            get { return _b2Control; }
        }
        public string Id { get; set; }
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
        public string UiControlType { get; set; }
        public ControlTypeEnum B2ControlType { get; set; }

        public string ParentReportPartId
        {
            get { return this._b2Control.ParentReportPartId; }
        }

        /// <summary>
        /// Callers can repeat registration on each activation because it first clears any earlier
        /// registration.
        /// </summary>
        public void RegisterCommands()
        {
            UnregisterCommands();
        }

        private void UnregisterCommands()
        {
        }

        public void SubscribeToEvents()
        {
            // Only UiButtonNext is checked, so both buttons are expected to be assigned together,
            // or neither.
            if (UiButtonNext != null)
            {
                UiButtonNext.Click += OnClickNext;
                UiButtonPrev.Click += OnClickPrev;
            }


            var ea = CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();

            // These events are shared by all report parts; the handlers filter them by report id
            // and parent part id.
            var activatedEvent = ea.GetEvent<Event.B2ReportPartGroupActivatedEvent>();
            activatedEvent.Subscribe(this.ActivatedAction);

            var deactivatedEvent = ea.GetEvent<Event.B2ReportPartGroupDeactivatedEvent>();
            deactivatedEvent.Subscribe(this.DeactivatedAction);
        }

        private void SubscribeToKeyEvents()
        {
            // Key handling is only wired while the document is floating and has a control. The
            // handler is removed first so that repeated activations do not subscribe it twice.
            if (_document != null && _document.Parent == null && _document.Control != null)
            {
                UnsubscribeFromKeyEvents();
                var ea = CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();
                var docKeyDownEvent = ea.GetEvent<Event.B2KeyDownInFloatDocEvent>();
                docKeyDownEvent.Subscribe(this.KeyDownInFloatDocHandler);
            }
        }

        private void UnsubscribeFromKeyEvents()
        {
            // The same conditions as for subscribing must hold to unsubscribe. If the document has
            // been docked in the meantime, no unsubscribe happens here.
            if (_document != null && this._document.Parent == null && _document.Control != null)
            {
                var ea = CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();
                var docKeyDownEvent = ea.GetEvent<Event.B2KeyDownInFloatDocEvent>();
                docKeyDownEvent.Unsubscribe(this.KeyDownInFloatDocHandler);
            }
        }

        private void KeyDownInFloatDocHandler(Event.B2KeyDownInFloatDocEventArgs e)
        {
            // The key-down event is raised for every floating document, so only events for this
            // report and part are handled, and only while this document is floating.
            if (this.IsFloat == false || e.ReportId != this.ReportId || e.ReportPartId != this.ReportPartId)
            {
                return;
            }

            if (e.Args.Control == true && e.Args.KeyCode == System.Windows.Forms.Keys.F)
            {
                if (CompositeCommands.DocumentCommands.FindCommand.CanExecute(null))
                {
                    CompositeCommands.DocumentCommands.FindCommand.Execute(null);
                }
            }
            else if (e.Args.KeyCode == System.Windows.Forms.Keys.F3)
            {
                if (CompositeCommands.DocumentCommands.FindNextCommand.CanExecute(null))
                {
                    CompositeCommands.DocumentCommands.FindNextCommand.Execute(null);
                }
            }
        }

        private void DeactivatedAction(Event.B2ReportPartGroupDeactivatedEventArgs e)
        {
            // Matches on the parent part id because activation is reported for the containing
            // report part group.
            if (e.ReportId == this.ReportId && e.ReportPartId == this._b2Control.ParentReportPartId)
            {
                this.UnregisterCommands();
                this.UnsubscribeFromKeyEvents();
            }
        }

        private void ActivatedAction(Event.B2ReportPartGroupActivatedEventArgs e)
        {
            if (e.ReportId == this.ReportId && e.ReportPartId == this._b2Control.ParentReportPartId)
            {
                this.RegisterCommands();
                this.SubscribeToKeyEvents();
            }
        }

        public void Reactivate()
        {
            // Restores key handling and commands for a document that is already active without
            // waiting for a new activation event.
            if (_document != null && _document.IsActive)
            {
                this.SubscribeToKeyEvents();
                this.RegisterCommands();
            }
        }

        /// <summary>
        /// Mirrors SubscribeToEvents and also drops the command registration and the
        /// floating-document key subscription.
        /// </summary>
        public void UnsubscribeFromEvents()
        {
            if (UiButtonNext != null)
            {
                UiButtonNext.Click -= OnClickNext;
                UiButtonPrev.Click -= OnClickPrev;
            }


            var ea = CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();

            var activatedEvent = ea.GetEvent<Event.B2ReportPartGroupActivatedEvent>();
            activatedEvent.Unsubscribe(this.ActivatedAction);

            var deactivatedEvent = ea.GetEvent<Event.B2ReportPartGroupDeactivatedEvent>();
            deactivatedEvent.Unsubscribe(this.DeactivatedAction);
            this.UnregisterCommands();
            this.UnsubscribeFromKeyEvents();
        }

        private void OnClickNext(object sender, EventArgs e)
        {
            // Finds the position of the current layout number. For example, with order {3, 5, 7}
            // and current 5, num is 1, so the current value becomes 7 and position 2 is shown. At
            // 7, num equals the last index 2 and nothing changes. If the current value is absent,
            // FindIndex returns -1 and paging moves to position 0.
            var num = Array.FindIndex(this._layoutOrder, ee => ee == this._currentLayout);
            if (num == this._layoutOrder.Count() - 1)
            {
                return;
            }
            this._currentLayout = this._layoutOrder[num + 1];

            this.SetLayout(num + 1);
        }

        private void OnClickPrev(object sender, EventArgs e)
        {
            // With order {3, 5, 7} and current 7, num is 2, so the current value becomes 5 and
            // position 1 is shown. At position 0 the click is ignored.
            var num = Array.FindIndex(this._layoutOrder, ee => ee == this._currentLayout);
            if (num == 0)
            {
                return;
            }
            this._currentLayout = this._layoutOrder[num - 1];

            this.SetLayout(num - 1);
        }

        /// <summary>
        /// Takes a position in _layoutOrder. A group is expanded when its LayoutNumber equals that
        /// position, not the layout value stored there.
        /// </summary>
        private void SetLayout(int num)
        {
            var overview = this._uiControl;

            foreach (var ii in overview.Items)
            {
                // Items that are not LayoutControlGroups, or that have no binding registered for
                // this report, keep their expanded state.
                var item = ii as LayoutControlGroup;
                if (item != null)
                {
                    var b2binding = B2BindingContainer.Instance.GetBindingForUiControl(ReportId, item);
                    if (b2binding != null)
                    {
                        var layoutGroup = b2binding.B2Control as B2LayoutGroup;
                        if (layoutGroup.LayoutNumber == num)
                        {
                            item.Expanded = true;
                        }
                        else
                        {
                            item.Expanded = false;
                        }
                    }
                }
            }

            // Buttons reflect the position. Prev is off at position 0 and Next is off at the last
            // position, so an order with one entry disables both.
            if (this.UiButtonPrev != null)
            {
                this.UiButtonPrev.Enabled = (num == 0) ? false : true;
            }
            if (this.UiButtonNext != null)
            {
                this.UiButtonNext.Enabled = (num == this._layoutOrder.Count() - 1) ? false : true;
            }
        }

        public void Dispose()
        {
            UnsubscribeFromEvents();
        }

        #endregion

        public void RefreshReportPart()
        {
            var itemGroupId = Guid.Empty;
            // Matches a report part binding only on ReportPartId, with no report id check. When
            // that part is dynamic its group id is sent; otherwise Guid.Empty is sent.
            var groupBinding = B2BindingContainer.Instance.Bindings.FirstOrDefault(b => b.B2ControlType == ControlTypeEnum.ReportPart && b.ReportPartId == this.ReportPartId);
            if (groupBinding != null)
            {
                var b2Control = (B2ReportPart)groupBinding.B2Control;
                if (b2Control.IsDynamic)
                {
                    // ReportPartGroupId must be a GUID string, or Guid.Parse throws
                    // FormatException.
                    itemGroupId = Guid.Parse(b2Control.ReportPartGroupId);
                }
            }
            var ea = CommonServiceLocator.ServiceLocator.Current.GetInstance<Prism.Events.EventAggregator>();
            var reportPartRefreshEvent = ea.GetEvent<Event.B2ReportPartRefreshEvent>();
            // ReportId and ReportPartId must also be GUID strings for the parses below. The grid
            // and focused-row values are passed as they stand.
            reportPartRefreshEvent.Publish(
                new Event.B2ReportPartRefreshEventArgs
                {
                    ReportId = Guid.Parse(this.ReportId),
                    ReportPartId = Guid.Parse(this.ReportPartId),
                    ReportPartGroupId = itemGroupId,
                    B2Grid = null,
                    FocusedRowHandle = int.MinValue
                });
        }

        public void Normalized()
        {
            var refresh = false;
            // Selects grid bindings of this report and part. Each one is expected to be a
            // B2GridBinding, or the cast throws InvalidCastException.
            var targetBindings = B2BindingContainer.Instance.Bindings.Where(b => b.ReportId == this.ReportId && b.B2ControlType == ControlTypeEnum.DataGrid && b.ReportPartId == this.ReportPartId);
            {
                foreach (var targetBinding in targetBindings)
                {
                    var binding = (B2GridBinding)targetBinding;
                    // Every grid is normalized and none is skipped once one reports true, so at
                    // most one refresh is published. For example, three grids returning false,
                    // true and false give a single RefreshReportPart call.
                    if (binding.Normalized() == true)
                    {
                        refresh = true;
                    }
                }
                if (refresh == true)
                {
                    this.RefreshReportPart();
                }
            }
        }

        public void ClearRows()
        {
            // Uses the same selection as Normalized. Every matching grid binding is cleared, and
            // no refresh event is published afterwards.
            var targetBindings = B2BindingContainer.Instance.Bindings.Where(b => b.ReportId == this.ReportId && b.B2ControlType == ControlTypeEnum.DataGrid && b.ReportPartId == this.ReportPartId);
            {
                foreach (var targetBinding in targetBindings)
                {
                    var binding = (B2GridBinding)targetBinding;
                    binding.ClearRows();
                }
            }
        }
    }
    #endregion
}
