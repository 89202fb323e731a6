// Stand-in for DevExpress WinForms (XtraBars.Docking2010): a document manager whose tabbed view shows each
// document's control on a page of a TabControl inside the manager's container.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

namespace DevExpress.XtraBars.Docking2010
{
    public class BaseButtonEventArgs : EventArgs
    {
        public BaseButtonEventArgs(object button) { Button = button; }
        public object Button { get; }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (var v in views) if (!Contains(v)) Add(v); }
    }

    public class DocumentManager : Component, ISupportInitialize
    {
        BaseView _view;
        Control _container;
        public DocumentManager() { }
        public DocumentManager(IContainer container) { container?.Add(this); }

        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public DefaultBoolean ShowToolTips { get; set; }
        /// <summary>
        /// MdiParent is only stored. The DevExpress manager takes the MDI child forms of this
        /// parent as its documents, while here only AddDocument creates documents.
        /// </summary>
        public Form MdiParent { get; set; }
        public object MenuManager { get; set; }
        public BaseView View
        {
            get => _view;
            set { _view = value; if (value == null) return; value.Manager = this; if (!ViewCollection.Contains(value)) ViewCollection.Add(value); value.Host(_container); }
        }

        public Control ContainerControl
        {
            get => _container;
            set { _container = value; _view?.Host(value); }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Customization
{
    public enum ItemSortMode { Default, Alphabetical }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class DocumentProperties
    {
        /// <summary>
        /// AllowClose is never read, and no tab here has a close button. DevExpress tabbed
        /// documents can be closed from their tab headers.
        /// </summary>
        public DefaultBoolean AllowClose { get; set; }
        public bool AllowFloatOnDoubleClick { get; set; } = true;
    }

    [ToolboxItem(false), DesignTimeVisible(false)]
    public class BaseDocument : Component
    {
        string _caption;
        internal TabPage Page;
        public DocumentManager Manager { get; internal set; }
        public Control Control { get; internal set; }
        public string Caption { get => _caption; set { _caption = value; if (Page != null) Page.Text = value; } }
        public string Header { get => Caption; set => Caption = value; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public DocumentProperties Properties { get; } = new DocumentProperties();
        public bool IsActive => Manager?.View?.ActiveDocument == this;
        bool hidden;
        public bool IsVisible
        {
            get => Page != null && !hidden;
            set { if (Page == null || hidden == !value) return; hidden = !value; (Manager?.View as TabbedView)?.ShowPage(this, value); }
        }
    }

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
    }
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public class DocumentCollection : Collection<BaseDocument> { }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public DocumentManager Manager { get; internal set; }
        public DocumentCollection Documents { get; } = new DocumentCollection();
        public virtual BaseDocument ActiveDocument { get; protected set; }
        public string Caption { get; set; }
        public event DocumentEventHandler DocumentActivated, DocumentDeactivated, DocumentAdded, DocumentRemoved;
        public event EventHandler GotFocus, LostFocus;
        internal abstract void Host(Control container);
        public abstract BaseDocument AddDocument(Control control);
        public virtual void ActivateDocument(Control control) { }
        protected void RaiseActivated(BaseDocument d) => DocumentActivated?.Invoke(this, new DocumentEventArgs(d));
        protected void RaiseDeactivated(BaseDocument d) => DocumentDeactivated?.Invoke(this, new DocumentEventArgs(d));
        protected void RaiseAdded(BaseDocument d) => DocumentAdded?.Invoke(this, new DocumentEventArgs(d));
        protected void RaiseRemoved(BaseDocument d) => DocumentRemoved?.Invoke(this, new DocumentEventArgs(d));
        protected void RaiseGotFocus() => GotFocus?.Invoke(this, EventArgs.Empty);
        protected void RaiseLostFocus() => LostFocus?.Invoke(this, EventArgs.Empty);
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    using DevExpress.XtraBars.Docking2010.Customization;

    /// <summary>
    /// ShowTabHeader is never read, so the TabControl always shows its tab headers. DevExpress
    /// hides the document group's headers when it is false.
    /// </summary>
    public class DocumentGroupProperties { public bool MultiLine { get; set; } public bool ShowTabHeader { get; set; } = true; }
    public class DocumentSelectorProperties { public ItemSortMode ItemSortMode { get; set; } }
    public class DocumentGroup { public DocumentCollection Items { get; } = new DocumentCollection(); }

    public class Document : BaseDocument
    {
        public string Tooltip { get => Page?.ToolTipText; set { if (Page != null) Page.ToolTipText = value; } }
        public DocumentGroup Parent { get; internal set; }
    }

    public class TabbedViewController
    {
        readonly TabbedView _view;
        internal TabbedViewController(TabbedView view) { _view = view; }
        public bool Activate(BaseDocument document) { if (document?.Control == null) return false; _view.ActivateDocument(document.Control); return true; }
        /// <summary>
        /// Close removes the document at once and always returns true. The DevExpress controller
        /// first asks the view's DocumentClosing handlers and returns false when one of them
        /// cancels.
        /// </summary>
        public bool Close(BaseDocument document) { _view.RemoveDocument(document); return true; }
    }

    public class TabbedView : BaseView
    {
        TabControl _tabs;
        readonly DocumentGroup _group = new DocumentGroup();
        public TabbedView() { Controller = new TabbedViewController(this); }
        public TabbedView(IContainer container) : this() { container?.Add(this); }
        public DocumentGroupProperties DocumentGroupProperties { get; } = new DocumentGroupProperties();
        public DocumentProperties DocumentProperties { get; } = new DocumentProperties();
        public DocumentSelectorProperties DocumentSelectorProperties { get; } = new DocumentSelectorProperties();
        public TabbedViewController Controller { get; }
        public new Document ActiveDocument => (Document)base.ActiveDocument;

        internal override void Host(Control container)
        {
            if (container == null || _tabs != null && _tabs.Parent == container) return;
            _tabs?.Parent?.Controls.Remove(_tabs);
            if (_tabs == null)
            {
                _tabs = new TabControl { Dock = DockStyle.Fill, ShowToolTips = true };
                _tabs.SelectedIndexChanged += (s, e) => OnSelected();
                _tabs.Enter += (s, e) => RaiseGotFocus();
                _tabs.Leave += (s, e) => RaiseLostFocus();
                foreach (var d in Documents) if (d.IsVisible) _tabs.TabPages.Add(d.Page);
            }
            _tabs.Multiline = DocumentGroupProperties.MultiLine;
            container.Controls.Add(_tabs);
            _tabs.BringToFront();
            if (base.ActiveDocument == null) OnSelected();
        }

        void OnSelected()
        {
            var doc = Documents.FirstOrDefault(d => d.Page == _tabs?.SelectedTab);
            var old = base.ActiveDocument;
            if (doc == old) return;
            if (old != null) RaiseDeactivated(old);
            base.ActiveDocument = doc;
            if (doc != null) RaiseActivated(doc);
        }

        public override BaseDocument AddDocument(Control control)
        {
            var d = new Document { Control = control, Manager = Manager, Parent = _group, Caption = control.Text };
            d.Page = new TabPage(d.Caption ?? "") { UseVisualStyleBackColor = true };
            control.Dock = DockStyle.Fill;
            d.Page.Controls.Add(control);
            Documents.Add(d);
            _group.Items.Add(d);
            _tabs?.TabPages.Add(d.Page);
            RaiseAdded(d);
            if (base.ActiveDocument == null) OnSelected();
            return d;
        }

        internal void ShowPage(BaseDocument d, bool visible)
        {
            if (_tabs == null) return;
            if (!visible) { _tabs.TabPages.Remove(d.Page); return; }
            int at = Documents.TakeWhile(x => x != d).Count(x => x.IsVisible);
            _tabs.TabPages.Insert(Math.Min(at, _tabs.TabPages.Count), d.Page);
        }

        internal void RemoveDocument(BaseDocument d)
        {
            if (d == null || !Documents.Remove(d)) return;
            _group.Items.Remove(d);
            _tabs?.TabPages.Remove(d.Page);
            RaiseRemoved(d);
        }

        public override void ActivateDocument(Control control)
        {
            var d = Documents.FirstOrDefault(x => x.Control == control);
            if (d == null || _tabs == null) return;
            _tabs.SelectedTab = d.Page;
            // activating a document focuses its control, so the view's GotFocus reaches the document's listeners
            if (!control.SelectNextControl(null, true, true, true, false)) _tabs.Focus();
        }
    }
}
