/*
 * Shows a modal dialog where the user chooses whether imported persons are linked to the employee
 * dictionary and, if the caller allows it, whether files are appended to the existing document.
 * Execute creates the form, and IntExecute runs the sequence: reset the caller's Data, restore
 * saved choices, copy them onto the radio and check edits, show the dialog and, on OK, read the
 * controls back into Data and save them. Enabling of the append check edit is recomputed through
 * one SuspendableAction, which the setup steps suspend while they change controls.
 */
using System;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Import.Common {
	internal partial class PfrImportOptionsForm : DevExpress.XtraEditors.XtraForm {
		#region ----------  IMPLEMENTATION PART  -----------

		private const string cFormName = "PfrImportOptionsForm";

		/// <summary>
		/// Wraps IntRefreshControls. Constructor, RestorePersistent and DistributeValues suspend it
		/// around bulk changes to the controls.
		/// </summary>
		private readonly SuspendableAction fRefreshing;
		private bool fRequireLinking;
		private bool fIsAppendingImportAllowed;
		/// <summary>
		/// Caller-owned object: read for the two flags, written with the user's choices.
		/// </summary>
		private Data fData;

		#endregion

		#region Синглетоны и изолированные методы

		#region --  Execute  --

		public static bool Execute(Data aData) {
			return UserInterface.OiDialogs.ExecuteDialogSafe(() => {
				using (PfrImportOptionsForm lDialog = new PfrImportOptionsForm()) {
					return lDialog.IntExecute(aData);
				}
			});
		}

		private bool IntExecute(Data aData) {
			this.fData = aData;
			// Defaults are set first, so a cancelled dialog still leaves LinkAll and no appending
			// in aData.
			aData.UsePersonsDict = ImUsePersonDict.LinkAll;
			aData.IsAppendingImport = false;
			this.fRequireLinking = aData.RequireLinking;
			this.fIsAppendingImportAllowed = aData.AllowAppendingImport;
			if (this.fRequireLinking) {
				this.theUPDDontLink.Text = "Не производить связывание загружаемых лиц со справочником сотрудников (НЕ РЕКОМЕНДУЕТСЯ, расчеты и проверки работать не будут)";
				this.theLUPDDontLink.Text = "Этот режим рекомендуется для отчетных форм, не предполагающих связи с отчетностью прошлых периодов, если связывание со справочником создает проблемы, либо если загружаемые файлы содержат отчетность не по сотрудникам налогоплательщика.\r\n\r\nВнимание! Этот режим НЕ РЕКОМЕНДУЕТСЯ для данной отчетной формы. Расчеты и проверки, связанные с документами прошлых периодов, РАБОТАТЬ НЕ БУДУТ!\r\n\r\nВозможное применение этого режима для данной отчетной формы: загружаемые файлы содержат много проблемных сведений, требующих дальнейшей ручной корректировки. В таком случае, документ удобнее ВРЕМЕННО загрузить как есть и откорректировать в редакторе, не засоряя при этом справочник загружаемыми данными, после чего выгрузить в файл и загрузить в нормальном режиме.";
				this.theLIsAppendingImport.Visible = false;
			} else {
				this.theUPDDontLink.Text = "Не производить связывание загружаемых лиц со справочником сотрудников";
				this.theLIsAppendingImport.Visible = true;
			}
			RestorePersistent();
			DistributeValues();
			RefreshControls();
			// theOK has no DialogResult of its own, so OK comes back only through theOK_Click.
			DialogResult lResult = base.ShowDialog();
			if (lResult == DialogResult.OK) {
				AssembleValues();
				StorePersistent();
				return true;
			}
			return false;
		}
		#endregion

		#endregion

		#region Конструкторы и доступ к форме

		private PfrImportOptionsForm() {
			this.fRefreshing = new SuspendableAction(IntRefreshControls);
			// InitializeComponent sets radio properties and attaches the CheckedChanged handlers,
			// which call RefreshControls, so the action stays suspended until the form is built.
			this.fRefreshing.Suspend();
			this.InitializeComponent();
			this.fRefreshing.Unsuspend();
		}
		#endregion

		#region --  HANDLE dialog's persistent state  --

		private void StorePersistent() {
			// The suffix keeps separate saved choices for forms that require linking and forms
			// that don't, e.g. key "UsePersonsDict_RL" versus "UsePersonsDict_NRL".
			string lsrf = this.fRequireLinking ? "_RL" : "_NRL";
			using (SettingsStorage lStorage = SettingsStorage.DialogSettings(cFormName)) {
				lStorage.SetEnum<ImUsePersonDict>("UsePersonsDict" + lsrf, this.fData.UsePersonsDict);
				if (this.fIsAppendingImportAllowed) {
					lStorage.SetValue("IsAppendingImport" + lsrf, this.fData.IsAppendingImport);
				}
			}
		}

		private void RestorePersistent() {
			string lsrf = this.fRequireLinking ? "_RL" : "_NRL";
			this.fRefreshing.Suspend();// Подавляем перерасчет во время инициализации
			using (SettingsStorage lStorage = SettingsStorage.DialogSettings(cFormName)) {
				// When linking is required, any saved choice is ignored and LinkAll is forced.
				if (this.fRequireLinking) {
					this.fData.UsePersonsDict = ImUsePersonDict.LinkAll;
				} else {
					this.fData.UsePersonsDict = lStorage.GetEnum<ImUsePersonDict>("UsePersonsDict" + lsrf, ImUsePersonDict.LinkAll);
				}
				// When appending isn't allowed, IsAppendingImport keeps the false set in
				// IntExecute.
				if (this.fIsAppendingImportAllowed) {
					this.fData.IsAppendingImport = lStorage.GetBool("IsAppendingImport" + lsrf, false);
				}
			}
			this.fRefreshing.Unsuspend();
		}
		#endregion

		#region -  доступ к контролам - получение и правка информации  -

		private ImUsePersonDict GetUsePersonsDict() {
			if (this.theUPDLink.Checked) {
				return ImUsePersonDict.LinkAll;
			}
			if (this.theUPDDontLink.Checked) {
				return ImUsePersonDict.DontLinkAll;
			}
			// Reached when neither radio is checked; falls back to linking.
			return ImUsePersonDict.LinkAll;
		}

		private void SetUsePersonsDict(ImUsePersonDict aValue) {
			this.theUPDLink.Checked = aValue == ImUsePersonDict.LinkAll;
			this.theUPDDontLink.Checked = aValue == ImUsePersonDict.DontLinkAll;
		}

		#endregion

		#region ------------ Portal holes -------------
		private void DistributeValues() {
			this.fRefreshing.Suspend();// Подавляем перерасчет во время инициализации
			SetUsePersonsDict(this.fData.UsePersonsDict);
			this.theIsAppendingImport.Checked = this.fData.IsAppendingImport;
			this.fRefreshing.Unsuspend();// Разрешаем перерасчет, снимаем подавление
		}

		private void AssembleValues() {
			this.fData.UsePersonsDict = GetUsePersonsDict();
			if (this.fIsAppendingImportAllowed) {
				// Appending is only kept in no-linking mode: with DontLinkAll and the box checked
				// the result is true, with LinkAll it is false even if the box stayed checked.
				this.fData.IsAppendingImport = this.fData.UsePersonsDict != ImUsePersonDict.LinkAll && this.theIsAppendingImport.Checked;
			}
		}

		private void RefreshControls() {
			this.fRefreshing.DoAction();
		}

		private void IntRefreshControls() {
			// Appending is editable only when the caller allows it and the no-linking radio is
			// selected.
			theIsAppendingImport.Enabled = fIsAppendingImportAllowed && theUPDDontLink.Checked;
		}

		#endregion

		private void theOK_Click(object sender, EventArgs e) {
			if (ValidateForm()) {
				DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private bool ValidateForm() {
			return true;
		}

		private void theUPDLink_CheckedChanged(object sender, EventArgs e) {
			RefreshControls();
		}

		private void theUPDDontLink_CheckedChanged(object sender, EventArgs e) {
			RefreshControls();
		}

		/// <summary>
		/// RequireLinking and AllowAppendingImport are inputs from the caller; UsePersonsDict and
		/// IsAppendingImport carry the result back.
		/// </summary>
		internal class Data {
			public bool RequireLinking;
			public bool AllowAppendingImport;
			public ImUsePersonDict UsePersonsDict;
			public bool IsAppendingImport;
		}
	}
}
