/*
 * Event handlers and helpers for the report-stream editing form, all working on the shared
 * `_entity` edit object and three binding sources. `btnApply_Click` runs a chain of checks, and
 * any failed check returns early. It then resolves the receiver offices for the chosen stream type
 * and scrambles the password. Finally it calls `RebindUi`, which saves and reports failure through
 * the `_saveFailed` field. Lookup and grid handlers write receiver fields straight into `_entity`.
 * The close and reopen buttons set `LastMonth` and `LastYear` and call `RefreshLastMonthYearUi`,
 * and the license buttons edit `_entity.Licenses` through the license grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Csla;

using DevExpress.Data.Filtering;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout.Utils;

using CommonServiceLocator;
using Unity;

using Prism.Events;

using DrasaVex.Client.Desktop.Document;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Help;
using DrasaVex.Client.Desktop.ReportStream.CloseReportStream;
using DrasaVex.Client.Desktop.TaxPayer;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary;
using DrasaVex.Domain.B2WMasterImport.B2NImportContora.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.FatcaFFI.Criteria;
using DrasaVex.Domain.FatcaFFI.Info;
using DrasaVex.Domain.ReportStream.Edit;
using DrasaVex.Domain.ReportStreamOfrLicense.Edit;


namespace DrasaVex.Client.Desktop.ReportStream
{
    /// <summary>
    /// Форма ввода данных комлекта отчетности
    /// </summary>
    public partial class ReportStreamForm : DevExpress.XtraEditors.XtraForm
    {
        #region Helper methods

        /// <summary>
        /// Отображает актуальное последнее событие для поставщика ИВС ЕОД.
        /// </summary>
        private void RefreshLastMonthYearUi()
        {
            // The stream counts as closed only when both `LastMonth` and `LastYear` are set; if
            // only one is set the else branch runs. For example, `LastMonth` = 3 shows the current
            // culture's name for month 3, then the year, then "г.". `GetMonthName` throws if the
            // month is outside 1 to 13.
            if (_entity.LastMonth != null && _entity.LastYear != null)
            {
                gcCloseReportStream.Visible = true;
                btnCloseReportStream.Visible = false;
                tedLastMonthYear.Text = $"{DateTimeFormatInfo.CurrentInfo.GetMonthName(_entity.LastMonth.Value)} {_entity.LastYear} г.";
            }
            else
            {
                gcCloseReportStream.Visible = false;
                // The close button is offered only for a stream that already exists (`IsNotNew`),
                // so a new unsaved stream cannot be closed.
                btnCloseReportStream.Visible = IsNotNew;
            }
        }

        /// <summary>
        /// Validation runs in a fixed order and stops at the first failure without saving. Only
        /// after every check passes are the receiver fields rewritten and the object saved. If the
        /// save fails the dialog stays open.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Points the error provider at the edit binding source so that broken rules appear
            // next to the bound editors after `CheckBusinessRules`.
            dxErrorProvider.DataSource = reportStreamEditBindingSource;
            EditObject.CheckBusinessRules();

            if (!EditObject.IsValid)
            {
                // Only the first broken rule with Error severity is shown, even when several rules
                // are broken.
                XtraMessageBox.Show(
                    EditObject.GetBrokenRules().First(
                        r => r.Severity == Csla.Rules.RuleSeverity.Error).Description, "Ошибка",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            if (_entity.ReportStreamTypeValue != null && _entity.ReportStreamTypeValue.Value == ReportStreamType.RosFinMon)
            {
                // `Any()` only tests for at least one character, so an identifier made of spaces
                // passes this check.
                if (!edtRosFinMon.Text.Any())
                {
                    XtraMessageBox.Show("Не указан Идентификатор корреспондента Личного кабинета на сайте Росфинмониторинга",
                        "Сведения о комплекте отчетности",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
            }

            if (_entity.ReportStreamTypeValue != null && _entity.ReportStreamTypeValue.Value == ReportStreamType.FinMarket)
            {
                // When the code equals this fixed string, which `btnNullGIIN_Click` also sets, the
                // registry lookup and both prompts are skipped.
                if (_entity.OfrForeignTaxCode != "000000.00000.LE.643")
                {
                    if (!string.IsNullOrWhiteSpace(_entity.OfrForeignTaxCode))
                    {
                        // Fetches registry rows matching both the Latin name and the code. An
                        // empty result only warns, and answering Yes continues the save.
                        var fatcaFFIInfoList = DataPortal.Fetch<FatcaFFIInfoList>(new FatcaFFICriteria(_entity.OfrForeignName, _entity.OfrForeignTaxCode));
                        if (fatcaFFIInfoList.Count == 0 &&
                            XtraMessageBox.Show("Абонент с указанными регистрационным номером (GIIN) и латинским наименованием не найден в списке." + Environment.NewLine + "Продолжить?",
                                "Предупреждение",
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (XtraMessageBox.Show("Не указан регистрационный номер (GIIN). Он будет заполнен пустым значением." + Environment.NewLine + "Продолжить?",
                                "Предупреждение", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                        {
                            return;
                        }
                        // After confirmation, the blank code is replaced by the fixed string, so
                        // the next Apply skips this whole block through the check above.
                        _entity.OfrForeignTaxCode = "000000.00000.LE.643";
                    }
                }
            }

            // Each signer flag that is set must have its signer id chosen. For example,
            // `IsHeadSign` = true with `HeadSignId` = null stops the save.
            if (((_entity.IsHeadSign && _entity.HeadSignId == null) ||
                 (_entity.IsAccGeneralSign && _entity.AccGeneralSignId == null) ||
                 (_entity.IsEnvoySign && _entity.EnvoySignId == null) ||
                 (_entity.IsExecutorSign && _entity.ExecutorSignId == null)))
            {
                XtraMessageBox.Show("При установке признака подписи необходимо выбрать и конкретного подписанта.",
                    "Свойства комплекта", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }

            if (string.IsNullOrWhiteSpace(_entity.ReportStreamShortName))
            {
                XtraMessageBox.Show("Необходимо ввести наименование комплекта.",
                    "Свойства комплекта", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }


            // These three FNS types need both the office code and name. `GetOrAddContoraCommand`
            // is given the code, the type converted by `RSTtoSAT` and cast to int, and the name,
            // and the id it returns becomes a receiver.
            if (_entity.ReportStreamTypeValue.Value == ReportStreamType.FnsExch ||
                _entity.ReportStreamTypeValue.Value == ReportStreamType.FnsEgrn ||
                _entity.ReportStreamTypeValue.Value == ReportStreamType.FnsRkc)
            {
                if(string.IsNullOrWhiteSpace(OfficeCodeEdit.Text) || string.IsNullOrWhiteSpace(OfficeNameEdit.Text))
                {
                    XtraMessageBox.Show("Поля с наименованием и кодом контролирующего органа должны быть заполнены.",
                    "Свойства комплекта", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }

                Guid resultId = GetOrAddContoraCommand.Execute(OfficeCodeEdit.Text, (int)_entity.ReportStreamTypeValue.Value.RSTtoSAT(), OfficeNameEdit.Text).Value;

                // For `FnsExch` the returned id goes to the second receiver slot, together with
                // the code and name that were on the primary slot. The primary slot is then
                // cleared to `Guid.Empty` and nulls.
                if (_entity.ReportStreamTypeValue.Value == ReportStreamType.FnsExch)
                {
                    _entity.ReceiverId2 = resultId;
                    _entity.ReceiverCode2 = _entity.ReceiverCode;
                    _entity.ReceiverName2 = _entity.ReceiverName;
                    _entity.ReceiverId = Guid.Empty;
                    _entity.ReceiverCode = null;
                    _entity.ReceiverName = null;
                }
                else
                    _entity.ReceiverId = resultId;
            }

            // For `Pfr` with an empty PFR code or name, the save still continues as long as a
            // primary receiver id is set. It stops only when both are missing.
            if (_entity.ReportStreamTypeValue.Value == ReportStreamType.Pfr && (string.IsNullOrWhiteSpace(pfrCode.Text) || string.IsNullOrWhiteSpace(pfrName.Text)))
            {
                if (_entity.ReceiverId == Guid.Empty)
                {
                    XtraMessageBox.Show("Необходим выбор (или ввод реквизитов) хотя бы одного контролирующего органа",
                        "Свойства комплекта", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    return;
                }
            }

            //Сохраняем ПФР как доп поле
            if (_entity.ReportStreamTypeValue.Value == ReportStreamType.Pfr)
            {
                // The second receiver is built from `pfrCode`/`pfrName` only when the code is
                // filled. A blank code clears all three second-receiver fields even if a name was
                // typed.
                if (!string.IsNullOrWhiteSpace(pfrCode.Text))
                {
                    Guid resultId = GetOrAddContoraCommand.Execute(pfrCode.Text, (int)_entity.ReportStreamTypeValue.Value.RSTtoSAT(), pfrName.Text).Value;
                    _entity.ReceiverId2 = resultId;
                    _entity.ReceiverCode2 = pfrCode.Text;
                    _entity.ReceiverName2 = pfrName.Text;
                }
                else
                {
                    _entity.ReceiverId2 = null;
                    _entity.ReceiverCode2 = null;
                    _entity.ReceiverName2 = null;
                }
            }

            //Если Прием ССЧ ИУВ, то второй получатель не заполняется
            if ((int)_entity.ReportStreamTypeValue.Value == 12)
            {
                _entity.ReceiverId2 = null;
                _entity.ReceiverCode2 = null;
                _entity.ReceiverName2 = null;
                _entity.ReceiverId = Core.B2Constants.B2BStateAgencyOfficeId;
            }

            //Если Экспорт в ССЧ ТОРГ-16, то второй получатель не заполняется
            if ((int)_entity.ReportStreamTypeValue.Value == 14)
            {
                _entity.ReceiverId2 = null;
                _entity.ReceiverCode2 = null;
                _entity.ReceiverName2 = null;
                _entity.ReceiverId = Core.B2Constants.B2BStateAgencyOfficeId;
            }

            //зашифровка
            _entity.FatcaPassword = _crypto.ShufflePassword(PasswordEdit.Text);

            // The edit is committed and saved here. When the save inside RebindUi fails, its catch
            // blocks log and show the error and rebind, and the form stays open.
            _saveFailed = false;
            // `saveObject` = true with `rebind` = false: on success the bindings are not rebuilt
            // because the form is about to close. A failed save turns `rebind` on inside
            // `RebindUi` and sets `_saveFailed`.
            RebindUi(true, false);
            if (_saveFailed)
                return;

            // Setting `DialogResult` on a modal form closes it, which is why this is reached only
            // after a successful save.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Unbinds with cancel, so `CancelEdit` reverts the pending edits before the dialog
            // closes.
            RebindUi(false, false);

            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        ///пере инициализация Binding
        /// </summary>
        /// <param name="saveObject"></param>
        /// <param name="rebind"></param>
        private void RebindUi(bool saveObject, bool rebind)
        {
            // List-change events are switched off while the sources are unbound, so bound controls
            // do not react to each `DataSource` being set to null. They are switched back on in
            // the finally block.
            reportStreamOfrLicTypeBindingSource.RaiseListChangedEvents = false;
            reportStreamEditBindingSource.RaiseListChangedEvents = false;
            reportStreamFormBindingSource.RaiseListChangedEvents = false;
            try
            {
                // The license source, which `sbAdd_Click` resets after changing `Licenses`, is
                // unbound before the two parent sources.
                UnbindBindingSource(reportStreamOfrLicTypeBindingSource, saveObject, true);
                UnbindBindingSource(reportStreamEditBindingSource, saveObject, true);
                UnbindBindingSource(reportStreamFormBindingSource, saveObject, true);

                if (saveObject)
                {
                    // `ApplyEdit` commits the edit level before `Save`. The CSLA `Save` returns a
                    // new object instance, so `_entity` must be reassigned to the result.
                    _entity.ApplyEdit();
                    try
                    {
                        _entity = (ReportStreamEdit)_entity.Save();

                    }
                    catch (Csla.DataPortalException ex)
                    {

                        string ms = "Ошибка при сохранении комплекта отчетности.";
                        _logger.Error(ex.BusinessException, ms);
                        XtraMessageBox.Show(ms + "\n" + ex.BusinessException.ToString(), "Ошибка",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        // Both catch blocks set the failure flag and force a rebind, so the open
                        // form shows `_entity` again and `btnApply_Click` returns without closing.
                        _saveFailed = true;
                        rebind = true;
                    }
                    catch (Exception ex)
                    {

                        string ms = "Ошибка при сохранении комплекта отчетности.";
                        _logger.Error(ex, ms);
                        XtraMessageBox.Show(ms + "\n" + ex.ToString(), "Ошибка",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        _saveFailed = true;
                        rebind = true;

                    }

                }

                else
                    _entity.CancelEdit();
            }
            finally
            {
                // This runs even if unbinding or `ApplyEdit` throws. `BindUi` reconnects the
                // sources before events are re-enabled, and `ResetBindings(false)` then refreshes
                // the displayed values without a schema change.
                if (rebind)
                {
                    BindUi();
                }
                reportStreamOfrLicTypeBindingSource.RaiseListChangedEvents = true;
                reportStreamEditBindingSource.RaiseListChangedEvents = true;
                reportStreamFormBindingSource.RaiseListChangedEvents = true;
                if (rebind)
                {
                    reportStreamOfrLicTypeBindingSource.ResetBindings(false);
                    reportStreamEditBindingSource.ResetBindings(false);
                    reportStreamFormBindingSource.ResetBindings(false);

                }
            }
        }

        protected void UnbindBindingSource(BindingSource source, bool apply, bool isRoot)
        {
            // `Current` is read before `DataSource` is cleared, because afterwards the source no
            // longer has that item. Every call in this file passes `isRoot` = true.
            var ieo = source.Current as IEditableObject;
            if (isRoot)
            {
                source.DataSource = null;
            }
            if (ieo != null)
            {
                // `apply` commits the current item's edit and otherwise cancels it. A current item
                // that is not `IEditableObject`, or no item at all, is left alone.
                if (apply)
                    ieo.EndEdit();
                else
                    ieo.CancelEdit();
            }
        }

        #endregion



        #region Методы событий

        private void btnTaxPayerInfo_Click(object sender, EventArgs e)
        {
            // The previous cursor is restored in the finally block, even when the taxpayer edit
            // form throws.
            var cursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Only when the taxpayer card was changed is a navigator refresh published with an
                // empty id. KPP and short name are then re-fetched into `_entity`, and `ApplyEdit`
                // commits the current edit level.
                bool isEdited = TaxPayerEditFormLoader.ShowEditForm(_entity.TaxPayerId, _entity.TaxPayerTypeValue, true);
                if (isEdited)
                {
                    //обновляем навигатор
                    ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>()
                       .Publish(new NavigatorRefreshEventArgs() { NavigatorId = Guid.Empty });
                    var ti = DataPortal.Fetch<Domain.TaxPayer.Info.TaxPayerInfo>(_entity.TaxPayerId);
                    _entity.TaxPayerKpp = ti.Kpp;
                    _entity.TaxPayerName = ti.TaxPayerShortName;
                    _entity.ApplyEdit();
                }
            }
            finally
            {
                Cursor = cursor;
            }

        }

        private void ReportStreamForm_Shown(object sender, EventArgs e)
        {
            // Each time the form is shown it opens on the first tab, whatever page was selected in
            // the designer.
            tabPane.SelectedPageIndex = 0;
        }

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            var cursor = Cursor.Current;
            Cursor = Cursors.WaitCursor;
            try
            {
                var frm = new Desktop.Executive.AddExecutiveWizardForm(_entity.TaxPayerSubjectId);
                var r = frm.ShowDialog();

                // Any result other than Cancel reloads the signer lookups so a newly added
                // executive can be chosen.
                if (r != DialogResult.Cancel)
                    InitSignersLookups();
            }
            finally
            {
                Cursor = cursor;
            }
        }

        private void HeadSignLookup_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete empties the lookup's value. The other `KeyDown` handlers for signer and
            // declarant lookups follow the same pattern.
            if (e.KeyCode == Keys.Delete)
                HeadSignLookup.EditValue = null;
        }

        private void EnvoyLookup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                EnvoyLookup.EditValue = null;
        }

        private void AccGeneralLookup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                AccGeneralLookup.EditValue = null;
        }

        private void ExecutorLookup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                ExecutorLookup.EditValue = null;
        }

        private void FssOfficeGridView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var gv = (GridView)sender;

                // Enter copies `Id`, `FullName` and `Code` from the focused office row into the
                // primary receiver. `Guid.Parse` throws if the `Id` cell text is not a Guid, and a
                // null cell makes `ToString` throw.
                _entity.ReceiverId = Guid.Parse(gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Id"]).ToString());
                _entity.ReceiverName = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["FullName"]).ToString();
                _entity.ReceiverCode = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Code"]).ToString();
                OfficeNameEdit.ClosePopup();
            }
        }

        private void FssOfficeGridView_Click(object sender, EventArgs e)
        {
            var gv = (GridView)sender;

            // The mouse's screen position is converted to grid coordinates for hit testing. Clicks
            // on headers or empty space fall outside a row and are ignored.
            var pt = (Point)(gv.GridControl.PointToClient(Control.MousePosition));
            GridHitInfo info = gv.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                _entity.ReceiverId = Guid.Parse(gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Id"]).ToString());
                _entity.ReceiverName = gv.GetRowCellValue(info.RowHandle, gv.Columns["FullName"]).ToString();
                _entity.ReceiverCode = gv.GetRowCellValue(info.RowHandle, gv.Columns["Code"]).ToString();
                OfficeNameEdit.ClosePopup();
            }
        }

        private void GetAbonentCodeButton_Click(object sender, EventArgs e)
        {
            // Opens the registry page in the shell's default handler for the address; nothing is
            // read back into the form.
            Process.Start(@"https://service.nalog.ru/reg/Account/Registry");
        }

        private void DeclarantTypeLookUp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                DeclarantTypeLookUp.EditValue = null;
        }
        private void btnFatcaFFI_Click(object sender, EventArgs e)
        {
            // Opens the dictionary picker over the `fatca_ffi` table with the GIIN and name
            // columns, passing the current code, or an empty string when there is none, as the
            // last argument.
            ISelectFromBdDictionaryService service = _container.Resolve<ISelectFromBdDictionaryService>();
            SelectFromBdDictionaryServiceResult selectResult = service.ShowDialog(null, "Выбор GIIN из списка зарегистрированных в IRS (только для России)", "fatca_ffi",
                        "GIIN,FatcaFFIName", null, ForeignTaxCodeEdit.EditValue == null ? "" : ForeignTaxCodeEdit.EditValue.ToString());

            // A null result leaves both fields unchanged. Otherwise the row is cast to
            // `FatcaFFIInfo` and fills the code and name.
            if (selectResult != null)
            {
                ForeignTaxCodeEdit.EditValue = ((FatcaFFIInfo)selectResult.Row).GIIN;
                ForeignTaxNameEdit.EditValue = ((FatcaFFIInfo)selectResult.Row).FatcaFFIName;
            }
        }

       
        /// <summary>
        /// Same hit test as the office grid, but the chosen row fills the second receiver and
        /// closes the `pfrName` popup.
        /// </summary>
        private void gvPFR_Click(object sender, EventArgs e)
        {
            var gv = (GridView)sender;
            var pt = (Point)(gv.GridControl.PointToClient(Control.MousePosition));
            GridHitInfo info = gv.CalcHitInfo(pt);

            if (info.InRow || info.InRowCell)
            {
                _entity.ReceiverId2 = Guid.Parse(gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Id"]).ToString());
                _entity.ReceiverName2 = gv.GetRowCellValue(info.RowHandle, gv.Columns["FullName"]).ToString();
                _entity.ReceiverCode2 = gv.GetRowCellValue(info.RowHandle, gv.Columns["Code"]).ToString();
                pfrName.ClosePopup();

            }
        }

        /// <summary>
        /// Выбор ПФР из справочника
        /// </summary>
        private void gvPFR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var gv = (GridView)sender;

                // Enter takes all three values from the focused row, mirroring the click handler
                // above.
                _entity.ReceiverId2 = Guid.Parse(gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Id"]).ToString());
                _entity.ReceiverName2 = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["FullName"]).ToString();
                _entity.ReceiverCode2 = gv.GetRowCellValue(gv.FocusedRowHandle, gv.Columns["Code"]).ToString();
                pfrName.ClosePopup();
            }
        }

        private void btnNullGIIN_Click(object sender, EventArgs e)
        {
            // Puts in the fixed code string that `btnApply_Click` recognises, so the registry
            // check is skipped on Apply.
            ForeignTaxCodeEdit.EditValue = "000000.00000.LE.643";
        }

        private void AutoNameCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // While automatic naming is checked the name field is read-only, and unchecking it
            // makes the field editable again.
            ReportStreamNameTextEdit.ReadOnly = AutoNameCheckEdit.Checked;
        }

        private void btnCloseReportStream_Click(object sender, EventArgs e)
        {
            // Check permissions.
            if (!Domain.Security.Context.User.SC.Obj.IsGrantForGlobal(Domain.Security.Enum.GlobalPermissions.IvseodClosedReportStreams))
            {
                XtraMessageBox.Show("Вы не имеете прав для закрытия комплекта отчетности. Обратитесь к администратору.",
                    "Закрытие комплекта отчетности", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (_entity == null)
                return;

            var form = new CloseReportStreamForm(_entity.Id);
            // Only OK from the close dialog copies its month and year onto `_entity`. They are
            // stored on save through Apply.
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                _entity.LastMonth = form.LastMonth;
                _entity.LastYear = form.LastYear;
                RefreshLastMonthYearUi();
            }
        }

        private void btnReopenReportStream_Click(object sender, EventArgs e)
        {
            var form = new ReopenReportStreamForm();

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // Both fields are cleared together, so `RefreshLastMonthYearUi` hides the closed
                // panel and shows the close button for an existing stream.
                _entity.LastMonth = null;
                _entity.LastYear = null;

                RefreshLastMonthYearUi();

                XtraMessageBox.Show("Комплект отчетности разблокирован.\nНе забудьте сохранить изменения.",
                    "Разблокировка комплекта", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void FnsPfrLookup_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears the primary receiver id and code but leaves `ReceiverName` as it was.
            if (e.KeyCode == Keys.Delete)
            {
                _entity.ReceiverId = Guid.Empty;
                _entity.ReceiverCode = null;
            }
        }

        private void FnsLookup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _entity.ReceiverId = Guid.Empty;
                _entity.ReceiverCode = null;
            }
        }

        private void pfrCode_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete clears only this `_entity` field. The same holds for the name and office
            // editors below.
            if (e.KeyCode == Keys.Delete)
                _entity.ReceiverCode2 = null;
        }

        private void pfrName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                _entity.ReceiverName2 = null;
        }

        private void OfficeCodeEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                _entity.ReceiverCode = null;
        }

        private void OfficeNameEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                _entity.ReceiverName = null;
        }

        private void sbAdd_Click(object sender, EventArgs e)
        {
            // After adding a license, the bindings are reset so the grid shows the new row. Focus
            // goes to row `Count - 1` in `LicenseNo` with the editor open, which relies on the
            // grid order matching the list order.
            _entity.Licenses.Add(new ReportStreamOfrLicenseEdit());
            reportStreamOfrLicTypeBindingSource.ResetBindings(false);
            gvLic.FocusedRowHandle = _entity.Licenses.Count - 1;
            gvLic.FocusedColumn = gvLic.Columns["LicenseNo"];
            gvLic.ShowEditor();
        }

        private void sbDelete_Click(object sender, EventArgs e)
        {
            int i = gvLic.FocusedRowHandle;
            // Row handles below zero, such as group or new-item rows, and handles past the list
            // end are ignored. After a removal, focus returns to row 0.
            if (i < 0 || i >= _entity.Licenses.Count)
                return;
            _entity.Licenses.Remove(_entity.Licenses[i]);
            reportStreamOfrLicTypeBindingSource.ResetBindings(false);
            gvLic.FocusedRowHandle = 0;
        }

        #endregion
    }
}
