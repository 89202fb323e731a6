/*
 * Dialog that lists the source document's sub-documents for one volume so the user can check which
 * ones to copy into the destination document. Execute creates and disposes the form, and
 * IntExecute adds a remark column and loads the list. On load, the person IDs already in the
 * destination are collected into fDestPersonsIDs, which the remark column, the collision check and
 * the final assembly all read, so loading must come before any of them. On OK, ValidateForm checks
 * the selection and asks how to treat persons already present. AssembleValues then writes
 * CollisionAction and SrcSubDocs back into the record.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.CommonDialogs;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;

namespace DrasaVex.Client.Main.Pfr.MassEdit {

    /// <summary>Выбор документов для копирования индивидуальных сведений в документ</summary>
	public partial class SelectCfodSubDocsForm : XtraForm {

        /// <summary>
        /// Columns is copied before use. VolumeCode picks the volume on both the source and
        /// destination side. AllowEmptySubDocsList lets OK pass with nothing checked after a
        /// confirmation. AllowSubDocsDuplication enables the "add" collision choice.
        /// </summary>
        internal class FormOptions {
            public SubDocColumns Columns;
            public string VolumeCode;
            public bool AllowEmptySubDocsList;
            public bool AllowSubDocsDuplication;
        }

        /// <summary>Что делать с дубликатами лиц</summary>
        private enum EnCollisionDecision {
            Cancel   = 0,
            Replace  = 1,
            AddDuplicate = 2,
            DeleteCollisions = 3,
        }

        private const string cFormName = "SelectCfodSubDocsForm";
        /// <summary>
        /// Wraps IntRefreshControls so refreshes can be held off with Suspend/Unsuspend pairs.
        /// </summary>
        private readonly SuspendableAction fRefreshing;
        private readonly VolumeContext fVolume = new VolumeContext();
        private FormOptions fOptions;
        private ICfodOptions fRecord;        
        /// <summary>
        /// Non-empty person IDs of the destination's sub-documents, rebuilt on every load.
        /// </summary>
        private readonly HashSet<Guid> fDestPersonsIDs = new HashSet<Guid>();
        private DocSlot fDestDoc;
        /// <summary>
        /// Stays Cancel (0) when no checked item collides, because the collision dialog is then
        /// never shown.
        /// </summary>
        private EnCollisionDecision fCollisionDecision;

        /// <summary>
        /// Выбор документов для копирования индивидуальных сведений в документ
        /// </summary>
        /// <param name="aRecord">запись</param>
        /// <param name="aOptions">параметры формы</param>
        internal static bool Execute(ICfodOptions aRecord, FormOptions aOptions) {
            // The form is disposed as soon as the dialog result is known.
            using (var form = new SelectCfodSubDocsForm()) {
                return form.IntExecute(aRecord,aOptions);
            }
        }

		/// <summary>
		/// Returns true only on OK, and only then are CollisionAction and SrcSubDocs written.
		/// DestSubDocs may still be filled in during loading even if the user cancels.
		/// </summary>
		private bool IntExecute(ICfodOptions aRecord, FormOptions aOptions) {
            fOptions = aOptions;
            fRecord = aRecord;
            fDestDoc = aRecord.DestDocContext.Doc;
            //--
            var lColumns = aOptions.Columns.Duplicate();
            // Each row's remark is computed by GetRemark against fDestPersonsIDs.
            lColumns.Add(new SubDocColumn("Rem") {
                Expr = (o) => { return GetRemark(o); },
                Caption = "Примечание",
                IsSortSource = false,
                Width = 250
            });
            // Columns are set before DistributeValues fills the list with data.
            theList.SetColumns(lColumns,fVolume.ColsExpressionsHolder);
            //--
            RestorePersistent();
            DistributeValues();
            RefreshControls();
            //--
			var res = ShowDialog();
			if (res == System.Windows.Forms.DialogResult.OK) {
                AssembleValues();
				StorePersistent();
				return true;
			} else {
				return false;
            }
		}

        /// <summary>Конструктор</summary>
        private SelectCfodSubDocsForm() {
            // Refreshing is suspended while InitializeComponent builds the controls.
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        #region Загрузка/выгрузка

        /// <summary>
        /// Сохранение состояния между сеансами
        /// </summary>
        private void StorePersistent() {
        }

		/// <summary>
		/// Восстановление состояния между сеансами
		/// </summary>
		private void RestorePersistent() {
            fRefreshing.Suspend();
			fRefreshing.Unsuspend();
        }

        private void LoadData() {
            using (WaitFormManager.Show("Подождите", "Идет загрузка сведений раздела персучета ...", EnWait.None)) {
                IntLoadData();
            }
        }

        private void IntLoadData() {
            // Clears the list before the volume is reloaded, then shows the freshly loaded
            // sub-documents.
            theList.SetSubDocsList(null);
            fVolume.LoadForReadOnlyList(fRecord.SrcDocContext, fOptions.VolumeCode);
            theList.SetSubDocsList(fVolume.SubDocs);
            //--
            if (fRecord.DestSubDocs == null) {
                // The destination is queried only when the record has no cached list, and the
                // result is stored back into the record for reuse.
                fRecord.DestSubDocs = fRecord.DestDocContext.QuerySubdocs(fOptions.VolumeCode).ToList();
            }
            //--
            fDestPersonsIDs.Clear();
            // Empty person IDs are skipped, so rows without a person never count as collisions.
            foreach (var i in fRecord.DestSubDocs) {
                if (i.PersonID.NotEmpty()) {
                    fDestPersonsIDs.Add(i.PersonID);
                }
            }
        }
        #endregion

		/// <summary>
		/// Распределение значений по контролам
		/// </summary>
		private void DistributeValues() {
            fRefreshing.Suspend();
            LoadData();
            fRefreshing.Unsuspend();
		}

		/// <summary>
		/// Сборка значений из контролов
		/// </summary>
		private void AssembleValues() {
            // Only AddDuplicate yields AddDuplicate; every other decision becomes Replace. For
            // DeleteCollisions the colliding items are removed below.
            switch (fCollisionDecision) {
                case EnCollisionDecision.Replace:
                    fRecord.CollisionAction = CfodCollisionAction.Replace;
                    break;
                case EnCollisionDecision.AddDuplicate:
                    fRecord.CollisionAction = CfodCollisionAction.AddDuplicate;
                    break;
                case EnCollisionDecision.DeleteCollisions:
                    fRecord.CollisionAction = CfodCollisionAction.Replace;
                    break;
                case EnCollisionDecision.Cancel:
                    fRecord.CollisionAction = CfodCollisionAction.Replace;
                    break;
            }
            //--
            var lItems = new List<ISubDocBaseItem>();
            // Example: the destination already holds person A and the user checked A and B. With
            // DeleteCollisions, SrcSubDocs gets only B; with Replace or AddDuplicate it gets both.
            foreach (var i in theList.GetCheckedItems()) {
                var lOk = true;
                if (i.PersonID.NotEmpty() && fDestPersonsIDs.Contains(i.PersonID)) {
                    switch (fCollisionDecision) {
                        case EnCollisionDecision.Cancel:
                        case EnCollisionDecision.DeleteCollisions:
                            lOk = false;
                            break;
                        default:
                            break;
                    }
                }
                if (lOk) {
                    lItems.Add(i);
                }
            }
            fRecord.SrcSubDocs = lItems;
        }

        private void RefreshControls() {
			fRefreshing.DoAction();
		}

		private void IntRefreshControls() {
		}

        /// <summary>
        /// The dialog closes with OK only after validation passes; otherwise it stays open for
        /// further selection.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e) {
            if (ValidateForm()) {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        private bool ValidateForm() {
            // With nothing checked, the dialog either asks the user to confirm an empty copy or
            // refuses, depending on AllowEmptySubDocsList.
            if (theList.CheckedCount() == 0) {
                if (fOptions.AllowEmptySubDocsList) {
                    if (!OiDialogs.YesNoMsgBox("Не отмечено ни одного сведения для копирования. Продолжать?",this.Text,System.Windows.Forms.MessageBoxDefaultButton.Button1)) {
                        return false;
                    }
                } else {
                    OiDialogs.ErrorMsgBox("Необходимо отметить сведения для копирования.", this.Text);
                    return false;
                }
            }
            if (!CheckForCollisions()) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the user chooses to go back. The scan stops at the first checked item
        /// whose person is already in the destination.
        /// </summary>
        private bool CheckForCollisions() {
            var lHasCollisions = false;
            foreach (var i in theList.GetCheckedItems()) {
                if (i.PersonID.NotEmpty() && fDestPersonsIDs.Contains(i.PersonID)) {
                    lHasCollisions = true;
                    break;
                }
            }
            if (lHasCollisions) {
                // The "add" option is disabled unless AllowSubDocsDuplication is set, and Replace
                // is preselected.
                var form = MultiChoiceDialog.Execute(new MultiChoiceDialog.Options() {
                    FormCaption = this.Text,
                    Title = "Сведения о некоторых выбранных сотрудниках уже имеются в текущем документе.",
                    PersistentName = "SelectCfodSubDocsCollisionsForm",
                    Items = new List<MultiChoiceDialog.ChoiceItem>() {
                        new MultiChoiceDialog.ChoiceItem() { Title = "Заменить имеющиеся сведения копируемыми", Value = 1 },
                        new MultiChoiceDialog.ChoiceItem() { Title = "Добавить копируемые сведения к имеющимся", Value = 2,Enabled = fOptions.AllowSubDocsDuplication },
                        new MultiChoiceDialog.ChoiceItem() { Title = "Не копировать такие сведения", Value = 3 },
                        new MultiChoiceDialog.ChoiceItem() { Title = "Вернуться к выбору сведений", Value = 0 }
                    },
                    CancelValue = 0,
                    SelectedValue = 1
                });
                // Zero covers both the explicit "return" choice and closing the dialog, and either
                // way the selection form stays open.
                if (form == 0) {
                    return false;
                } else {
                    fCollisionDecision = (EnCollisionDecision)form;
                    return true;
                }
            } else {
                return true;
            }
        }

        private void RefreshSelectedInfo() {
            var lTotalCount = theList.AllCount();
            var lSelCount = theList.CheckedCount();
            // The text uses <b> and <br> tags, which render because theSelInfo has AllowHtmlString
            // enabled.
            theSelInfo.Text = "Всего сведений: <b>" + lTotalCount.ToString() + "</b><br>Помечено сведений: <b>" + lSelCount.ToString() + "</b>";
        }

        private string GetRemark(ISubDocExItem aItem) {
            if (fDestPersonsIDs == null) {
                return null;
            }
            // Rows without a person ID never get a remark.
            if (aItem.PersonID.IsEmpty()) {
                return null;
            }
            if (fDestPersonsIDs.Contains(aItem.PersonID)) {
                return "Сведения по данному лицу имеются в текущем документе.";
            }
            return null;
        }

        /// <summary>
        /// Keeps the total and checked counts current after every check change.
        /// </summary>
        private void theList_OnCheckedChanged(object sender, EventArgs e) {
            RefreshSelectedInfo();
        }

        /// <summary>
        /// Checks the rows currently highlighted in the list; the next handler unchecks them.
        /// </summary>
        private void theCheckSelected_Click(object sender, EventArgs e) {
            theList.CheckSelected(true);
        }

        private void theUncheckSelected_Click(object sender, EventArgs e) {
            theList.CheckSelected(false);
        }

        /// <summary>
        /// Checks every row in the list; the next handler unchecks them all.
        /// </summary>
        private void theCheckAll_Click(object sender, EventArgs e) {
            theList.CheckAll(true);
        }

        private void theUncheckAll_Click(object sender, EventArgs e) {
            theList.CheckAll(false);
        }
    }
}
