// Stand-in for DevExpress WinForms (not served): error and validation providers over the WinForms ErrorProvider, written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
	/// <summary>
	/// Error and validation marks are shown through a WinForms ErrorProvider that never blinks.
	/// DXErrorProvider keeps its own map of error texts per control, filled by SetError or by
	/// UpdateBinding reading IDXDataErrorInfo from the data source's current object.
	/// DXValidationProvider runs each control's rule, records the failing controls, and sets or
	/// clears their marks.
	/// </summary>
	public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
	public enum ValidationMode { Default, Auto, Manual }

	public class ErrorInfo
	{
		public ErrorInfo() { }
		public ErrorInfo(string errorText, ErrorType errorType) { ErrorText = errorText; ErrorType = errorType; }
		public string ErrorText { get; set; } = "";
		public ErrorType ErrorType { get; set; }
	}

	/// <summary>Objects that report their errors per property (the business objects).</summary>
	public interface IDXDataErrorInfo
	{
		void GetPropertyError(string propertyName, ErrorInfo info);
		void GetError(ErrorInfo info);
	}

	/// <summary>Shows errors next to controls: set by SetError, or read from a bound IDXDataErrorInfo source for each bound editor.</summary>
	public class DXErrorProvider : Component, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { UpdateBinding(); }
		readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
		readonly Dictionary<Control, string> errors = new Dictionary<Control, string>();
		object dataSource;
		public DXErrorProvider() { }
		public DXErrorProvider(IContainer container) { container?.Add(this); }
		public DXErrorProvider(ContainerControl parent) { ContainerControl = parent; }

		public ContainerControl ContainerControl { get => provider.ContainerControl; set => provider.ContainerControl = value; }

		public object DataSource
		{
			get => dataSource;
			set
			{
				if (dataSource is BindingSource old) old.ListChanged -= OnListChanged;
				dataSource = value;
				if (value is BindingSource bs) bs.ListChanged += OnListChanged;
				UpdateBinding();
			}
		}

		void OnListChanged(object s, ListChangedEventArgs e) { UpdateBinding(); }

		/// <summary>Reads each bound control's property error from the current object of DataSource.</summary>
		public void UpdateBinding()
		{
			if (ContainerControl == null || dataSource == null) return;
			object current = dataSource is BindingSource bs ? bs.Current : dataSource;
			if (!(current is IDXDataErrorInfo info)) return;
			foreach (var c in All(ContainerControl))
				foreach (Binding b in c.DataBindings)
					if (b.DataSource == dataSource || (dataSource is BindingSource s2 && b.DataSource == s2.DataSource))
					{
						var e = new ErrorInfo();
						info.GetPropertyError(b.BindingMemberInfo.BindingField, e);
						SetError(c, e.ErrorText, e.ErrorType);
					}
		}

		static IEnumerable<Control> All(Control root)
		{
			foreach (Control c in root.Controls) { yield return c; foreach (var d in All(c)) yield return d; }
		}

		public void SetError(Control control, string text) => SetError(control, text, ErrorType.Default);
		/// <summary>
		/// The type argument is ignored, so every error shows the same ErrorProvider icon, where
		/// DevExpress picks the icon by ErrorType.
		/// </summary>
		public void SetError(Control control, string text, ErrorType type)
		{
			if (control == null) return;
			if (string.IsNullOrEmpty(text)) errors.Remove(control); else errors[control] = text;
			provider.SetError(control, text ?? "");
		}

		public string GetError(Control control) => errors.TryGetValue(control, out var t) ? t : "";
		public bool HasErrors => errors.Count > 0;
		public IList<Control> GetControlsWithError() => new List<Control>(errors.Keys);
		/// <summary>
		/// The type is ignored and all controls with errors come back, while DevExpress returns
		/// only those with that ErrorType.
		/// </summary>
		public IList<Control> GetControlsWithError(ErrorType type) => GetControlsWithError();
		public void ClearErrors() { foreach (var c in new List<Control>(errors.Keys)) provider.SetError(c, ""); errors.Clear(); }
		public void RefreshControls() { UpdateBinding(); }
		protected override void Dispose(bool disposing) { if (disposing) provider.Dispose(); base.Dispose(disposing); }
	}

	public abstract class ValidationRuleBase
	{
		public string ErrorText { get; set; } = "";
		public ErrorType ErrorType { get; set; } = ErrorType.Default;
		public abstract bool Validate(Control control, object value);
	}

	public class ValidationRule : ValidationRuleBase
	{
		public override bool Validate(Control control, object value) => true;
	}

	public class ValidationFailedEventArgs : EventArgs
	{
		public ValidationFailedEventArgs(Control control, string errorText, ErrorType errorType) { InvalidControl = control; ErrorText = errorText; ErrorType = errorType; }
		public Control InvalidControl { get; }
		public string ErrorText { get; set; }
		public ErrorType ErrorType { get; set; }
	}
	public delegate void ValidationFailedEventHandler(object sender, ValidationFailedEventArgs e);

	public class ValidationSucceededEventArgs : EventArgs
	{
		public ValidationSucceededEventArgs(Control control) { ValidControl = control; }
		public Control ValidControl { get; }
	}
	public delegate void ValidationSucceededEventHandler(object sender, ValidationSucceededEventArgs e);

	/// <summary>Checks controls against the rules set for them and marks the invalid ones.</summary>
	public class DXValidationProvider : Component, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
		readonly Dictionary<Control, ValidationRuleBase> rules = new Dictionary<Control, ValidationRuleBase>();
		readonly List<Control> invalid = new List<Control>();
		public DXValidationProvider() { }
		public DXValidationProvider(IContainer container) { container?.Add(this); }
		public ValidationMode ValidationMode { get; set; }
		public event ValidationFailedEventHandler ValidationFailed;
		public event ValidationSucceededEventHandler ValidationSucceeded;

		public void SetValidationRule(Control control, ValidationRuleBase rule)
		{
			if (rule == null) rules.Remove(control); else rules[control] = rule;
			if (rule != null && ValidationMode == ValidationMode.Auto) { control.Validating -= OnControlValidating; control.Validating += OnControlValidating; }
		}

		void OnControlValidating(object s, CancelEventArgs e) { Validate((Control)s); }
		public ValidationRuleBase GetValidationRule(Control control) => rules.TryGetValue(control, out var r) ? r : null;

		public bool Validate()
		{
			bool ok = true;
			foreach (var c in new List<Control>(rules.Keys)) ok &= Validate(c);
			return ok;
		}

		public bool Validate(Control control)
		{
			var rule = GetValidationRule(control);
			if (rule == null) return true;
			object value = control is BaseEdit be ? be.EditValue : control.Text;
			bool ok = rule.Validate(control, value);
			invalid.Remove(control);
			if (ok) { provider.SetError(control, ""); ValidationSucceeded?.Invoke(this, new ValidationSucceededEventArgs(control)); }
			else
			{
				invalid.Add(control);
				var e = new ValidationFailedEventArgs(control, rule.ErrorText, rule.ErrorType);
				ValidationFailed?.Invoke(this, e);
				provider.SetError(control, e.ErrorText ?? "");
			}
			return ok;
		}

		public IList<Control> GetInvalidControls() => new List<Control>(invalid);
		public void RemoveControlError(Control control) { invalid.Remove(control); provider.SetError(control, ""); }
		protected override void Dispose(bool disposing) { if (disposing) provider.Dispose(); base.Dispose(disposing); }
	}
}
