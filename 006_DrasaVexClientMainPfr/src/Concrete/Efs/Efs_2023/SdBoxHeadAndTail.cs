/*
 * A WinForms box built from DevExpress lookups edits the header of a StBlockRec record: the
 * reporting year, the correction type and, for correcting or cancelling records, the corrected
 * year. The constructor builds the designer controls and registers two binding sources: one binds
 * each editor's ReadOnly to the box's IsReadOnly, the other binds EditValue to the record fields.
 * PrepareSelfControls fills the year and type lists and sets which fields are visible. Record
 * property changes refresh that visibility, raise ActualYearChanged and are forwarded to
 * ListingPropertyChanged. SetDocActualDate widens the year list, and GetSelectedActualDate turns
 * the record fields into a 1 January date.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    #region StBlockHead_Base

    /// <summary>
    /// Базовый класс для StBlockHead_ВерсияДокумента (новый тип для работы с 
    /// EF)
    /// </summary>
    internal class StBlockHead_Base : SDBox<StBlockRec>
    {
        #region Создание и уничтожение объекта

        public StBlockHead_Base()
        {
        }

        #endregion
    }
    #endregion

    /// <summary>
    /// Блок СТ - Отчетный период
    ///
    /// Описание структуры данных можно найти в файле
    /// \Documents\Design\Структура данных\Описание структуры данных.docx
    /// </summary>
    [ToolboxItem(true)]
    internal class StBlockHead : StBlockHead_Base
    {
        // Флаг того, что этот блок расположен на странице "Настройка"
        protected bool fIsOptions;
        /// <summary>
        /// Событие, которое сигнализирует ListingForm об изменениях 
        /// свойств у записи (когда в результате сравнения с предыдущей записью)
        /// спискового документа имеется отличие
        /// </summary>
        public event PropertyChangedEventHandler ListingPropertyChanged;
        /// <summary>
        /// Raised when CorrType, CorrYear or PeriodYear changes on the record, because each of
        /// these can change the result of GetSelectedActualDate.
        /// </summary>
        public event EventHandler ActualYearChanged;
        /// <summary>
        /// Upper bound of the year lists. It starts at the current year and is replaced only by
        /// SetDocActualDate.
        /// </summary>
        private int fDocActualYear;

        #region Создание и уничтожение объекта

        /// <summary>
        /// Parameterless constructor for the designer and toolbox; it passes false for aIsOptions.
        /// </summary>
        public StBlockHead() : this(false)
        {
            // Present NOP
        }

        public StBlockHead(bool aIsOptions)
        {
            fIsOptions = aIsOptions;
            fDocActualYear = DateTime.Today.Year;

            // Must run before RegisterBindSources, because theControlBS and theRecordBS are
            // created here and are null until then.
            InitializeComponent();

            this.CorrectDataBindingMode();

            this.RegisterBindSources(theControlBS, theRecordBS);

            NeedPropertyChangedEvent = true;
        }

        protected override void Dispose(bool aDisposing)
        {
            // components is set only by InitializeComponent; disposing it also disposes the two
            // binding sources it owns.
            if (aDisposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        #endregion

        #region Методы

        protected override void PrepareSelfControls()
        {
            // The lists are filled first, and visibility is then set from the record's current
            // CorrType.
            PopulateYears();
            PopulateCorrType();
            RefreshControls();
        }

        /// <summary>
        /// Событие вызывается ПОСЛЕ присвоения записи Record значения
        /// </summary>
        /// <param name="aValue">на входе = записи Record old - старое значение</param>
        protected override void OnRecordChanged(StBlockRec aValue)
        {
            RefreshControls();
            base.OnRecordChanged(aValue);
        }

        /// <summary>
        /// Событие, вызывается ПОСЛЕ изменения свойства IsReadOnly
        /// </summary>
        protected override void OnIsReadOnlyChanged()
        {
            base.OnIsReadOnlyChanged();
        }

        /// <summary>
        /// Событие вызывается когда вызывается PropertyChanged на Record
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            // A CorrType change both toggles the corrected-year editor and can change the
            // effective year, since CorrYear counts only for correcting and cancelling records.
            if (e.PropertyName == StBlockRec.PCorrType.Name)
            {
                RefreshControls();
                RaiseActualYearChanged();
            }
            else if (e.PropertyName == StBlockRec.PCorrYear.Name)
            {
                RaiseActualYearChanged();
            }
            else if (e.PropertyName == StBlockRec.PPeriodYear.Name)
            {
                RaiseActualYearChanged();
            }

            // Every record property change is forwarded, including the three handled above.
            RaiseListingPropertyChanged(e);
            base.OnRecordPropertyChanged(e);
        }

        // Установить видимость полей в зависимости от выбранного типа корректировки.
        private void RefreshControls()
        {
            // With no record, visibility stays as it was.
            if (Record == null)
            {
                return;
            }

            // Only correcting and cancelling types show the corrected-year editor and its label.
            // Other types hide them but leave CorrYear in the record unchanged.
            if ((Record.CorrType == PfrCorrType.Correcting) || (Record.CorrType == PfrCorrType.Cancelling))
            {
                theCorrYear.Visible = true;
                theLCorrYear.Visible = true;
            }
            else
            {
                theCorrYear.Visible = false;
                theLCorrYear.Visible = false;
            }
        }

        private void RaiseListingPropertyChanged(PropertyChangedEventArgs aArgs)
        {
            // The handler is copied to a local so that an unsubscription between the null check
            // and the call cannot leave a null delegate.
            PropertyChangedEventHandler lHandler = ListingPropertyChanged;
            if (lHandler != null)
            {
                lHandler(this, aArgs);
            }
        }

        private void PopulateCorrType()
        {
            // Key holds the enum value bound to CorrType through ValueMember; Value is the text
            // shown, and it is the only visible column in theCorrTypeView.
            var ltypes = new List<KeyValuePair<PfrCorrType, string>>
            {
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.Source, "исходная"),
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.PensionSetting, "назначение пенсии"),
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.Correcting, "корректирующая"), 
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.Cancelling, "отменяющая"),
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.OssPayment, "назн. выплат ОСС")
            };


            this.theCorrType.Properties.DataSource = ltypes;
            this.theCorrType.Properties.ValueMember = "Key";
            this.theCorrType.Properties.DisplayMember = "Value";
        }

        public void SetDocActualDate(DateTime aValue)
        {
            var lNewYear = aValue.Year;

            // Years of 2000 or earlier are ignored, and an unchanged year skips the rebuild.
            // Example: a date in 2025 while fDocActualYear is 2024 rebuilds the list as 2023 to
            // 2025.
            if (lNewYear > 2000 && lNewYear != fDocActualYear)
            {
                fDocActualYear = lNewYear;

                PopulateYears();
            }
        }

        /// <summary>
        /// Precedence is CorrYear (only for correcting or cancelling types, and only if above 0),
        /// then PeriodYear (if above 0), then fDocActualYear. Example: PeriodYear 2024, Correcting,
        /// CorrYear 2023 gives 1 Jan 2023; with CorrYear 0 it gives 1 Jan 2024.
        /// </summary>
        public DateTime GetSelectedActualDate()
        {
            var result = fDocActualYear;
            var currentYear = 0;

            if (Record != null)
            {
                currentYear = Record.PeriodYear;

                if (currentYear > 0)
                    result = currentYear;

                if (Record.CorrType == PfrCorrType.Correcting || Record.CorrType == PfrCorrType.Cancelling)
                {
                    currentYear = Record.CorrYear;

                    if (currentYear > 0)
                        result = currentYear;
                }
            }

            // The DateTime constructor throws for a year outside 1 to 9999, for example a negative
            // record value; today's date is returned instead.
            try
            {
                return new DateTime(result, 1, 1);
            }
            catch
            {
                return DateTime.Today;
            }

        }

        private void PopulateYears()
        {
            // The lower bound is fixed. A zero upper bound falls back to the current year, and an
            // upper bound below 2023 is raised to 2023, so the list always has at least one year.
            // Example: fDocActualYear 2025 gives 2023, 2024 and 2025.
            int lYearMin = 2023;
            int lYearMax = fDocActualYear;

            if (lYearMax == 0)
                lYearMax = DateTime.Today.Year;

            if (lYearMax < lYearMin)
                lYearMax = lYearMin;

            var lyears = new List<KeyValuePair<int, string>>();


            for (int i = lYearMin; i <= lYearMax; i++)
                lyears.Add(new KeyValuePair<int, string>(i, i.ToString()));

            this.thePeriodYear.Properties.DataSource = lyears;
            this.thePeriodYear.Properties.ValueMember = "Key";
            this.thePeriodYear.Properties.DisplayMember = "Value";

            // The same list instance backs both year lookups, so both always offer the same range.
            this.theCorrYear.Properties.DataSource = lyears;
            this.theCorrYear.Properties.ValueMember = "Key";
            this.theCorrYear.Properties.DisplayMember = "Value";
        }

        private void RaiseActualYearChanged()
        {
            if (ActualYearChanged != null)
                ActualYearChanged(this, EventArgs.Empty);
        }

        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// theRecordBS is typed as StBlockRec and supplies EditValue for the three lookups.
        /// theControlBS is typed as BindableRecordBoxBase and supplies ReadOnly from IsReadOnly.
        /// </summary>
        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theLCorrYear = new DevExpress.XtraEditors.LabelControl();
            this.theCorrYear = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theCorrType = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theCorrTypeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theLPeriodYear = new DevExpress.XtraEditors.LabelControl();
            this.theLCorrType = new DevExpress.XtraEditors.LabelControl();
            this.thePeriodYear = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theCorrYearView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrTypeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePeriodYear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrYearView)).BeginInit();
            this.SuspendLayout();
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(StBlockRec);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // theLCorrYear
            // 
            this.theLCorrYear.Appearance.Options.UseTextOptions = true;
            this.theLCorrYear.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLCorrYear.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLCorrYear.Location = new System.Drawing.Point(0, 51);
            this.theLCorrYear.Name = "theLCorrYear";
            this.theLCorrYear.Size = new System.Drawing.Size(129, 26);
            this.theLCorrYear.TabIndex = 93;
            this.theLCorrYear.Text = "Корректируемый (отменяемый) период:";
            // 
            // theCorrYear
            // 
            this.theCorrYear.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCorrYear.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CorrYear", true));
            this.theCorrYear.Location = new System.Drawing.Point(135, 55);
            this.theCorrYear.Name = "theCorrYear";
            this.theCorrYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCorrYear.Properties.NullText = "";
            this.theCorrYear.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theCorrYear.Properties.View = this.gridView1;
            this.theCorrYear.Size = new System.Drawing.Size(78, 20);
            this.theCorrYear.TabIndex = 92;
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn12,
            this.gridColumn13});
            this.gridView1.DetailHeight = 200;
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "ID";
            this.gridColumn12.FieldName = "Key";
            this.gridColumn12.Name = "gridColumn12";
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Наименование";
            this.gridColumn13.FieldName = "Value";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 0;
            // 
            // theCorrType
            // 
            this.theCorrType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCorrType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CorrType", true));
            this.theCorrType.Location = new System.Drawing.Point(135, 29);
            this.theCorrType.Name = "theCorrType";
            this.theCorrType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCorrType.Properties.NullText = "";
            this.theCorrType.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.theCorrType.Properties.View = this.theCorrTypeView;
            this.theCorrType.Size = new System.Drawing.Size(135, 20);
            this.theCorrType.TabIndex = 88;
            // 
            // theCorrTypeView
            // 
            this.theCorrTypeView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn10,
            this.gridColumn11});
            this.theCorrTypeView.DetailHeight = 200;
            this.theCorrTypeView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theCorrTypeView.Name = "theCorrTypeView";
            this.theCorrTypeView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theCorrTypeView.OptionsView.ShowColumnHeaders = false;
            this.theCorrTypeView.OptionsView.ShowGroupPanel = false;
            this.theCorrTypeView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theCorrTypeView.OptionsView.ShowIndicator = false;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "ID";
            this.gridColumn10.FieldName = "Key";
            this.gridColumn10.Name = "gridColumn10";
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Наименование";
            this.gridColumn11.FieldName = "Value";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 0;
            // 
            // theLPeriodYear
            // 
            this.theLPeriodYear.Appearance.Options.UseTextOptions = true;
            this.theLPeriodYear.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLPeriodYear.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLPeriodYear.Location = new System.Drawing.Point(0, 6);
            this.theLPeriodYear.Name = "theLPeriodYear";
            this.theLPeriodYear.Size = new System.Drawing.Size(129, 13);
            this.theLPeriodYear.TabIndex = 91;
            this.theLPeriodYear.Text = "Отчетный период:";
            // 
            // theLCorrType
            // 
            this.theLCorrType.Appearance.Options.UseTextOptions = true;
            this.theLCorrType.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLCorrType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLCorrType.Location = new System.Drawing.Point(0, 32);
            this.theLCorrType.Name = "theLCorrType";
            this.theLCorrType.Size = new System.Drawing.Size(129, 13);
            this.theLCorrType.TabIndex = 90;
            this.theLCorrType.Text = "Тип сведений:";
            // 
            // thePeriodYear
            // 
            this.thePeriodYear.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.thePeriodYear.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "PeriodYear", true));
            this.thePeriodYear.Location = new System.Drawing.Point(135, 3);
            this.thePeriodYear.Name = "thePeriodYear";
            this.thePeriodYear.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.thePeriodYear.Properties.NullText = "";
            this.thePeriodYear.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.thePeriodYear.Properties.View = this.theCorrYearView;
            this.thePeriodYear.Size = new System.Drawing.Size(78, 20);
            this.thePeriodYear.TabIndex = 89;
            // 
            // theCorrYearView
            // 
            this.theCorrYearView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8,
            this.gridColumn9});
            this.theCorrYearView.DetailHeight = 200;
            this.theCorrYearView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theCorrYearView.Name = "theCorrYearView";
            this.theCorrYearView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theCorrYearView.OptionsView.ShowColumnHeaders = false;
            this.theCorrYearView.OptionsView.ShowGroupPanel = false;
            this.theCorrYearView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.theCorrYearView.OptionsView.ShowIndicator = false;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "ID";
            this.gridColumn8.FieldName = "Key";
            this.gridColumn8.Name = "gridColumn8";
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Наименование";
            this.gridColumn9.FieldName = "Value";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 0;
            // 
            // StBlockHead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theLCorrYear);
            this.Controls.Add(this.theCorrYear);
            this.Controls.Add(this.theCorrType);
            this.Controls.Add(this.theLPeriodYear);
            this.Controls.Add(this.theLCorrType);
            this.Controls.Add(this.thePeriodYear);
            this.Name = "StBlockHead";
            this.Size = new System.Drawing.Size(274, 86);
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrTypeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePeriodYear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCorrYearView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl theLCorrYear;
        /// <summary>
        /// RefreshControls shows or hides this editor together with theLCorrYear.
        /// </summary>
        private DevExpress.XtraEditors.GridLookUpEdit theCorrYear;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
        private DevExpress.XtraEditors.GridLookUpEdit theCorrType;
        private DevExpress.XtraGrid.Views.Grid.GridView theCorrTypeView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraEditors.LabelControl theLPeriodYear;
        private DevExpress.XtraEditors.LabelControl theLCorrType;
        /// <summary>
        /// Its popup uses theCorrYearView, while theCorrYear uses gridView1. Both views show only
        /// the Value column.
        /// </summary>
        private DevExpress.XtraEditors.GridLookUpEdit thePeriodYear;
        private DevExpress.XtraGrid.Views.Grid.GridView theCorrYearView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;

    }
}
