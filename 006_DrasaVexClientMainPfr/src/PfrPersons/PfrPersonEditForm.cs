/*
 * Shows a modal dialog to create, edit or view one employee record (PfrPersonEdit). The static
 * entry points load or create the record and pass it to IntExecute, which opens an edit session on
 * it, binds it to the embedded PfrPersonControl and shows the dialog. The OK button runs
 * ValidateForm, which checks the surname, compares the birth date with the document issue date,
 * checks the SNILS and INN formats, and asks the server whether another employee of the same
 * employer has the same SNILS or INN. In editable mode an OK result applies and saves the edits;
 * any other outcome cancels the edit session.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using DevExpress.XtraEditors;

using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.Util;
using DrasaVex.Client.UserInterface;

using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Client.Main.Pfr.PfrPersons {

	///<summary>Форма создания/редактирования записи "Сведения о сотруднике"</summary>
	public partial class  PfrPersonEditForm: XtraForm {
		
		#region Fields
		private const string cFormName = "PfrPersonEditForm";

		/// <summary>
		/// Counts nested LockRefresh calls. RefreshControls runs only when UnlockRefresh brings the
		/// count back to zero, and the constructor raises and lowers the count around
		/// InitializeComponent without refreshing.
		/// </summary>
		private int fRefreshLocksCount;

		/// <summary>
		/// Holds the bound record. After a successful save it is replaced by the object that Save
		/// returns, so Record then exposes that instance.
		/// </summary>
		private PfrPersonEdit fRecord;
		/// <summary>
		/// Decides what a duplicate SNILS or INN does: for new records it blocks saving, for
		/// existing records it only asks for confirmation.
		/// </summary>
		private bool fIsNew;
		private bool fIsReadOnly;
		#endregion

		#region Properties
		public PfrPersonEdit Record {
			get { return  fRecord; }
		}

		public bool IsReadOnly {
			get { return  fIsReadOnly; }
		}

		#endregion

		#region Private Properties
		#endregion

		#region Layout Properties
		#endregion

		#region Public methods
		/// <summary>
		/// Returns false without showing anything when GetRecord yields null. Otherwise it returns
		/// the result of IntExecute, which is true only after a save.
		/// </summary>
		public static bool ExecuteEdit( Guid aID, int aFirstPage = 0) {
			PfrPersonEdit vRecord = PfrPersonEdit.GetRecord(aID);
			if( vRecord == null)
				return  false;

			using( PfrPersonEditForm vDlg = new PfrPersonEditForm()) {
				return  vDlg.IntExecute( vRecord, aEditable: true, aIsNew: false, aFirstPage: aFirstPage);
			}
		}

        /// <summary>
        /// rRecord is filled from the dialog even on cancel. In that case it is the same instance
        /// after CancelEdit; after a save it is the object returned by Save.
        /// </summary>
        public static bool ExecuteEdit(Guid aID, out PfrPersonEdit rRecord) {
            rRecord = null;

            PfrPersonEdit TheRecord = PfrPersonEdit.GetRecord(aID);
            if (TheRecord == null)
                return false;

            using (PfrPersonEditForm TheDlg = new PfrPersonEditForm())
            {
                TheDlg.Text = "Сведения о сотруднике - " + Stuff.Fio(TheRecord.Surname, TheRecord.Name, TheRecord.Patronymic);

                bool done = TheDlg.IntExecute(TheRecord, aEditable: true, aIsNew: false, aFirstPage: 0);
                rRecord = TheDlg.Record;
                return done;
            }
        }

        /// <summary>
        /// Sets defaults on the new record before showing it: birth place not set, no resident
        /// status, Russian passport as the document type.
        /// </summary>
        public static bool ExecuteAddNew( Guid aTaxpayerID, out PfrPersonEdit rRecord) {
			rRecord = null;

			PfrPersonEdit vRecord = PfrPersonEdit.NewRecord(aTaxpayerID);
			if( vRecord == null)
				return  false;

            vRecord.BirthPlaceType = PfrBirthPlaceType.NotSet;
            vRecord.ResidentStatus = PfrResidentStatus.None;
            vRecord.Passport.CertificateType = PassportTypesDict.RussianPassportTypeId;

            using (PfrPersonEditForm vDlg = new PfrPersonEditForm())
            {
                vDlg.Text = "Сведения о сотруднике - новая запись";

                bool done = vDlg.IntExecute(vRecord, aEditable: true, aIsNew: true, aFirstPage: 0);
                rRecord = vDlg.Record;
                return done;
            }
		}

		/// <summary>
		/// The dialog opens read-only with OK hidden, so its result is always the cancel path and
		/// is ignored here.
		/// </summary>
		public static void ExecuteView( Guid aID, int aFirstPage = 0)           {
			PfrPersonEdit vRecord = PfrPersonEdit.GetRecord(aID);
			if( vRecord == null)
				return;

			using( PfrPersonEditForm vDlg = new PfrPersonEditForm()) {
				vDlg.IntExecute( vRecord, aEditable: false, aIsNew: false, aFirstPage: aFirstPage);
			}
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// BeginEdit is called before the record is handed to the control, so CancelEdit can undo
		/// whatever the control changes. On the read-only path theCancel returns
		/// DialogResult.Cancel, which leads to FinishBinding(false) and CancelEdit, and the method
		/// returns false.
		/// </summary>
		private bool IntExecute( PfrPersonEdit aRecord, bool aEditable, bool aIsNew, int aFirstPage) {
			RestorePersistent();

			fRecord      = aRecord;
			fIsReadOnly  =  ! aEditable;
			fIsNew       = aIsNew;

			theRecord.SetSelectedPage(aFirstPage);

			if( aEditable) {
				theOK.Visible    = true;
				theCancel.Text = "Отменить";
			} else {
				theOK.Visible    = false;
				theCancel.Text = "Закрыть";
			}

			fRecord.BeginEdit();

			fRecord.EnsureChildsCreated();

			theRecord.IsReadOnly = fIsReadOnly;
			theRecord.Record = fRecord;

			//ОТКРЫТИЕ ДИАЛОГА
			DialogResult vRez = ShowDialog();

			// An OK result in read-only mode also falls through to the cancel branch below.
			if(vRez == DialogResult.OK) {
				if( aEditable) {
					theRecord.FinishBinding(true);
					
					fRecord.ApplyEdit();

					fRecord = fRecord.Save();

					StorePersistent();

					return  true;
				}
			}
			theRecord.FinishBinding(false);
			fRecord.CancelEdit();
			return  false;
		}


		private void PfrPersonEditForm_Load( object sender, EventArgs e) {
		}

		/// <summary>
		/// The constructor is private, so the form is created only through the static Execute
		/// methods.
		/// </summary>
		private PfrPersonEditForm() {
			fRefreshLocksCount++;
			InitializeComponent();
			fRefreshLocksCount--;
		}

		#endregion

		#region Persistent
		/// <summary>
		/// Opens and then disposes the dialog settings storage keyed by cFormName.
		/// </summary>
		private void StorePersistent() {
			using( SettingsStorage vStg = SettingsStorage.DialogSettings(cFormName)) {
			}
		}

		/// <summary>
		/// The settings read is wrapped in a refresh lock, so RefreshControls runs once after
		/// unlocking.
		/// </summary>
		private void RestorePersistent() {
			LockRefresh();

			using( SettingsStorage vStg = SettingsStorage.DialogSettings(cFormName)) {
			}

			UnlockRefresh();
		}
		#endregion

		#region Refresh
		private void RefreshControls() {
			IsRefreshLocked();           // for code analisis only
		}

		private void LockRefresh() {
			fRefreshLocksCount++;
		}

		/// <summary>
		/// For example, two LockRefresh calls leave the count at 2; the first unlock lowers it to 1
		/// with no refresh, and the second lowers it to 0 and refreshes.
		/// </summary>
		private void UnlockRefresh() {
			fRefreshLocksCount--;
			if( fRefreshLocksCount == 0) {
				RefreshControls();
			}
		}

		private bool IsRefreshLocked() {
			return  fRefreshLocksCount > 0;
		}
		#endregion
		
		#region Event Handlers
		/// <summary>
		/// theOK has no DialogResult in the designer, so the dialog closes with OK only from here.
		/// A failed validation leaves it open.
		/// </summary>
		private void theOK_Click( object sender, EventArgs e) {
			if (ValidateForm())
			{
				DialogResult  = DialogResult.OK;
				Close();
				return;
			}
		}

        /// <summary>
        /// Checks Record as the control has filled it so far and stops at the first failure, after
        /// showing a message.
        /// </summary>
        private bool ValidateForm()
        {
            string error;
            if (Stuff.IsNullOrWhiteSpace(Record.Surname))
            {
                OiDialogs.ErrorMsgBox("Необходимо заполнить поле \"Фамилия\".", this.Text);
                return false;
            }

            // This check runs only when a passport and both dates are present; equal dates pass.
            if (Record.Passport != null && !Stuff.IsNullOrEmpty(this.Record.BirthDate) && !Stuff.IsNullOrEmpty(this.Record.Passport.IssueDate)
                && this.Record.BirthDate.Value > this.Record.Passport.IssueDate.Value)
            {
                OiDialogs.ErrorMsgBox("Дата рождения не должна превышать дату выдачи документа, удостоверяющего личность.", this.Text);
                return false;
            }


            if (Stuff.NotNullOrEmpty(Record.Snils))
            {
                //Выполняю предварительную проверку СНИЛС.
                if (!B2Validators.ValidateSnils(Record.Snils, out error, aCanBeEmpty: false,
                    aValueName: null))
                {
                    OiDialogs.ErrorMsgBox(error, this.Text);
                    return false;
                }

                // The search is limited to the record's employer. Matches whose ID equals the
                // edited record's Id are dropped, so an existing record does not count as a
                // duplicate of itself.
                List<FoundPfrPerson> found = WcfPfrPersonQueries.FindPfrPersonsBySnils_Solo(Record.Employer_TaxpayerId, Record.Snils);
                var vFound = found.Where(x => x.ID != Record.Id).ToList();
                var cound = vFound.Count;

                if (cound > 0)
                {
                    error = "Сотрудник с указанным СНИЛС уже имеется в списке сотрудников.";

                    //Приравниваю блокирующее предупреждение, для случаев создания новых записей.
                    if (fIsNew)
                    {
                            OiDialogs.ErrorMsgBox(error, this.Text);
                            return false;
                    }

                    // For existing records the user may still save; answering No returns false and
                    // keeps the dialog open.
                    if (!OiDialogs.YesNoMsgBox(error + "\nСоздавать несколько записей с данными об одном и том же сотруднике не рекомендуется.\n\nПродолжать сохранение?  (НЕ рекомендуется)"))
                        return false;
                }
            }

            if (Stuff.NotNullOrEmpty(Record.Inn))
            {
                // The INN is checked as the INN of a private person; the duplicate search that
                // follows works like the SNILS one.
                if (!B2Validators.ValidateInn(Record.Inn, out error, aInnType: B2Validators.InnType.PrivatePerson))
                {
                    OiDialogs.ErrorMsgBox(error, this.Text);
                    return false;
                }

                List<FoundPfrPerson> found = WcfPfrPersonQueries.FindPfrPersonsByInn_Solo(Record.Employer_TaxpayerId, Record.Inn);
                var vFound = found.Where(x => x.ID != Record.Id).ToList();
                var cound = vFound.Count;

                if (cound > 0)
                {
                    error = "Сотрудник с указанным ИНН уже имеется в списке сотрудников.";

                    //Приравниваю блокирующее предупреждение, для случаев создания новых записей.
                    if (fIsNew)
                    {
                        OiDialogs.ErrorMsgBox(error, this.Text);
                        return false;
                    }

                    if (!OiDialogs.YesNoMsgBox(error + "\nСоздавать несколько записей с данными об одном и том же сотруднике не рекомендуется.\n\nПродолжать сохранение?  (НЕ рекомендуется)"))
                        return false;
                }
            }

            return true;
        }

		#endregion

		/// <summary>
		/// This button is hidden in the designer. It loads a record by a fixed ID straight into the
		/// control, with no BeginEdit and no change to fRecord.
		/// </summary>
		private void theTest_Click(object sender, EventArgs e) {
			PfrPersonEdit rec = PfrPersonEdit.GetRecord( new Guid("{A0930750-0BF2-4236-AB26-0850DB5AC78B}"));
			theRecord.Record = rec;
		}

		/// <summary>
		/// Toggles only the control's read-only state; fIsReadOnly and the OK button are left as
		/// they are.
		/// </summary>
		private void theTest2_Click(object sender, EventArgs e) {
			theRecord.IsReadOnly = ! theRecord.IsReadOnly;
		}
	} //end of class
} //end of namespace
