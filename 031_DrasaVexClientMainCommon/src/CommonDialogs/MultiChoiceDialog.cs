/*
 * Shows a modal radio-button dialog built from a list of choice items and returns the integer
 * Value of the picked item, or the caller's cancel value. Execute creates and disposes the form,
 * and IntExecute does the work. IntExecute builds one radio button per item, may replace the
 * initial selection with one stored under a settings name, checks the matching button and then
 * shows the form. The result is written back into the caller's Options object as well as returned,
 * and it is stored only after OK. A nested lock counter holds back OK-button refreshes while
 * several selection steps run in a row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Common.CommonDialogs {
	public partial class MultiChoiceDialog:XtraForm {
		/// <summary>
		/// Used as the form's Name by the designer code.
		/// </summary>
		private const string cFormName="MultiChoiceDialog";

		/// <summary>
		/// Nesting depth of refresh locks; RefreshControls does nothing while it is above zero.
		/// </summary>
		private int fRefreshLocksCount;
		private Options fOptions;

		/// <summary>
		/// Returns CancelValue when there are no items, no enabled item, or the user cancels; the
		/// form is disposed before returning.
		/// </summary>
		public static int Execute(Options aOptions) {
			using (MultiChoiceDialog o=new MultiChoiceDialog()) {
				return o.IntExecute(aOptions);
			}
		}

		private int IntExecute(Options aOptions) {
			// With nothing to pick, the dialog is never shown.
			if(aOptions.Items==null||aOptions.Items.Count==0) {
				aOptions.SelectedValue=aOptions.CancelValue;
				return aOptions.SelectedValue;
			}
			// GetFirstEnabledIndex reads fOptions, so it must be assigned before the check below.
			fOptions=aOptions;

			if(GetFirstEnabledIndex()==-1) {
				aOptions.SelectedValue=aOptions.CancelValue;
				return aOptions.SelectedValue;
			}

			// Order matters: buttons must exist before the selection is restored and distributed,
			// and RefreshControls then sets the OK state once for the final selection.
			BuildLayout();
			RestorePersistent();
			DistributeValues();
			RefreshControls();

			DialogResult r=ShowDialog();
			if (r==DialogResult.OK) {
				// Only an OK close reads the checked button back and stores it; any other result
				// stores nothing and reports CancelValue.
				AssembleValues();
				StorePersistent();
			} else {
				fOptions.SelectedValue=fOptions.CancelValue;
			}
			return fOptions.SelectedValue;
		}

		private MultiChoiceDialog() {
			// The counter is raised around designer setup and lowered directly rather than through
			// UnlockRefresh, so no refresh runs here.
			fRefreshLocksCount++;
			InitializeComponent();
			fRefreshLocksCount--;
		}

		/// <summary> Store the value into the persistent storage </summary>
		private void StorePersistent() {
			// When Stuff.IsNullOrEmpty holds for PersistentName, nothing is stored or read.
			if(Stuff.IsNullOrEmpty(fOptions.PersistentName)) return;
			using(SettingsStorage settings=SettingsStorage.DialogSettings(fOptions.PersistentName)) {
				settings.SetValue("Value",fOptions.SelectedValue);
			}
		}

		/// <summary> Read stored values and replace the default ones </summary>
		private void RestorePersistent() {
			if(Stuff.IsNullOrEmpty(fOptions.PersistentName)) return;
			LockRefresh();
			using (SettingsStorage settings=SettingsStorage.DialogSettings(fOptions.PersistentName)) {
				// With no stored value, GetInt falls back to the current SelectedValue; a stored
				// value that matches no item or a disabled item is ignored.
				int val=settings.GetInt("Value",fOptions.SelectedValue);
				int index=GetIndexByValue(val);
				if(index!=-1&&fOptions.Items[index].Enabled) {
					fOptions.SelectedValue=val;
				}
			}
			UnlockRefresh();
		}

		/// <summary> Distribute values to the controls </summary>
		private void DistributeValues() {
			LockRefresh();
			// Example: values 10 (disabled), 20, 30 with SelectedValue 10 give index 0, which is
			// disabled, so the button for 20 is checked; a value matching no item gives -1,
			// leaving all buttons unchecked and OK disabled.
			int index=GetIndexByValue(fOptions.SelectedValue);
			if(index!=-1&&!fOptions.Items[index].Enabled) {
				index=GetFirstEnabledIndex();
			}
			SetSelectedIndex(index);
			UnlockRefresh();
		}

		/// <summary> Pack values from the controls </summary>
		private void AssembleValues() {
			fOptions.SelectedValue=GetSelectedValue();
		}

		private void RefreshControls() {
			if(IsRefreshLocked()) return;
			// OK is enabled only while some button is checked.
			theOK.Enabled=!(GetSelectedIndex()==-1);
		}

		private void LockRefresh() {
			fRefreshLocksCount++;
		}

		/// <summary>
		/// Only the outermost unlock, bringing the count to zero, triggers a refresh.
		/// </summary>
		private void UnlockRefresh() {
			fRefreshLocksCount--;
			if(fRefreshLocksCount==0) {
				RefreshControls();
			}
		}

		private bool IsRefreshLocked() {
			return fRefreshLocksCount>0;
		}

		/// <summary>
		/// Unlike theCancel, theOK carries no DialogResult of its own, so the result is set here
		/// after validation.
		/// </summary>
		private void theOK_Click(object sender,EventArgs e) {
			if(ValidateForm()) {
				DialogResult=DialogResult.OK;
				Close();
			}
		}

		private bool ValidateForm() {
			if(GetSelectedIndex()==-1) return false;
			return true;
		}

		/// <summary>
		/// One editor per item in Items order, so an index means the same item in both lists.
		/// </summary>
		private readonly List<CheckEdit> fButtons=new List<CheckEdit>();

		#region Layout

		private void BuildLayout() {
			Text=fOptions.FormCaption;
			theTitle.Text=fOptions.Title;
			theGroup.Text=fOptions.GroupCaption;
			
			CreateButtons();

			RecalculateSize();
		}

		private void CreateButtons() {
			int n=0;
			CheckEdit o=null;
			fButtons.Clear();
			foreach (ChoiceItem item in fOptions.Items) {
				n++;
				if(n==1) {
					// The first item reuses the designer's button; later ones copy its position,
					// stacked 34 pixels apart (the third at theOption1.Top+68), and span the group
					// width less 33.
					o=theOption1;
				} else {
					o=new CheckEdit();
					o.Anchor=AnchorStyles.Left|AnchorStyles.Right|AnchorStyles.Top;
					o.Name="theOption"+n;
					o.Properties.CheckStyle=CheckStyles.Radio;
					o.Location=new Point(theOption1.Left,theOption1.Top+34*(n-1));
					o.Size=new Size(theGroup.Width-33,theOption1.Height);
					theGroup.Controls.Add(o);
				}

				// A shared RadioGroupIndex joins all buttons into one radio group, so checking one
				// unchecks the rest.
				o.Properties.RadioGroupIndex=1;
				o.TabIndex=n-1;
				
				o.Properties.Caption=item.Title;

				o.CheckedChanged+=theButton_CheckedChanged;
				// Disabled items are still shown, just not selectable.
				o.Enabled=item.Enabled;

				fButtons.Add(o);
			}
		}

		private void RecalculateSize() {
			// Gap between the form's outer height and the bottom panel's lower edge, added back so
			// the new Height still fits the panel.
			int indent=Height-theBottomPanel.Bottom;

			Width=fOptions.FormWidth;

			// An empty title is hidden, and the group moves up to the top margin.
			if(Stuff.IsNullOrEmpty(theTitle.Text)) {
				theTitle.Visible=false;
				theGroup.Top=12;
			} else {
				theTitle.Visible=true;
				theGroup.Top=theTitle.Bottom+16;
			}

			// Sized to the last button; fButtons is not empty here because IntExecute returns
			// early when there are no items.
			theGroup.Height=fButtons[fButtons.Count-1].Bottom+22;

			Height=theGroup.Bottom+theBottomPanel.Height+4+indent;
		}

		#endregion

		private int GetSelectedIndex() {
			int index=-1;
			foreach(var o in fButtons) {
				index++;
				if(o.Checked) return index;
			}
			return -1;
		}

		/// <summary>
		/// Falls back to CancelValue when nothing is checked or the checked item is disabled.
		/// </summary>
		private int GetSelectedValue() {
			int index=GetSelectedIndex();
			if(index==-1) return fOptions.CancelValue;
			if(!fOptions.Items[index].Enabled) return fOptions.CancelValue;
			return fOptions.Items[index].Value;
		}

		private void UncheckAll() {
			foreach(var o in fButtons) {
				o.Checked=false;
			}
			RefreshControls();
		}

		private void SetSelectedIndex(int aIndex) {
			if(aIndex<0) {
				UncheckAll();
				return;
			}
			fButtons[aIndex].Checked=true;
		}

		private void SetSelectedValue(int aValue) {
			int index=GetIndexByValue(aValue);
			SetSelectedIndex(index);
		}

		private int GetIndexByValue(int aValue) {
			int index=-1;
			foreach(ChoiceItem item in fOptions.Items) {
				index++;
				if(item.Value==aValue) return index;
			}
			return -1;
		}

		private int GetFirstEnabledIndex() {
			int index=-1;
			foreach(ChoiceItem item in fOptions.Items) {
				index++;
				if(item.Enabled) return index;
			}
			return -1;
		}

		private void theButton_CheckedChanged(object sender,EventArgs e) {
			CheckEdit cb=sender as CheckEdit;
			// Only a newly checked button triggers a refresh; the matching uncheck of the previous
			// button is ignored.
			if(cb!=null&&cb.Checked) {
				RefreshControls();
			}
		}

		#region Nested types

		/// <summary>
		/// Caller-supplied settings; SelectedValue is both the initial choice and the result
		/// written back.
		/// </summary>
		public class Options {
			public int FormWidth=500;
			public string FormCaption="Вопрос";

			public string Title;
			public string GroupCaption;

			public List<ChoiceItem> Items;

			public int CancelValue=-1;

			public string PersistentName;

			public int SelectedValue=-1;
		}

		public class ChoiceItem {
			public int Value;
			public string Title;
			public bool Enabled=true;
		}

		#endregion
	}
}
