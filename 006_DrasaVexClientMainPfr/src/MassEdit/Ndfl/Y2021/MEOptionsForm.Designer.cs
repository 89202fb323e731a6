namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2021
{
	partial class MEOptionsForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MEOptionsForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theOK2 = new DevExpress.XtraEditors.SimpleButton();
			this.theResetAll = new DevExpress.XtraEditors.SimpleButton();
			this.theCancel = new DevExpress.XtraEditors.SimpleButton();
			this.theOK = new DevExpress.XtraEditors.SimpleButton();
			this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.theCopyFromAnketaFrame = new DevExpress.XtraEditors.PanelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.theIsCopyFromAnketa = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.theCitizenshipFrame = new DevExpress.XtraEditors.PanelControl();
			this.theCitzRussPassport = new DevExpress.XtraEditors.CheckEdit();
			this.theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit();
			this.theViewOfCitizenship = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theCitzSetValue = new DevExpress.XtraEditors.CheckEdit();
			this.theIsCitizenship = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
			this.theStatusFrame = new DevExpress.XtraEditors.PanelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
			this.theResidentStatus = new DevExpress.XtraEditors.GridLookUpEdit();
			this.theViewOfResidentStatus = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.theColOfResidentStatus_Key = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theColOfResidentStatus_Value = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theIsStatus = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
			this.theCorrFrame = new DevExpress.XtraEditors.PanelControl();
			this.theCorrNum = new DrasaVex.Client.Main.Common.Controls.OiNumberEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.theCorrIncrease = new DevExpress.XtraEditors.CheckEdit();
			this.theLCorrNum = new DevExpress.XtraEditors.LabelControl();
			this.theCorrType = new DevExpress.XtraEditors.GridLookUpEdit();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.theCorrSetValue = new DevExpress.XtraEditors.CheckEdit();
			this.theIsCorrInfo = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl6 = new DevExpress.XtraEditors.GroupControl();
			this.theAutoCalcFrame = new DevExpress.XtraEditors.PanelControl();
			this.theAutoCalcTaxOff = new DevExpress.XtraEditors.CheckEdit();
			this.theAutoCalcTaxOn = new DevExpress.XtraEditors.CheckEdit();
			this.theIsAutoCalcTax = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl7 = new DevExpress.XtraEditors.GroupControl();
			this.theTakenCalcFrame = new DevExpress.XtraEditors.PanelControl();
			this.theTakenCalcOff = new DevExpress.XtraEditors.CheckEdit();
			this.theTakenCalcOn = new DevExpress.XtraEditors.CheckEdit();
			this.theIsTakenSameAsCalc = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl8 = new DevExpress.XtraEditors.GroupControl();
			this.theTranTakenFrame = new DevExpress.XtraEditors.PanelControl();
			this.theTranTakenOff = new DevExpress.XtraEditors.CheckEdit();
			this.theTranTakenOn = new DevExpress.XtraEditors.CheckEdit();
			this.theIsTransferredSameAsTaken = new DevExpress.XtraEditors.CheckEdit();
			this.theInfoLabel = new DevExpress.XtraEditors.LabelControl();
			this.groupControl9 = new DevExpress.XtraEditors.GroupControl();
			this.theMergeSameRatesFrame = new DevExpress.XtraEditors.PanelControl();
			this.theMergeMDeducts = new DevExpress.XtraEditors.CheckEdit();
			this.theMergeIncomes = new DevExpress.XtraEditors.CheckEdit();
			this.theIsMergeSameRates = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCopyFromAnketaFrame)).BeginInit();
			this.theCopyFromAnketaFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theIsCopyFromAnketa.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCitizenshipFrame)).BeginInit();
			this.theCitizenshipFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCitzRussPassport.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCitzSetValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsCitizenship.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
			this.groupControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theStatusFrame)).BeginInit();
			this.theStatusFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theResidentStatus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsStatus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).BeginInit();
			this.groupControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCorrFrame)).BeginInit();
			this.theCorrFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theCorrNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrNum.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrIncrease.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrSetValue.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsCorrInfo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl6)).BeginInit();
			this.groupControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcFrame)).BeginInit();
			this.theAutoCalcFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcTaxOff.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcTaxOn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsAutoCalcTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl7)).BeginInit();
			this.groupControl7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcFrame)).BeginInit();
			this.theTakenCalcFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcOff.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcOn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsTakenSameAsCalc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl8)).BeginInit();
			this.groupControl8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theTranTakenFrame)).BeginInit();
			this.theTranTakenFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theTranTakenOff.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theTranTakenOn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsTransferredSameAsTaken.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl9)).BeginInit();
			this.groupControl9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theMergeSameRatesFrame)).BeginInit();
			this.theMergeSameRatesFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theMergeMDeducts.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theMergeIncomes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsMergeSameRates.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theBottomPanel.Controls.Add(this.theOK2);
			this.theBottomPanel.Controls.Add(this.theResetAll);
			this.theBottomPanel.Controls.Add(this.theCancel);
			this.theBottomPanel.Controls.Add(this.theOK);
			this.theBottomPanel.Controls.Add(this.theBottomSeparator);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 486);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(1102, 59);
			this.theBottomPanel.TabIndex = 2;
			// 
			// theOK2
			// 
			this.theOK2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK2.Image = ((System.Drawing.Image)(resources.GetObject("theOK2.Image")));
			this.theOK2.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
			this.theOK2.Location = new System.Drawing.Point(702, 15);
			this.theOK2.Name = "theOK2";
			this.theOK2.Size = new System.Drawing.Size(115, 32);
			this.theOK2.TabIndex = 5;
			this.theOK2.Text = "Далее";
			this.theOK2.Visible = false;
			this.theOK2.Click += new System.EventHandler(this.theOK2_Click);
			// 
			// theResetAll
			// 
			this.theResetAll.Location = new System.Drawing.Point(28, 15);
			this.theResetAll.Name = "theResetAll";
			this.theResetAll.Size = new System.Drawing.Size(192, 31);
			this.theResetAll.TabIndex = 4;
			this.theResetAll.Text = "Убрать все отметки";
			this.theResetAll.Click += new System.EventHandler(this.theResetAll_Click);
			// 
			// theCancel
			// 
			this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
			this.theCancel.Location = new System.Drawing.Point(975, 15);
			this.theCancel.Name = "theCancel";
			this.theCancel.Size = new System.Drawing.Size(115, 32);
			this.theCancel.TabIndex = 1;
			this.theCancel.Text = "Отмена";
			// 
			// theOK
			// 
			this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
			this.theOK.Location = new System.Drawing.Point(845, 15);
			this.theOK.Name = "theOK";
			this.theOK.Size = new System.Drawing.Size(115, 32);
			this.theOK.TabIndex = 0;
			this.theOK.Text = "ОК";
			this.theOK.Click += new System.EventHandler(this.theOK_Click);
			// 
			// theBottomSeparator
			// 
			this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
			this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
			this.theBottomSeparator.Name = "theBottomSeparator";
			this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
			this.theBottomSeparator.Size = new System.Drawing.Size(1102, 10);
			this.theBottomSeparator.TabIndex = 3;
			this.theBottomSeparator.TabStop = false;
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.theCopyFromAnketaFrame);
			this.groupControl1.Controls.Add(this.theIsCopyFromAnketa);
			this.groupControl1.Location = new System.Drawing.Point(12, 64);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(494, 85);
			this.groupControl1.TabIndex = 3;
			// 
			// theCopyFromAnketaFrame
			// 
			this.theCopyFromAnketaFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCopyFromAnketaFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theCopyFromAnketaFrame.Controls.Add(this.labelControl1);
			this.theCopyFromAnketaFrame.Location = new System.Drawing.Point(28, 20);
			this.theCopyFromAnketaFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theCopyFromAnketaFrame.Name = "theCopyFromAnketaFrame";
			this.theCopyFromAnketaFrame.Size = new System.Drawing.Size(451, 63);
			this.theCopyFromAnketaFrame.TabIndex = 12;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl1.Location = new System.Drawing.Point(13, 5);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(416, 55);
			this.labelControl1.TabIndex = 0;
			this.labelControl1.Text = "Для выделенных сведений будут скопированы из справочника сотрудников анкетные дан" +
    "ные сотрудников: ФИО, ИНН, дата рождения, гражданство, статус, сведения об удост" +
    "оверении личности и т.д.";
			// 
			// theIsCopyFromAnketa
			// 
			this.theIsCopyFromAnketa.Location = new System.Drawing.Point(16, 0);
			this.theIsCopyFromAnketa.Name = "theIsCopyFromAnketa";
			this.theIsCopyFromAnketa.Properties.Caption = "Скопировать анкетные данные сотрудника из справочника сотрудников";
			this.theIsCopyFromAnketa.Size = new System.Drawing.Size(431, 19);
			this.theIsCopyFromAnketa.TabIndex = 0;
			this.theIsCopyFromAnketa.CheckedChanged += new System.EventHandler(this.theIsCopyFromAnketa_CheckedChanged);
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.theCitizenshipFrame);
			this.groupControl2.Controls.Add(this.theIsCitizenship);
			this.groupControl2.Location = new System.Drawing.Point(12, 155);
			this.groupControl2.Name = "groupControl2";
			this.groupControl2.Size = new System.Drawing.Size(494, 112);
			this.groupControl2.TabIndex = 4;
			// 
			// theCitizenshipFrame
			// 
			this.theCitizenshipFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCitizenshipFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theCitizenshipFrame.Controls.Add(this.theCitzRussPassport);
			this.theCitizenshipFrame.Controls.Add(this.theCitizenship);
			this.theCitizenshipFrame.Controls.Add(this.theCitzSetValue);
			this.theCitizenshipFrame.Location = new System.Drawing.Point(28, 20);
			this.theCitizenshipFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theCitizenshipFrame.Name = "theCitizenshipFrame";
			this.theCitizenshipFrame.Size = new System.Drawing.Size(451, 90);
			this.theCitizenshipFrame.TabIndex = 12;
			// 
			// theCitzRussPassport
			// 
			this.theCitzRussPassport.Location = new System.Drawing.Point(13, 45);
			this.theCitzRussPassport.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theCitzRussPassport.Name = "theCitzRussPassport";
			this.theCitzRussPassport.Properties.Appearance.Options.UseTextOptions = true;
			this.theCitzRussPassport.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theCitzRussPassport.Properties.Caption = "Если у сотрудника удостоверением личности указан паспорт гражданина РФ, а сведен" +
    "ия о гражданстве отсутствуют, установить гражданство \"Россия\"";
			this.theCitzRussPassport.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theCitzRussPassport.Properties.RadioGroupIndex = 1;
			this.theCitzRussPassport.Size = new System.Drawing.Size(427, 30);
			this.theCitzRussPassport.TabIndex = 45;
			this.theCitzRussPassport.TabStop = false;
			this.theCitzRussPassport.CheckedChanged += new System.EventHandler(this.theCitzRussPassport_CheckedChanged);
			// 
			// theCitizenship
			// 
			this.theCitizenship.Location = new System.Drawing.Point(189, 10);
			this.theCitizenship.Name = "theCitizenship";
			this.theCitizenship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theCitizenship.Properties.NullText = "";
			this.theCitizenship.Properties.ShowClearButton = false;
			this.theCitizenship.Properties.ShowFooter = false;
			this.theCitizenship.Properties.View = this.theViewOfCitizenship;
			this.theCitizenship.Size = new System.Drawing.Size(213, 20);
			this.theCitizenship.TabIndex = 44;
			// 
			// theViewOfCitizenship
			// 
			this.theViewOfCitizenship.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCitizenship_Id,
            this.theColOfCitizenship_ShortName});
			this.theViewOfCitizenship.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.theViewOfCitizenship.Name = "theViewOfCitizenship";
			this.theViewOfCitizenship.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theViewOfCitizenship.OptionsView.ShowColumnHeaders = false;
			this.theViewOfCitizenship.OptionsView.ShowGroupPanel = false;
			this.theViewOfCitizenship.OptionsView.ShowIndicator = false;
			// 
			// theColOfCitizenship_Id
			// 
			this.theColOfCitizenship_Id.Caption = "Id";
			this.theColOfCitizenship_Id.FieldName = "Id";
			this.theColOfCitizenship_Id.Name = "theColOfCitizenship_Id";
			// 
			// theColOfCitizenship_ShortName
			// 
			this.theColOfCitizenship_ShortName.Caption = "ShortName";
			this.theColOfCitizenship_ShortName.FieldName = "ShortName";
			this.theColOfCitizenship_ShortName.Name = "theColOfCitizenship_ShortName";
			this.theColOfCitizenship_ShortName.Visible = true;
			this.theColOfCitizenship_ShortName.VisibleIndex = 0;
			// 
			// theCitzSetValue
			// 
			this.theCitzSetValue.Location = new System.Drawing.Point(13, 10);
			this.theCitzSetValue.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theCitzSetValue.Name = "theCitzSetValue";
			this.theCitzSetValue.Properties.Appearance.Options.UseTextOptions = true;
			this.theCitzSetValue.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theCitzSetValue.Properties.Caption = "Изменить гражданство на:";
			this.theCitzSetValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theCitzSetValue.Properties.RadioGroupIndex = 1;
			this.theCitzSetValue.Size = new System.Drawing.Size(170, 19);
			this.theCitzSetValue.TabIndex = 9;
			this.theCitzSetValue.TabStop = false;
			this.theCitzSetValue.CheckedChanged += new System.EventHandler(this.theCitzSetValue_CheckedChanged);
			// 
			// theIsCitizenship
			// 
			this.theIsCitizenship.Location = new System.Drawing.Point(16, 0);
			this.theIsCitizenship.Name = "theIsCitizenship";
			this.theIsCitizenship.Properties.Caption = "Изменить гражданство";
			this.theIsCitizenship.Size = new System.Drawing.Size(157, 19);
			this.theIsCitizenship.TabIndex = 0;
			this.theIsCitizenship.CheckedChanged += new System.EventHandler(this.theIsCitizenship_CheckedChanged);
			// 
			// groupControl3
			// 
			this.groupControl3.Controls.Add(this.theStatusFrame);
			this.groupControl3.Controls.Add(this.theIsStatus);
			this.groupControl3.Location = new System.Drawing.Point(12, 273);
			this.groupControl3.Name = "groupControl3";
			this.groupControl3.Size = new System.Drawing.Size(494, 99);
			this.groupControl3.TabIndex = 5;
			// 
			// theStatusFrame
			// 
			this.theStatusFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theStatusFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theStatusFrame.Controls.Add(this.labelControl2);
			this.theStatusFrame.Controls.Add(this.labelControl15);
			this.theStatusFrame.Controls.Add(this.theResidentStatus);
			this.theStatusFrame.Location = new System.Drawing.Point(28, 20);
			this.theStatusFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theStatusFrame.Name = "theStatusFrame";
			this.theStatusFrame.Size = new System.Drawing.Size(451, 77);
			this.theStatusFrame.TabIndex = 12;
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl2.Appearance.Options.UseForeColor = true;
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl2.Location = new System.Drawing.Point(110, 40);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(319, 34);
			this.labelControl2.TabIndex = 50;
			this.labelControl2.Text = "Изменение статуса может повлечь удаление части или всех сведений о доходах и выче" +
    "тах сотрудника.";
			// 
			// labelControl15
			// 
			this.labelControl15.Appearance.Options.UseTextOptions = true;
			this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl15.Location = new System.Drawing.Point(17, 17);
			this.labelControl15.Name = "labelControl15";
			this.labelControl15.Size = new System.Drawing.Size(87, 13);
			this.labelControl15.TabIndex = 49;
			this.labelControl15.Text = "Новый статус:";
			// 
			// theResidentStatus
			// 
			this.theResidentStatus.Location = new System.Drawing.Point(110, 14);
			this.theResidentStatus.Name = "theResidentStatus";
			this.theResidentStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theResidentStatus.Properties.NullText = "";
			this.theResidentStatus.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
			this.theResidentStatus.Properties.View = this.theViewOfResidentStatus;
			this.theResidentStatus.Size = new System.Drawing.Size(276, 20);
			this.theResidentStatus.TabIndex = 48;
			// 
			// theViewOfResidentStatus
			// 
			this.theViewOfResidentStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfResidentStatus_Key,
            this.theColOfResidentStatus_Value});
			this.theViewOfResidentStatus.DetailHeight = 200;
			this.theViewOfResidentStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.theViewOfResidentStatus.Name = "theViewOfResidentStatus";
			this.theViewOfResidentStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.theViewOfResidentStatus.OptionsView.ShowColumnHeaders = false;
			this.theViewOfResidentStatus.OptionsView.ShowGroupPanel = false;
			this.theViewOfResidentStatus.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.theViewOfResidentStatus.OptionsView.ShowIndicator = false;
			// 
			// theColOfResidentStatus_Key
			// 
			this.theColOfResidentStatus_Key.Caption = "ID";
			this.theColOfResidentStatus_Key.FieldName = "Key";
			this.theColOfResidentStatus_Key.Name = "theColOfResidentStatus_Key";
			// 
			// theColOfResidentStatus_Value
			// 
			this.theColOfResidentStatus_Value.Caption = "Наименование";
			this.theColOfResidentStatus_Value.FieldName = "Value";
			this.theColOfResidentStatus_Value.Name = "theColOfResidentStatus_Value";
			this.theColOfResidentStatus_Value.Visible = true;
			this.theColOfResidentStatus_Value.VisibleIndex = 0;
			// 
			// theIsStatus
			// 
			this.theIsStatus.Location = new System.Drawing.Point(16, 0);
			this.theIsStatus.Name = "theIsStatus";
			this.theIsStatus.Properties.Caption = "Изменить статус";
			this.theIsStatus.Size = new System.Drawing.Size(157, 19);
			this.theIsStatus.TabIndex = 0;
			this.theIsStatus.CheckedChanged += new System.EventHandler(this.theIsStatus_CheckedChanged);
			// 
			// groupControl4
			// 
			this.groupControl4.Controls.Add(this.theCorrFrame);
			this.groupControl4.Controls.Add(this.theIsCorrInfo);
			this.groupControl4.Location = new System.Drawing.Point(523, 64);
			this.groupControl4.Name = "groupControl4";
			this.groupControl4.Size = new System.Drawing.Size(552, 164);
			this.groupControl4.TabIndex = 6;
			// 
			// theCorrFrame
			// 
			this.theCorrFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theCorrFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theCorrFrame.Controls.Add(this.theCorrNum);
			this.theCorrFrame.Controls.Add(this.labelControl3);
			this.theCorrFrame.Controls.Add(this.theCorrIncrease);
			this.theCorrFrame.Controls.Add(this.theLCorrNum);
			this.theCorrFrame.Controls.Add(this.theCorrType);
			this.theCorrFrame.Controls.Add(this.theCorrSetValue);
			this.theCorrFrame.Location = new System.Drawing.Point(28, 20);
			this.theCorrFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theCorrFrame.Name = "theCorrFrame";
			this.theCorrFrame.Size = new System.Drawing.Size(509, 142);
			this.theCorrFrame.TabIndex = 11;
			// 
			// theCorrNum
			// 
			this.theCorrNum.EditValue = ((object)(0));
			this.theCorrNum.Location = new System.Drawing.Point(189, 36);
			this.theCorrNum.Name = "theCorrNum";
			this.theCorrNum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.theCorrNum.Properties.Appearance.Options.UseTextOptions = true;
			this.theCorrNum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.theCorrNum.Properties.DisplayFormat.FormatString = "d";
			this.theCorrNum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theCorrNum.Properties.EditFormat.FormatString = "d";
			this.theCorrNum.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.theCorrNum.Properties.Mask.EditMask = "d";
			this.theCorrNum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
			this.theCorrNum.Size = new System.Drawing.Size(84, 20);
			this.theCorrNum.TabIndex = 63;
			this.theCorrNum.XAlignment = DevExpress.Utils.HorzAlignment.Default;
			this.theCorrNum.XEditType = DrasaVex.Client.Main.Common.Controls.OiNumberEdit.EnValueType.SInt32;
			this.theCorrNum.XFormatType = DrasaVex.Client.Main.Common.Controls.OiNumberEdit.EnFormatType.Integer;
			this.theCorrNum.XValue = ((object)(0));
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.labelControl3.Appearance.Options.UseForeColor = true;
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl3.Location = new System.Drawing.Point(45, 91);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(402, 44);
			this.labelControl3.TabIndex = 62;
			this.labelControl3.Text = "Исходные справки станут корректирующими с номером корректировки «1»; \r\nкорректиру" +
    "ющие справки увеличат номер корректировки; \r\nотменяющие справки не изменятся.";
			// 
			// theCorrIncrease
			// 
			this.theCorrIncrease.Location = new System.Drawing.Point(13, 68);
			this.theCorrIncrease.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theCorrIncrease.Name = "theCorrIncrease";
			this.theCorrIncrease.Properties.Appearance.Options.UseTextOptions = true;
			this.theCorrIncrease.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theCorrIncrease.Properties.Caption = "Увеличить номер корректировки";
			this.theCorrIncrease.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theCorrIncrease.Properties.RadioGroupIndex = 1;
			this.theCorrIncrease.Size = new System.Drawing.Size(201, 19);
			this.theCorrIncrease.TabIndex = 61;
			this.theCorrIncrease.TabStop = false;
			this.theCorrIncrease.CheckedChanged += new System.EventHandler(this.theCorrIncrease_CheckedChanged);
			// 
			// theLCorrNum
			// 
			this.theLCorrNum.Appearance.Options.UseTextOptions = true;
			this.theLCorrNum.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.theLCorrNum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.theLCorrNum.Location = new System.Drawing.Point(39, 40);
			this.theLCorrNum.Name = "theLCorrNum";
			this.theLCorrNum.Size = new System.Drawing.Size(132, 13);
			this.theLCorrNum.TabIndex = 60;
			this.theLCorrNum.Text = "Номер корректировки:";
			// 
			// theCorrType
			// 
			this.theCorrType.Location = new System.Drawing.Point(189, 10);
			this.theCorrType.Name = "theCorrType";
			this.theCorrType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theCorrType.Properties.NullText = "";
			this.theCorrType.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
			this.theCorrType.Properties.View = this.gridView1;
			this.theCorrType.Size = new System.Drawing.Size(134, 20);
			this.theCorrType.TabIndex = 58;
			this.theCorrType.EditValueChanged += new System.EventHandler(this.theCorrType_EditValueChanged);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
			this.gridView1.DetailHeight = 200;
			this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.ShowColumnHeaders = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsView.ShowIndicator = false;
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "ID";
			this.gridColumn1.FieldName = "Key";
			this.gridColumn1.Name = "gridColumn1";
			// 
			// gridColumn2
			// 
			this.gridColumn2.Caption = "Наименование";
			this.gridColumn2.FieldName = "Value";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 0;
			// 
			// theCorrSetValue
			// 
			this.theCorrSetValue.Location = new System.Drawing.Point(13, 10);
			this.theCorrSetValue.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theCorrSetValue.Name = "theCorrSetValue";
			this.theCorrSetValue.Properties.Appearance.Options.UseTextOptions = true;
			this.theCorrSetValue.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theCorrSetValue.Properties.Caption = "Изменить тип справки на:";
			this.theCorrSetValue.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theCorrSetValue.Properties.RadioGroupIndex = 1;
			this.theCorrSetValue.Size = new System.Drawing.Size(170, 19);
			this.theCorrSetValue.TabIndex = 10;
			this.theCorrSetValue.TabStop = false;
			this.theCorrSetValue.CheckedChanged += new System.EventHandler(this.theCorrSetValue_CheckedChanged);
			// 
			// theIsCorrInfo
			// 
			this.theIsCorrInfo.Location = new System.Drawing.Point(16, 0);
			this.theIsCorrInfo.Name = "theIsCorrInfo";
			this.theIsCorrInfo.Properties.Caption = "Тип справки, номер корректировки";
			this.theIsCorrInfo.Size = new System.Drawing.Size(236, 19);
			this.theIsCorrInfo.TabIndex = 0;
			this.theIsCorrInfo.CheckedChanged += new System.EventHandler(this.theIsCorrInfo_CheckedChanged);
			// 
			// groupControl6
			// 
			this.groupControl6.Controls.Add(this.theAutoCalcFrame);
			this.groupControl6.Controls.Add(this.theIsAutoCalcTax);
			this.groupControl6.Location = new System.Drawing.Point(523, 234);
			this.groupControl6.Name = "groupControl6";
			this.groupControl6.Size = new System.Drawing.Size(241, 58);
			this.groupControl6.TabIndex = 8;
			// 
			// theAutoCalcFrame
			// 
			this.theAutoCalcFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.theAutoCalcFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theAutoCalcFrame.Controls.Add(this.theAutoCalcTaxOff);
			this.theAutoCalcFrame.Controls.Add(this.theAutoCalcTaxOn);
			this.theAutoCalcFrame.Location = new System.Drawing.Point(28, 20);
			this.theAutoCalcFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theAutoCalcFrame.Name = "theAutoCalcFrame";
			this.theAutoCalcFrame.Size = new System.Drawing.Size(201, 37);
			this.theAutoCalcFrame.TabIndex = 8;
			// 
			// theAutoCalcTaxOff
			// 
			this.theAutoCalcTaxOff.Location = new System.Drawing.Point(104, 10);
			this.theAutoCalcTaxOff.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theAutoCalcTaxOff.Name = "theAutoCalcTaxOff";
			this.theAutoCalcTaxOff.Properties.Appearance.Options.UseTextOptions = true;
			this.theAutoCalcTaxOff.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theAutoCalcTaxOff.Properties.Caption = "Выключить";
			this.theAutoCalcTaxOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theAutoCalcTaxOff.Properties.RadioGroupIndex = 1;
			this.theAutoCalcTaxOff.Size = new System.Drawing.Size(95, 19);
			this.theAutoCalcTaxOff.TabIndex = 9;
			this.theAutoCalcTaxOff.TabStop = false;
			// 
			// theAutoCalcTaxOn
			// 
			this.theAutoCalcTaxOn.Location = new System.Drawing.Point(13, 10);
			this.theAutoCalcTaxOn.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theAutoCalcTaxOn.Name = "theAutoCalcTaxOn";
			this.theAutoCalcTaxOn.Properties.Appearance.Options.UseTextOptions = true;
			this.theAutoCalcTaxOn.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theAutoCalcTaxOn.Properties.Caption = "Включить";
			this.theAutoCalcTaxOn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theAutoCalcTaxOn.Properties.RadioGroupIndex = 1;
			this.theAutoCalcTaxOn.Size = new System.Drawing.Size(91, 19);
			this.theAutoCalcTaxOn.TabIndex = 8;
			this.theAutoCalcTaxOn.TabStop = false;
			// 
			// theIsAutoCalcTax
			// 
			this.theIsAutoCalcTax.Location = new System.Drawing.Point(16, 0);
			this.theIsAutoCalcTax.Name = "theIsAutoCalcTax";
			this.theIsAutoCalcTax.Properties.Caption = "Авторасчет общих сумм";
			this.theIsAutoCalcTax.Size = new System.Drawing.Size(157, 19);
			this.theIsAutoCalcTax.TabIndex = 0;
			this.theIsAutoCalcTax.CheckedChanged += new System.EventHandler(this.theIsAutoCalcTax_CheckedChanged);
			// 
			// groupControl7
			// 
			this.groupControl7.Controls.Add(this.theTakenCalcFrame);
			this.groupControl7.Controls.Add(this.theIsTakenSameAsCalc);
			this.groupControl7.Location = new System.Drawing.Point(523, 298);
			this.groupControl7.Name = "groupControl7";
			this.groupControl7.Size = new System.Drawing.Size(266, 58);
			this.groupControl7.TabIndex = 9;
			// 
			// theTakenCalcFrame
			// 
			this.theTakenCalcFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.theTakenCalcFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theTakenCalcFrame.Controls.Add(this.theTakenCalcOff);
			this.theTakenCalcFrame.Controls.Add(this.theTakenCalcOn);
			this.theTakenCalcFrame.Location = new System.Drawing.Point(28, 19);
			this.theTakenCalcFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theTakenCalcFrame.Name = "theTakenCalcFrame";
			this.theTakenCalcFrame.Size = new System.Drawing.Size(201, 37);
			this.theTakenCalcFrame.TabIndex = 9;
			// 
			// theTakenCalcOff
			// 
			this.theTakenCalcOff.Location = new System.Drawing.Point(104, 10);
			this.theTakenCalcOff.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theTakenCalcOff.Name = "theTakenCalcOff";
			this.theTakenCalcOff.Properties.Appearance.Options.UseTextOptions = true;
			this.theTakenCalcOff.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theTakenCalcOff.Properties.Caption = "Выключить";
			this.theTakenCalcOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theTakenCalcOff.Properties.RadioGroupIndex = 1;
			this.theTakenCalcOff.Size = new System.Drawing.Size(95, 19);
			this.theTakenCalcOff.TabIndex = 9;
			this.theTakenCalcOff.TabStop = false;
			// 
			// theTakenCalcOn
			// 
			this.theTakenCalcOn.Location = new System.Drawing.Point(13, 10);
			this.theTakenCalcOn.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theTakenCalcOn.Name = "theTakenCalcOn";
			this.theTakenCalcOn.Properties.Appearance.Options.UseTextOptions = true;
			this.theTakenCalcOn.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theTakenCalcOn.Properties.Caption = "Включить";
			this.theTakenCalcOn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theTakenCalcOn.Properties.RadioGroupIndex = 1;
			this.theTakenCalcOn.Size = new System.Drawing.Size(91, 19);
			this.theTakenCalcOn.TabIndex = 8;
			this.theTakenCalcOn.TabStop = false;
			// 
			// theIsTakenSameAsCalc
			// 
			this.theIsTakenSameAsCalc.Location = new System.Drawing.Point(5, 0);
			this.theIsTakenSameAsCalc.Name = "theIsTakenSameAsCalc";
			this.theIsTakenSameAsCalc.Properties.Caption = "\"Удержано налога\" равно \"Исчислено налога\"";
			this.theIsTakenSameAsCalc.Size = new System.Drawing.Size(258, 19);
			this.theIsTakenSameAsCalc.TabIndex = 0;
			this.theIsTakenSameAsCalc.CheckedChanged += new System.EventHandler(this.theIsTakenSameAsCalc_CheckedChanged);
			// 
			// groupControl8
			// 
			this.groupControl8.Controls.Add(this.theTranTakenFrame);
			this.groupControl8.Controls.Add(this.theIsTransferredSameAsTaken);
			this.groupControl8.Location = new System.Drawing.Point(795, 298);
			this.groupControl8.Name = "groupControl8";
			this.groupControl8.Size = new System.Drawing.Size(280, 58);
			this.groupControl8.TabIndex = 10;
			// 
			// theTranTakenFrame
			// 
			this.theTranTakenFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.theTranTakenFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theTranTakenFrame.Controls.Add(this.theTranTakenOff);
			this.theTranTakenFrame.Controls.Add(this.theTranTakenOn);
			this.theTranTakenFrame.Location = new System.Drawing.Point(35, 19);
			this.theTranTakenFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theTranTakenFrame.Name = "theTranTakenFrame";
			this.theTranTakenFrame.Size = new System.Drawing.Size(201, 37);
			this.theTranTakenFrame.TabIndex = 9;
			// 
			// theTranTakenOff
			// 
			this.theTranTakenOff.Location = new System.Drawing.Point(104, 10);
			this.theTranTakenOff.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theTranTakenOff.Name = "theTranTakenOff";
			this.theTranTakenOff.Properties.Appearance.Options.UseTextOptions = true;
			this.theTranTakenOff.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theTranTakenOff.Properties.Caption = "Выключить";
			this.theTranTakenOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theTranTakenOff.Properties.RadioGroupIndex = 1;
			this.theTranTakenOff.Size = new System.Drawing.Size(92, 19);
			this.theTranTakenOff.TabIndex = 9;
			this.theTranTakenOff.TabStop = false;
			// 
			// theTranTakenOn
			// 
			this.theTranTakenOn.Location = new System.Drawing.Point(13, 10);
			this.theTranTakenOn.Margin = new System.Windows.Forms.Padding(13, 8, 13, 8);
			this.theTranTakenOn.Name = "theTranTakenOn";
			this.theTranTakenOn.Properties.Appearance.Options.UseTextOptions = true;
			this.theTranTakenOn.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theTranTakenOn.Properties.Caption = "Включить";
			this.theTranTakenOn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.theTranTakenOn.Properties.RadioGroupIndex = 1;
			this.theTranTakenOn.Size = new System.Drawing.Size(91, 19);
			this.theTranTakenOn.TabIndex = 8;
			this.theTranTakenOn.TabStop = false;
			// 
			// theIsTransferredSameAsTaken
			// 
			this.theIsTransferredSameAsTaken.Location = new System.Drawing.Point(5, -1);
			this.theIsTransferredSameAsTaken.Name = "theIsTransferredSameAsTaken";
			this.theIsTransferredSameAsTaken.Properties.Caption = "\"Перечислено налога\" равно \"Удержано налога\"";
			this.theIsTransferredSameAsTaken.Size = new System.Drawing.Size(267, 19);
			this.theIsTransferredSameAsTaken.TabIndex = 0;
			this.theIsTransferredSameAsTaken.CheckedChanged += new System.EventHandler(this.theIsTransferredSameAsTaken_CheckedChanged);
			// 
			// theInfoLabel
			// 
			this.theInfoLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.theInfoLabel.Appearance.Options.UseForeColor = true;
			this.theInfoLabel.Appearance.Options.UseTextOptions = true;
			this.theInfoLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.theInfoLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.theInfoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.theInfoLabel.Location = new System.Drawing.Point(12, 2);
			this.theInfoLabel.Name = "theInfoLabel";
			this.theInfoLabel.Size = new System.Drawing.Size(1063, 56);
			this.theInfoLabel.TabIndex = 11;
			this.theInfoLabel.Text = ".";
			// 
			// groupControl9
			// 
			this.groupControl9.Controls.Add(this.theMergeSameRatesFrame);
			this.groupControl9.Controls.Add(this.theIsMergeSameRates);
			this.groupControl9.Location = new System.Drawing.Point(523, 372);
			this.groupControl9.Name = "groupControl9";
			this.groupControl9.Size = new System.Drawing.Size(552, 99);
			this.groupControl9.TabIndex = 12;
			// 
			// theMergeSameRatesFrame
			// 
			this.theMergeSameRatesFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.theMergeSameRatesFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theMergeSameRatesFrame.Controls.Add(this.theMergeMDeducts);
			this.theMergeSameRatesFrame.Controls.Add(this.theMergeIncomes);
			this.theMergeSameRatesFrame.Location = new System.Drawing.Point(28, 20);
			this.theMergeSameRatesFrame.Margin = new System.Windows.Forms.Padding(0);
			this.theMergeSameRatesFrame.Name = "theMergeSameRatesFrame";
			this.theMergeSameRatesFrame.Size = new System.Drawing.Size(509, 77);
			this.theMergeSameRatesFrame.TabIndex = 12;
			// 
			// theMergeMDeducts
			// 
			this.theMergeMDeducts.Location = new System.Drawing.Point(16, 41);
			this.theMergeMDeducts.Name = "theMergeMDeducts";
			this.theMergeMDeducts.Properties.Caption = "Объединять вычеты с одинаковыми кодами в пределах одного дохода";
			this.theMergeMDeducts.Size = new System.Drawing.Size(431, 19);
			this.theMergeMDeducts.TabIndex = 2;
			// 
			// theMergeIncomes
			// 
			this.theMergeIncomes.Location = new System.Drawing.Point(16, 11);
			this.theMergeIncomes.Name = "theMergeIncomes";
			this.theMergeIncomes.Properties.Caption = "Объединять доходы с одинаковыми кодами";
			this.theMergeIncomes.Size = new System.Drawing.Size(431, 19);
			this.theMergeIncomes.TabIndex = 1;
			// 
			// theIsMergeSameRates
			// 
			this.theIsMergeSameRates.Location = new System.Drawing.Point(16, 0);
			this.theIsMergeSameRates.Name = "theIsMergeSameRates";
			this.theIsMergeSameRates.Properties.Caption = "Объединить одинаковые ставки";
			this.theIsMergeSameRates.Size = new System.Drawing.Size(431, 19);
			this.theIsMergeSameRates.TabIndex = 0;
			this.theIsMergeSameRates.CheckedChanged += new System.EventHandler(this.theIsMergeSameRates_CheckedChanged);
			// 
			// MEOptionsForm
			// 
			this.AcceptButton = this.theOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theCancel;
			this.ClientSize = new System.Drawing.Size(1102, 545);
			this.Controls.Add(this.groupControl9);
			this.Controls.Add(this.theInfoLabel);
			this.Controls.Add(this.groupControl8);
			this.Controls.Add(this.groupControl7);
			this.Controls.Add(this.groupControl6);
			this.Controls.Add(this.groupControl4);
			this.Controls.Add(this.groupControl3);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.Controls.Add(this.theBottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = MEOptionsForm.cFormName;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Массовая правка - 6-НДФЛ";
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCopyFromAnketaFrame)).EndInit();
			this.theCopyFromAnketaFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theIsCopyFromAnketa.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCitizenshipFrame)).EndInit();
			this.theCitizenshipFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCitzRussPassport.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCitzSetValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsCitizenship.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
			this.groupControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theStatusFrame)).EndInit();
			this.theStatusFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theResidentStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theViewOfResidentStatus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl4)).EndInit();
			this.groupControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCorrFrame)).EndInit();
			this.theCorrFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theCorrNum.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrIncrease.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theCorrSetValue.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsCorrInfo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl6)).EndInit();
			this.groupControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcFrame)).EndInit();
			this.theAutoCalcFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcTaxOff.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theAutoCalcTaxOn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsAutoCalcTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl7)).EndInit();
			this.groupControl7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcFrame)).EndInit();
			this.theTakenCalcFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcOff.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTakenCalcOn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsTakenSameAsCalc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl8)).EndInit();
			this.groupControl8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theTranTakenFrame)).EndInit();
			this.theTranTakenFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theTranTakenOff.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theTranTakenOn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsTransferredSameAsTaken.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
			this.groupControl9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theMergeSameRatesFrame)).EndInit();
			this.theMergeSameRatesFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theMergeMDeducts.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theMergeIncomes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theIsMergeSameRates.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
		private DevExpress.XtraEditors.SimpleButton theCancel;
		private DevExpress.XtraEditors.SimpleButton theOK;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit theIsCopyFromAnketa;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.CheckEdit theIsCitizenship;
		private DevExpress.XtraEditors.GroupControl groupControl3;
		private DevExpress.XtraEditors.CheckEdit theIsStatus;
		private DevExpress.XtraEditors.GroupControl groupControl4;
		private DevExpress.XtraEditors.CheckEdit theIsCorrInfo;
		private DevExpress.XtraEditors.GroupControl groupControl6;
		private DevExpress.XtraEditors.CheckEdit theIsAutoCalcTax;
		private DevExpress.XtraEditors.GroupControl groupControl7;
		private DevExpress.XtraEditors.CheckEdit theIsTakenSameAsCalc;
		private DevExpress.XtraEditors.GroupControl groupControl8;
		private DevExpress.XtraEditors.CheckEdit theIsTransferredSameAsTaken;
		private DevExpress.XtraEditors.PanelControl theCopyFromAnketaFrame;
		private DevExpress.XtraEditors.PanelControl theCitizenshipFrame;
		private DevExpress.XtraEditors.PanelControl theStatusFrame;
		private DevExpress.XtraEditors.PanelControl theCorrFrame;
		private DevExpress.XtraEditors.PanelControl theAutoCalcFrame;
		private DevExpress.XtraEditors.CheckEdit theAutoCalcTaxOff;
		private DevExpress.XtraEditors.CheckEdit theAutoCalcTaxOn;
		private DevExpress.XtraEditors.PanelControl theTakenCalcFrame;
		private DevExpress.XtraEditors.CheckEdit theTakenCalcOff;
		private DevExpress.XtraEditors.CheckEdit theTakenCalcOn;
		private DevExpress.XtraEditors.PanelControl theTranTakenFrame;
		private DevExpress.XtraEditors.CheckEdit theTranTakenOff;
		private DevExpress.XtraEditors.CheckEdit theTranTakenOn;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.CheckEdit theCitzSetValue;
		private DevExpress.XtraEditors.SearchLookUpEdit theCitizenship;
		private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCitizenship;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_Id;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_ShortName;
		private DevExpress.XtraEditors.CheckEdit theCitzRussPassport;
		private DevExpress.XtraEditors.LabelControl labelControl15;
		private DevExpress.XtraEditors.GridLookUpEdit theResidentStatus;
		private DevExpress.XtraGrid.Views.Grid.GridView theViewOfResidentStatus;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Key;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Value;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.CheckEdit theCorrSetValue;
		private DevExpress.XtraEditors.LabelControl theLCorrNum;
		private DevExpress.XtraEditors.GridLookUpEdit theCorrType;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.CheckEdit theCorrIncrease;
		private Common.Controls.OiNumberEdit theCorrNum;
		private DevExpress.XtraEditors.SimpleButton theResetAll;
		private DevExpress.XtraEditors.SimpleButton theOK2;
		private DevExpress.XtraEditors.LabelControl theInfoLabel;
		private DevExpress.XtraEditors.GroupControl groupControl9;
		private DevExpress.XtraEditors.PanelControl theMergeSameRatesFrame;
		private DevExpress.XtraEditors.CheckEdit theIsMergeSameRates;
		private DevExpress.XtraEditors.CheckEdit theMergeMDeducts;
		private DevExpress.XtraEditors.CheckEdit theMergeIncomes;
	}
}
