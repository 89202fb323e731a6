/*
 * Shows a modal dialog with a list of linking problems found in loaded person data and asks how to
 * proceed: skip the unlinked records, load them unlinked, or load everything unlinked. Execute
 * creates and disposes the form. IntExecute fills in the captions and text, restores the last
 * choice saved for the current linking mode, checks the matching radio button and shows the
 * dialog. On OK the checked radio is read back, saved and returned; Cancel returns false and
 * leaves the saved setting unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;


namespace DrasaVex.Client.Main.Pfr.Import.Common
{
    public partial class PfrBadLinkingForm : XtraForm
    {
		const string cFormName = "PfrBadLinkingForm";

		readonly SuspendableAction fRefreshing;
		bool fRequireLinking;
		private ImUsePersonDict fUseLinking;
		private List<ImPfrPerson> fBadPersons;
		private string fText;


		internal static bool Execute(bool aRequireLinking, List<ImPfrPerson> aBadPersons,
			string aText, out ImUsePersonDict rUseLinking)
		{
			ImUsePersonDict lUseLinking = ImUsePersonDict.None;
			// An out parameter cannot be used inside a lambda, so the result goes through the
			// local lUseLinking and is copied out afterwards.
			bool lRes = OiDialogs.ExecuteDialogSafe<bool>(() => {
				using (PfrBadLinkingForm lForm = new PfrBadLinkingForm()) {
					return lForm.IntExecute(aRequireLinking, aBadPersons, aText, 
						out lUseLinking);
				}
			});
			rUseLinking = lUseLinking;
			return lRes;
		}


		private bool IntExecute(bool aRequireLinking, List<ImPfrPerson> aBadPersons,
			string aText, out ImUsePersonDict rUseLinking)
		{
			rUseLinking = ImUsePersonDict.None;

			fRequireLinking = aRequireLinking;
			fBadPersons = aBadPersons;
			fText = aText;
			// When linking is required, the not-recommended warning is appended to each caption;
			// otherwise the plain captions are used.
			theDontLinkProblems.Text = "Загружать проблемные сведения без связывания со справочником сотрудников" +
				(fRequireLinking ? " (НЕ РЕКОМЕНДУЕТСЯ для данной отчетной формы)" : "");
			theLDontLinkProblems.Text = "Загрузить проблемные сведения как есть, без связывания со справочником сотрудников организации." +
				(fRequireLinking ? " Внимание: в данной отчетной форме часть расчетов и проверок перестанут работать." : "");
			theDontLinkAll.Text = "Загрузить ВСЕ сведения без связывания со справочником сотрудников" +
				(fRequireLinking ? " (НЕ РЕКОМЕНДУЕТСЯ для данной отчетной формы)" : "");
			theLDontLinkAll.Text = "Загрузить все сведения без связывания со справочником сотрудников организации." +
				(fRequireLinking ? " Внимание: в данной отчетной форме часть расчетов и проверок перестанут работать." : "");
			theText.Text = fText;
			// The order matters: the saved choice must be loaded into fUseLinking before
			// DistributeValues checks the matching radio button.
			RestorePersistent();
			DistributeValues();
			RefreshControls();

			DialogResult lRes = ShowDialog();
			if (lRes == DialogResult.OK) {
				AssembleValues();
				StorePersistent();
				rUseLinking = fUseLinking;
				// Pressing OK with no radio checked yields None, which is reported as false, the
				// same as Cancel.
				return fUseLinking != ImUsePersonDict.None;
			}
			else {
				return false;
			}
		}


		#region Constructors and destructors
		PfrBadLinkingForm()
		{
			fRefreshing = new SuspendableAction(IntRefreshControls);
			// Refreshing stays suspended while InitializeComponent builds the controls.
			fRefreshing.Suspend();

			InitializeComponent();

			fRefreshing.Unsuspend();
		}
		#endregion
		#region Saving and restoring settings
		private void StorePersistent()
		{
			// Each mode has its own key, so a true fRequireLinking writes UsePersonsDict_RL, and a
			// choice made in one mode is not reused in the other.
			string lSuf = fRequireLinking ? "_RL" : "_NRL";
			using (SettingsStorage lSettingsStorage = SettingsStorage.DialogSettings(cFormName)) {
				lSettingsStorage.SetEnum<ImUsePersonDict>("UsePersonsDict" + lSuf, fUseLinking);
			}
		}


		private void RestorePersistent()
		{
			string lSuf = fRequireLinking ? "_RL" : "_NRL";
            fRefreshing.Suspend();
            using (DrasaVex.CoreLib.SettingsStorage lSettingsStorage = SettingsStorage.DialogSettings(cFormName))
            {
			    // DontLoadNonLinked is the default when nothing has been stored yet.
			    fUseLinking = lSettingsStorage.GetEnum<ImUsePersonDict>("UsePersonsDict" + lSuf, 
				    ImUsePersonDict.DontLoadNonLinked);
            }
			fRefreshing.Unsuspend();
		}
		#endregion
		#region Extracting and distributing controls values
		private ImUsePersonDict GetUsePersonsDict()
		{
			// The three radios share RadioGroupIndex 1, so at most one is checked; None is
			// returned when none is.
			if (theDontLoadProblems.Checked) {
				return ImUsePersonDict.DontLoadNonLinked;
			}
			else if (theDontLinkProblems.Checked) {
				return ImUsePersonDict.DontLinkNonLinked;
			}
			else if (theDontLinkAll.Checked) {
				return ImUsePersonDict.DontLinkAll;
			}
			else {
				return ImUsePersonDict.None;
			}
		}


		private void SetUsePersonsDict(ImUsePersonDict aValue)
		{
			theDontLoadProblems.Checked = aValue == ImUsePersonDict.DontLoadNonLinked;
			theDontLinkProblems.Checked = aValue == ImUsePersonDict.DontLinkNonLinked;
			theDontLinkAll.Checked = aValue == ImUsePersonDict.DontLinkAll;
		}


		private void DistributeValues()
		{
			fRefreshing.Suspend();
			SetUsePersonsDict(fUseLinking);
			fRefreshing.Unsuspend();
		}


		private void AssembleValues()
		{
			fUseLinking = GetUsePersonsDict();
		}
		#endregion
		#region Refreshing controls
		void RefreshControls()
		{
			fRefreshing.DoAction();
		}


        void IntRefreshControls()
        {
        }
		#endregion
		#region Form events handlers
		/// <summary>
		/// theOK has no DialogResult of its own, so the dialog closes with OK only here, after
		/// ValidateForm passes. As the AcceptButton, Enter also leads here.
		/// </summary>
		private void theOK_Click(object sender, EventArgs e)
		{
			if (ValidateForm()) {
				DialogResult = DialogResult.OK;
				Close();
			}
		}
		#endregion
        #region Some event handlers and some methods
        bool ValidateForm()
        {
            return true;
        }
        #endregion
    }
}
