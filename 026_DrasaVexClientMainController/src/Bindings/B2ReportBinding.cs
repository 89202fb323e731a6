using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Calculate.Formula;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;

namespace DrasaVex.Client.Main.Controller.Bindings
{
    /// <summary>
    /// The binding of a whole report to its tabbed view: one tab (document) per report part, the active part,
    /// captions, part visibility and the refresh of the parts after a calculation. Its UI control is the view's
    /// DocumentManager (FormDocument reaches the view through it). It is registered first, with
    /// the ReportPart control type and no part id, so B2BindingContainer.GetReportBinding finds it.
    /// </summary>
    public class B2ReportBinding : IB2Binding
    {
        private readonly DocumentManager _manager;
        private readonly TabbedView _view;
        private readonly B2Report _report;
        private readonly FormDocument _form;

        public B2ReportBinding(DocumentManager manager, TabbedView view, B2Report report, FormDocument form)
        {
            _manager = manager;
            _view = view;
            _report = report;
            _form = form;
            ReportId = report.Id;
            B2ControlType = ControlTypeEnum.ReportPart;
            UiControlType = "DocumentManager";
            ErrCell = new List<string>();
        }

        public string Id { get; set; }
        public string ReportId { get; set; }
        public string ReportPartId { get; set; }
        public string UiControlType { get; set; }
        public ControlTypeEnum B2ControlType { get; set; }
        public object UiControl { get { return _manager; } }
        public IB2Control B2Control { get { return _report; } }
        public FormDocument DocumentForm { get { return _form; } }

        /// <summary>The document has unsaved changes.</summary>
        public bool IsChanged { get; set; }
        /// <summary>Cells marked by the last check.</summary>
        public List<string> ErrCell { get; set; }
        public bool OnlyKeys { get { return _form != null && _form.Rp != null && _form.Rp.OnlyKeys; } }
        public bool IsPfrReport { get { return _report.IsPfrReport; } }

        /// <summary>The bindings of the report's tabs (those whose UI control is a document of this view).</summary>
        private IEnumerable<IB2Binding> PartBindings
        {
            get
            {
                return B2BindingContainer.Instance.Bindings.Where(b => b != this && b.ReportId == ReportId &&
                    b.UiControl is BaseDocument && _view.Documents.Contains((BaseDocument)b.UiControl)).ToList();
            }
        }

        private static string CodeOf(IB2Control control)
        {
            var part = control as IB2ReportPart;
            return part != null ? part.KeyTemplate : control?.Id;
        }

        /// <summary>Two part codes name the same part when their first two characters (the part number) match.</summary>
        private static bool SamePart(string code, string other)
        {
            if (string.IsNullOrEmpty(code) || string.IsNullOrEmpty(other)) return false;
            if (code == other) return true;
            return code.Length >= 2 && other.Length >= 2 && code.Substring(0, 2) == other.Substring(0, 2) &&
                   (code.Length == 2 || other.Length == 2 || code.Substring(2).Trim('0') == "" || other.Substring(2).Trim('0') == "");
        }

        private IB2Binding FindPartBinding(string code)
        {
            var bindings = PartBindings.ToList();
            return bindings.FirstOrDefault(b => CodeOf(b.B2Control) == code)
                   ?? bindings.FirstOrDefault(b => b.B2Control != null && b.B2Control.Id == code)
                   ?? bindings.FirstOrDefault(b => SamePart(CodeOf(b.B2Control), code));
        }

        private IB2Binding ActiveBinding
        {
            get
            {
                var doc = _view.ActiveDocument;
                return doc == null ? null : PartBindings.FirstOrDefault(b => b.UiControl == doc);
            }
        }

        public IB2Control ActivePart { get { return ActiveBinding?.B2Control; } }

        public IB2ReportPart GetActivePart()
        {
            return ActivePart as IB2ReportPart;
        }

        public string GetActivePartCode()
        {
            var active = ActivePart;
            return active == null ? null : CodeOf(active);
        }

        private bool Activate(IB2Binding binding)
        {
            var doc = binding?.UiControl as BaseDocument;
            if (doc == null || !doc.IsVisible) return false;
            return _view.Controller.Activate(doc);
        }

        public void ActivateTabForName(string code)
        {
            Activate(FindPartBinding(code));
        }

        public void ActivateTabForName(IB2Control control)
        {
            if (control == null) return;
            var binding = PartBindings.FirstOrDefault(b => b.B2Control == control);
            if (binding == null)
            {
                // a control inside a part: its part is the nearest parent with a tab
                for (var p = control.Parent; p != null && binding == null; p = p.Parent)
                    binding = PartBindings.FirstOrDefault(b => b.B2Control == p);
                if (binding == null) binding = FindPartBinding(control.ReportPartId);
            }
            Activate(binding);
        }

        /// <summary>Activates the part's tab if the part still has one (it may have been removed meanwhile).</summary>
        public void ActivateExistingReportPart(string code)
        {
            if (string.IsNullOrEmpty(code)) return;
            var binding = FindPartBinding(code);
            if (binding != null) Activate(binding);
        }

        public void ActivateExistingReportPart(IB2Control control)
        {
            if (control != null && PartBindings.Any(b => b.B2Control == control))
                ActivateTabForName(control);
        }

        public void ActivateFirstTab()
        {
            var doc = _view.Documents.FirstOrDefault(d => d.IsVisible);
            if (doc != null) _view.Controller.Activate(doc);
        }

        /// <summary>Sets every tab's caption from its part's caption (captions change with dynamic sheets and calculated titles).</summary>
        public void UpdateListName()
        {
            foreach (var b in PartBindings)
            {
                var doc = (BaseDocument)b.UiControl;
                if (b.B2Control != null && !string.IsNullOrEmpty(b.B2Control.Caption) && doc.Caption != b.B2Control.Caption)
                    doc.Caption = b.B2Control.Caption;
            }
        }

        /// <summary>The caption of a dynamic sheet: the caption formula evaluated for the given sheet number.</summary>
        public string GetCaption(string keyCaption, int sheetNumber)
        {
            if (string.IsNullOrWhiteSpace(keyCaption)) return keyCaption;
            var formula = keyCaption.Replace("nn", sheetNumber.ToString().PadLeft(2, '0'));
            var bc = B2Calculate.GetNewItem(ReportId);
            return bc == null ? formula : bc.GetCaption(formula);
        }

        /// <summary>Turn value of the part with the template's part number, int.MinValue when it has none.</summary>
        public int IsPartTurned(string keyTemplate)
        {
            if (string.IsNullOrEmpty(keyTemplate) || _report.Parts == null) return int.MinValue;
            var part = _report.Parts.FirstOrDefault(p => p.IsVisible && SamePart(p.KeyTemplate, keyTemplate));
            return part == null ? int.MinValue : part.Turn;
        }

        private void SetPartVisible(string keyTemplate, bool visible)
        {
            foreach (var part in _report.AllParts.Where(p => SamePart(p.KeyTemplate, keyTemplate)))
                part.IsVisible = visible;
            foreach (var b in PartBindings.Where(b => SamePart(CodeOf(b.B2Control), keyTemplate)))
            {
                var doc = (BaseDocument)b.UiControl;
                if (doc.IsVisible == visible) continue;
                var wasActive = doc.IsActive;
                doc.IsVisible = visible;
                if (!visible && wasActive) ActivateFirstTab();
            }
        }

        public void MakeVisiblePart(string keyTemplate) { SetPartVisible(keyTemplate, true); }
        public void MakeInvisiblePart(string keyTemplate) { SetPartVisible(keyTemplate, false); }

        public void SetTabMultiLine(bool multiLine)
        {
            _report.TabMultiLine = multiLine;
            _view.DocumentGroupProperties.MultiLine = multiLine;
        }

        /// <summary>Shows the results of recalculated formulas: the changed cells' dependants and the parts' visibility.</summary>
        public void RefreshList(List<B2Formula> formulas)
        {
            if (formulas == null || formulas.Count == 0) return;
            var bk = B2KeyBindingContainer.GetContainer(ReportId);
            var active = GetActivePartCode() ?? formulas[0].KeyTemplate;
            bk.IncrementalRefreshModel(formulas, active, active);
            UpdateListName();
        }

        /// <summary>Reloads the tabs of the given part (all tabs when no template is given) from the model.</summary>
        public void RefreshAll(string template = null, bool enabled = false, bool doSort = false, bool refreshCrsBigData = true)
        {
            foreach (var b in PartBindings)
            {
                if (template != null && !SamePart(CodeOf(b.B2Control), template)) continue;
                if (b is B2ReportPartGroupBinding) ((B2ReportPartGroupBinding)b).RefreshReportPart(doSort);
                else if (b is B2ReportPartBinding) ((B2ReportPartBinding)b).RefreshReportPart();
                else if (b is B2ReportBigPartBinding) ((B2ReportBigPartBinding)b).RefreshReportPart();
                else if (b is B2ReportPfrPartBinding) ((B2ReportPfrPartBinding)b).RefreshReportPart();
                else if (refreshCrsBigData && b is B2CrsPartBinding) ((B2CrsPartBinding)b).SetCaption();
                if (enabled) B2BindingContainer.EnableDisableEdit(ReportId, !_report.IsReadOnly);
            }
            UpdateListName();
        }

        /// <summary>Normalizes the dynamic grids of every part (drops surplus empty rows); isFull also rebuilds group parts.</summary>
        public void Normalized(bool isFull = false)
        {
            foreach (var b in PartBindings)
            {
                if (b is B2ReportPartGroupBinding) ((B2ReportPartGroupBinding)b).Normalized(isFull);
                else if (b is B2ReportPartBinding) ((B2ReportPartBinding)b).Normalized();
                else if (b is B2ReportPfrPartBinding) ((B2ReportPfrPartBinding)b).Normalized();
            }
        }

        public B2BigGridBinding GetGrid(string reportPartId)
        {
            return B2BindingContainer.Instance.GetBindingForBigGrid(ReportId, reportPartId);
        }

        /// <summary>
        /// Rebuilds the parts that depend on the data turn mode: their tabs and bindings go, and the parts of the
        /// report's current turn mode are built again in their place.
        /// </summary>
        public void RebuildTurnableParts(B2StandardReport report, bool activate = true, bool isNeedRebuild = true)
        {
            if (!isNeedRebuild || !_report.IsTurnable) return;
            var active = GetActivePartCode();
            foreach (var part in _report.Parts.Where(p => p.Turn != int.MinValue).ToList())
            {
                var doc = PartBindings.Where(b => b.B2Control == part).Select(b => (BaseDocument)b.UiControl).FirstOrDefault();
                B2BindingContainer.Instance.RemoveReportPartBinding(ReportId, part.Id);
                if (doc != null) _view.Controller.Close(doc);
                _report.AllParts.Remove(part);
                _report.Parts.Remove(part);
            }
            var fresh = report.GetReport();
            foreach (var part in fresh.Parts.Where(p => p.Turn != int.MinValue))
            {
                part.Parent = _report;
                _report.Parts.Add(part);
                _report.AllParts.Add(part);
                new B2ReportPartController().Execute(part, _view);
            }
            if (activate && active != null) ActivateExistingReportPart(active);
        }

        public void RegisterCommands()
        {
            foreach (var b in PartBindings.OfType<IB2ReportPartBinding>())
                b.RegisterCommands();
        }

        /// <summary>Switching tabs registers the active part's commands, so the document commands act on the visible part.</summary>
        public void SubscribeToEvents()
        {
            _view.DocumentActivated += OnDocumentActivated;
        }

        public void UnsubscribeFromEvents()
        {
            _view.DocumentActivated -= OnDocumentActivated;
        }

        private void OnDocumentActivated(object sender, DocumentEventArgs e)
        {
            var binding = PartBindings.FirstOrDefault(b => b.UiControl == e.Document) as IB2ReportPartBinding;
            if (binding == null) return;
            binding.RegisterCommands();
            binding.RaiseCanExecuteCommands();
        }

        public void Dispose()
        {
            UnsubscribeFromEvents();
        }
    }
}
