/*
 * Runs a modal dialog that edits a caller-supplied Record. ExecuteAddNew and ExecuteEdit each
 * create a form and call IntExecute, which fills the type lookup, binds the record to the editors
 * and shows the dialog. Edited values reach the record through data binding, not by copying. OK
 * closes the dialog only after ValidateForm accepts all four fields, so a true result means none
 * was left empty.
 */
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using System;
using System.Windows.Forms;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	internal partial class EditNotifForm : DevExpress.XtraEditors.XtraForm
	{
		#region constants

		const string cFormName = "EditNotifForm";

		#endregion


		#region fields

		readonly SuspendableAction fRefreshing;
		Record fRecord;
		bool fIsAddNew;

		#endregion


		#region EditRecord, NewRecord

		public static bool ExecuteAddNew(Record aRecord)
		{
			// The using block disposes the form once the dialog returns, so each call works on
			// fresh controls.
			using (var f = new EditNotifForm())
				return f.IntExecute(aRecord, aIsAddNew: true);
		}

		public static bool ExecuteEdit(Record aRecord)
		{
			using (var f = new EditNotifForm())
				return f.IntExecute(aRecord, aIsAddNew: false);
		}

		/// <summary>
		/// PopulateControls runs before the record is bound so the lookup already has its list and
		/// ID value member when DocType arrives.
		/// </summary>
		bool IntExecute(Record aRecord, bool aIsAddNew)
		{
			//  Подготавливаем внешний вид элементов управления.
			PopulateControls();

			//  Запоминаем параметры вызова.
			fIsAddNew = aIsAddNew;
			fRecord = aRecord;

			//  Загружаем данные в элементы, согласно структуре "Record".
			theRecordBS.DataSource = aRecord;
			RefreshControls();

			//  Возвращём результат.
			var aDialogResult = ShowDialog();
			if (aDialogResult == DialogResult.OK)
			{
				AssembleValues();
				return true;
			}
			return false;
		}
		#endregion


		#region Constructor

		EditNotifForm()
		{
			fRefreshing = new SuspendableAction(IntRefreshControls);
			fRefreshing.Suspend();

			InitializeComponent();

			fRefreshing.Unsuspend();
		}

		#endregion


		#region  PopulateControls, AssembleValues

		void PopulateControls()
		{
			// ValueMember ID links the chosen row to Record.DocType, while FullName is the text
			// shown.
			theDocType.Properties.DataSource = NdflDicts.GetNotifsDict();
			theDocType.Properties.ValueMember = "ID";
			theDocType.Properties.DisplayMember = "FullName";
		}

		void AssembleValues()
		{
		}
		#endregion


		#region *** RefreshControls

		void RefreshControls()
		{
			fRefreshing.DoAction();
		}

		void IntRefreshControls()
		{
		}
		#endregion


		#region Button events

		private void theOK_Click(object sender, EventArgs e)
		{
			if (ValidateForm())
			{
				// Only this path yields DialogResult.OK and so a true result; failed validation
				// keeps the dialog open.
				DialogResult = System.Windows.Forms.DialogResult.OK;
				Close();
			}
		}

		#endregion


		#region  Validation

		bool ValidateForm()
		{
			// Checks follow tab order and stop at the first empty field, showing one message
			// titled with the form caption; 0 is the fallback for an empty lookup.
			int id = theDocType.EditValue_Int32(0);
			if (id == 0)
			{
				OiDialogs.ErrorMsgBox("Необходимо указать тип документа.", this.Text);
				return false;
			}
			if (theNumber.Text.IsNullOrWhiteSpace())
			{
				OiDialogs.ErrorMsgBox("Необходимо указать номер документа.", this.Text);
				return false;
			}
			if (theIssueDate.EditValue_Date() == null)
			{
				OiDialogs.ErrorMsgBox("Необходимо указать дату документа.", this.Text);
				return false;
			}
			if (theImnsNum.Text.IsNullOrWhiteSpace())
			{
				OiDialogs.ErrorMsgBox("Необходимо указать номер ИФНС.", this.Text);
				return false;
			}
			return true;
		}

		#endregion
	}
}
