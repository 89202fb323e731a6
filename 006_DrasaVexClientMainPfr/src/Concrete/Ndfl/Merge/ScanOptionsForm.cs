/*
 * Shows a modal dialog that lets the user choose how to search for records to merge or delete, and
 * writes the choices into a caller-supplied ScanOptions. Execute creates the form, and IntExecute
 * runs a fixed sequence: load the saved settings into the options, copy the options onto the check
 * boxes, set which boxes are enabled, then show the dialog. Only on OK are the boxes read back
 * into the options and saved under cFormName, so the next dialog opens with them. Check-box
 * handlers share fRefreshing and wrap their cross-updates in its Suspend/Unsuspend calls. They
 * keep the INN and FIO search modes from both being checked.
 */
using System;
using System.Windows.Forms;

using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge
{
	/// <summary>
	/// Общая форма запроса параметров для справок 2-НДФЛ/6-НДФЛ
	/// </summary>
	internal partial class ScanOptionsForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Key under which StorePersistent and RestorePersistent read and write the dialog's
		/// settings.
		/// </summary>
		private const string cFormName = "NdflMergeScanOptionsForm";

		/// <summary>
		/// Риплюсовать, если производятся взаимосвязанные манипуляции с элементами управления, чтобы не уходить в циклическую обработку событий от элементов
		/// и не приводить всё это в жуткое состояние.
		/// </summary>
		private readonly SuspendableAction fRefreshing;

		/// <summary>
		/// Options object owned by the caller; the form reads it in DistributeValues and overwrites
		/// it in RestorePersistent and AssembleValues.
		/// </summary>
		private ScanOptions fOptions;

		/// <summary>
		/// Выполнить запрос
		/// </summary>
		/// <param name="aOptions">Справочник для запроса и результирующие параметры</param>
		/// <returns><see langword="true"/> - параметры запрошены, <see langword="false"/> - отказ от запроса</returns>
		public static bool Execute(ScanOptions aOptions)
		{
			using(var vForm = new ScanOptionsForm())
				return vForm.IntExecute(aOptions);
		}

		/// <summary>
		/// RestorePersistent must run before DistributeValues, because the saved values replace
		/// whatever the caller put into aOptions.
		/// </summary>
		private bool IntExecute(ScanOptions aOptions)
		{
			fOptions = aOptions;

			// действия по подготовке формы к парарметрированию
			RestorePersistent();
			DistributeValues();
			RefreshControls();

			// запрос параметров
			DialogResult vResult = ShowDialog();

			// выполнение по результатам запроса пераметров
			if(vResult == DialogResult.OK)
			{
				// On Cancel nothing is assembled or stored, but aOptions already holds the
				// restored saved values.
				AssembleValues();
				StorePersistent();
				return true;
			}
			else
				return false;
		}

		private ScanOptionsForm()
		{
			// The action given to SuspendableAction is IntRefreshControls, which RefreshControls
			// runs through DoAction.
			fRefreshing = new SuspendableAction(IntRefreshControls);

			fRefreshing.Suspend();
			InitializeComponent();
			fRefreshing.Unsuspend();
		}

		#region Работа с параметрами

		private void StorePersistent()
		{
			using(SettingsStorage vSettings = SettingsStorage.DialogSettings(cFormName))
			{
				vSettings.SetEnum("FindForMergingType", fOptions.FindForMergingType);
				vSettings.SetValue("UsePassportCriteria", fOptions.UsePassportCriteria);
				vSettings.SetValue("UseStrictFioCriteria", fOptions.UseStrictFioCriteria);
				vSettings.SetValue("IgnoreYo", fOptions.IgnoreYo);
				vSettings.SetValue("IgnoreSpacesInSerNum", fOptions.IgnoreSpacesInSerNum);
				vSettings.SetValue("IgnorePaspType", fOptions.IgnorePaspType);
				vSettings.SetValue("FindForDeletingClones", fOptions.FindForDeletingClones);
			}
		}

		private void RestorePersistent()
		{
			fRefreshing.Suspend();
			using(SettingsStorage vSettings = SettingsStorage.DialogSettings(cFormName))
			{
				// When nothing is saved yet, the defaults are INN search, passport and strict FIO
				// fallbacks on, Е/Ё treated as equal, and clone search on.
				fOptions.FindForMergingType = vSettings.GetEnum<EnMergeFind>("FindForMergingType", EnMergeFind.ByInn);
				fOptions.UsePassportCriteria = vSettings.GetBool("UsePassportCriteria", true);
				fOptions.UseStrictFioCriteria = vSettings.GetBool("UseStrictFioCriteria", true);
				fOptions.IgnoreYo = vSettings.GetBool("IgnoreYo", true);
				fOptions.IgnoreSpacesInSerNum = vSettings.GetBool("IgnoreSpacesInSerNum", false);
				fOptions.IgnorePaspType = vSettings.GetBool("IgnorePaspType", false);
				fOptions.FindForDeletingClones = vSettings.GetBool("FindForDeletingClones", true);
			}
			fRefreshing.Unsuspend();
		}

		private void DistributeValues()
		{
			fRefreshing.Suspend();

			theFindByInnForMerging.Checked = fOptions.FindForMergingType == EnMergeFind.ByInn;
			theUsePassportCriteria.Checked = fOptions.UsePassportCriteria;
			theUseStrictFioCriteria.Checked = fOptions.UseStrictFioCriteria;

			// If FindForMergingType is None, both this box and theFindByInnForMerging stay
			// unchecked.
			theFindByFioForMerging.Checked = fOptions.FindForMergingType == EnMergeFind.ByFio;
			theIgnoreYo.Checked = fOptions.IgnoreYo;
			theIgnoreSpacesInSerNum.Checked = fOptions.IgnoreSpacesInSerNum;
			theIgnorePaspType.Checked = fOptions.IgnorePaspType;

			theFindForClones.Checked = fOptions.FindForDeletingClones;
			fRefreshing.Unsuspend();
		}

		private void AssembleValues()
		{
			// INN is checked first, so it wins if both boxes were somehow checked; if neither is
			// checked, the type becomes None.
			if(theFindByInnForMerging.Checked)
				fOptions.FindForMergingType = EnMergeFind.ByInn;
			else if(theFindByFioForMerging.Checked)
				fOptions.FindForMergingType = EnMergeFind.ByFio;
			else
				fOptions.FindForMergingType = EnMergeFind.None;

			fOptions.UsePassportCriteria = theUsePassportCriteria.Checked;
			fOptions.UseStrictFioCriteria = theUseStrictFioCriteria.Checked;

			fOptions.IgnoreYo = theIgnoreYo.Checked;
			fOptions.IgnoreSpacesInSerNum = theIgnoreSpacesInSerNum.Checked;
			fOptions.IgnorePaspType = theIgnorePaspType.Checked;

			fOptions.FindForDeletingClones = theFindForClones.Checked;
		}

		#endregion

		private void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		private void IntRefreshControls()
		{
			// Example: INN checked and passport unchecked enables the passport box but disables
			// the strict FIO box, since that fallback depends on both.
			theUsePassportCriteria.Enabled = theFindByInnForMerging.Checked;
			theUseStrictFioCriteria.Enabled = theFindByInnForMerging.Checked && theUsePassportCriteria.Checked;
		}

		private void theOK_Click(object sender, EventArgs e)
		{
			// theOK has no DialogResult in the designer, so the dialog closes with OK only after
			// validation passes; theCancel closes with Cancel through its DialogResult.
			if(ValidateForm())
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		private bool ValidateForm()
		{
			// Passes if any one of the INN, FIO and clone searches is checked.
			if(!theFindByInnForMerging.Checked && !theFindByFioForMerging.Checked
				&& !theFindForClones.Checked)
			{
				OiDialogs.ErrorMsgBox("Укажите хотя бы одну задачу для поиска.", this.Text);
				return false;
			}

			return true;
		}

		private void theUsePassportCriteria_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theUseStrictFioCriteria_CheckedChanged(object sender, EventArgs e)
		{
			RefreshControls();
		}

		private void theFindInnForMerging_CheckedChanged(object sender, EventArgs e)
		{
			fRefreshing.Suspend();
			// Unchecking INN does not check FIO, so both modes can be off and AssembleValues then
			// stores None.
			if(theFindByInnForMerging.Checked)
			{
				theFindByFioForMerging.Checked = false;
			}
			RefreshControls();
			fRefreshing.Unsuspend();
		}

		private void theFindByFioForMerging_CheckedChanged(object sender, EventArgs e)
		{
			fRefreshing.Suspend();
			if(theFindByFioForMerging.Checked)
			{
				theFindByInnForMerging.Checked = false;
			}
			RefreshControls();
			fRefreshing.Unsuspend();
		}
	}
}
