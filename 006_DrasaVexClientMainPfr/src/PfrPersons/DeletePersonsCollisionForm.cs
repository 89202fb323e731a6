/*
 * Shows a modal dialog that explains why some of the employee records chosen for deletion cannot
 * be removed, and lets the user choose how to go on. Execute creates the form, runs IntExecute and
 * disposes the form afterwards. IntExecute fills the info label and the list of referenced
 * employees, sets which buttons are available, then blocks in ShowDialog. The two button handlers
 * store the choice in fResult, and IntExecute returns it once the dialog closes. Leaving through
 * the cancel button leaves fResult at None.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;

#endregion

namespace DrasaVex.Client.Main.Pfr.PfrPersons
{
    internal partial class DeletePersonsCollisionForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The three ID collections play different parts. aUsedPersonIDs selects which entries of
        /// aAllItems are listed. aFreePersonIDs only decides which buttons are enabled.
        /// aDeletingPersonIDs is used only for its count.
        /// </summary>
        public static EnDelPersCollRes Execute(List<PfrPersonDictItem> aAllItems, List<Guid> aDeletingPersonIDs, HashSet<Guid> aUsedPersonIDs, List<Guid> aFreePersonIDs, bool aAllowUnlinking)
        {
            return OiDialogs.ExecuteDialogSafe<EnDelPersCollRes>
            (
                delegate()
                {
                    using (DeletePersonsCollisionForm lForm = new DeletePersonsCollisionForm())
                    {
                        return lForm.IntExecute(aAllItems, aDeletingPersonIDs, aUsedPersonIDs, aFreePersonIDs, aAllowUnlinking);
                    }
                }
            );
        }
        
        private EnDelPersCollRes IntExecute(List<PfrPersonDictItem> aAllItems, List<Guid> aDeletingPersonIDs, HashSet<Guid> aUsedPersonIDs, List<Guid> aFreePersonIDs, bool aAllowUnlinking)
        {
            RestorePersistent();
            DistributeValues();

            String lInfoText;
            String lPersonsText;

            // The count is passed with three noun forms for Lingua.ToStringWithUnit to attach to
            // the number.
            lInfoText = "Удаляются " + Lingua.ToStringWithUnit(aDeletingPersonIDs.Count, "запись", "записи", "записей") + " о сотрудниках. ";
            // With no free records, the text says every record is referenced. Otherwise it gives
            // the count of referenced records from aUsedPersonIDs.Count, so 5 records being
            // deleted with 2 referenced yields a five-record sentence followed by a two-record
            // one.
            if (aFreePersonIDs.IsNullOrEmpty())
            {
                lInfoText += "На все удаляемые записи имеются ссылки из сведений существующих документов, " +
                             "и их нельзя удалять. ";
            }
            else
            {
                lInfoText += "На " + Lingua.ToStringWithUnit(aUsedPersonIDs.Count, "запись", "записи", "записей") +
                             " имеются ссылки из сведений существующих документов, и их нельзя удалять. ";
            }
            lInfoText += "Список сотрудников, на которых ссылаются существующие документы, приведён ниже.";

            theInfo.Text = lInfoText;

            lPersonsText = CollectUsedPersonsList(aAllItems, aUsedPersonIDs);

            thePersonsText.Text = lPersonsText;

            // When unlinking is allowed, the extra button is shown, and the delete-unused button
            // works only if some record is free; the cancel text stays as set in the designer.
            // Otherwise, with nothing free, the cancel button is the only way out and is
            // relabelled to read as closing.
            if (aAllowUnlinking)
            {
                theDeleteAll.Visible = true;
                theDeleteNonUsed.Enabled = aFreePersonIDs.NotNullOrEmpty();
            }
            else
            {
                theDeleteAll.Visible = false;
                if (aFreePersonIDs.IsNullOrEmpty())
                {
                    theDeleteNonUsed.Enabled = false;
                    theCancel.Text = "Закрыть";
                }
                else
                {
                    theDeleteNonUsed.Enabled = true;
                    theCancel.Text = "Отменить";
                }
            }
           
            RefreshControls();

            // Reset before showing, because the cancel button sets no result, so closing through
            // it returns None.
            fResult = EnDelPersCollRes.None;

            ShowDialog();

            return fResult;
        }

        /// <summary>
        /// Builds one text line for each entry of aAllItems whose non-empty ID is in the used set,
        /// in aAllItems order. INN, SNILS, passport and birth date are appended after the name only
        /// when present, so a person with only an INN yields "name, ИНН value". An entry repeated
        /// in aAllItems is listed once per occurrence.
        /// </summary>
        private String CollectUsedPersonsList(List<PfrPersonDictItem> aAllItems, HashSet<Guid> aUsedPersonIDs)
        {
            StringBuilder lResult = new StringBuilder();

            foreach (PfrPersonDictItem lPerson in aAllItems)
            {
                if (lPerson.ID.NotEmpty() && aUsedPersonIDs.Contains(lPerson.ID))
                {
                    lResult.Append(Stuff.Fio(lPerson.Surname, lPerson.Name, lPerson.Patronymic));
                    if (lPerson.Inn.NotNullOrEmpty())
                    {
                        lResult.Append(", ИНН " + lPerson.Inn);
                    }
                    if (lPerson.Snils.NotNullOrEmpty())
                    {
                        lResult.Append(", СНИЛС " + lPerson.Snils);
                    }
                    if (lPerson.VPassport.NotNullOrEmpty())
                    {
                        lResult.Append(", пасп " + lPerson.VPassport);
                    }
                    if (lPerson.BirthDate.NotNullOrEmpty())
                    {
                        lResult.Append(", д/р " + lPerson.BirthDate.ToRussString());
                    }
                    lResult.AppendLine();
                }
            }

            return lResult.ToString();
        }

        
        #region Constructor and UI Declarations

        private const String cFormName = "DeletePersonsCollisionForm";

        /// <summary>
        /// Wraps IntRefreshControls so that refreshes can be held back while values are being
        /// loaded.
        /// </summary>
        readonly SuspendableAction fRefreshing;

        /// <summary>
        /// Choice returned by IntExecute; only the two click handlers set it to something other
        /// than None.
        /// </summary>
        private EnDelPersCollRes fResult;


        private DeletePersonsCollisionForm()
        {
            // Suspended around InitializeComponent so that refresh calls raised while the designer
            // code builds the controls do not run IntRefreshControls.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        #endregion

        #region Persistence

        private void StorePersistent()
        {
            using (SettingsStorage lSettings = SettingsStorage.DialogSettings(cFormName))
            {
            }
        }

        private void RestorePersistent()
        {
            SuspendableAction lSuspensor;

            lSuspensor = fRefreshing;
            lSuspensor.Suspend();

            using (SettingsStorage lSettings = SettingsStorage.DialogSettings(cFormName))
            {
            }

            fRefreshing.Unsuspend();
        }
        #endregion

        #region Getters and Setters

        private void DistributeValues()
        {
            SuspendableAction lSuspensor;
            lSuspensor = fRefreshing;
            lSuspensor.Suspend();

            fRefreshing.Unsuspend();
        }

        private void AssembleValues()
        {
        }

        #endregion

        #region Validate an Refresh Controls

        private void RefreshControls()
        {
            fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
        }

        private bool ValidateForm()
        {
            return true;
        }

        #endregion


        #region UI event handlers

        /// <summary>
        /// Closes with OK and DeleteNonUsed. IntExecute disables this button when no record is
        /// free.
        /// </summary>
        private void theDeleteNonUsed_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            fResult = EnDelPersCollRes.DeleteNonUsed;
            Close();
        }

        /// <summary>
        /// Closes with OK and records UnlinkAndDeleteAll. This button is visible only when
        /// unlinking is allowed.
        /// </summary>
        private void theDeleteAll_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            fResult = EnDelPersCollRes.UnlinkAndDeleteAll;
            Close();
        }


        #endregion


    }
}
