/*
 * A DevExpress WinForms editor for one LhotaRec record. Each editor binds its EditValue to the
 * LhotaRec property of the same name through theRecordBS, and its ReadOnly to IsReadOnly through
 * theControlBS. PrepareSelfControls fills the five lookup editors from EfsDicts for fActualDate,
 * fills the fixed class list, then runs RefreshControls. RefreshControls enables or disables the
 * dependent numeric fields from the selected codes, and clears any that it disables. Changes to
 * the five code properties are also forwarded to ListingPropertyChanged subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    /// <summary>
    /// Control for linked entity "Lhota".
    /// </summary>
    [ToolboxItem(true)]
    internal class LhotaBox : LhotaBox_Base
    {
        // Liquid Data Members
        protected Boolean fIsOptions;
        /// <summary>
        /// The date passed to EfsDicts.GetDict. It starts as January 1 of the current year and is
        /// changed only through ActualDate.
        /// </summary>
        protected DateTime fActualDate;

        public LhotaBox()
            : this(false)
        {
        }

        public LhotaBox(Boolean aIsOptions)
        {
            fIsOptions = aIsOptions;
            fActualDate = GetDefaultActualDate();


            InitializeComponent();
            CorrectDataBindingMode();
            // The two binding sources only exist once InitializeComponent has run, so this
            // registration must come after it.
            RegisterBindSources(theControlBS, theRecordBS);
            NeedPropertyChangedEvent = true;
        }

        /// <summary>
        /// Disposing components also disposes the binding sources, because the designer code
        /// creates them inside that container.
        /// </summary>
        protected override void Dispose(Boolean aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        #region overrides

        /// <summary>
        /// The data sources are filled before RefreshControls, so the first enablement pass runs
        /// against populated lookups.
        /// </summary>
        protected override void PrepareSelfControls()
        {
            PopulateDateDependentDicts();
            PopulateSout();
            RefreshControls();
        }

        /// <summary>
        /// Raised with the record's own event args, and with this box as sender, when TerrCond,
        /// SpecCond, StageCond, StageAdd or EarlyCond changes.
        /// </summary>
        public event PropertyChangedEventHandler ListingPropertyChanged;

        /// <summary>
        /// Re-evaluates field enablement for the newly assigned record. A null record leaves the
        /// controls as they were.
        /// </summary>
        protected override void OnRecordChanged(LhotaRec aValue)
        {
            RefreshControls();
            base.OnRecordChanged(aValue);
        }

        protected override void OnIsReadOnlyChanged()
        {
            base.OnIsReadOnlyChanged();
        }

        #endregion

        /// <summary>
        /// Reloads every lookup whose contents depend on fActualDate. ActualDate calls it again
        /// whenever the date changes.
        /// </summary>
        private void PopulateDateDependentDicts()
        {
            PopulateTerrCond();
            PopulateSpecCond();
            PopulateStageCond();
            PopulateStageAdd();
            PopulateEarlyCond();
        }

        private void PopulateTerrCond()
        {
            PopulateDict(EfsDicts.EnDictType.TerrCond, theTerrCond);
        }

        private void PopulateSpecCond()
        {
            PopulateDict(EfsDicts.EnDictType.SpecCond, theSpecCond);
        }

        private void PopulateStageCond()
        {
            PopulateDict(EfsDicts.EnDictType.StageCalc, theStageCond);
        }

        private void PopulateStageAdd()
        {
            // StageAdd shows and stores the bare code, which matches the single Code column in
            // gridView2.
            PopulateDict(EfsDicts.EnDictType.StageAdd, theStageAdd, aValueMember: "Code", aDisplayMember: "Code");
        }

        private void PopulateEarlyCond()
        {
            PopulateDict(EfsDicts.EnDictType.EarlyCond, theEarlyCond);
        }

        /// <summary>
        /// The lookup stores the item's Code in EditValue, which is bound to the record's string
        /// property. By default the closed editor shows CodeAndName, while the popup grid shows the
        /// Code and Name columns.
        /// </summary>
        private void PopulateDict(EfsDicts.EnDictType aType, SearchLookUpEdit aControl, String aValueMember = "Code", String aDisplayMember = "CodeAndName")
        {
            IReadOnlyList<EfsDicts.DictItem> aList = EfsDicts.GetDict(aType, fActualDate);
            aControl.Properties.DataSource = aList;
            aControl.Properties.ValueMember = aValueMember;
            aControl.Properties.DisplayMember = aDisplayMember;
        }

        /// <summary>
        /// The leading empty item is the only way to select "no class", since the editor's text box
        /// is hidden and only listed items can be chosen.
        /// </summary>
        private void PopulateSout()
        {
            theSoutClassCode.Properties.Items.Add("");
            theSoutClassCode.Properties.Items.Add("4");
            theSoutClassCode.Properties.Items.Add("3.4");
            theSoutClassCode.Properties.Items.Add("3.3");
            theSoutClassCode.Properties.Items.Add("3.2");
            theSoutClassCode.Properties.Items.Add("3.1");
            theSoutClassCode.Properties.Items.Add("2");
            theSoutClassCode.Properties.Items.Add("1");
        }

        /// <summary>
        /// For StageAdd the change is only forwarded and RefreshControls is not re-run. Any
        /// property name not listed here goes straight to the base handler.
        /// </summary>
        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == LhotaRec.PTerrCond.Name)
            {
                RaiseListingPropertyChanged(e);
                RefreshControls();
            }
            else
            if (e.PropertyName == LhotaRec.PSpecCond.Name)
            {
                RaiseListingPropertyChanged(e);
                RefreshControls();
            }
            else
            if (e.PropertyName == LhotaRec.PStageCond.Name)
            {
                RaiseListingPropertyChanged(e);
                RefreshControls();
            }
            else
            if (e.PropertyName == LhotaRec.PStageAdd.Name)
            {
                RaiseListingPropertyChanged(e);
            }
            else
            if (e.PropertyName == LhotaRec.PEarlyCond.Name)
            {
                RaiseListingPropertyChanged(e);
                RefreshControls();
            }

            base.OnRecordPropertyChanged(e);
        }

        /// <summary>
        /// TerrFactor needs a non-empty TerrCond and ListPos needs a non-empty SpecCond. The stage
        /// fields follow Record.GetStageTimingEnablement, and the early fields follow
        /// EfsDicts.GetEarlyCondEnablement for the EarlyCond code. For example, setting TerrCond to
        /// "" disables theTerrFactor and its label and, when the box is editable, sets
        /// theTerrFactor to DBNull. theTerrRate is never toggled here.
        /// </summary>
        private void RefreshControls()
        {
            if (Record == null)
            {
                return;
            }

            String codeTerrCond = Record.TerrCond;
            String codeSpecCond = Record.SpecCond;
            String codeStageCond = Record.StageCond;
            String codeEarlyCond = Record.EarlyCond;

            SetClearingEnable(Stuff.NotNullOrEmpty(codeTerrCond), theTerrFactor, theLTerrFactor);
            SetClearingEnable(Stuff.NotNullOrEmpty(codeSpecCond), theListPos, theLListPos);

            LhotaRec.TStageTimingEnablement stageTimingEnablement = Record.GetStageTimingEnablement();
            SetClearingEnable(stageTimingEnablement.IsMonths, theStageMonths, theLStageMonths);
            SetClearingEnable(stageTimingEnablement.IsDays, theStageDays, theLStageDays);
            SetClearingEnable(stageTimingEnablement.IsHours, theStageHours, theLStageHours);
            SetClearingEnable(stageTimingEnablement.IsMins, theStageMins, theLStageMins);

            EfsDicts.EarlyCondEnablement earlyCondEnablement = EfsDicts.GetEarlyCondEnablement(codeEarlyCond);
            SetClearingEnable(earlyCondEnablement.Rate, theEarlyRate, theLEarlyRate);
            SetClearingEnable(earlyCondEnablement.Jumps, theEarlyJumps, theLEarlyJumps);
            SetClearingEnable(earlyCondEnablement.Descents, theEarlyDescents, theLEarlyDescents);
            SetClearingEnable(earlyCondEnablement.Months, theEarlyMonths, theLEarlyMonths);
            SetClearingEnable(earlyCondEnablement.Days, theEarlyDays, theLEarlyDays);
            SetClearingEnable(earlyCondEnablement.Hours, theEarlyHours, theLEarlyHours);
            SetClearingEnable(earlyCondEnablement.Mins, theEarlyMins, theLEarlyMins);
        }

        /// <summary>
        /// Either control may be null. Only the editor is cleared, and only when it is disabled and
        /// the box is not read-only, so merely viewing a read-only record never changes its values.
        /// </summary>
        private void SetClearingEnable(Boolean aValue, SDTextEdit aControl, LabelControl aLabel)
        {
            if (aControl != null)
            {
                aControl.Enabled = aValue;
            }

            if (aLabel != null)
            {
                aLabel.Enabled = aValue;
            }

            if ((!aValue) && (!ReadOnly) && (aControl != null))
            {
                aControl.EditValue = DBNull.Value;
            }
        }

        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a null dereference.
        /// </summary>
        private void RaiseListingPropertyChanged(PropertyChangedEventArgs aArgs)
        {
            PropertyChangedEventHandler lHandler = ListingPropertyChanged;
            if (lHandler != null)
            {
                lHandler(this, aArgs);
            }
        }

        /// <summary>
        /// Any day in year Y gives January 1 of year Y.
        /// </summary>
        private static DateTime GetDefaultActualDate()
        {
            return new DateTime(DateTime.Today.Year, 1, 1);
        }

        /// <summary>
        /// The getter never yields null, and assigning null restores the default date. The lookups
        /// are reloaded only when the date actually changes. RefreshControls is not re-run here.
        /// </summary>
        public DateTime? ActualDate
        {
            get
            {
                return fActualDate;
            }
            set
            {
                if (value == null)
                {
                    value = GetDefaultActualDate();
                }
                if (value.Value != fActualDate)
                {
                    fActualDate = value.Value;
                    PopulateDateDependentDicts();
                }
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout code. BeginInit and EndInit bracket the property setup so each component
        /// applies its settings once, and SuspendLayout defers layout until every control has been
        /// added.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            theRecordBS = new BindingSource(components);
            theControlBS = new BindingSource(components);
            theTerrCond = new OiSearchLookupEdit();
            theViewOfTerrCond = new GridView();
            theColOfCertificateType_Id = new GridColumn();
            theColOfCertificateType_Name = new GridColumn();
            labelControl4 = new LabelControl();
            theSpecCond = new OiSearchLookupEdit();
            theViewOfSpecCond = new GridView();
            gridColumn1 = new GridColumn();
            gridColumn2 = new GridColumn();
            labelControl1 = new LabelControl();
            theTerrFactor = new SDTextEdit();
            theLTerrFactor = new LabelControl();
            theListPos = new SDTextEdit();
            theLListPos = new LabelControl();
            theSep1 = new SeparatorControl();
            labelControl3 = new LabelControl();
            theStageCond = new OiSearchLookupEdit();
            gridView1 = new GridView();
            gridColumn3 = new GridColumn();
            gridColumn4 = new GridColumn();
            labelControl5 = new LabelControl();
            theLStageAdd = new LabelControl();
            theStageAdd = new OiSearchLookupEdit();
            gridView2 = new GridView();
            gridColumn5 = new GridColumn();
            theStageMonths = new SDTextEdit();
            theLStageMonths = new LabelControl();
            theLStageDays = new LabelControl();
            theStageDays = new SDTextEdit();
            theLStageHours = new LabelControl();
            theStageHours = new SDTextEdit();
            theLStageMins = new LabelControl();
            theStageMins = new SDTextEdit();
            labelControl11 = new LabelControl();
            separatorControl1 = new SeparatorControl();
            theEarlyCond = new OiSearchLookupEdit();
            gridView3 = new GridView();
            gridColumn7 = new GridColumn();
            gridColumn8 = new GridColumn();
            labelControl12 = new LabelControl();
            theEarlyRate = new SDTextEdit();
            theLEarlyRate = new LabelControl();
            theLEarlyMins = new LabelControl();
            theEarlyMins = new SDTextEdit();
            theLEarlyHours = new LabelControl();
            theEarlyHours = new SDTextEdit();
            theLEarlyDays = new LabelControl();
            theEarlyDays = new SDTextEdit();
            theLEarlyMonths = new LabelControl();
            theEarlyMonths = new SDTextEdit();
            theLEarlyJumps = new LabelControl();
            theEarlyJumps = new SDTextEdit();
            theLEarlyDescents = new LabelControl();
            theEarlyDescents = new SDTextEdit();
            theTerrRate = new SDTextEdit();
            labelControl2 = new LabelControl();
            labelControl6 = new LabelControl();
            separatorControl2 = new SeparatorControl();
            theSoutNumber = new SDTextEdit();
            labelControl7 = new LabelControl();
            labelControl8 = new LabelControl();
            theSoutClassCode = new ComboBoxEdit();
            ((ISupportInitialize)(theRecordBS)).BeginInit();
            ((ISupportInitialize)(theControlBS)).BeginInit();
            ((ISupportInitialize)(theTerrCond.Properties)).BeginInit();
            ((ISupportInitialize)(theViewOfTerrCond)).BeginInit();
            ((ISupportInitialize)(theSpecCond.Properties)).BeginInit();
            ((ISupportInitialize)(theViewOfSpecCond)).BeginInit();
            ((ISupportInitialize)(theTerrFactor.Properties)).BeginInit();
            ((ISupportInitialize)(theListPos.Properties)).BeginInit();
            ((ISupportInitialize)(theSep1)).BeginInit();
            ((ISupportInitialize)(theStageCond.Properties)).BeginInit();
            ((ISupportInitialize)(gridView1)).BeginInit();
            ((ISupportInitialize)(theStageAdd.Properties)).BeginInit();
            ((ISupportInitialize)(gridView2)).BeginInit();
            ((ISupportInitialize)(theStageMonths.Properties)).BeginInit();
            ((ISupportInitialize)(theStageDays.Properties)).BeginInit();
            ((ISupportInitialize)(theStageHours.Properties)).BeginInit();
            ((ISupportInitialize)(theStageMins.Properties)).BeginInit();
            ((ISupportInitialize)(separatorControl1)).BeginInit();
            ((ISupportInitialize)(theEarlyCond.Properties)).BeginInit();
            ((ISupportInitialize)(gridView3)).BeginInit();
            ((ISupportInitialize)(theEarlyRate.Properties)).BeginInit();
            ((ISupportInitialize)(theEarlyMins.Properties)).BeginInit();
            ((ISupportInitialize)(theEarlyHours.Properties)).BeginInit();
            ((ISupportInitialize)(theEarlyDays.Properties)).BeginInit();
            ((ISupportInitialize)(theEarlyMonths.Properties)).BeginInit();
            ((ISupportInitialize)(theEarlyJumps.Properties)).BeginInit();
            ((ISupportInitialize)(theEarlyDescents.Properties)).BeginInit();
            ((ISupportInitialize)(theTerrRate.Properties)).BeginInit();
            ((ISupportInitialize)(separatorControl2)).BeginInit();
            ((ISupportInitialize)(theSoutNumber.Properties)).BeginInit();
            ((ISupportInitialize)(theSoutClassCode.Properties)).BeginInit();
            SuspendLayout();
            // 
            // theRecordBS
            // 
            theRecordBS.DataSource = typeof(LhotaRec);
            // 
            // theControlBS
            // 
            theControlBS.DataSource = typeof(BindableRecordBoxBase);
            // 
            // theTerrCond
            // 
            theTerrCond.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theTerrCond.DataBindings.Add(new Binding("EditValue", theRecordBS, "TerrCond", true));
            theTerrCond.EditValue = "";
            theTerrCond.Location = new Point(169, 3);
            theTerrCond.Name = "theTerrCond";
            theTerrCond.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            theTerrCond.Properties.NullText = "";
            theTerrCond.Properties.PopupFormSize = new Size(800, 0);
            theTerrCond.Properties.ShowClearButton = false;
            theTerrCond.Properties.ShowFooter = false;
            theTerrCond.Properties.View = theViewOfTerrCond;
            theTerrCond.Size = new Size(335, 20);
            theTerrCond.TabIndex = 0;
            // 
            // theViewOfTerrCond
            // 
            theViewOfTerrCond.Columns.AddRange(new GridColumn[] {
                theColOfCertificateType_Id,
                theColOfCertificateType_Name});
            theViewOfTerrCond.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            theViewOfTerrCond.Name = "theViewOfTerrCond";
            theViewOfTerrCond.OptionsFind.FindDelay = 200;
            theViewOfTerrCond.OptionsSelection.EnableAppearanceFocusedCell = false;
            theViewOfTerrCond.OptionsView.ShowColumnHeaders = false;
            theViewOfTerrCond.OptionsView.ShowGroupPanel = false;
            theViewOfTerrCond.OptionsView.ShowIndicator = false;
            // 
            // theColOfCertificateType_Id
            // 
            theColOfCertificateType_Id.Caption = "gridColumn1";
            theColOfCertificateType_Id.FieldName = "Code";
            theColOfCertificateType_Id.Name = "theColOfCertificateType_Id";
            theColOfCertificateType_Id.Visible = true;
            theColOfCertificateType_Id.VisibleIndex = 0;
            theColOfCertificateType_Id.Width = 40;
            // 
            // theColOfCertificateType_Name
            // 
            theColOfCertificateType_Name.Caption = "gridColumn2";
            theColOfCertificateType_Name.FieldName = "Name";
            theColOfCertificateType_Name.Name = "theColOfCertificateType_Name";
            theColOfCertificateType_Name.Visible = true;
            theColOfCertificateType_Name.VisibleIndex = 1;
            theColOfCertificateType_Name.Width = 360;
            // 
            // labelControl4
            // 
            labelControl4.Appearance.Options.UseTextOptions = true;
            labelControl4.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl4.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControl4.Location = new Point(2, 6);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(161, 13);
            labelControl4.TabIndex = 70;
            labelControl4.Text = "Территориальные условия:";
            // 
            // theSpecCond
            // 
            theSpecCond.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theSpecCond.DataBindings.Add(new Binding("EditValue", theRecordBS, "SpecCond", true));
            theSpecCond.EditValue = "";
            theSpecCond.Location = new Point(169, 29);
            theSpecCond.Name = "theSpecCond";
            theSpecCond.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            theSpecCond.Properties.NullText = "";
            theSpecCond.Properties.PopupFormSize = new Size(800, 0);
            theSpecCond.Properties.ShowClearButton = false;
            theSpecCond.Properties.ShowFooter = false;
            theSpecCond.Properties.View = theViewOfSpecCond;
            theSpecCond.Size = new Size(334, 20);
            theSpecCond.TabIndex = 3;
            // 
            // theViewOfSpecCond
            // 
            theViewOfSpecCond.Columns.AddRange(new GridColumn[] {
                gridColumn1,
                gridColumn2});
            theViewOfSpecCond.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            theViewOfSpecCond.Name = "theViewOfSpecCond";
            theViewOfSpecCond.OptionsSelection.EnableAppearanceFocusedCell = false;
            theViewOfSpecCond.OptionsView.ShowColumnHeaders = false;
            theViewOfSpecCond.OptionsView.ShowGroupPanel = false;
            theViewOfSpecCond.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "gridColumn1";
            gridColumn1.FieldName = "Code";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.Width = 40;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "gridColumn2";
            gridColumn2.FieldName = "Name";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 1;
            gridColumn2.Width = 360;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Options.UseTextOptions = true;
            labelControl1.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl1.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControl1.Location = new Point(2, 32);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(161, 13);
            labelControl1.TabIndex = 72;
            labelControl1.Text = "Особые условия труда:";
            // 
            // theTerrFactor
            // 
            theTerrFactor.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theTerrFactor.DataBindings.Add(new Binding("EditValue", theRecordBS, "TerrFactor", true));
            theTerrFactor.Location = new Point(619, 3);
            theTerrFactor.Name = "theTerrFactor";
            theTerrFactor.Properties.AllowNullInput = DefaultBoolean.False;
            theTerrFactor.Properties.Appearance.Options.UseTextOptions = true;
            theTerrFactor.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            theTerrFactor.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTerrFactor.Properties.Mask.MaskType = MaskType.Numeric;
            theTerrFactor.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTerrFactor.Size = new Size(62, 20);
            theTerrFactor.TabIndex = 1;
            // 
            // theLTerrFactor
            // 
            theLTerrFactor.Appearance.Options.UseTextOptions = true;
            theLTerrFactor.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            theLTerrFactor.AutoSizeMode = LabelAutoSizeMode.None;
            theLTerrFactor.Location = new Point(510, 6);
            theLTerrFactor.Name = "theLTerrFactor";
            theLTerrFactor.Size = new Size(104, 13);
            theLTerrFactor.TabIndex = 74;
            theLTerrFactor.Text = "Коэффициент:";
            // 
            // theListPos
            // 
            theListPos.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theListPos.DataBindings.Add(new Binding("EditValue", theRecordBS, "ListPos", true));
            theListPos.Location = new Point(619, 29);
            theListPos.Name = "theListPos";
            theListPos.Size = new Size(121, 20);
            theListPos.TabIndex = 4;
            // 
            // theLListPos
            // 
            theLListPos.Appearance.Options.UseTextOptions = true;
            theLListPos.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            theLListPos.AutoSizeMode = LabelAutoSizeMode.Vertical;
            theLListPos.Location = new Point(509, 32);
            theLListPos.Name = "theLListPos";
            theLListPos.Size = new Size(105, 13);
            theLListPos.TabIndex = 76;
            theLListPos.Text = "Позиция списка:";
            // 
            // theSep1
            // 
            theSep1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                | AnchorStyles.Right)));
            theSep1.Location = new Point(0, 63);
            theSep1.Name = "theSep1";
            theSep1.Padding = new Padding(0);
            theSep1.Size = new Size(845, 10);
            theSep1.TabIndex = 77;
            theSep1.TabStop = false;
            // 
            // labelControl3
            // 
            labelControl3.Location = new Point(171, 60);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(166, 13);
            labelControl3.TabIndex = 78;
            labelControl3.Text = "  Исчисление страхового стажа  ";
            // 
            // theStageCond
            // 
            theStageCond.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageCond.DataBindings.Add(new Binding("EditValue", theRecordBS, "StageCond", true));
            theStageCond.EditValue = "";
            theStageCond.Location = new Point(169, 85);
            theStageCond.Name = "theStageCond";
            theStageCond.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            theStageCond.Properties.NullText = "";
            theStageCond.Properties.PopupFormSize = new Size(800, 0);
            theStageCond.Properties.ShowClearButton = false;
            theStageCond.Properties.ShowFooter = false;
            theStageCond.Properties.View = gridView1;
            theStageCond.Size = new Size(334, 20);
            theStageCond.TabIndex = 5;
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new GridColumn[] {
                gridColumn3,
                gridColumn4});
            gridView1.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridView1.Name = "gridView1";
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ShowColumnHeaders = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowIndicator = false;
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "gridColumn1";
            gridColumn3.FieldName = "Code";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 0;
            gridColumn3.Width = 40;
            // 
            // gridColumn4
            // 
            gridColumn4.Caption = "gridColumn2";
            gridColumn4.FieldName = "Name";
            gridColumn4.Name = "gridColumn4";
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 1;
            gridColumn4.Width = 360;
            // 
            // labelControl5
            // 
            labelControl5.Appearance.Options.UseTextOptions = true;
            labelControl5.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl5.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControl5.Location = new Point(2, 88);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new Size(161, 13);
            labelControl5.TabIndex = 80;
            labelControl5.Text = "Основание:";
            // 
            // theLStageAdd
            // 
            theLStageAdd.Appearance.Options.UseTextOptions = true;
            theLStageAdd.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            theLStageAdd.AutoSizeMode = LabelAutoSizeMode.Vertical;
            theLStageAdd.Location = new Point(509, 88);
            theLStageAdd.Name = "theLStageAdd";
            theLStageAdd.Size = new Size(105, 13);
            theLStageAdd.TabIndex = 81;
            theLStageAdd.Text = "Доп. сведения:";
            // 
            // theStageAdd
            // 
            theStageAdd.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageAdd.DataBindings.Add(new Binding("EditValue", theRecordBS, "StageAdd", true));
            theStageAdd.EditValue = "";
            theStageAdd.Location = new Point(619, 85);
            theStageAdd.Name = "theStageAdd";
            theStageAdd.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            theStageAdd.Properties.NullText = "";
            theStageAdd.Properties.PopupFormSize = new Size(200, 0);
            theStageAdd.Properties.ShowClearButton = false;
            theStageAdd.Properties.ShowFooter = false;
            theStageAdd.Properties.View = gridView2;
            theStageAdd.Size = new Size(121, 20);
            theStageAdd.TabIndex = 6;
            // 
            // gridView2
            // 
            gridView2.Columns.AddRange(new GridColumn[] {
                gridColumn5});
            gridView2.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridView2.Name = "gridView2";
            gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView2.OptionsView.ShowColumnHeaders = false;
            gridView2.OptionsView.ShowGroupPanel = false;
            gridView2.OptionsView.ShowIndicator = false;
            // 
            // gridColumn5
            // 
            gridColumn5.Caption = "gridColumn1";
            gridColumn5.FieldName = "Code";
            gridColumn5.Name = "gridColumn5";
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 0;
            gridColumn5.Width = 150;
            // 
            // theStageMonths
            // 
            theStageMonths.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageMonths.DataBindings.Add(new Binding("EditValue", theRecordBS, "StageMonths", true));
            theStageMonths.Location = new Point(169, 111);
            theStageMonths.Name = "theStageMonths";
            theStageMonths.Size = new Size(39, 20);
            theStageMonths.TabIndex = 7;
            // 
            // theLStageMonths
            // 
            theLStageMonths.AutoSizeMode = LabelAutoSizeMode.None;
            theLStageMonths.Location = new Point(214, 114);
            theLStageMonths.Name = "theLStageMonths";
            theLStageMonths.Size = new Size(31, 13);
            theLStageMonths.TabIndex = 84;
            theLStageMonths.Text = "мес.";
            // 
            // theLStageDays
            // 
            theLStageDays.AutoSizeMode = LabelAutoSizeMode.None;
            theLStageDays.Location = new Point(296, 114);
            theLStageDays.Name = "theLStageDays";
            theLStageDays.Size = new Size(31, 13);
            theLStageDays.TabIndex = 86;
            theLStageDays.Text = "дн.";
            // 
            // theStageDays
            // 
            theStageDays.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageDays.DataBindings.Add(new Binding("EditValue", theRecordBS, "StageDays", true));
            theStageDays.Location = new Point(251, 111);
            theStageDays.Name = "theStageDays";
            theStageDays.Size = new Size(39, 20);
            theStageDays.TabIndex = 8;
            // 
            // theLStageHours
            // 
            theLStageHours.AutoSizeMode = LabelAutoSizeMode.None;
            theLStageHours.Location = new Point(378, 114);
            theLStageHours.Name = "theLStageHours";
            theLStageHours.Size = new Size(31, 13);
            theLStageHours.TabIndex = 88;
            theLStageHours.Text = "час.";
            // 
            // theStageHours
            // 
            theStageHours.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageHours.DataBindings.Add(new Binding("EditValue", theRecordBS, "StageHours", true));
            theStageHours.Location = new Point(333, 111);
            theStageHours.Name = "theStageHours";
            theStageHours.Size = new Size(39, 20);
            theStageHours.TabIndex = 9;
            // 
            // theLStageMins
            // 
            theLStageMins.AutoSizeMode = LabelAutoSizeMode.None;
            theLStageMins.Location = new Point(460, 114);
            theLStageMins.Name = "theLStageMins";
            theLStageMins.Size = new Size(31, 13);
            theLStageMins.TabIndex = 90;
            theLStageMins.Text = "мин.";
            // 
            // theStageMins
            // 
            theStageMins.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageMins.DataBindings.Add(new Binding("EditValue", theRecordBS, "StageMins", true));
            theStageMins.Location = new Point(415, 111);
            theStageMins.Name = "theStageMins";
            theStageMins.Size = new Size(39, 20);
            theStageMins.TabIndex = 10;
            // 
            // labelControl11
            // 
            labelControl11.Location = new Point(171, 142);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new Size(167, 13);
            labelControl11.TabIndex = 92;
            labelControl11.Text = "  Досрочное назначение пенсии  ";
            // 
            // separatorControl1
            // 
            separatorControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                | AnchorStyles.Right)));
            separatorControl1.Location = new Point(0, 145);
            separatorControl1.Name = "separatorControl1";
            separatorControl1.Padding = new Padding(0);
            separatorControl1.Size = new Size(845, 10);
            separatorControl1.TabIndex = 91;
            separatorControl1.TabStop = false;
            // 
            // theEarlyCond
            // 
            theEarlyCond.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyCond.DataBindings.Add(new Binding("EditValue", theRecordBS, "EarlyCond", true));
            theEarlyCond.EditValue = "";
            theEarlyCond.Location = new Point(169, 172);
            theEarlyCond.Name = "theEarlyCond";
            theEarlyCond.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            theEarlyCond.Properties.NullText = "";
            theEarlyCond.Properties.PopupFormSize = new Size(800, 0);
            theEarlyCond.Properties.ShowClearButton = false;
            theEarlyCond.Properties.ShowFooter = false;
            theEarlyCond.Properties.View = gridView3;
            theEarlyCond.Size = new Size(334, 20);
            theEarlyCond.TabIndex = 11;
            // 
            // gridView3
            // 
            gridView3.Columns.AddRange(new GridColumn[] {
                gridColumn7,
                gridColumn8});
            gridView3.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            gridView3.Name = "gridView3";
            gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView3.OptionsView.ShowColumnHeaders = false;
            gridView3.OptionsView.ShowGroupPanel = false;
            gridView3.OptionsView.ShowIndicator = false;
            // 
            // gridColumn7
            // 
            gridColumn7.Caption = "gridColumn1";
            gridColumn7.FieldName = "Code";
            gridColumn7.Name = "gridColumn7";
            gridColumn7.Visible = true;
            gridColumn7.VisibleIndex = 0;
            gridColumn7.Width = 40;
            // 
            // gridColumn8
            // 
            gridColumn8.Caption = "gridColumn2";
            gridColumn8.FieldName = "Name";
            gridColumn8.Name = "gridColumn8";
            gridColumn8.Visible = true;
            gridColumn8.VisibleIndex = 1;
            gridColumn8.Width = 360;
            // 
            // labelControl12
            // 
            labelControl12.Appearance.Options.UseTextOptions = true;
            labelControl12.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl12.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControl12.Location = new Point(2, 175);
            labelControl12.Name = "labelControl12";
            labelControl12.Size = new Size(161, 13);
            labelControl12.TabIndex = 94;
            labelControl12.Text = "Основание:";
            // 
            // theEarlyRate
            // 
            theEarlyRate.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyRate.DataBindings.Add(new Binding("EditValue", theRecordBS, "EarlyRate", true));
            theEarlyRate.Location = new Point(619, 172);
            theEarlyRate.Name = "theEarlyRate";
            theEarlyRate.Properties.AllowNullInput = DefaultBoolean.False;
            theEarlyRate.Properties.Appearance.Options.UseTextOptions = true;
            theEarlyRate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            theEarlyRate.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theEarlyRate.Properties.Mask.MaskType = MaskType.Numeric;
            theEarlyRate.Properties.Mask.UseMaskAsDisplayFormat = true;
            theEarlyRate.Size = new Size(62, 20);
            theEarlyRate.TabIndex = 12;
            // 
            // theLEarlyRate
            // 
            theLEarlyRate.Appearance.Options.UseTextOptions = true;
            theLEarlyRate.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            theLEarlyRate.AutoSizeMode = LabelAutoSizeMode.None;
            theLEarlyRate.Location = new Point(509, 175);
            theLEarlyRate.Name = "theLEarlyRate";
            theLEarlyRate.Size = new Size(104, 13);
            theLEarlyRate.TabIndex = 96;
            theLEarlyRate.Text = "Доля ставки:";
            // 
            // theLEarlyMins
            // 
            theLEarlyMins.AutoSizeMode = LabelAutoSizeMode.None;
            theLEarlyMins.Location = new Point(460, 227);
            theLEarlyMins.Name = "theLEarlyMins";
            theLEarlyMins.Size = new Size(31, 13);
            theLEarlyMins.TabIndex = 104;
            theLEarlyMins.Text = "мин.";
            // 
            // theEarlyMins
            // 
            theEarlyMins.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyMins.DataBindings.Add(new Binding("EditValue", theRecordBS, "EarlyMins", true));
            theEarlyMins.Location = new Point(415, 224);
            theEarlyMins.Name = "theEarlyMins";
            theEarlyMins.Size = new Size(39, 20);
            theEarlyMins.TabIndex = 18;
            // 
            // theLEarlyHours
            // 
            theLEarlyHours.AutoSizeMode = LabelAutoSizeMode.None;
            theLEarlyHours.Location = new Point(378, 227);
            theLEarlyHours.Name = "theLEarlyHours";
            theLEarlyHours.Size = new Size(31, 13);
            theLEarlyHours.TabIndex = 102;
            theLEarlyHours.Text = "час.";
            // 
            // theEarlyHours
            // 
            theEarlyHours.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyHours.DataBindings.Add(new Binding("EditValue", theRecordBS, "EarlyHours", true));
            theEarlyHours.Location = new Point(333, 224);
            theEarlyHours.Name = "theEarlyHours";
            theEarlyHours.Size = new Size(39, 20);
            theEarlyHours.TabIndex = 17;
            // 
            // theLEarlyDays
            // 
            theLEarlyDays.AutoSizeMode = LabelAutoSizeMode.None;
            theLEarlyDays.Location = new Point(296, 227);
            theLEarlyDays.Name = "theLEarlyDays";
            theLEarlyDays.Size = new Size(31, 13);
            theLEarlyDays.TabIndex = 100;
            theLEarlyDays.Text = "дн.";
            // 
            // theEarlyDays
            // 
            theEarlyDays.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyDays.DataBindings.Add(new Binding("EditValue", theRecordBS, "EarlyDays", true));
            theEarlyDays.Location = new Point(251, 224);
            theEarlyDays.Name = "theEarlyDays";
            theEarlyDays.Size = new Size(39, 20);
            theEarlyDays.TabIndex = 16;
            // 
            // theLEarlyMonths
            // 
            theLEarlyMonths.AutoSizeMode = LabelAutoSizeMode.None;
            theLEarlyMonths.Location = new Point(214, 227);
            theLEarlyMonths.Name = "theLEarlyMonths";
            theLEarlyMonths.Size = new Size(31, 13);
            theLEarlyMonths.TabIndex = 98;
            theLEarlyMonths.Text = "мес.";
            // 
            // theEarlyMonths
            // 
            theEarlyMonths.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyMonths.DataBindings.Add(new Binding("EditValue", theRecordBS, "EarlyMonths", true));
            theEarlyMonths.Location = new Point(169, 224);
            theEarlyMonths.Name = "theEarlyMonths";
            theEarlyMonths.Size = new Size(39, 20);
            theEarlyMonths.TabIndex = 15;
            // 
            // theLEarlyJumps
            // 
            theLEarlyJumps.AutoSizeMode = LabelAutoSizeMode.None;
            theLEarlyJumps.Location = new Point(214, 201);
            theLEarlyJumps.Name = "theLEarlyJumps";
            theLEarlyJumps.Size = new Size(68, 13);
            theLEarlyJumps.TabIndex = 106;
            theLEarlyJumps.Text = "прыжков";
            // 
            // theEarlyJumps
            // 
            theEarlyJumps.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyJumps.DataBindings.Add(new Binding("EditValue", theRecordBS, "EarlyJumps", true));
            theEarlyJumps.Location = new Point(169, 198);
            theEarlyJumps.Name = "theEarlyJumps";
            theEarlyJumps.Size = new Size(39, 20);
            theEarlyJumps.TabIndex = 13;
            // 
            // theLEarlyDescents
            // 
            theLEarlyDescents.AutoSizeMode = LabelAutoSizeMode.None;
            theLEarlyDescents.Location = new Point(333, 201);
            theLEarlyDescents.Name = "theLEarlyDescents";
            theLEarlyDescents.Size = new Size(121, 13);
            theLEarlyDescents.TabIndex = 108;
            theLEarlyDescents.Text = "подъемов/спусков";
            // 
            // theEarlyDescents
            // 
            theEarlyDescents.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyDescents.DataBindings.Add(new Binding("EditValue", theRecordBS, "EarlyDescents", true));
            theEarlyDescents.Location = new Point(288, 198);
            theEarlyDescents.Name = "theEarlyDescents";
            theEarlyDescents.Size = new Size(39, 20);
            theEarlyDescents.TabIndex = 14;
            // 
            // theTerrRate
            // 
            theTerrRate.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theTerrRate.DataBindings.Add(new Binding("EditValue", theRecordBS, "TerrRate", true));
            theTerrRate.Location = new Point(775, 3);
            theTerrRate.Name = "theTerrRate";
            theTerrRate.Properties.AllowNullInput = DefaultBoolean.False;
            theTerrRate.Properties.Appearance.Options.UseTextOptions = true;
            theTerrRate.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            theTerrRate.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTerrRate.Properties.Mask.MaskType = MaskType.Numeric;
            theTerrRate.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTerrRate.Size = new Size(62, 20);
            theTerrRate.TabIndex = 2;
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Options.UseTextOptions = true;
            labelControl2.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl2.Location = new Point(687, 6);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(82, 13);
            labelControl2.TabIndex = 110;
            labelControl2.Text = "Доля ставки:";
            // 
            // labelControl6
            // 
            labelControl6.Location = new Point(169, 253);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new Size(250, 13);
            labelControl6.TabIndex = 112;
            labelControl6.Text = "  Результат специальной оценки условий труда  ";
            // 
            // separatorControl2
            // 
            separatorControl2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                | AnchorStyles.Right)));
            separatorControl2.Location = new Point(-2, 256);
            separatorControl2.Name = "separatorControl2";
            separatorControl2.Padding = new Padding(0);
            separatorControl2.Size = new Size(845, 10);
            separatorControl2.TabIndex = 111;
            separatorControl2.TabStop = false;
            // 
            // theSoutNumber
            // 
            theSoutNumber.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theSoutNumber.DataBindings.Add(new Binding("EditValue", theRecordBS, "SoutNumber", true));
            theSoutNumber.Location = new Point(169, 279);
            theSoutNumber.Name = "theSoutNumber";
            theSoutNumber.Size = new Size(203, 20);
            theSoutNumber.TabIndex = 19;
            // 
            // labelControl7
            // 
            labelControl7.Appearance.Options.UseTextOptions = true;
            labelControl7.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl7.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControl7.Location = new Point(-2, 282);
            labelControl7.Name = "labelControl7";
            labelControl7.Size = new Size(165, 13);
            labelControl7.TabIndex = 114;
            labelControl7.Text = "Инд. номер рабочего места:";
            // 
            // labelControl8
            // 
            labelControl8.Appearance.Options.UseTextOptions = true;
            labelControl8.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            labelControl8.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl8.Location = new Point(427, 282);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new Size(186, 13);
            labelControl8.TabIndex = 115;
            labelControl8.Text = "Класс (подкласс) условий труда:";
            // 
            // theSoutClassCode
            // 
            theSoutClassCode.DataBindings.Add(new Binding("EditValue", theRecordBS, "SoutClassCode", true));
            theSoutClassCode.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theSoutClassCode.Location = new Point(619, 279);
            theSoutClassCode.Name = "theSoutClassCode";
            theSoutClassCode.Properties.AllowNullInput = DefaultBoolean.True;
            theSoutClassCode.Properties.AutoComplete = false;
            theSoutClassCode.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            theSoutClassCode.Properties.DropDownRows = 8;
            theSoutClassCode.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            theSoutClassCode.Size = new Size(121, 20);
            theSoutClassCode.TabIndex = 20;
            // 
            // LhotaBox
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(theSoutClassCode);
            Controls.Add(labelControl8);
            Controls.Add(theSoutNumber);
            Controls.Add(labelControl7);
            Controls.Add(labelControl6);
            Controls.Add(separatorControl2);
            Controls.Add(theTerrRate);
            Controls.Add(labelControl2);
            Controls.Add(theLEarlyDescents);
            Controls.Add(theEarlyDescents);
            Controls.Add(theLEarlyJumps);
            Controls.Add(theEarlyJumps);
            Controls.Add(theLEarlyMins);
            Controls.Add(theEarlyMins);
            Controls.Add(theLEarlyHours);
            Controls.Add(theEarlyHours);
            Controls.Add(theLEarlyDays);
            Controls.Add(theEarlyDays);
            Controls.Add(theLEarlyMonths);
            Controls.Add(theEarlyMonths);
            Controls.Add(theEarlyRate);
            Controls.Add(theLEarlyRate);
            Controls.Add(theEarlyCond);
            Controls.Add(labelControl12);
            Controls.Add(labelControl11);
            Controls.Add(separatorControl1);
            Controls.Add(theLStageMins);
            Controls.Add(theStageMins);
            Controls.Add(theLStageHours);
            Controls.Add(theStageHours);
            Controls.Add(theLStageDays);
            Controls.Add(theStageDays);
            Controls.Add(theLStageMonths);
            Controls.Add(theStageMonths);
            Controls.Add(theStageAdd);
            Controls.Add(theLStageAdd);
            Controls.Add(theStageCond);
            Controls.Add(labelControl5);
            Controls.Add(labelControl3);
            Controls.Add(theSep1);
            Controls.Add(theListPos);
            Controls.Add(theLListPos);
            Controls.Add(theTerrFactor);
            Controls.Add(theLTerrFactor);
            Controls.Add(theSpecCond);
            Controls.Add(labelControl1);
            Controls.Add(theTerrCond);
            Controls.Add(labelControl4);
            Name = "LhotaBox";
            Size = new Size(845, 308);
            ((ISupportInitialize)(theRecordBS)).EndInit();
            ((ISupportInitialize)(theControlBS)).EndInit();
            ((ISupportInitialize)(theTerrCond.Properties)).EndInit();
            ((ISupportInitialize)(theViewOfTerrCond)).EndInit();
            ((ISupportInitialize)(theSpecCond.Properties)).EndInit();
            ((ISupportInitialize)(theViewOfSpecCond)).EndInit();
            ((ISupportInitialize)(theTerrFactor.Properties)).EndInit();
            ((ISupportInitialize)(theListPos.Properties)).EndInit();
            ((ISupportInitialize)(theSep1)).EndInit();
            ((ISupportInitialize)(theStageCond.Properties)).EndInit();
            ((ISupportInitialize)(gridView1)).EndInit();
            ((ISupportInitialize)(theStageAdd.Properties)).EndInit();
            ((ISupportInitialize)(gridView2)).EndInit();
            ((ISupportInitialize)(theStageMonths.Properties)).EndInit();
            ((ISupportInitialize)(theStageDays.Properties)).EndInit();
            ((ISupportInitialize)(theStageHours.Properties)).EndInit();
            ((ISupportInitialize)(theStageMins.Properties)).EndInit();
            ((ISupportInitialize)(separatorControl1)).EndInit();
            ((ISupportInitialize)(theEarlyCond.Properties)).EndInit();
            ((ISupportInitialize)(gridView3)).EndInit();
            ((ISupportInitialize)(theEarlyRate.Properties)).EndInit();
            ((ISupportInitialize)(theEarlyMins.Properties)).EndInit();
            ((ISupportInitialize)(theEarlyHours.Properties)).EndInit();
            ((ISupportInitialize)(theEarlyDays.Properties)).EndInit();
            ((ISupportInitialize)(theEarlyMonths.Properties)).EndInit();
            ((ISupportInitialize)(theEarlyJumps.Properties)).EndInit();
            ((ISupportInitialize)(theEarlyDescents.Properties)).EndInit();
            ((ISupportInitialize)(theTerrRate.Properties)).EndInit();
            ((ISupportInitialize)(separatorControl2)).EndInit();
            ((ISupportInitialize)(theSoutNumber.Properties)).EndInit();
            ((ISupportInitialize)(theSoutClassCode.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        /// <summary>
        /// The container that owns the binding sources. It is disposed in Dispose.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Typed to LhotaRec. Each editor's EditValue binds to the same-named property of the
        /// current record through it.
        /// </summary>
        private BindingSource theRecordBS;
        /// <summary>
        /// Typed to BindableRecordBoxBase. It supplies IsReadOnly to every editor's ReadOnly
        /// binding.
        /// </summary>
        private BindingSource theControlBS;
        private OiSearchLookupEdit theTerrCond;
        private GridView theViewOfTerrCond;
        private GridColumn theColOfCertificateType_Id;
        private GridColumn theColOfCertificateType_Name;
        private LabelControl labelControl4;
        private OiSearchLookupEdit theSpecCond;
        private GridView theViewOfSpecCond;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private LabelControl labelControl1;
        /// <summary>
        /// Enabled only while TerrCond holds a code, and cleared when it becomes disabled in an
        /// editable box.
        /// </summary>
        private SDTextEdit theTerrFactor;
        private LabelControl theLTerrFactor;
        /// <summary>
        /// Enabled only while SpecCond holds a code, and cleared the same way.
        /// </summary>
        private SDTextEdit theListPos;
        private LabelControl theLListPos;
        private SeparatorControl theSep1;
        private LabelControl labelControl3;
        private OiSearchLookupEdit theStageCond;
        private GridView gridView1;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private LabelControl labelControl5;
        private LabelControl theLStageAdd;
        private OiSearchLookupEdit theStageAdd;
        private GridView gridView2;
        private GridColumn gridColumn5;
        private SDTextEdit theStageMonths;
        private LabelControl theLStageMonths;
        private LabelControl theLStageDays;
        private SDTextEdit theStageDays;
        private LabelControl theLStageHours;
        private SDTextEdit theStageHours;
        private LabelControl theLStageMins;
        private SDTextEdit theStageMins;
        private LabelControl labelControl11;
        private SeparatorControl separatorControl1;
        private OiSearchLookupEdit theEarlyCond;
        private GridView gridView3;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private LabelControl labelControl12;
        private SDTextEdit theEarlyRate;
        private LabelControl theLEarlyRate;
        private LabelControl theLEarlyMins;
        private SDTextEdit theEarlyMins;
        private LabelControl theLEarlyHours;
        private SDTextEdit theEarlyHours;
        private LabelControl theLEarlyDays;
        private SDTextEdit theEarlyDays;
        private LabelControl theLEarlyMonths;
        private SDTextEdit theEarlyMonths;
        private LabelControl theLEarlyJumps;
        private SDTextEdit theEarlyJumps;
        private LabelControl theLEarlyDescents;
        private SDTextEdit theEarlyDescents;
        /// <summary>
        /// Not governed by RefreshControls, so it stays editable whenever the box is not read-only.
        /// </summary>
        private SDTextEdit theTerrRate;
        private LabelControl labelControl2;
        private LabelControl labelControl6;
        private SeparatorControl separatorControl2;
        private SDTextEdit theSoutNumber;
        private LabelControl labelControl7;
        private LabelControl labelControl8;
        /// <summary>
        /// Its items come from PopulateSout rather than the designer code, and the hidden text
        /// editor limits input to those items.
        /// </summary>
        private ComboBoxEdit theSoutClassCode;
    }
}
