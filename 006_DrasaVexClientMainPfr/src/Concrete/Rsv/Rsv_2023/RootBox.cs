/*
 * Edits one person's entry of a contribution report in two tabs: a general tab bound through
 * theRecordBS to a RootRec, and a fees tab with one grid of main-rate codes and one of
 * additional-rate codes. OnRecordChanged binds both grids to the record's MainRecs and AddRecs and
 * re-runs selection handling. That handling stores the focused row in fCurrMainRec or fCurrAddRec,
 * gives it to the embedded MainBox or AddBox, updates the rate caption, then calls
 * RefreshControls. RefreshControls sets every visible and enabled state from Record, IsReadOnly,
 * the two current rows and the document's correction and cancelling flags. Add, delete and
 * double-click handlers change the lists through RateSelectForm, passing the codes already in use
 * as a skip list. Built with aIsOptions, the control shows the options frame instead of the person
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Common.Dicts;
using DevExpress.XtraEditors.Repository;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023
{

    internal partial class RootBox : RootBox_Base
    {
        // признак того, что задано OptionsRec
        protected bool fIsOptions;

        // "текущие" записи по тарифам

        protected MainRec fCurrMainRec;

        /// <summary>
        /// Rows shown in theMainBox and theAddBox; null when the grid has no single selected row.
        /// RefreshControls uses null to hide the child box and disable the grid.
        /// </summary>
        protected AddRec fCurrAddRec;

        /// <summary>
        /// Конструктор
        /// </summary>
        public RootBox() : this(false)
        { }

        public RootBox(bool aIsOptions)
        {
            // Stored before InitializeComponent so that PrepareSelfControls can pick a frame from
            // it: the person frame for an ordinary record, the options frame when true.
            fIsOptions = aIsOptions;

            InitializeComponent();

            // Подготовка контролов для автоматического биндинга
            CorrectDataBindingMode();
            // theControlBS carries the control's own IsReadOnly, which the designer binds to each
            // editor's ReadOnly. theRecordBS carries the RootRec fields.
            RegisterBindSources(theControlBS, theRecordBS);
            // Both child boxes are registered with the base class here, but their Record is set
            // only in the selection handlers below.
            RegisterChildBox(theMainBox, true);
            RegisterChildBox(theAddBox, true);

            // OnRecordPropertyChanged below reacts to the record's AutoCalc property, so this
            // control asks for record property notifications.
            NeedPropertyChangedEvent = true;
        }

        #region Переопределение методов и свойств базового класса

        /// <summary>
        /// components holds the two BindingSources that the designer created with it as container,
        /// so they are disposed here.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }

        protected override void PrepareSelfControls()
        {
            // The options frame is designed beside the person frame at x = 628 and is moved to the
            // origin, so whichever frame is visible occupies the same place.
            theOptionsFrame.Location = new System.Drawing.Point(0, 0);

            thePersonFrame.Visible = !fIsOptions;
            theOptionsFrame.Visible = fIsOptions;

            // The lookup sources are filled before RefreshControls. The editors bind CitizenshipID
            // and CertType to the Id column and display ShortName or Name from these lists.
            PopulateCitizenship();
            PopulatePassportType();
            RefreshControls();
        }
        protected override void OnRecordChanged(RootRec aValue)
        {
            if (aValue != null)
            {
                // Child boxes copy the record's AutoCalc here and again in OnAutoCalcChanged,
                // because later changes reach this control only through that property
                // notification.
                theMainBox.AutoCalc = aValue.AutoCalc;
                theAddBox.AutoCalc = aValue.AutoCalc;

                theMainRecs.DataSource = aValue.MainRecs;
                theAddRecs.DataSource = aValue.AddRecs;
            }
            else
            {
                // With no record, the grids are bound to a type instead of a list, which keeps
                // their column schema and leaves no rows. Both selection handlers then clear the
                // current rows.
                theMainRecs.DataSource = typeof(MainRec);
                theAddRecs.DataSource = typeof(AddRec);
            }

            // Rebinding changes which row is focused, so both selection handlers run explicitly to
            // resync the child boxes, the rate captions and the current-row fields with the new
            // lists.
            OnMainRatesSelectionChanged();

            OnAddRatesSelectionChanged();

            RefreshControls();

            base.OnRecordChanged(aValue);
        }

        protected override void OnIsReadOnlyChanged()
        {
            // In read-only mode the second sentence, which tells the user to press "Добавить", is
            // dropped, because the add buttons are disabled then.
            theEmptyMainListInfo.Text = "Сведения о выплатах по основным тарифам отсутствуют."
                + (IsReadOnly ? "" : "\nНажмите \"Добавить\", чтобы ввести эти сведения.");
            theEmptyAddListInfo.Text = "Сведения о выплатах по дополнительным тарифам отсутствуют."
                + (IsReadOnly ? "" : "\nНажмите \"Добавить\", чтобы ввести эти сведения.");
            base.OnIsReadOnlyChanged();
        }

        private void PopulateCitizenship()
        {
            theCitizenship.Properties.DataSource = DrasaVex.Client.Main.Common.Dicts.CountriesDict.GetAllCountries();
            theCitizenship.Properties.ValueMember = "Id";
            theCitizenship.Properties.DisplayMember = "ShortName";
        }

        private void PopulatePassportType()
        {
            theCertificateType.Properties.DataSource = DrasaVex.Client.Main.Common.Dicts.PassportTypesDict.GetAllPassportTypes();
            theCertificateType.Properties.ValueMember = "Id";
            theCertificateType.Properties.DisplayMember = "Name";
        }

        protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Compared with the property's declared name rather than a literal, so renaming
            // AutoCalc on RootRec keeps this check working.
            if (e.PropertyName == RootRec.PAutoCalc.Name)
                OnAutoCalcChanged();

            base.OnRecordPropertyChanged(e);
        }
        #endregion

        private void RefreshControls()
        {
            // Every rule below reads Record.MainRecs and Record.AddRecs, so without a record the
            // controls keep their previous state.
            if (Record == null)
                return;

            // Блок "Аннулирование сведений"
            bool lIsCorrection = IsCorrection();
            // The cancelling checkbox is offered only when the owning document is a correction.
            // IsCancelling also requires this, so a stale IsCancelling flag on a non-correction
            // document has no effect.
            theCancellingFrame.Visible = lIsCorrection;

            bool lIsCancelling = IsCancelling();
            if (lIsCancelling)
            {
                // A cancelled entry has no fees to edit. If the fees tab is open it is left first,
                // then disabled. The tab pane is repainted only when Enabled actually changes.
                if (theTab.SelectedPage != null && theTab.SelectedPage.Equals(theTabFees))
                    theTab.SelectedPage = theTabCommon;

                if (theTabFees.Enabled)
                {
                    theTabFees.Enabled = false;
                    theTab.Refresh();
                }
            }
            else
            {
                if (theTabFees.Enabled == false)
                {
                    theTabFees.Enabled = true;
                    theTab.Refresh();
                }
            }

            // Основные тарифы

            theAddMain.Enabled = !IsReadOnly;
            // Delete needs at least one row. Add stays enabled whenever the control is editable,
            // even with no current row.
            theDeleteMain.Enabled = !IsReadOnly && Record.MainRecs.Count > 0;
            // The grid is disabled when no row is current. This includes an empty list, and the
            // "no data" label is shown instead.
            theMainRecs.Enabled = fCurrMainRec != null;
            theMainBox.Visible = fCurrMainRec != null;
            theAllMainFrame.Visible = Record.MainRecs.Count > 0;
            theEmptyMainListInfo.Visible = Record.MainRecs.Count == 0;

            // Дополнительные тарифы

            theAddAdd.Enabled = !IsReadOnly;
            theDeleteAdd.Enabled = !IsReadOnly && Record.AddRecs.Count > 0;
            theAddRecs.Enabled = fCurrAddRec != null;
            theAddBox.Visible = fCurrAddRec != null;
            theAllAddFrame.Visible = Record.AddRecs.Count > 0;
            theEmptyAddListInfo.Visible = Record.AddRecs.Count == 0;
        }

        private void OnMainRatesSelectionChanged()
        {
            // Exactly one selected row is required. With several rows or none selected, the
            // current row becomes null and theMainBox is hidden by RefreshControls, while keeping
            // its previous Record.
            if (DxGridUtils.IsOneRowSelected(theMainRecsView))
            {
                MainRec lMainRec = DxGridUtils.GetSelectedRowObject(theMainRecsView) as MainRec;

                theMainBox.Record = lMainRec;
                fCurrMainRec = lMainRec;
            }
            else
            {
                fCurrMainRec = null;
            }
            RefreshMainRateInfo();
            RefreshControls();
        }

        private void OnAddRatesSelectionChanged()
        {
            if (DxGridUtils.IsOneRowSelected(theAddRecsView))
            {
                AddRec lAddRec = DxGridUtils.GetSelectedRowObject(theAddRecsView) as AddRec;

                theAddBox.Record = lAddRec;
                fCurrAddRec = lAddRec;
            }
            else
            {
                fCurrAddRec = null;
            }
            RefreshAddRateInfo();
            RefreshControls();
        }

        private void theMainRecsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            OnMainRatesSelectionChanged();
        }

        private void theAddRecsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            OnAddRatesSelectionChanged();
        }

        #region Обработчики нажатий кнопок добавления и удаления основных тарифов и дополнительных тарифов

        private void theAddMain_Click(object sender, EventArgs e)
        {
            if (IsReadOnly)
                return;

            if (Record != null)
            {
                // The report start date limits which codes RateSelectForm offers. Its year is also
                // used for rate lookups and tax recalculation.
                DateTime lRepBeg = Record.ReportBegDate;

                // выбираем тариф
                List<string> lSkipList = Record.MainRecs.Select(x => x.Code).ToList();

                // The third argument, the code to preselect, is null for a new row. lSkipList
                // holds every code already present, so RateSelectForm is told to leave them out.
                string lMainTariff = RateSelectForm.Execute(RateSelectForm.EnDict.Main, lRepBeg, null,
                    lSkipList);

                // A cancelled or empty choice adds nothing.
                if (Stuff.IsNullOrEmpty(lMainTariff))
                    return;

                // Добавляем новую запись с выбранным тарифом
                MainRec lMainRec = new MainRec();
                lMainRec.Code = lMainTariff;

                Record.MainRecs.Add(lMainRec);

                // The new row is focused by its data-source index, here Count - 1 because it was
                // appended. Nothing else in this handler refreshes theMainBox, so loading the new
                // row depends on the grid's focused-row handler.
                DxGridUtils.SetSelectedRowDataSourceIndex(theMainRecsView, Record.MainRecs.Count - 1);
            }
        }

        private void theAddAdd_Click(object sender, EventArgs e)
        {
            if (IsReadOnly)
                return;

            if (Record != null)
            {
                DateTime lRepBeg = Record.ReportBegDate;

                // выбираем тариф
                List<string> lSkipList = Record.AddRecs.Select(x => x.Code).ToList();

                // Same flow as theAddMain_Click, using the additional-rate dictionary and AddRecs.
                string lAddTariff = RateSelectForm.Execute(RateSelectForm.EnDict.Add, lRepBeg, null,
                    lSkipList);

                if (Stuff.IsNullOrEmpty(lAddTariff))
                    return;

                // Добавляем новую запись с выбранным тарифом
                AddRec lAddRec = new AddRec();
                lAddRec.Code = lAddTariff;

                Record.AddRecs.Add(lAddRec);

                DxGridUtils.SetSelectedRowDataSourceIndex(theAddRecsView, Record.AddRecs.Count - 1);
            }
        }

        private void theDeleteMain_Click(object sender, EventArgs e)
        {
            if (IsReadOnly)
                return;

            if (Record == null)
                return;

            // The data-source index is used, not the view row handle, so that it can address
            // Record.MainRecs directly. A negative value means no row is selected.
            int lIndex = DxGridUtils.GetSelectedRowDataSourceIndex(theMainRecsView);
            if (lIndex < 0)
                return;

            if (!OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по тарифу \"" + Record.MainRecs[lIndex].Code + "\"?",
                "Удаление тарифа", System.Windows.Forms.MessageBoxDefaultButton.Button1))
                return;

            // After the removal the grid focus may land on another row or on none, so selection
            // handling runs explicitly to update the current row and child box.
            Record.MainRecs.RemoveAt(lIndex);

            OnMainRatesSelectionChanged();
        }

        private void theDeleteAdd_Click(object sender, EventArgs e)
        {
            if (IsReadOnly)
                return;

            if (Record == null)
                return;

            int lIndex = DxGridUtils.GetSelectedRowDataSourceIndex(theAddRecsView);
            if (lIndex < 0)
                return;

            if (!OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по дополнительному тарифу \"" + Record.AddRecs[lIndex].Code + "\"?",
                "Удаление дополнительного тарифа", System.Windows.Forms.MessageBoxDefaultButton.Button1))
                return;

            Record.AddRecs.RemoveAt(lIndex);

            OnAddRatesSelectionChanged();
        }
        #endregion


        // выбор кода тарифа по двойному клику на нём
        private void theMainRecsView_RowClick(object sender, RowClickEventArgs e)
        {
            // Clicks > 1 limits this to double clicks. A single click only moves focus, which
            // FocusedRowChanged handles.
            if (e.Clicks > 1)
                EditCurrentMainTariffCode();
        }

        // выбор кода тарифа по двойному клику на нём
        private void theAddRecsView_RowClick(object sender, RowClickEventArgs e)
        {
            if (e.Clicks > 1)
                EditCurrentAddTariffCode();
        }

        // выбор кода тарифа
        private void EditCurrentMainTariffCode()
        {
            if (IsReadOnly)
                return;

            if (Record == null)
                return;

            MainRec lMainRec = (MainRec)DxGridUtils.GetSelectedRowObject(theMainRecsView);
            if (lMainRec == null)
                return;

            var lSkipList = Record.MainRecs.Select(x => x.Code).ToList();
            // The row's own code is taken out of the skip list so that it can be kept or chosen
            // again. Example: codes {A, B}, editing A gives skip list {B}.
            lSkipList.Remove(lMainRec.Code);

            string lMainTariff = RateSelectForm.Execute(RateSelectForm.EnDict.Main, Record.ReportBegDate, lMainRec.Code, lSkipList);

            if (Stuff.IsNullOrEmpty(lMainTariff))
                return;

            lMainRec.Code = lMainTariff;

            // A new code can carry a different rate, so computed amounts are redone for the report
            // year, but only when automatic calculation is on.
            if (Record.AutoCalc)
                lMainRec.RecalcTax(this.Record.ReportBegDate.Year);

            // The code column and rate caption changed, so selection handling runs again to redraw
            // theMainRateName and theMainRateValue.
            OnMainRatesSelectionChanged();
        }

        // выбор кода тарифа
        private void EditCurrentAddTariffCode()
        {
            if (IsReadOnly)
                return;

            if (Record == null)
                return;

            // This is a direct cast, unlike the as-cast in OnAddRatesSelectionChanged, so the
            // selected object must be an AddRec or null.
            AddRec lAddRec = (AddRec)DxGridUtils.GetSelectedRowObject(theAddRecsView);
            if (lAddRec == null)
                return;

            var lSkipList = Record.AddRecs.Select(x => x.Code).ToList();
            lSkipList.Remove(lAddRec.Code);

            string lAddTariff = RateSelectForm.Execute(RateSelectForm.EnDict.Add, Record.ReportBegDate, lAddRec.Code, lSkipList);

            if (Stuff.IsNullOrEmpty(lAddTariff))
                return;

            lAddRec.Code = lAddTariff;

            if (Record.AutoCalc)
                lAddRec.RecalcTax(this.Record.ReportBegDate.Year);

            OnAddRatesSelectionChanged();
        }

        /// <summary>
        /// Обновление строки с текущим основным тарифом и его ставкой
        /// </summary>
        private void RefreshMainRateInfo()
        {
            if (Record != null && fCurrMainRec != null)
            {
                theMainRateName.Text = fCurrMainRec.Code;

                string lValue = null;
                PfrRatesDicts.MainTariffInfo lInfo = PfrRatesDicts.GetMainTariff(fCurrMainRec.Code, Record.ReportBegDate.Year);
                // A caption is built only when a dictionary entry exists and at least one of its
                // two rates is non-zero; otherwise theMainRateValue is cleared.
                if ((lInfo != null) && ((lInfo.LowRate != 0) || (lInfo.OverRate != 0)))
                {
                    // Rates are fractions shown as percentages. Example: LowRate 0.22 and OverRate
                    // 0.1 give "22 %, 10 %". FinalOpsRate 0.5 adds a first line "50 % тарифа". A
                    // FinalOpsRate of 0 or 1 adds no such line.
                    if ((lInfo.FinalOpsRate != 0) && (lInfo.FinalOpsRate != 1))
                        lValue = (100 * lInfo.FinalOpsRate).ToStringWithoutTrailingZeroes() + " % тарифа" + "\n" + (100 * lInfo.LowRate).ToStringWithoutTrailingZeroes() + " %, "
                            + (100 * lInfo.OverRate).ToStringWithoutTrailingZeroes() + " %";
                    else
                        lValue = (100 * lInfo.LowRate).ToStringWithoutTrailingZeroes() + " %, " + (100 * lInfo.OverRate).ToStringWithoutTrailingZeroes() + " %";
                }

                theMainRateValue.Text = lValue;
            }
            else
            {
                theMainRateName.Text = null;
                theMainRateValue.Text = null;
            }
        }


        /// <summary>
        /// Обновление строки с текущим дополнительным тарифом и его ставкой
        /// </summary>
        private void RefreshAddRateInfo()
        {
            if (Record != null && fCurrAddRec != null)
            {
                theAddRateName.Text = fCurrAddRec.Code;

                string lValue = null;
                PfrRatesDicts.AddTariffInfo lInfo = PfrRatesDicts.GetAddTariff(fCurrAddRec.Code, Record.ReportBegDate.Year);
                // Example: Rate 0.08 gives "8 %". A rate of zero or a missing dictionary entry
                // leaves the caption empty.
                if ((lInfo != null) && (lInfo.Rate != 0))
                    lValue = (100 * lInfo.Rate).ToStringWithoutTrailingZeroes() + " %";

                theAddRateValue.Text = lValue;
            }
            else
            {
                theAddRateName.Text = null;
                theAddRateValue.Text = null;
            }
        }

        private void OnAutoCalcChanged()
        {
            if (Record != null)
            {
                theMainBox.AutoCalc = Record.AutoCalc;
                theAddBox.AutoCalc = Record.AutoCalc;
                // Turning AutoCalc on recalculates every rate row at once. Turning it off, or a
                // change in read-only mode, only passes the flag to the child boxes.
                if (!IsReadOnly && Record.AutoCalc)
                {
                    Record.RecalcTaxes();
                }
            }
        }


        private bool IsCorrection()
        {
            return Record != null && Record.Doc != null && Record.Doc.IsCorrection();
        }


        private bool IsCancelling()
        {
            // Cancelling counts only on a correction document, matching the rule that IsCorrection
            // uses to show the checkbox.
            return Record != null && Record.Doc != null && Record.Doc.IsCorrection() && Record.IsCancelling;
        }

        /// <summary>
        /// Перенос сведений о сотруднике из текущего документа в справочник сотрудников
        /// </summary>
        private void theCopyToDict_Click(object sender, EventArgs e)
        {
            if (Record == null)
                return;

            // Options records and records without a linked PfrPersonID have no dictionary entry to
            // update, so the button does nothing for them.
            if (Record.IsOptions)
                return;

            if (Stuff.IsEmpty(Record.PfrPersonID))
                return;

            PersonToDictCopier lCopier = new PersonToDictCopier();
            // A false result aborts the transfer before any field is staged.
            if (!lCopier.PreparePerson(Record))
                return;

            // Each Do call stages one field of the record for the dictionary. AskAndSave then asks
            // the user before anything is stored.
            lCopier.DoFio(Record.Surname, Record.Name, Record.Patronymic);
            lCopier.DoInn(Record.Inn);
            lCopier.DoSnils(Record.Snils);
            lCopier.DoBirthDate(Record.BirthDate);
            lCopier.DoGender(Record.Gender);
            lCopier.DoCitizenshipID(Record.CitizenshipID);
            lCopier.DoPassport(Record.CertType, Record.SeriesNumber);

            lCopier.AskAndSave();
        }

        /// <summary>
        ///  отображение в зависимости от признака аннулирования
        /// </summary>
        private void theIsCancelling_CheckedChanged(object sender, EventArgs e)
        {
            // Checking or unchecking the flag enables or disables the fees tab at once.
            // IsCancelling reads Record.IsCancelling, which the checkbox updates through its
            // binding.
            RefreshControls();
        }

    }
}
