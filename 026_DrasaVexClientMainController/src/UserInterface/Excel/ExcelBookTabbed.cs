/*
 * Two dialogs for Excel read settings, both derived from MasterBookTabbed, which supplies the
 * controls. ExcelBookTabbed only repositions and resizes those inherited controls. Its static
 * initByExcelForm shows the form modally with a DialogSetting and reports whether the user
 * confirmed it. ExcelBookTabbedPersist extends that form by creating a read-only file box, a label
 * and three buttons on page pg2, with each button's Click wired to a handler.
 */
using System.Windows.Forms;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DialogResult = System.Windows.Forms.DialogResult;

namespace DrasaVex.Client.Main.Controller.UserInterface.Excel
{
    /// <summary>
    /// Задание настроек чтения листа ексель 2007 и вше
    /// </summary>
    public class ExcelBookTabbed : MasterBookTabbed
    {
        #region Constructor

        /// <summary>
        /// Форма параметров чтения из экселя
        /// </summary>
        public static bool initByExcelForm(DialogSetting DS)
        {
            // Shows the form modally with the settings passed to the base constructor; only a Yes
            // result counts as confirmed, so any other result, including closing the window,
            // returns false.
            DialogResult DR = new ExcelBookTabbed(DS).ShowDialog();

            if (DR == DialogResult.Yes)
            {
                return true;
            }
            return false;
        }

        public ExcelBookTabbed()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each constructor runs this class's InitializeComponent after the base constructor, so
        /// the positions and sizes set there replace the inherited layout.
        /// </summary>
        public ExcelBookTabbed(DialogSetting DS)
            : base(DS)
        {
            InitializeComponent();
        }

        #endregion
        #region Initialize Component
        /// <summary>
        /// Each BeginInit and SuspendLayout here is paired with an EndInit or ResumeLayout below,
        /// so the location and size changes are applied together in one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.xlSheets.Properties.BeginInit();
            this.gcBeforeLoadData.BeginInit();
            this.gcBeforeLoadData.SuspendLayout();
            this.rbNoClear.Properties.BeginInit();
            this.rbClear.Properties.BeginInit();
            this.seRowNo.Properties.BeginInit();
            this.gcLoadTo.BeginInit();
            this.gcLoadTo.SuspendLayout();
            this.seLastLine.Properties.BeginInit();
            this.ceLoadAll.Properties.BeginInit();
            this.ceLoadRowNo.Properties.BeginInit();
            this.behaviorManager1.BeginInit();
            this.layoutControlItem6.BeginInit();
            this.layoutControlItem7.BeginInit();
            this.layoutControl1.BeginInit();
            this.layoutControl1.SuspendLayout();
            this.beExcel.Properties.BeginInit();
            this.layoutControlGroup1.BeginInit();
            this.layoutControlItem2.BeginInit();
            this.layoutControlItem3.BeginInit();
            this.layoutControlItem4.BeginInit();
            this.layoutControlItem1.BeginInit();
            this.emptySpaceItem3.BeginInit();
            this.Panes.BeginInit();
            this.Panes.SuspendLayout();
            this.pg1.SuspendLayout();
            this.pg2.SuspendLayout();
            this.layoutControlItem5.BeginInit();
            this.emptySpaceItem1.BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(101, 20);
            // 
            // xlSheets
            // 
            this.xlSheets.Size = new System.Drawing.Size(275, 20);
            // 
            // gcBeforeLoadData
            // 
            this.gcBeforeLoadData.Location = new System.Drawing.Point(269, 98);
            this.gcBeforeLoadData.Size = new System.Drawing.Size(317, 91);
            // 
            // rbNoClear
            // 
            this.rbNoClear.Location = new System.Drawing.Point(8, 56);
            // 
            // seRowNo
            // 
            this.seRowNo.Location = new System.Drawing.Point(269, 55);
            this.seRowNo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seRowNo.Properties.Mask.EditMask = "N00";
            this.seRowNo.Size = new System.Drawing.Size(69, 20);
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // 
            // gcLoadTo
            // 
            this.gcLoadTo.Location = new System.Drawing.Point(22, 98);
            this.gcLoadTo.Size = new System.Drawing.Size(228, 92);
            // 
            // seLastLine
            // 
            this.seLastLine.Location = new System.Drawing.Point(119, 56);
            this.seLastLine.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seLastLine.Properties.Mask.EditMask = "N00";
            this.seLastLine.Size = new System.Drawing.Size(84, 20);
            // 
            // ceLoadRowNo
            // 
            this.ceLoadRowNo.Location = new System.Drawing.Point(12, 56);
            // 
            // btOptionsSave
            // 
            this.btOptionsSave.Location = new System.Drawing.Point(141, 392);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Location = new System.Drawing.Point(129, 409);
            // 
            // btOptionsLoad
            // 
            this.btOptionsLoad.Location = new System.Drawing.Point(12, 392);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 409);
            // 
            // bnp
            // 
            this.bnp.Location = new System.Drawing.Point(369, 58);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(22, 58);
            // 
            // ddColumns
            // 
            this.ddColumns.Location = new System.Drawing.Point(490, 54);
            this.ddColumns.Size = new System.Drawing.Size(54, 21);
            // 
            // layoutControl1
            // 
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2387, 456, 854, 432);
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Size = new System.Drawing.Size(797, 426);
            this.layoutControl1.Controls.SetChildIndex(this.btOptionsLoad, 0);
            this.layoutControl1.Controls.SetChildIndex(this.btOptionsSave, 0);
            this.layoutControl1.Controls.SetChildIndex(this.sbLoad, 0);
            this.layoutControl1.Controls.SetChildIndex(this.sbCancel, 0);
            this.layoutControl1.Controls.SetChildIndex(this.sbOpenExcel, 0);
            this.layoutControl1.Controls.SetChildIndex(this.beExcel, 0);
            this.layoutControl1.Controls.SetChildIndex(this.Panes, 0);
            // 
            // beExcel
            // 
            this.beExcel.Size = new System.Drawing.Size(773, 20);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.Size = new System.Drawing.Size(797, 455);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Location = new System.Drawing.Point(648, 357);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Location = new System.Drawing.Point(648, 409);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Location = new System.Drawing.Point(648, 383);
            // 
            // sbOpenExcel
            // 
            this.sbOpenExcel.Location = new System.Drawing.Point(660, 340);
            // 
            // sbCancel
            // 
            this.sbCancel.Location = new System.Drawing.Point(660, 392);
            // 
            // sbLoad
            // 
            this.sbLoad.Location = new System.Drawing.Point(660, 366);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Size = new System.Drawing.Size(777, 46);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.Location = new System.Drawing.Point(648, 46);
            this.emptySpaceItem3.Size = new System.Drawing.Size(129, 311);
            // 
            // Panes
            // 
            this.Panes.Location = new System.Drawing.Point(12, 55);
            this.Panes.RegularSize = new System.Drawing.Size(644, 333);
            this.Panes.Size = new System.Drawing.Size(644, 333);
            // 
            // pg1
            // 
            this.pg1.Size = new System.Drawing.Size(626, 288);
            // 
            // pg2
            // 
            this.pg2.Size = new System.Drawing.Size(626, 288);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 46);
            this.layoutControlItem5.Size = new System.Drawing.Size(648, 363);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.Location = new System.Drawing.Point(258, 409);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(390, 26);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(390, 26);
            this.emptySpaceItem1.Size = new System.Drawing.Size(390, 26);
            // 
            // ExcelBookTabbed
            // 
            this.ClientSize = new System.Drawing.Size(797, 426);
            this.Name = "ExcelBookTabbed";
            this.xlSheets.Properties.EndInit();
            this.gcBeforeLoadData.EndInit();
            this.gcBeforeLoadData.ResumeLayout(false);
            this.rbNoClear.Properties.EndInit();
            this.rbClear.Properties.EndInit();
            this.seRowNo.Properties.EndInit();
            this.gcLoadTo.EndInit();
            this.gcLoadTo.ResumeLayout(false);
            this.seLastLine.Properties.EndInit();
            this.ceLoadAll.Properties.EndInit();
            this.ceLoadRowNo.Properties.EndInit();
            this.behaviorManager1.EndInit();
            this.layoutControlItem6.EndInit();
            this.layoutControlItem7.EndInit();
            this.layoutControl1.EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.beExcel.Properties.EndInit();
            this.layoutControlGroup1.EndInit();
            this.layoutControlItem2.EndInit();
            this.layoutControlItem3.EndInit();
            this.layoutControlItem4.EndInit();
            this.layoutControlItem1.EndInit();
            this.emptySpaceItem3.EndInit();
            this.Panes.EndInit();
            this.Panes.ResumeLayout(false);
            this.pg1.ResumeLayout(false);
            this.pg1.PerformLayout();
            this.pg2.ResumeLayout(false);
            this.layoutControlItem5.EndInit();
            this.emptySpaceItem1.EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Задание настроек чтения листа ексель 2007 и вше
    /// </summary>
    public class ExcelBookTabbedPersist : ExcelBookTabbed
    {
        /// <summary>
        /// Released in Dispose, but only when disposing is true and the container is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.SimpleButton btDefault;
        private DevExpress.XtraEditors.TextEdit edtSeparsFile;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton brSaveSepars;
        private DevExpress.XtraEditors.SimpleButton btLoadSepars;
        
        public ExcelBookTabbedPersist()
        {
            //
            // The Windows Forms Designer requires this call.
            //
            InitializeComponent();
        }

        /// <summary>
        /// Runs after the ExcelBookTabbed constructor with the same settings, so the pg2 controls
        /// are added on top of the layout it already set.
        /// </summary>
        public ExcelBookTabbedPersist(DialogSetting DS)
            : base(DS)
        {
            //
            // The Windows Forms Designer requires this call.
            //
            InitializeComponent();
        }

        #region  сепараторы
        private void btDefault_Click(object sender, System.EventArgs e)
        {
            setDefSeparators();
        }

        private void btLoadSepars_Click(object sender, System.EventArgs e)
        {
            loadFromFileSeparators();
        }

        private void brSaveSepars_Click(object sender, System.EventArgs e)
        {
            saveToFileSeparators();
        }

        protected void setDefSeparators()
        {
        }

        protected void loadFromFileSeparators()
        {
        }

        protected void saveToFileSeparators()
        {
        }
        #endregion сепараторы

        #region Dispose if (disposing && components != null)
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is released only on explicit disposal; the base Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btLoadSepars = new DevExpress.XtraEditors.SimpleButton();
            this.brSaveSepars = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.edtSeparsFile = new DevExpress.XtraEditors.TextEdit();
            this.btDefault = new DevExpress.XtraEditors.SimpleButton();
            this.xlSheets.Properties.BeginInit();
            this.gcBeforeLoadData.BeginInit();
            this.gcBeforeLoadData.SuspendLayout();
            this.rbNoClear.Properties.BeginInit();
            this.rbClear.Properties.BeginInit();
            this.seRowNo.Properties.BeginInit();
            this.gcLoadTo.BeginInit();
            this.gcLoadTo.SuspendLayout();
            this.seLastLine.Properties.BeginInit();
            this.ceLoadAll.Properties.BeginInit();
            this.ceLoadRowNo.Properties.BeginInit();
            this.behaviorManager1.BeginInit();
            this.layoutControl1.BeginInit();
            this.layoutControl1.SuspendLayout();
            this.beExcel.Properties.BeginInit();
            this.layoutControlGroup1.BeginInit();
            this.layoutControlItem2.BeginInit();
            this.layoutControlItem3.BeginInit();
            this.layoutControlItem4.BeginInit();
            this.layoutControlItem1.BeginInit();
            this.emptySpaceItem3.BeginInit();
            this.Panes.BeginInit();
            this.Panes.SuspendLayout();
            this.pg1.SuspendLayout();
            this.pg2.SuspendLayout();
            this.layoutControlItem5.BeginInit();
            this.emptySpaceItem1.BeginInit();
            this.edtSeparsFile.Properties.BeginInit();
            this.SuspendLayout();
            // 
            // seRowNo
            // 
            this.seRowNo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seRowNo.Properties.Mask.EditMask = "N00";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            // 
            // seLastLine
            // 
            this.seLastLine.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seLastLine.Properties.Mask.EditMask = "N00";
            // 
            // layoutControl1
            // 
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2557, 424, 1179, 640);
            this.layoutControl1.Size = new System.Drawing.Size(780, 448);
            this.layoutControl1.Controls.SetChildIndex(this.sbLoad, 0);
            this.layoutControl1.Controls.SetChildIndex(this.sbCancel, 0);
            this.layoutControl1.Controls.SetChildIndex(this.sbOpenExcel, 0);
            this.layoutControl1.Controls.SetChildIndex(this.beExcel, 0);
            this.layoutControl1.Controls.SetChildIndex(this.Panes, 0);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.Size = new System.Drawing.Size(780, 448);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Location = new System.Drawing.Point(640, 340);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Location = new System.Drawing.Point(640, 392);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Location = new System.Drawing.Point(640, 366);
            // 
            // sbOpenExcel
            // 
            this.sbOpenExcel.Location = new System.Drawing.Point(652, 352);
            // 
            // sbCancel
            // 
            this.sbCancel.Location = new System.Drawing.Point(652, 404);
            // 
            // sbLoad
            // 
            this.sbLoad.Location = new System.Drawing.Point(652, 378);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Size = new System.Drawing.Size(760, 41);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.Location = new System.Drawing.Point(640, 41);
            this.emptySpaceItem3.Size = new System.Drawing.Size(120, 299);
            // 
            // Panes
            // 
            this.Panes.Location = new System.Drawing.Point(12, 53);
            this.Panes.RegularSize = new System.Drawing.Size(636, 373);
            this.Panes.Size = new System.Drawing.Size(636, 373);
            // 
            // pg1
            // 
            this.pg1.Size = new System.Drawing.Size(618, 328);
            // 
            // pg2
            // 
            this.pg2.Controls.Add(this.btDefault);
            this.pg2.Controls.Add(this.edtSeparsFile);
            this.pg2.Controls.Add(this.labelControl3);
            this.pg2.Controls.Add(this.brSaveSepars);
            this.pg2.Controls.Add(this.btLoadSepars);
            this.pg2.Size = new System.Drawing.Size(618, 328);
            this.pg2.Controls.SetChildIndex(this.labelControl4, 0);
            this.pg2.Controls.SetChildIndex(this.btLoadSepars, 0);
            this.pg2.Controls.SetChildIndex(this.brSaveSepars, 0);
            this.pg2.Controls.SetChildIndex(this.labelControl3, 0);
            this.pg2.Controls.SetChildIndex(this.edtSeparsFile, 0);
            this.pg2.Controls.SetChildIndex(this.btDefault, 0);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItem5.Size = new System.Drawing.Size(640, 377);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 418);
            // 
            // btLoadSepars
            // 
            this.btLoadSepars.Location = new System.Drawing.Point(202, 301);
            this.btLoadSepars.Name = "btLoadSepars";
            this.btLoadSepars.Size = new System.Drawing.Size(80, 23);
            this.btLoadSepars.TabIndex = 6;
            this.btLoadSepars.Text = "Загрузить";
            this.btLoadSepars.Click += new System.EventHandler(this.btLoadSepars_Click);
            // 
            // brSaveSepars
            // 
            this.brSaveSepars.Location = new System.Drawing.Point(288, 301);
            this.brSaveSepars.Name = "brSaveSepars";
            this.brSaveSepars.Size = new System.Drawing.Size(80, 23);
            this.brSaveSepars.TabIndex = 7;
            this.brSaveSepars.Text = "Сохранить";
            this.brSaveSepars.Click += new System.EventHandler(this.brSaveSepars_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(3, 279);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(107, 13);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = "Настройки из файла:";
            // 
            // edtSeparsFile
            // 
            this.edtSeparsFile.Enabled = false;
            this.edtSeparsFile.Location = new System.Drawing.Point(116, 276);
            this.edtSeparsFile.Name = "edtSeparsFile";
            this.edtSeparsFile.Properties.ReadOnly = true;
            this.edtSeparsFile.Size = new System.Drawing.Size(490, 20);
            this.edtSeparsFile.TabIndex = 9;
            // 
            // btDefault
            // 
            this.btDefault.Location = new System.Drawing.Point(116, 301);
            this.btDefault.Name = "btDefault";
            this.btDefault.Size = new System.Drawing.Size(80, 23);
            this.btDefault.TabIndex = 10;
            this.btDefault.Text = "По умолчанию";
            this.btDefault.Click += new System.EventHandler(this.btDefault_Click);
            // 
            // ExcelBookTabbedPersist
            // 
            this.ClientSize = new System.Drawing.Size(780, 448);
            this.Name = "ExcelBookTabbedPersist";
            this.xlSheets.Properties.EndInit();
            this.gcBeforeLoadData.EndInit();
            this.gcBeforeLoadData.ResumeLayout(false);
            this.rbNoClear.Properties.EndInit();
            this.rbClear.Properties.EndInit();
            this.seRowNo.Properties.EndInit();
            this.gcLoadTo.EndInit();
            this.gcLoadTo.ResumeLayout(false);
            this.seLastLine.Properties.EndInit();
            this.ceLoadAll.Properties.EndInit();
            this.ceLoadRowNo.Properties.EndInit();
            this.behaviorManager1.EndInit();
            this.layoutControl1.EndInit();
            this.layoutControl1.ResumeLayout(false);
            this.beExcel.Properties.EndInit();
            this.layoutControlGroup1.EndInit();
            this.layoutControlItem2.EndInit();
            this.layoutControlItem3.EndInit();
            this.layoutControlItem4.EndInit();
            this.layoutControlItem1.EndInit();
            this.emptySpaceItem3.EndInit();
            this.Panes.EndInit();
            this.Panes.ResumeLayout(false);
            this.pg1.ResumeLayout(false);
            this.pg1.PerformLayout();
            this.pg2.ResumeLayout(false);
            this.pg2.PerformLayout();
            this.layoutControlItem5.EndInit();
            this.emptySpaceItem1.EndInit();
            this.edtSeparsFile.Properties.EndInit();
            this.ResumeLayout(false);
        }
        #endregion Windows Form Designer generated code
    }
}
