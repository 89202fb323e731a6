/*
 * Adds a destination picker, filled from ds.codeNames, to the base Excel import dialog. Changing
 * the selection updates the splitter and clear-option controls and rechecks whether loading is
 * allowed. Clicking load narrows ds.codeNames to the chosen entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DrasaVex.Client.Exchange.Excel;
using Microsoft.Practices.ObjectBuilder2;

namespace DrasaVex.Client.Main.Controller.UserInterface.Excel
{
    public class ExcelBookTabbed2 : MasterBookTabbed
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ComboBoxEdit ceDest;
        private DevExpress.XtraEditors.LabelControl labelControl41;

        public static bool initByExcelForm(DialogSetting DS)
        {
            // True only when the dialog closes with Yes; any other result, including Cancel, gives
            // false.
            return DialogResult.Yes == new ExcelBookTabbed2(DS).ShowDialog();
        }

        #region UI
        public ExcelBookTabbed2() { InitializeComponent(); }
        public ExcelBookTabbed2(DialogSetting DS) : base(DS) { InitializeComponent(); }
        #endregion
        private void ExcelBookTabbed2_Load(object sender, EventArgs e)
        {
            if (DesignMode) return;

            ds.codeNames.Select(s => s.name).ForEach(n => ceDest.Properties.Items.Add(n));

            var i = ds.codeNames.Select(cn => cn.code).ToList().IndexOf(ds.activeKey);
            ceDest.SelectedIndex = i;

            // When a match is found, assigning SelectedIndex raises ceDest_SelectedIndexChanged,
            // which sets the splitters; with -1 the selection stays unchanged, so the splitters
            // are set here directly.
            if (i < 0) setCodeSplitters(i);
        }

        protected override bool canLoad()
        {
            IEnumerable<CS> cs_list = Grid.DataSource as IEnumerable<CS>;
            // Loading needs a non-empty grid source, a chosen destination and the base checks.
            return (cs_list != null && cs_list.Any() && ceDest.SelectedIndex > -1) && base.canLoad();
        }

        private void ceDest_SelectedIndexChanged(object sender, EventArgs e)
        {
            var code = ceDest.SelectedIndex < 0 ? null : ds.codeNames[ceDest.SelectedIndex].code.Substring(0, 2);
            // Only the first two characters are matched: code "AB7" finds the first separator key
            // starting "AB", e.g. index 1 for keys "XY1","AB2". A code or key shorter than two
            // characters makes Substring throw.
            int r = ceDest.SelectedIndex < 0 ? -1 : ds.colSeparators.Select(cs => cs.Key.Substring(0, 2)).ToList().IndexOf(code);
            setCodeSplitters(r);

            setRbClearChecked(r >= 0 ? ds.colSeparators.Skip(r).First().Key : string.Empty);
            setCanLoad();
        }

        private void sbLoad_Click(object sender, EventArgs e)
        {
            var code = ds.codeNames[ceDest.SelectedIndex].code;
            var name = ds.codeNames[ceDest.SelectedIndex].name;

            // SelectedIndex must be non-negative here or the indexing throws.
            ds.codeNames = new List<codeName> { new codeName { code = code, name = name } };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelControl41 = new DevExpress.XtraEditors.LabelControl();
            this.ceDest = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xlSheets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcBeforeLoadData)).BeginInit();
            this.gcBeforeLoadData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbNoClear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbClear.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRowNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcLoadTo)).BeginInit();
            this.gcLoadTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.seLastLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLoadAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLoadRowNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.beExcel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panes)).BeginInit();
            this.Panes.SuspendLayout();
            this.pg1.SuspendLayout();
            this.pg2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDest.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xlSheets
            // 
            this.xlSheets.Size = new System.Drawing.Size(298, 20);
            // 
            // gcBeforeLoadData
            // 
            this.gcBeforeLoadData.Location = new System.Drawing.Point(269, 112);
            this.gcBeforeLoadData.Size = new System.Drawing.Size(331, 84);
            this.gcBeforeLoadData.TabIndex = 8;
            // 
            // seRowNo
            // 
            this.seRowNo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seRowNo.Properties.Mask.EditMask = "N00";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Options.UseTextOptions = true;
            this.labelControl4.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl4.Location = new System.Drawing.Point(3, 3);
            this.labelControl4.Size = new System.Drawing.Size(603, 34);
            // 
            // gcLoadTo
            // 
            this.gcLoadTo.Location = new System.Drawing.Point(22, 112);
            // 
            // seLastLine
            // 
            this.seLastLine.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seLastLine.Properties.Mask.EditMask = "N00";
            // 
            // btOptionsSave
            // 
            this.btOptionsSave.Location = new System.Drawing.Point(141, 366);
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Location = new System.Drawing.Point(129, 354);
            // 
            // btOptionsLoad
            // 
            this.btOptionsLoad.Location = new System.Drawing.Point(12, 366);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Location = new System.Drawing.Point(0, 354);
            // 
            // layoutControl1
            // 
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2557, 424, 1179, 640);
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Size = new System.Drawing.Size(796, 400);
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
            this.beExcel.Size = new System.Drawing.Size(772, 20);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.Size = new System.Drawing.Size(796, 400);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Location = new System.Drawing.Point(645, 302);
            this.layoutControlItem2.Size = new System.Drawing.Size(131, 26);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Location = new System.Drawing.Point(645, 354);
            this.layoutControlItem3.Size = new System.Drawing.Size(131, 26);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Location = new System.Drawing.Point(645, 328);
            this.layoutControlItem4.Size = new System.Drawing.Size(131, 26);
            // 
            // sbOpenExcel
            // 
            this.sbOpenExcel.Location = new System.Drawing.Point(657, 314);
            this.sbOpenExcel.Size = new System.Drawing.Size(127, 22);
            // 
            // sbCancel
            // 
            this.sbCancel.Location = new System.Drawing.Point(657, 366);
            this.sbCancel.Size = new System.Drawing.Size(127, 22);
            // 
            // sbLoad
            // 
            this.sbLoad.Location = new System.Drawing.Point(657, 340);
            this.sbLoad.Size = new System.Drawing.Size(127, 22);
            this.sbLoad.Click += new System.EventHandler(this.sbLoad_Click);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Size = new System.Drawing.Size(776, 40);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.Location = new System.Drawing.Point(645, 40);
            this.emptySpaceItem3.Size = new System.Drawing.Size(131, 262);
            // 
            // Panes
            // 
            this.Panes.RegularSize = new System.Drawing.Size(641, 310);
            this.Panes.Size = new System.Drawing.Size(641, 310);
            // 
            // pg1
            // 
            this.pg1.Controls.Add(this.ceDest);
            this.pg1.Controls.Add(this.labelControl41);
            this.pg1.Size = new System.Drawing.Size(623, 265);
            this.pg1.Controls.SetChildIndex(this.gcLoadTo, 0);
            this.pg1.Controls.SetChildIndex(this.labelControl1, 0);
            this.pg1.Controls.SetChildIndex(this.labelControl2, 0);
            this.pg1.Controls.SetChildIndex(this.xlSheets, 0);
            this.pg1.Controls.SetChildIndex(this.seRowNo, 0);
            this.pg1.Controls.SetChildIndex(this.gcBeforeLoadData, 0);
            this.pg1.Controls.SetChildIndex(this.labelControl41, 0);
            this.pg1.Controls.SetChildIndex(this.ceDest, 0);
            // 
            // pg2
            // 
            this.pg2.Size = new System.Drawing.Size(623, 265);
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Size = new System.Drawing.Size(645, 314);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.Location = new System.Drawing.Point(258, 354);
            this.emptySpaceItem1.Size = new System.Drawing.Size(387, 26);
            // 
            // labelControl41
            // 
            this.labelControl41.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl41.Location = new System.Drawing.Point(22, 72);
            this.labelControl41.Name = "labelControl41";
            this.labelControl41.Size = new System.Drawing.Size(146, 13);
            this.labelControl41.TabIndex = 7;
            this.labelControl41.Text = "Данные загрузить в раздел:";
            // 
            // ceDest
            // 
            this.ceDest.Location = new System.Drawing.Point(269, 69);
            this.ceDest.Name = "ceDest";
            this.ceDest.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ceDest.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.ceDest.Size = new System.Drawing.Size(298, 20);
            this.ceDest.TabIndex = 5;
            this.ceDest.SelectedIndexChanged += new System.EventHandler(this.ceDest_SelectedIndexChanged);
            // 
            // ExcelBookTabbed2
            // 
            this.ClientSize = new System.Drawing.Size(796, 400);
            this.Name = "ExcelBookTabbed2";
            this.Load += new System.EventHandler(this.ExcelBookTabbed2_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xlSheets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcBeforeLoadData)).EndInit();
            this.gcBeforeLoadData.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbNoClear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbClear.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seRowNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcLoadTo)).EndInit();
            this.gcLoadTo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.seLastLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLoadAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceLoadRowNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.beExcel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Panes)).EndInit();
            this.Panes.ResumeLayout(false);
            this.pg1.ResumeLayout(false);
            this.pg1.PerformLayout();
            this.pg2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceDest.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
