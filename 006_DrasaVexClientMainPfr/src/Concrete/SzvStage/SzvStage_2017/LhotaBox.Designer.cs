using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    partial class LhotaBox
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit theTerrCond;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfTerrCond;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Name;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit theSpecCond;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfSpecCond;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private SDTextEdit theTerrFactor;
        private DevExpress.XtraEditors.LabelControl theLTerrFactor;
        private SDTextEdit theListPos;
        private DevExpress.XtraEditors.LabelControl theLListPos;
        private DevExpress.XtraEditors.SeparatorControl theSep1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit theStageCond;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl theLStageAdd;
        private DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit theStageAdd;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private SDTextEdit theStageMonths;
        private DevExpress.XtraEditors.LabelControl theLStageMonths;
        private DevExpress.XtraEditors.LabelControl theLStageDays;
        private SDTextEdit theStageDays;
        private DevExpress.XtraEditors.LabelControl theLStageHours;
        private SDTextEdit theStageHours;
        private DevExpress.XtraEditors.LabelControl theLStageMins;
        private SDTextEdit theStageMins;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit theEarlyCond;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private SDTextEdit theEarlyRate;
        private DevExpress.XtraEditors.LabelControl theLEarlyRate;
        private DevExpress.XtraEditors.LabelControl theLEarlyMins;
        private SDTextEdit theEarlyMins;
        private DevExpress.XtraEditors.LabelControl theLEarlyHours;
        private SDTextEdit theEarlyHours;
        private DevExpress.XtraEditors.LabelControl theLEarlyDays;
        private SDTextEdit theEarlyDays;
        private DevExpress.XtraEditors.LabelControl theLEarlyMonths;
        private SDTextEdit theEarlyMonths;
        private DevExpress.XtraEditors.LabelControl theLEarlyJumps;
        private SDTextEdit theEarlyJumps;
        private DevExpress.XtraEditors.LabelControl theLEarlyDescents;
        private SDTextEdit theEarlyDescents;

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            theRecordBS = new System.Windows.Forms.BindingSource(components);
            theControlBS = new System.Windows.Forms.BindingSource(components);
            gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            theTerrCond = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
            theViewOfTerrCond = new DevExpress.XtraGrid.Views.Grid.GridView();
            theColOfCertificateType_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            theColOfCertificateType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            theSpecCond = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
            theViewOfSpecCond = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            theTerrFactor = new SDTextEdit();
            theLTerrFactor = new DevExpress.XtraEditors.LabelControl();
            theListPos = new SDTextEdit();
            theLListPos = new DevExpress.XtraEditors.LabelControl();
            theSep1 = new DevExpress.XtraEditors.SeparatorControl();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            theStageCond = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            theLStageAdd = new DevExpress.XtraEditors.LabelControl();
            theStageAdd = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            theStageMonths = new SDTextEdit();
            theLStageMonths = new DevExpress.XtraEditors.LabelControl();
            theLStageDays = new DevExpress.XtraEditors.LabelControl();
            theStageDays = new SDTextEdit();
            theLStageHours = new DevExpress.XtraEditors.LabelControl();
            theStageHours = new SDTextEdit();
            theLStageMins = new DevExpress.XtraEditors.LabelControl();
            theStageMins = new SDTextEdit();
            labelControl11 = new DevExpress.XtraEditors.LabelControl();
            separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            theEarlyCond = new DrasaVex.Client.Main.Common.Controls.OiSearchLookupEdit();
            gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            labelControl12 = new DevExpress.XtraEditors.LabelControl();
            theEarlyRate = new SDTextEdit();
            theLEarlyRate = new DevExpress.XtraEditors.LabelControl();
            theLEarlyMins = new DevExpress.XtraEditors.LabelControl();
            theEarlyMins = new SDTextEdit();
            theLEarlyHours = new DevExpress.XtraEditors.LabelControl();
            theEarlyHours = new SDTextEdit();
            theLEarlyDays = new DevExpress.XtraEditors.LabelControl();
            theEarlyDays = new SDTextEdit();
            theLEarlyMonths = new DevExpress.XtraEditors.LabelControl();
            theEarlyMonths = new SDTextEdit();
            theLEarlyJumps = new DevExpress.XtraEditors.LabelControl();
            theEarlyJumps = new SDTextEdit();
            theLEarlyDescents = new DevExpress.XtraEditors.LabelControl();
            theEarlyDescents = new SDTextEdit();
            ((System.ComponentModel.ISupportInitialize)(theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theTerrCond.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theViewOfTerrCond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theSpecCond.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theViewOfSpecCond)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theTerrFactor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theListPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theSep1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theStageCond.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theStageAdd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theStageMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theStageDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theStageHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theStageMins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyCond.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyMins.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyHours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyMonths.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyJumps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyDescents.Properties)).BeginInit();
            SuspendLayout();
            // 
            // theRecordBS
            // 
            theRecordBS.DataSource = typeof(LhotaRec);
            // 
            // theControlBS
            // 
            theControlBS.DataSource = typeof(SDCore.BindableRecordBoxBase);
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
            // theTerrCond
            // 
            theTerrCond.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theTerrCond.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "TerrCond", true));
            theTerrCond.EditValue = "";
            theTerrCond.Location = new System.Drawing.Point(169, 3);
            theTerrCond.Name = "theTerrCond";
            theTerrCond.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            theTerrCond.Properties.NullText = "";
            theTerrCond.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
            theTerrCond.Properties.ShowClearButton = false;
            theTerrCond.Properties.ShowFooter = false;
            theTerrCond.Properties.View = theViewOfTerrCond;
            theTerrCond.Size = new System.Drawing.Size(350, 20);
            theTerrCond.TabIndex = 0;
            // 
            // theViewOfTerrCond
            // 
            theViewOfTerrCond.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { theColOfCertificateType_Id, theColOfCertificateType_Name });
            theViewOfTerrCond.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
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
            labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl4.Location = new System.Drawing.Point(2, 6);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(161, 13);
            labelControl4.TabIndex = 70;
            labelControl4.Text = "Территориальные условия:";
            // 
            // theSpecCond
            // 
            theSpecCond.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theSpecCond.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "SpecCond", true));
            theSpecCond.EditValue = "";
            theSpecCond.Location = new System.Drawing.Point(169, 38);
            theSpecCond.Name = "theSpecCond";
            theSpecCond.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            theSpecCond.Properties.NullText = "";
            theSpecCond.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
            theSpecCond.Properties.ShowClearButton = false;
            theSpecCond.Properties.ShowFooter = false;
            theSpecCond.Properties.View = theViewOfSpecCond;
            theSpecCond.Size = new System.Drawing.Size(350, 20);
            theSpecCond.TabIndex = 2;
            // 
            // theViewOfSpecCond
            // 
            theViewOfSpecCond.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumn2 });
            theViewOfSpecCond.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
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
            labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl1.Location = new System.Drawing.Point(2, 41);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(161, 13);
            labelControl1.TabIndex = 72;
            labelControl1.Text = "Особые условия труда:";
            // 
            // theTerrFactor
            // 
            theTerrFactor.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theTerrFactor.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "TerrFactor", true));
            theTerrFactor.Location = new System.Drawing.Point(636, 3);
            theTerrFactor.Name = "theTerrFactor";
            theTerrFactor.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theTerrFactor.Properties.Appearance.Options.UseTextOptions = true;
            theTerrFactor.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theTerrFactor.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theTerrFactor.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theTerrFactor.Properties.Mask.UseMaskAsDisplayFormat = true;
            theTerrFactor.Size = new System.Drawing.Size(62, 20);
            theTerrFactor.TabIndex = 1;
            // 
            // theLTerrFactor
            // 
            theLTerrFactor.Appearance.Options.UseTextOptions = true;
            theLTerrFactor.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theLTerrFactor.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLTerrFactor.Location = new System.Drawing.Point(526, 6);
            theLTerrFactor.Name = "theLTerrFactor";
            theLTerrFactor.Size = new System.Drawing.Size(104, 13);
            theLTerrFactor.TabIndex = 74;
            theLTerrFactor.Text = "Коэффициент:";
            // 
            // theListPos
            // 
            theListPos.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theListPos.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "ListPos", true));
            theListPos.Location = new System.Drawing.Point(636, 38);
            theListPos.Name = "theListPos";
            theListPos.Size = new System.Drawing.Size(62, 20);
            theListPos.TabIndex = 3;
            // 
            // theLListPos
            // 
            theLListPos.Appearance.Options.UseTextOptions = true;
            theLListPos.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theLListPos.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            theLListPos.Location = new System.Drawing.Point(525, 41);
            theLListPos.Name = "theLListPos";
            theLListPos.Size = new System.Drawing.Size(105, 13);
            theLListPos.TabIndex = 76;
            theLListPos.Text = "Позиция списка:";
            // 
            // theSep1
            // 
            theSep1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            theSep1.Location = new System.Drawing.Point(0, 77);
            theSep1.Name = "theSep1";
            theSep1.Padding = new System.Windows.Forms.Padding(0);
            theSep1.Size = new System.Drawing.Size(762, 10);
            theSep1.TabIndex = 77;
            theSep1.TabStop = false;
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(171, 74);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(166, 13);
            labelControl3.TabIndex = 78;
            labelControl3.Text = "  Исчисление страхового стажа  ";
            // 
            // theStageCond
            // 
            theStageCond.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageCond.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "StageCond", true));
            theStageCond.EditValue = "";
            theStageCond.Location = new System.Drawing.Point(169, 103);
            theStageCond.Name = "theStageCond";
            theStageCond.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            theStageCond.Properties.NullText = "";
            theStageCond.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
            theStageCond.Properties.ShowClearButton = false;
            theStageCond.Properties.ShowFooter = false;
            theStageCond.Properties.View = gridView1;
            theStageCond.Size = new System.Drawing.Size(350, 20);
            theStageCond.TabIndex = 4;
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn3, gridColumn4 });
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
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
            labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl5.Location = new System.Drawing.Point(2, 106);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(161, 13);
            labelControl5.TabIndex = 80;
            labelControl5.Text = "Основание:";
            // 
            // theLStageAdd
            // 
            theLStageAdd.Appearance.Options.UseTextOptions = true;
            theLStageAdd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theLStageAdd.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            theLStageAdd.Location = new System.Drawing.Point(526, 106);
            theLStageAdd.Name = "theLStageAdd";
            theLStageAdd.Size = new System.Drawing.Size(105, 13);
            theLStageAdd.TabIndex = 81;
            theLStageAdd.Text = "Доп. сведения:";
            // 
            // theStageAdd
            // 
            theStageAdd.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageAdd.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "StageAdd", true));
            theStageAdd.EditValue = "";
            theStageAdd.Location = new System.Drawing.Point(636, 103);
            theStageAdd.Name = "theStageAdd";
            theStageAdd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            theStageAdd.Properties.NullText = "";
            theStageAdd.Properties.PopupFormSize = new System.Drawing.Size(200, 0);
            theStageAdd.Properties.ShowClearButton = false;
            theStageAdd.Properties.ShowFooter = false;
            theStageAdd.Properties.View = gridView2;
            theStageAdd.Size = new System.Drawing.Size(121, 20);
            theStageAdd.TabIndex = 5;
            // 
            // gridView2
            // 
            gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn5 });
            gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView2.Name = "gridView2";
            gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView2.OptionsView.ShowColumnHeaders = false;
            gridView2.OptionsView.ShowGroupPanel = false;
            gridView2.OptionsView.ShowIndicator = false;
            // 
            // theStageMonths
            // 
            theStageMonths.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageMonths.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "StageMonths", true));
            theStageMonths.Location = new System.Drawing.Point(169, 138);
            theStageMonths.Name = "theStageMonths";
            theStageMonths.Size = new System.Drawing.Size(39, 20);
            theStageMonths.TabIndex = 6;
            // 
            // theLStageMonths
            // 
            theLStageMonths.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLStageMonths.Location = new System.Drawing.Point(214, 141);
            theLStageMonths.Name = "theLStageMonths";
            theLStageMonths.Size = new System.Drawing.Size(31, 13);
            theLStageMonths.TabIndex = 84;
            theLStageMonths.Text = "мес.";
            // 
            // theLStageDays
            // 
            theLStageDays.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLStageDays.Location = new System.Drawing.Point(296, 141);
            theLStageDays.Name = "theLStageDays";
            theLStageDays.Size = new System.Drawing.Size(31, 13);
            theLStageDays.TabIndex = 86;
            theLStageDays.Text = "дн.";
            // 
            // theStageDays
            // 
            theStageDays.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageDays.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "StageDays", true));
            theStageDays.Location = new System.Drawing.Point(251, 138);
            theStageDays.Name = "theStageDays";
            theStageDays.Size = new System.Drawing.Size(39, 20);
            theStageDays.TabIndex = 7;
            // 
            // theLStageHours
            // 
            theLStageHours.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLStageHours.Location = new System.Drawing.Point(378, 141);
            theLStageHours.Name = "theLStageHours";
            theLStageHours.Size = new System.Drawing.Size(31, 13);
            theLStageHours.TabIndex = 88;
            theLStageHours.Text = "час.";
            // 
            // theStageHours
            // 
            theStageHours.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageHours.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "StageHours", true));
            theStageHours.Location = new System.Drawing.Point(333, 138);
            theStageHours.Name = "theStageHours";
            theStageHours.Size = new System.Drawing.Size(39, 20);
            theStageHours.TabIndex = 8;
            // 
            // theLStageMins
            // 
            theLStageMins.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLStageMins.Location = new System.Drawing.Point(460, 141);
            theLStageMins.Name = "theLStageMins";
            theLStageMins.Size = new System.Drawing.Size(31, 13);
            theLStageMins.TabIndex = 90;
            theLStageMins.Text = "мин.";
            // 
            // theStageMins
            // 
            theStageMins.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theStageMins.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "StageMins", true));
            theStageMins.Location = new System.Drawing.Point(415, 138);
            theStageMins.Name = "theStageMins";
            theStageMins.Size = new System.Drawing.Size(39, 20);
            theStageMins.TabIndex = 9;
            // 
            // labelControl11
            // 
            labelControl11.Location = new System.Drawing.Point(171, 179);
            labelControl11.Name = "labelControl11";
            labelControl11.Size = new System.Drawing.Size(167, 13);
            labelControl11.TabIndex = 92;
            labelControl11.Text = "  Досрочное назначение пенсии  ";
            // 
            // separatorControl1
            // 
            separatorControl1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
            separatorControl1.Location = new System.Drawing.Point(0, 182);
            separatorControl1.Name = "separatorControl1";
            separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            separatorControl1.Size = new System.Drawing.Size(762, 10);
            separatorControl1.TabIndex = 91;
            separatorControl1.TabStop = false;
            // 
            // theEarlyCond
            // 
            theEarlyCond.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyCond.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "EarlyCond", true));
            theEarlyCond.EditValue = "";
            theEarlyCond.Location = new System.Drawing.Point(169, 209);
            theEarlyCond.Name = "theEarlyCond";
            theEarlyCond.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            theEarlyCond.Properties.NullText = "";
            theEarlyCond.Properties.PopupFormSize = new System.Drawing.Size(800, 0);
            theEarlyCond.Properties.ShowClearButton = false;
            theEarlyCond.Properties.ShowFooter = false;
            theEarlyCond.Properties.View = gridView3;
            theEarlyCond.Size = new System.Drawing.Size(350, 20);
            theEarlyCond.TabIndex = 10;
            // 
            // gridView3
            // 
            gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn7, gridColumn8 });
            gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView3.Name = "gridView3";
            gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView3.OptionsView.ShowColumnHeaders = false;
            gridView3.OptionsView.ShowGroupPanel = false;
            gridView3.OptionsView.ShowIndicator = false;
            // 
            // labelControl12
            // 
            labelControl12.Appearance.Options.UseTextOptions = true;
            labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl12.Location = new System.Drawing.Point(2, 212);
            labelControl12.Name = "labelControl12";
            labelControl12.Size = new System.Drawing.Size(161, 13);
            labelControl12.TabIndex = 94;
            labelControl12.Text = "Основание:";
            // 
            // theEarlyRate
            // 
            theEarlyRate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyRate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "EarlyRate", true));
            theEarlyRate.Location = new System.Drawing.Point(636, 209);
            theEarlyRate.Name = "theEarlyRate";
            theEarlyRate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            theEarlyRate.Properties.Appearance.Options.UseTextOptions = true;
            theEarlyRate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theEarlyRate.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            theEarlyRate.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            theEarlyRate.Properties.Mask.UseMaskAsDisplayFormat = true;
            theEarlyRate.Size = new System.Drawing.Size(62, 20);
            theEarlyRate.TabIndex = 11;
            // 
            // theLEarlyRate
            // 
            theLEarlyRate.Appearance.Options.UseTextOptions = true;
            theLEarlyRate.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theLEarlyRate.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLEarlyRate.Location = new System.Drawing.Point(526, 212);
            theLEarlyRate.Name = "theLEarlyRate";
            theLEarlyRate.Size = new System.Drawing.Size(104, 13);
            theLEarlyRate.TabIndex = 96;
            theLEarlyRate.Text = "Доля ставки:";
            // 
            // theLEarlyMins
            // 
            theLEarlyMins.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLEarlyMins.Location = new System.Drawing.Point(460, 276);
            theLEarlyMins.Name = "theLEarlyMins";
            theLEarlyMins.Size = new System.Drawing.Size(31, 13);
            theLEarlyMins.TabIndex = 104;
            theLEarlyMins.Text = "мин.";
            // 
            // theEarlyMins
            // 
            theEarlyMins.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyMins.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "EarlyMins", true));
            theEarlyMins.Location = new System.Drawing.Point(415, 273);
            theEarlyMins.Name = "theEarlyMins";
            theEarlyMins.Size = new System.Drawing.Size(39, 20);
            theEarlyMins.TabIndex = 17;
            // 
            // theLEarlyHours
            // 
            theLEarlyHours.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLEarlyHours.Location = new System.Drawing.Point(378, 276);
            theLEarlyHours.Name = "theLEarlyHours";
            theLEarlyHours.Size = new System.Drawing.Size(31, 13);
            theLEarlyHours.TabIndex = 102;
            theLEarlyHours.Text = "час.";
            // 
            // theEarlyHours
            // 
            theEarlyHours.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyHours.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "EarlyHours", true));
            theEarlyHours.Location = new System.Drawing.Point(333, 273);
            theEarlyHours.Name = "theEarlyHours";
            theEarlyHours.Size = new System.Drawing.Size(39, 20);
            theEarlyHours.TabIndex = 16;
            // 
            // theLEarlyDays
            // 
            theLEarlyDays.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLEarlyDays.Location = new System.Drawing.Point(296, 276);
            theLEarlyDays.Name = "theLEarlyDays";
            theLEarlyDays.Size = new System.Drawing.Size(31, 13);
            theLEarlyDays.TabIndex = 100;
            theLEarlyDays.Text = "дн.";
            // 
            // theEarlyDays
            // 
            theEarlyDays.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyDays.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "EarlyDays", true));
            theEarlyDays.Location = new System.Drawing.Point(251, 273);
            theEarlyDays.Name = "theEarlyDays";
            theEarlyDays.Size = new System.Drawing.Size(39, 20);
            theEarlyDays.TabIndex = 15;
            // 
            // theLEarlyMonths
            // 
            theLEarlyMonths.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLEarlyMonths.Location = new System.Drawing.Point(214, 276);
            theLEarlyMonths.Name = "theLEarlyMonths";
            theLEarlyMonths.Size = new System.Drawing.Size(31, 13);
            theLEarlyMonths.TabIndex = 98;
            theLEarlyMonths.Text = "мес.";
            // 
            // theEarlyMonths
            // 
            theEarlyMonths.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyMonths.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "EarlyMonths", true));
            theEarlyMonths.Location = new System.Drawing.Point(169, 273);
            theEarlyMonths.Name = "theEarlyMonths";
            theEarlyMonths.Size = new System.Drawing.Size(39, 20);
            theEarlyMonths.TabIndex = 14;
            // 
            // theLEarlyJumps
            // 
            theLEarlyJumps.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLEarlyJumps.Location = new System.Drawing.Point(214, 248);
            theLEarlyJumps.Name = "theLEarlyJumps";
            theLEarlyJumps.Size = new System.Drawing.Size(68, 13);
            theLEarlyJumps.TabIndex = 106;
            theLEarlyJumps.Text = "прыжков";
            // 
            // theEarlyJumps
            // 
            theEarlyJumps.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyJumps.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "EarlyJumps", true));
            theEarlyJumps.Location = new System.Drawing.Point(169, 245);
            theEarlyJumps.Name = "theEarlyJumps";
            theEarlyJumps.Size = new System.Drawing.Size(39, 20);
            theEarlyJumps.TabIndex = 12;
            // 
            // theLEarlyDescents
            // 
            theLEarlyDescents.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            theLEarlyDescents.Location = new System.Drawing.Point(333, 248);
            theLEarlyDescents.Name = "theLEarlyDescents";
            theLEarlyDescents.Size = new System.Drawing.Size(121, 13);
            theLEarlyDescents.TabIndex = 108;
            theLEarlyDescents.Text = "подъемов/спусков";
            // 
            // theEarlyDescents
            // 
            theEarlyDescents.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theEarlyDescents.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "EarlyDescents", true));
            theEarlyDescents.Location = new System.Drawing.Point(288, 245);
            theEarlyDescents.Name = "theEarlyDescents";
            theEarlyDescents.Size = new System.Drawing.Size(39, 20);
            theEarlyDescents.TabIndex = 13;
            // 
            // LhotaBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            Size = new System.Drawing.Size(762, 297);
            ((System.ComponentModel.ISupportInitialize)(theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theTerrCond.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theViewOfTerrCond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theSpecCond.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theViewOfSpecCond)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theTerrFactor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theListPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theSep1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theStageCond.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theStageAdd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theStageMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theStageDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theStageHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theStageMins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyCond.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyMins.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyHours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyMonths.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyJumps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(theEarlyDescents.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
