/*
 * Shows a modal dialog that asks what to do when incoming income records share the month and
 * income code, and possibly the deduction code, with existing ones, and writes the chosen pair of
 * actions back into the AddIncomesParams it was given. Execute creates and disposes the form, and
 * IntExecute runs the whole cycle. The choices are seeded from saved dialog settings, falling back
 * to the caller's values and then to the first allowed action. They are shown as two radio groups,
 * and on OK they are copied back and saved. Which radios are enabled follows from the
 * residentship/rate lookup, whether deduction codes collide, and the income radio currently
 * checked. A counter suppresses RefreshControls while several radios change in a row, then
 * refreshes once.
 */
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
    public class AddIncomesAmbiguityForm : DevExpress.XtraEditors.XtraForm
    {
        private const string cFormName = "NdflAddIncomesAmbiguityForm";

        /// <summary>
        /// Returns true only when the user pressed OK and validation passed; aParams.AmbigIncome
        /// and AmbigDeduct then hold the chosen actions. On cancel it returns false, but aParams
        /// still carries the values RestorePersistent wrote into it.
        /// </summary>
        internal static bool Execute(AddIncomesParams aParams, bool aHasIncomeCollision, bool aHasDeductCollision)
        {
            using (AddIncomesAmbiguityForm frm = new AddIncomesAmbiguityForm())
            {
                return frm.IntExecute(aParams, aHasIncomeCollision, aHasDeductCollision);
            }
        }

        /// <summary>
        /// The order is the fallback priority for GetFirstAllowedIncomeAction. Cancel is first and
        /// IsIncomeActionAllowed never rejects it, so that fallback always resolves to Cancel.
        /// </summary>
        static private readonly EnAddIncomeAbigutyActionForIncome[] cAllIncomeActions = new EnAddIncomeAbigutyActionForIncome[] {
            EnAddIncomeAbigutyActionForIncome.Cancel,
            EnAddIncomeAbigutyActionForIncome.ForceAppend,
            EnAddIncomeAbigutyActionForIncome.AddSum,
            EnAddIncomeAbigutyActionForIncome.ReplaceSum,
            EnAddIncomeAbigutyActionForIncome.DontChangeSum,
            EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList
        };

        /// <summary>
        /// The fallback priority for deductions and the set IsAnyDeductActionAllowed scans. With a
        /// deduction collision and no income filter, Cancel comes first; without a collision, the
        /// first allowed entry is ForceAppend.
        /// </summary>
        static private readonly EnAddIncomeAbigutyActionForDeduct[] cAllDeductActions = new EnAddIncomeAbigutyActionForDeduct[]
        {
            EnAddIncomeAbigutyActionForDeduct.Cancel,
            EnAddIncomeAbigutyActionForDeduct.ForceAppend,
            EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList,
            EnAddIncomeAbigutyActionForDeduct.AddSum,
            EnAddIncomeAbigutyActionForDeduct.ReplaceSum,
            EnAddIncomeAbigutyActionForDeduct.DontChangeSum,
            EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList
        };

        /// <summary>
        /// RestorePersistent must run before DistributeValues so the radios show the restored
        /// choice, and AssembleValues before StorePersistent so the saved values are the ones just
        /// picked.
        /// </summary>
        private bool IntExecute(AddIncomesParams aParams, bool aHasIncomeCollision, bool aHasDeductCollision)
        {
            fHasIncomeCollision = aHasIncomeCollision;
            fHasDeductCollision = aHasDeductCollision;

            fParams = aParams;
            // Governs only whether the income ForceAppend radio can be chosen; every other income
            // action ignores it.
            fIsIncomingCollisionsAllowed = NdflDicts.IsIncomingCollisionsAllowed(fParams.Residentship, fParams.Rate);
            fIsDeductsEmpty = fParams.Deducts.Count == 0; // ситуация, в которой особенно заметна разница между: оставить вычеты только у этих доходов и не изменять вычеты нигде

            // Overwrites fParams.AmbigIncome and AmbigDeduct before the dialog opens, so the
            // caller's params change even if the user then cancels.
            RestorePersistent();

            DistributeValues();
            RefreshControls();
            var exec = this.ShowDialog();
            if (exec == System.Windows.Forms.DialogResult.OK)
            {
                AssembleValues();
                StorePersistent();
                return true;
            }
            return false;
        }

        #region Свойства формы

        /// <summary>
        /// Nesting depth of refresh suppression; RefreshControls does nothing while it is above
        /// zero.
        /// </summary>
        private int fRefreshLocksCount = 0;
        private AddIncomesParams fParams;
        private bool fHasIncomeCollision;
        /// <summary>
        /// When true, every deduct action passes IsDeductActionAllowed unless the income filter
        /// rejects it, and the title and ForceAppend caption mention deduction codes.
        /// </summary>
        private bool fHasDeductCollision;
        private bool fIsIncomingCollisionsAllowed;
        /// <summary>
        /// Only changes the caption of the deduct ForceAppend radio, and only when no deduction
        /// codes collide.
        /// </summary>
        private bool fIsDeductsEmpty;

        #endregion

        #region Контролы формы

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraEditors.SimpleButton theOK;
        private DevExpress.XtraEditors.LabelControl theTitle;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.CheckEdit theIncForceAppend;
        private DevExpress.XtraEditors.CheckEdit theIncReplaceSum;
        private DevExpress.XtraEditors.CheckEdit theIncAddSum;
        private DevExpress.XtraEditors.CheckEdit theIncCancel;
        private DevExpress.XtraEditors.CheckEdit theIncDontChangeIncomesList;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.CheckEdit theDedCancel;
        private DevExpress.XtraEditors.CheckEdit theDedSkipAllList;
        private DevExpress.XtraEditors.CheckEdit theDedDontChangeSum;
        private DevExpress.XtraEditors.CheckEdit theDedReplaceSum;
        private DevExpress.XtraEditors.CheckEdit theDedAddSum;
        private DevExpress.XtraEditors.CheckEdit theDedForceAppend;
        private DevExpress.XtraEditors.CheckEdit theDedReplaceAllList;
        private DevExpress.XtraEditors.CheckEdit theIncDontChangeSum;

        #endregion

        /// <summary>
        /// Private, so instances come only through Execute.
        /// </summary>
        private AddIncomesAmbiguityForm()
        {
            // Конструктор и последующий Refresh создают лишние обращения к контролам, запрещаем обращение к Refresh
            fRefreshLocksCount++;

            // Handlers wired inside this call see the raised counter. The decrement below bypasses
            // UnlockRefresh, so no refresh runs until IntExecute asks for one.
            InitializeComponent();

            // Разрешаем обращение к Refresh
            fRefreshLocksCount--;
        }

        #region Операции с параметрами

        /// <summary>
        /// Saves the enums as ints under fixed keys in the dialog settings named by cFormName;
        /// RestorePersistent reads the same keys back.
        /// </summary>
        private void StorePersistent()
        {
            using (var sett = SettingsStorage.DialogSettings(cFormName))
            {
                sett.SetValue("AmbigIncome", (int)fParams.AmbigIncome);
                sett.SetValue("AmbigDeduct", (int)fParams.AmbigDeduct);
            }
        }

        private void RestorePersistent()
        {
            LockRefresh();
            using (var sett = SettingsStorage.DialogSettings(cFormName))
            {
                // A saved value may come from an earlier call with another residentship or rate,
                // so it is checked before use. The caller's value is the default when nothing is
                // saved.
                EnAddIncomeAbigutyActionForIncome ambigIncomeSett = (EnAddIncomeAbigutyActionForIncome)sett.GetInt("AmbigIncome", (int)fParams.AmbigIncome);
                // Two-step fallback: saved value, then the caller's value, then the first allowed
                // action, which is Cancel.
                if (!IsIncomeActionAllowed(ambigIncomeSett))
                {
                    ambigIncomeSett = fParams.AmbigIncome;
                }
                if (!IsIncomeActionAllowed(ambigIncomeSett))
                {
                    ambigIncomeSett = GetFirstAllowedIncomeAction();
                }

                // The income filter is off here because the radios are not set yet.
                // GetIncomeAction would find none checked and return Cancel, which would make
                // every deduct action look disallowed.
                EnAddIncomeAbigutyActionForDeduct ambigDeductSett = (EnAddIncomeAbigutyActionForDeduct)sett.GetInt("AmbigDeduct", (int)fParams.AmbigDeduct);
                if (!IsDeductActionAllowed(ambigDeductSett, false))
                {
                    ambigDeductSett = fParams.AmbigDeduct;
                }

                if (!IsDeductActionAllowed(ambigDeductSett, false))
                {
                    // Example: no deduction collision and a saved AddSum. AddSum is rejected and
                    // so is the caller's AddSum, so the loop skips Cancel and takes ForceAppend.
                    ambigDeductSett = GetFirstAllowedDeductAction(false);
                }

                fParams.AmbigIncome = ambigIncomeSett;
                fParams.AmbigDeduct = ambigDeductSett;
            }
            // Releasing the outermost lock triggers exactly one RefreshControls.
            UnlockRefresh();
        }
        #endregion

        #region Управление контролами

        /// <summary>
        /// Fills captions and radios from fParams under a lock, so the CheckedChanged events raised
        /// on the way do not each refresh.
        /// </summary>
        private void DistributeValues()
        {
            LockRefresh();
            if (fHasDeductCollision)
            {
                theTitle.Text = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода и вычета. Что делать с такими записями?";

                theDedForceAppend.Text = "Добавить указанные вычеты в список; при совпадении кодов вычетов - добавлять вычеты, несмотря на совпадение";
            }
            else
            {
                theTitle.Text = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода. Что делать с такими записями?";

                // With no incoming deductions, appending leaves the existing list as it is, so the
                // caption says that instead.
                if (fIsDeductsEmpty)
                {
                    theDedForceAppend.Text = "Не изменять имеющийся список вычетов в этом доходе";
                }
                else
                {
                    theDedForceAppend.Text = "Добавить указанные вычеты в список";
                }
            }

            // Income must be set first, because checking the deduct action with the income filter
            // reads the income radios. If income is Cancel or DontChangeIncomesList, no deduct
            // action passes, the fallback loop finds none, and Cancel is checked.
            SetIncomeAction(EnsureAllowed(fParams.AmbigIncome));
            SetDeductAction(EnsureAllowed(fParams.AmbigDeduct, true));
            UnlockRefresh();
        }

        private void AssembleValues()
        {
            fParams.AmbigIncome = GetIncomeAction();
            fParams.AmbigDeduct = GetDeductAction();
        }

        /// <summary>
        /// Income radios depend only on fIsIncomingCollisionsAllowed. Deduct radios also depend on
        /// the checked income radio, so choosing income Cancel or DontChangeIncomesList disables
        /// the whole deduct group.
        /// </summary>
        private void RefreshControls()
        {
            if (!IsRefreshLocked())
            {
                theIncForceAppend.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.ForceAppend);
                theIncAddSum.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.AddSum);
                theIncCancel.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.Cancel);
                theIncReplaceSum.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.ReplaceSum);
                theIncDontChangeIncomesList.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList);
                theIncDontChangeSum.Enabled = IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome.DontChangeSum);

                theDedAddSum.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.AddSum, true);
                theDedCancel.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.Cancel, true);
                theDedDontChangeSum.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.DontChangeSum, true);
                theDedForceAppend.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ForceAppend, true);
                theDedReplaceAllList.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList, true);
                theDedReplaceSum.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.ReplaceSum, true);
                theDedSkipAllList.Enabled = IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList, true);
            }
        }

        private void LockRefresh()
        {
            fRefreshLocksCount++;
        }

        /// <summary>
        /// Refreshes only when the count returns to zero, so nested locks produce a single refresh.
        /// </summary>
        private void UnlockRefresh()
        {
            fRefreshLocksCount--;
            if (fRefreshLocksCount == 0)
            {
                RefreshControls();
            }
        }

        private bool IsRefreshLocked()
        {
            return (fRefreshLocksCount > 0);
        }
        #endregion

        #region Кнопки

        /// <summary>
        /// theOK has no DialogResult of its own, so the dialog closes with OK only after
        /// ValidateForm passes.
        /// </summary>
        private void theOK_Click(object sender, System.EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }

        #endregion

        private bool ValidateForm()
        {
            // Only ForceAppend can fail here, and only when incoming collisions are not allowed.
            if (!IsIncomeActionAllowed(GetIncomeAction()))
            {
                OiDialogs.ErrorMsgBox("Выбранное действие с записью о доходах не является допустимым.", Text);
                return false;
            }
            // The second condition lets the dialog close when the deduct group is fully disabled.
            // Example: income Cancel rejects every deduct action, IsAnyDeductActionAllowed returns
            // false, and whichever deduct radio is checked is accepted.
            if (!IsDeductActionAllowed(GetDeductAction(), true) && IsAnyDeductActionAllowed(true))
            {
                OiDialogs.ErrorMsgBox("Выбранное действие с записями о вычетах не является допустимым.", Text);
                return false;
            }
            return true;
        }

        #region Операции со значениями контролов

        /// <summary>
        /// Returns the first checked radio in a fixed order; when none is checked it returns
        /// Cancel.
        /// </summary>
        private EnAddIncomeAbigutyActionForIncome GetIncomeAction()
        {
            if (theIncForceAppend.Checked)
            {
                return EnAddIncomeAbigutyActionForIncome.ForceAppend;
            }
            else if (theIncAddSum.Checked)
            {
                return EnAddIncomeAbigutyActionForIncome.AddSum;
            }
            else if (theIncCancel.Checked)
            {
                return EnAddIncomeAbigutyActionForIncome.Cancel;
            }
            else if (theIncReplaceSum.Checked)
            {
                return EnAddIncomeAbigutyActionForIncome.ReplaceSum;
            }
            else if (theIncDontChangeIncomesList.Checked)
            {
                return EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList;
            }
            else if (theIncDontChangeSum.Checked)
            {
                return EnAddIncomeAbigutyActionForIncome.DontChangeSum;
            }
            else
            {
                return EnAddIncomeAbigutyActionForIncome.Cancel;
            }
        }

        /// <summary>
        /// Assigns every income radio, checking only the one that matches aValue.
        /// </summary>
        private void SetIncomeAction(EnAddIncomeAbigutyActionForIncome aValue)
        {
            theIncAddSum.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.AddSum);
            theIncCancel.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.Cancel);
            theIncDontChangeIncomesList.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList);
            theIncDontChangeSum.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.DontChangeSum);
            theIncForceAppend.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.ForceAppend);
            theIncReplaceSum.Checked = (aValue == EnAddIncomeAbigutyActionForIncome.ReplaceSum);
        }

        /// <summary>
        /// Same scheme as GetIncomeAction; Cancel is also the result when no deduct radio is
        /// checked.
        /// </summary>
        private EnAddIncomeAbigutyActionForDeduct GetDeductAction()
        {
            if (theDedAddSum.Checked)
            {
                return EnAddIncomeAbigutyActionForDeduct.AddSum;
            }
            else if (theDedCancel.Checked)
            {
                return EnAddIncomeAbigutyActionForDeduct.Cancel;
            }
            else if (theDedDontChangeSum.Checked)
            {
                return EnAddIncomeAbigutyActionForDeduct.DontChangeSum;
            }
            else if (theDedForceAppend.Checked)
            {
                return EnAddIncomeAbigutyActionForDeduct.ForceAppend;
            }
            else if (theDedReplaceAllList.Checked)
            {
                return EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList;
            }
            else if (theDedReplaceSum.Checked)
            {
                return EnAddIncomeAbigutyActionForDeduct.ReplaceSum;
            }
            else if (theDedSkipAllList.Checked)
            {
                return EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList;
            }
            else
            {
                return EnAddIncomeAbigutyActionForDeduct.Cancel;
            }
        }

        private void SetDeductAction(EnAddIncomeAbigutyActionForDeduct aValue)
        {
            theDedAddSum.Checked = (aValue == EnAddIncomeAbigutyActionForDeduct.AddSum);
            theDedCancel.Checked = (aValue == EnAddIncomeAbigutyActionForDeduct.Cancel);
            theDedDontChangeSum.Checked = (aValue == EnAddIncomeAbigutyActionForDeduct.DontChangeSum);
            theDedForceAppend.Checked = (aValue == EnAddIncomeAbigutyActionForDeduct.ForceAppend);
            theDedReplaceAllList.Checked = (aValue == EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList);
            theDedReplaceSum.Checked = (aValue == EnAddIncomeAbigutyActionForDeduct.ReplaceSum);
            theDedSkipAllList.Checked = (aValue == EnAddIncomeAbigutyActionForDeduct.DontChangeDeductsList);
        }

        /// <summary>
        /// Only ForceAppend is restricted; every other income action is always allowed.
        /// </summary>
        private bool IsIncomeActionAllowed(EnAddIncomeAbigutyActionForIncome aAction)
        {
            switch (aAction)
            {
                case EnAddIncomeAbigutyActionForIncome.ForceAppend:
                    return (fIsIncomingCollisionsAllowed);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Walks cAllIncomeActions in order; the final return is reached only if the loop finds
        /// nothing.
        /// </summary>
        private EnAddIncomeAbigutyActionForIncome GetFirstAllowedIncomeAction()
        {
            foreach (var action in cAllIncomeActions)
            {
                if (IsIncomeActionAllowed(action))
                {
                    return action;
                }
            }
            return EnAddIncomeAbigutyActionForIncome.Cancel;
        }

        private EnAddIncomeAbigutyActionForIncome EnsureAllowed(EnAddIncomeAbigutyActionForIncome aAction)
        {
            if (IsIncomeActionAllowed(aAction))
            {
                return aAction;
            }
            else
            {
                return GetFirstAllowedIncomeAction();
            }
        }

        /// <summary>
        /// Rules apply in order. With the income filter on, income Cancel or DontChangeIncomesList
        /// rejects every deduct action. Otherwise a deduction-code collision allows all seven, and
        /// without one only ForceAppend and ReplaceDeductsList remain. The filter is off only in
        /// RestorePersistent.
        /// </summary>
        private bool IsDeductActionAllowed(EnAddIncomeAbigutyActionForDeduct aAction, bool aConsiderIncomeAction)
        {
            EnAddIncomeAbigutyActionForIncome incomeAction = EnAddIncomeAbigutyActionForIncome.Cancel;
            if (aConsiderIncomeAction)
            {
                incomeAction = GetIncomeAction();
            }

            if (aConsiderIncomeAction)
            {
                switch (incomeAction)
                {
                    case EnAddIncomeAbigutyActionForIncome.Cancel:
                    case EnAddIncomeAbigutyActionForIncome.DontChangeIncomesList:
                        return false;
                    default:
                        break;
                }
            }

            if (fHasDeductCollision)
            {
                return true;
            }

            switch (aAction)
            {
                case EnAddIncomeAbigutyActionForDeduct.ForceAppend:
                case EnAddIncomeAbigutyActionForDeduct.ReplaceDeductsList:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// ValidateForm uses this to tell a wholly disabled deduct group apart from a disallowed
        /// selection.
        /// </summary>
        private bool IsAnyDeductActionAllowed(bool aConsiderIncomeAction)
        {
            foreach (var action in cAllDeductActions)
            {
                if (IsDeductActionAllowed(action, aConsiderIncomeAction))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns Cancel when nothing qualifies, which happens under the income filter when income
        /// is Cancel or DontChangeIncomesList.
        /// </summary>
        private EnAddIncomeAbigutyActionForDeduct GetFirstAllowedDeductAction(bool aConsiderIncomeAction)
        {
            foreach (var action in cAllDeductActions)
            {
                if (IsDeductActionAllowed(action, aConsiderIncomeAction))
                {
                    return action;
                }
            }
            return EnAddIncomeAbigutyActionForDeduct.Cancel;
        }

        /// <summary>
        /// Keeps aAction if it passes the same rules, otherwise falls back through
        /// cAllDeductActions.
        /// </summary>
        private EnAddIncomeAbigutyActionForDeduct EnsureAllowed(EnAddIncomeAbigutyActionForDeduct aAction, bool aConsiderIncomeAction)
        {
            if (IsDeductActionAllowed(aAction, aConsiderIncomeAction))
            {
                return aAction;
            }
            else
            {
                return GetFirstAllowedDeductAction(aConsiderIncomeAction);
            }
        }
        #endregion

        #region Обработчики событий о изменении свойств контролов

        /// <summary>
        /// Acts only when the sender became checked, ignoring the event from a radio being cleared.
        /// It then recomputes which deduct radios are enabled for the new income choice.
        /// </summary>
        private void IncomesCheckedChanged(object sender, System.EventArgs e)
        {
            if (sender is DevExpress.XtraEditors.CheckEdit)
            {
                if (((DevExpress.XtraEditors.CheckEdit)sender).Checked)
                {
                    RefreshControls();
                }
            }
        }

        /// <summary>
        /// Same filter as IncomesCheckedChanged; the enabled states it recomputes do not depend on
        /// the deduct choice itself.
        /// </summary>
        private void DeductsCheckedChanged(object sender, System.EventArgs e)
        {
            if (sender is DevExpress.XtraEditors.CheckEdit)
            {
                if (((DevExpress.XtraEditors.CheckEdit)sender).Checked)
                {
                    RefreshControls();
                }
            }
        }
        #endregion

        #region Разметка формы

        /// <summary>
        /// Disposes designer components, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shared setup for every radio-style edit: left offset 15, height 19 and group index 1 are
        /// fixed, while top and tab index vary. The handler is attached last, after caption and
        /// style are set.
        /// </summary>
        private void InitializeCheckEdit(DevExpress.XtraEditors.CheckEdit aEdit, string aName, string aCaption, int aTop, int aTabIndex, System.EventHandler aHandler)
        {
            aEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            aEdit.Location = new System.Drawing.Point(15, aTop);
            aEdit.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
            aEdit.Name = aName;
            aEdit.Properties.Appearance.Options.UseTextOptions = true;
            aEdit.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            aEdit.Properties.Caption = aCaption;
            aEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            aEdit.Properties.RadioGroupIndex = 1;
            aEdit.Size = new System.Drawing.Size(691, 19);
            aEdit.TabIndex = aTabIndex;
            aEdit.TabStop = false;
            aEdit.CheckedChanged += aHandler;
        }

        /// <summary>
        /// theCancel carries DialogResult Cancel and is the CancelButton, so Escape or Cancel makes
        /// IntExecute return false without saving. theOK is the AcceptButton and goes through
        /// theOK_Click. Income radios run top to bottom by offset, from ForceAppend at 40 to Cancel
        /// at 215.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddIncomesAmbiguityForm));
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theTitle = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.theIncDontChangeSum = new DevExpress.XtraEditors.CheckEdit();
            this.theIncCancel = new DevExpress.XtraEditors.CheckEdit();
            this.theIncDontChangeIncomesList = new DevExpress.XtraEditors.CheckEdit();
            this.theIncReplaceSum = new DevExpress.XtraEditors.CheckEdit();
            this.theIncAddSum = new DevExpress.XtraEditors.CheckEdit();
            this.theIncForceAppend = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.theDedCancel = new DevExpress.XtraEditors.CheckEdit();
            this.theDedSkipAllList = new DevExpress.XtraEditors.CheckEdit();
            this.theDedDontChangeSum = new DevExpress.XtraEditors.CheckEdit();
            this.theDedReplaceSum = new DevExpress.XtraEditors.CheckEdit();
            this.theDedAddSum = new DevExpress.XtraEditors.CheckEdit();
            this.theDedForceAppend = new DevExpress.XtraEditors.CheckEdit();
            this.theDedReplaceAllList = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncCancel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeIncomesList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncReplaceSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncAddSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncForceAppend.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDedCancel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedSkipAllList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedDontChangeSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedAddSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedForceAppend.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceAllList.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // theBottomPanel
            //
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theOK);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 637);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(744, 59);
            this.theBottomPanel.TabIndex = 2;
            //
            // theCancel
            //
            this.theCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(617, 15);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 13;
            this.theCancel.Text = "Отмена";
            //
            // theOK
            //
            this.theOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(487, 15);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 12;
            this.theOK.Text = "OK";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            //
            // theBottomSeparator
            //
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(744, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            //
            // theTitle
            //
            this.theTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.theTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.theTitle.Appearance.Options.UseFont = true;
            this.theTitle.Appearance.Options.UseTextOptions = true;
            this.theTitle.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theTitle.Location = new System.Drawing.Point(12, 12);
            this.theTitle.Name = "theTitle";
            this.theTitle.Size = new System.Drawing.Size(720, 40);
            this.theTitle.TabIndex = 3;
            this.theTitle.Text = "В списке доходов уже имеются записи, содержащие в том же месяце тот же код дохода. Что делать с такими записями?";
            //
            // groupControl1
            //
            this.groupControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupControl1.Controls.Add(this.theIncDontChangeSum);
            this.groupControl1.Controls.Add(this.theIncCancel);
            this.groupControl1.Controls.Add(this.theIncDontChangeIncomesList);
            this.groupControl1.Controls.Add(this.theIncReplaceSum);
            this.groupControl1.Controls.Add(this.theIncAddSum);
            this.groupControl1.Controls.Add(this.theIncForceAppend);
            this.groupControl1.Location = new System.Drawing.Point(12, 58);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(720, 257);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Если код дохода уже имеется в списке этого же месяца...";
            //
            // флажки действий с доходами
            //
            InitializeCheckEdit(this.theIncDontChangeSum, "theIncDontChangeSum", "Не менять сумму дохода", 145, 3, IncomesCheckedChanged);
            InitializeCheckEdit(this.theIncCancel, "theIncCancel", "Остановить добавление", 215, 5, IncomesCheckedChanged);
            InitializeCheckEdit(this.theIncDontChangeIncomesList, "theIncDontChangeIncomesList", "Ничего не делать в месяцах с совпадением кода дохода", 180, 4, IncomesCheckedChanged);
            InitializeCheckEdit(this.theIncReplaceSum, "theIncReplaceSum", "Заменить сумму дохода указанной", 110, 2, IncomesCheckedChanged);
            InitializeCheckEdit(this.theIncAddSum, "theIncAddSum", "Сложить сумму дохода с имеющейся", 75, 1, IncomesCheckedChanged);
            InitializeCheckEdit(this.theIncForceAppend, "theIncForceAppend", "Добавить еще одну запись, несмотря на совпадение", 40, 0, IncomesCheckedChanged);
            //
            // groupControl2
            //
            this.groupControl2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupControl2.Controls.Add(this.theDedCancel);
            this.groupControl2.Controls.Add(this.theDedSkipAllList);
            this.groupControl2.Controls.Add(this.theDedDontChangeSum);
            this.groupControl2.Controls.Add(this.theDedReplaceSum);
            this.groupControl2.Controls.Add(this.theDedAddSum);
            this.groupControl2.Controls.Add(this.theDedForceAppend);
            this.groupControl2.Controls.Add(this.theDedReplaceAllList);
            this.groupControl2.Location = new System.Drawing.Point(12, 330);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(720, 299);
            this.groupControl2.TabIndex = 1;
            this.groupControl2.Text = "Что делать с вычетами в доходах с совпадающими кодами";
            //
            // флажки действий с вычетами
            //
            InitializeCheckEdit(this.theDedCancel, "theDedCancel", "Добавить указанные вычеты в список; при совпадении кодов вычетов - остановить добавление", 250, 11, DeductsCheckedChanged);
            InitializeCheckEdit(this.theDedSkipAllList, "theDedSkipAllList", "Ничего не менять в списке вычетов в месяцах, где есть совпадение по коду дохода и вычета", 215, 10, DeductsCheckedChanged);
            InitializeCheckEdit(this.theDedDontChangeSum, "theDedDontChangeSum", "Добавить указанные вычеты в список; при совпадении кодов вычетов - сумму не менять", 180, 9, DeductsCheckedChanged);
            InitializeCheckEdit(this.theDedReplaceSum, "theDedReplaceSum", "Добавить указанные вычеты в список; при совпадении кодов вычетов - заменять суммы вычетов", 145, 8, DeductsCheckedChanged);
            InitializeCheckEdit(this.theDedAddSum, "theDedAddSum", "Добавить указанные вычеты в список; при совпадении кодов вычетов - суммировать суммы вычетов", 110, 7, DeductsCheckedChanged);
            InitializeCheckEdit(this.theDedForceAppend, "theDedForceAppend", "Добавить указанные вычеты в список; при совпадении кодов вычетов - добавлять вычеты, несмотря на совпадение", 75, 6, DeductsCheckedChanged);
            InitializeCheckEdit(this.theDedReplaceAllList, "theDedReplaceAllList", "Полностью заменить список вычетов указанным", 40, 5, DeductsCheckedChanged);
            //
            // AddIncomesAmbiguityForm
            //
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(744, 696);
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.theTitle);
            this.Controls.Add(this.theBottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddIncomesAmbiguityForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Добавление сведений о доходах";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncCancel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncDontChangeIncomesList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncReplaceSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncAddSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIncForceAppend.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theDedCancel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedSkipAllList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedDontChangeSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedAddSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedForceAppend.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDedReplaceAllList.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
