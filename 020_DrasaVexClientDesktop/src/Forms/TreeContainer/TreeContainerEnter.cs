/*
 * Shows which taxpayer, period and report slot are involved, and collects filter choices for them:
 * a scope (rG2), created or all documents (rG), a document-date range, an empty-date flag, a note
 * substring and a primary-only flag. The constructor preselects both radio groups and builds the
 * header text from the slot. The public Get methods read the controls' current values. The date
 * filter sits in a collapsible layout group that opens collapsed, and the form's height changes by
 * _hgh each time that group is toggled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.Security.TaxPayer.Info;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    public class TreeContainerEnter : XtraForm
    {
        /// <summary>
        /// Pixels added to or removed from the form height when the filter group expands or
        /// collapses.
        /// </summary>
        private int _hgh;

        private IContainer components;
        private PanelControl panelControl1;
        private PanelControl panelControl2;
        private PanelControl panelControl3;
        private CheckEdit ceIncludeED;
        private DateEdit de;
        private DateEdit db;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private SimpleButton sbCancel;
        private SimpleButton sbOk;
        private TextEdit teDesc;
        private LabelControl labelControl2;
        private LayoutControl layoutControl1;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LabelControl labelControl1;
        private PanelControl panelControl4;
        private CheckEdit chUtoch;
        private RadioGroup rG2;
        private RadioGroup rG;
        private LabelControl labelControl5;

        public TreeContainerEnter(string text, NavigatorReportSlotInfo slot, int rgSelect = 0, int rg2Select = 0)
        {
            InitializeComponent();
            Text = text;
            rG.SelectedIndex = rgSelect;
            rG2.SelectedIndex = rg2Select;
            // Read before the group is collapsed on the next line; from the designer height of 157
            // this gives 152.
            _hgh = layoutControlItem1.Height - 5;
            layoutControlGroup1.Expanded = false;
            // slot must be non-null.
            string txp = TaxPayerInfo.GetById((Guid) slot.TaxPayerId).ComplexName;
            string per = ReportPeriodInfo.GetById(slot.PeriodId).PeriodFullName;
            string rep = slot.ReportSlotName;
            // Cases 0 and 1 build identical text, and case 2 leaves out the taxpayer line. Any
            // other value keeps the designer placeholder "labelControl5".
            switch (rg2Select)
            {
                case 0:
                    labelControl5.Text = "НП:" + txp + Environment.NewLine + "Период: " + per + Environment.NewLine + "Документ: " + rep;
                    break;
                case 1:
                    labelControl5.Text = "НП:" + txp + Environment.NewLine + "Период: " + per + Environment.NewLine + "Документ: " + rep;
                    break;
                case 2:
                    labelControl5.Text = "Период: " + per + Environment.NewLine + "Документ: " + rep;
                    break;
            }
        }

        /// <summary>
        /// Shared by both date editors, this keeps begin (db) no later than end (de) by clearing
        /// the other editor. For example, with end set to 10.03, choosing begin 15.03 clears end.
        /// The clear raises this handler again, but the null value fails the check, so it stops
        /// there.
        /// </summary>
        private void db_EditValueChanged(object sender, EventArgs e)
        {
            // This local shadows the field; this.de is the end editor.
            DateEdit de = sender as DateEdit;
            if (de != null)
            {
                if (de == db)
                {
                    if (db.EditValue != null && 
                        this.de.EditValue != null && 
                        db.DateTime > this.de.DateTime) this.de.EditValue = null;
                }
                if (de == this.de)
                {
                    if (this.db.EditValue != null && 
                        this.de.EditValue != null && 
                        this.db.DateTime > this.de.DateTime) this.db.EditValue = null;
                }
            }
        }

        /// <summary>
        /// Returns the selected index, not the item's Value; with no selection this is -1.
        /// </summary>
        public short GetRgSelect()
        {
            return (short)rG.SelectedIndex;
        }

        public short GetRg2Select()
        {
            return (short)rG2.SelectedIndex;
        }

        public object GetDb()
        {
            // Returns a boxed DateTime, or null when the editor is empty.
            return db.EditValue != null ? db.DateTime : (object)null;
        }

        public object GetDe()
        {
            return de.EditValue != null ? de.DateTime : (object)null;
        }

        public bool GetCe()
        {
            return ceIncludeED.Checked;
        }

        public string GetDesc()
        {
            return teDesc.Text;
        }

        public bool GetSU()
        {
            return chUtoch.Checked;
        }

        /// <summary>
        /// Expanding adds _hgh (e.g. 152) to Height, and collapsing subtracts the same amount.
        /// </summary>
        private void layoutControl1_GroupExpandChanged(object sender, LayoutGroupEventArgs e)
        {
            if (e.Group.Expanded)
            {
                Height += _hgh;
            }
            else
            {
                Height -= _hgh;
            }
            Refresh();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TreeContainerEnter));
            panelControl1 = new PanelControl();
            layoutControl1 = new LayoutControl();
            panelControl2 = new PanelControl();
            labelControl1 = new LabelControl();
            teDesc = new TextEdit();
            labelControl2 = new LabelControl();
            ceIncludeED = new CheckEdit();
            de = new DateEdit();
            db = new DateEdit();
            labelControl4 = new LabelControl();
            labelControl3 = new LabelControl();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItem1 = new LayoutControlItem();
            panelControl4 = new PanelControl();
            rG = new RadioGroup();
            rG2 = new RadioGroup();
            labelControl5 = new LabelControl();
            chUtoch = new CheckEdit();
            panelControl3 = new PanelControl();
            sbCancel = new SimpleButton();
            sbOk = new SimpleButton();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((ISupportInitialize)teDesc.Properties).BeginInit();
            ((ISupportInitialize)ceIncludeED.Properties).BeginInit();
            ((ISupportInitialize)de.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)de.Properties).BeginInit();
            ((ISupportInitialize)db.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)db.Properties).BeginInit();
            ((ISupportInitialize)layoutControlGroup1).BeginInit();
            ((ISupportInitialize)layoutControlItem1).BeginInit();
            ((ISupportInitialize)panelControl4).BeginInit();
            panelControl4.SuspendLayout();
            ((ISupportInitialize)rG.Properties).BeginInit();
            ((ISupportInitialize)rG2.Properties).BeginInit();
            ((ISupportInitialize)chUtoch.Properties).BeginInit();
            ((ISupportInitialize)panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(layoutControl1);
            panelControl1.Controls.Add(panelControl4);
            panelControl1.Controls.Add(panelControl3);
            panelControl1.Dock = DockStyle.Fill;
            panelControl1.Location = new Point(0, 0);
            panelControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(809, 740);
            panelControl1.TabIndex = 0;
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(panelControl2);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new Point(3, 460);
            layoutControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new Size(803, 190);
            layoutControl1.TabIndex = 4;
            layoutControl1.Text = "layoutControl1";
            layoutControl1.GroupExpandChanged += new LayoutGroupEventHandler(layoutControl1_GroupExpandChanged);
            // 
            // panelControl2
            // 
            panelControl2.Controls.Add(labelControl1);
            panelControl2.Controls.Add(teDesc);
            panelControl2.Controls.Add(labelControl2);
            panelControl2.Controls.Add(ceIncludeED);
            panelControl2.Controls.Add(de);
            panelControl2.Controls.Add(db);
            panelControl2.Controls.Add(labelControl4);
            panelControl2.Controls.Add(labelControl3);
            panelControl2.Location = new Point(2, 31);
            panelControl2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            panelControl2.Name = "panelControl2";
            panelControl2.Size = new Size(799, 157);
            panelControl2.TabIndex = 1;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Location = new Point(31, 33);
            labelControl1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(142, 21);
            labelControl1.TabIndex = 14;
            labelControl1.Text = "Дата документа";
            // 
            // teDesc
            // 
            teDesc.Location = new Point(319, 100);
            teDesc.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            teDesc.Name = "teDesc";
            teDesc.Size = new Size(451, 26);
            teDesc.TabIndex = 13;
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl2.Appearance.Options.UseFont = true;
            labelControl2.Location = new Point(31, 103);
            labelControl2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(202, 21);
            labelControl2.TabIndex = 12;
            labelControl2.Text = "Примечание содержит";
            // 
            // ceIncludeED
            // 
            ceIncludeED.EditValue = true;
            ceIncludeED.Location = new Point(31, 68);
            ceIncludeED.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            ceIncludeED.Name = "ceIncludeED";
            ceIncludeED.Properties.Caption = "Пустая дата документа";
            ceIncludeED.Size = new Size(301, 23);
            ceIncludeED.TabIndex = 11;
            // 
            // de
            // 
            de.EditValue = null;
            de.Location = new Point(586, 30);
            de.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            de.Name = "de";
            de.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            de.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            de.Properties.CalendarTimeProperties.DisplayFormat.FormatString = "dd.MM.yyyy";
            de.Properties.CalendarTimeProperties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            de.Properties.CalendarTimeProperties.EditFormat.FormatString = "dd.MM.yyyy";
            de.Properties.CalendarTimeProperties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            de.Properties.CalendarTimeProperties.Mask.EditMask = "";
            de.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            de.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            de.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            de.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            de.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            de.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            de.Properties.Mask.UseMaskAsDisplayFormat = true;
            de.Size = new Size(184, 26);
            de.TabIndex = 10;
            de.EditValueChanged += new EventHandler(db_EditValueChanged);
            // 
            // db
            // 
            db.EditValue = null;
            db.Location = new Point(319, 30);
            db.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            db.Name = "db";
            db.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            db.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            db.Properties.CalendarTimeProperties.DisplayFormat.FormatString = "dd.MM.yyyy";
            db.Properties.CalendarTimeProperties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            db.Properties.CalendarTimeProperties.EditFormat.FormatString = "dd.MM.yyyy";
            db.Properties.CalendarTimeProperties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            db.Properties.CalendarTimeProperties.Mask.EditMask = "";
            db.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            db.Properties.DisplayFormat.FormatString = "dd.MM.yyyy";
            db.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            db.Properties.EditFormat.FormatString = "dd.MM.yyyy";
            db.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            db.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            db.Properties.Mask.UseMaskAsDisplayFormat = true;
            db.Size = new Size(184, 26);
            db.TabIndex = 9;
            db.EditValueChanged += new EventHandler(db_EditValueChanged);
            // 
            // labelControl4
            // 
            labelControl4.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl4.Appearance.Options.UseFont = true;
            labelControl4.Location = new Point(539, 33);
            labelControl4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new Size(27, 21);
            labelControl4.TabIndex = 8;
            labelControl4.Text = "по ";
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl3.Appearance.Options.UseFont = true;
            labelControl3.Location = new Point(297, 33);
            labelControl3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new Size(14, 21);
            labelControl3.TabIndex = 7;
            labelControl3.Text = "c ";
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.AppearanceGroup.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            layoutControlGroup1.AppearanceGroup.Options.UseFont = true;
            layoutControlGroup1.ExpandButtonVisible = true;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItem1 });
            layoutControlGroup1.Location = new Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new Size(803, 190);
            layoutControlGroup1.Text = "Фильтр";
            layoutControlGroup1.TextLocation = DevExpress.Utils.Locations.Default;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = panelControl2;
            layoutControlItem1.Location = new Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlItem1.Size = new Size(799, 157);
            layoutControlItem1.TextSize = new Size(0, 0);
            layoutControlItem1.TextVisible = false;
            // 
            // panelControl4
            // 
            panelControl4.Appearance.BackColor = Color.White;
            panelControl4.Appearance.BackColor2 = Color.White;
            panelControl4.Appearance.BorderColor = Color.White;
            panelControl4.Appearance.Options.UseBackColor = true;
            panelControl4.Appearance.Options.UseBorderColor = true;
            panelControl4.BorderStyle = BorderStyles.NoBorder;
            panelControl4.Controls.Add(rG);
            panelControl4.Controls.Add(rG2);
            panelControl4.Controls.Add(labelControl5);
            panelControl4.Controls.Add(chUtoch);
            panelControl4.Dock = DockStyle.Top;
            panelControl4.Location = new Point(3, 3);
            panelControl4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            panelControl4.Name = "panelControl4";
            panelControl4.Size = new Size(803, 457);
            panelControl4.TabIndex = 5;
            // 
            // rG
            // 
            rG.Dock = DockStyle.Fill;
            rG.Location = new Point(0, 251);
            rG.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            rG.Name = "rG";
            rG.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem((short)1, "Показать только созданные документы"),
                new RadioGroupItem(null, "Показать созданные и несозданные документы")});
            rG.Size = new Size(803, 183);
            rG.TabIndex = 3;
            // 
            // rG2
            // 
            rG2.Dock = DockStyle.Top;
            rG2.Location = new Point(0, 50);
            rG2.Margin = new System.Windows.Forms.Padding(4);
            rG2.Name = "rG2";
            rG2.Properties.Items.AddRange(new RadioGroupItem[] {
                new RadioGroupItem((short)0, "Налогоплательщика"),
                new RadioGroupItem((short)1, "Подразделений налогоплательщика"),
                new RadioGroupItem((short)2, "Различных налогоплательщиков")});
            rG2.Size = new Size(803, 201);
            rG2.TabIndex = 2;
            // 
            // labelControl5
            // 
            labelControl5.Appearance.Font = new Font("Tahoma", 9F, FontStyle.Bold);
            labelControl5.Appearance.Options.UseFont = true;
            labelControl5.Appearance.Options.UseTextOptions = true;
            labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            labelControl5.AutoSizeMode = LabelAutoSizeMode.Vertical;
            labelControl5.BorderStyle = BorderStyles.Style3D;
            labelControl5.Dock = DockStyle.Top;
            labelControl5.Location = new Point(0, 0);
            labelControl5.Margin = new System.Windows.Forms.Padding(4);
            labelControl5.Name = "labelControl5";
            labelControl5.Padding = new System.Windows.Forms.Padding(13, 12, 13, 12);
            labelControl5.Size = new Size(803, 50);
            labelControl5.TabIndex = 1;
            labelControl5.Text = "labelControl5";
            // 
            // chUtoch
            // 
            chUtoch.Dock = DockStyle.Bottom;
            chUtoch.Location = new Point(0, 434);
            chUtoch.Margin = new System.Windows.Forms.Padding(10);
            chUtoch.Name = "chUtoch";
            chUtoch.Properties.Caption = "Показывать только первичные документы";
            chUtoch.Size = new Size(803, 23);
            chUtoch.TabIndex = 0;
            // 
            // panelControl3
            // 
            panelControl3.Controls.Add(sbCancel);
            panelControl3.Controls.Add(sbOk);
            panelControl3.Dock = DockStyle.Bottom;
            panelControl3.Location = new Point(3, 650);
            panelControl3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            panelControl3.Name = "panelControl3";
            panelControl3.Size = new Size(803, 87);
            panelControl3.TabIndex = 2;
            // 
            // sbCancel
            // 
            sbCancel.DialogResult = DialogResult.Cancel;
            sbCancel.Image = (Image)resources.GetObject("sbCancel.Image");
            sbCancel.Location = new Point(558, 32);
            sbCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            sbCancel.Name = "sbCancel";
            sbCancel.Size = new Size(112, 33);
            sbCancel.TabIndex = 1;
            sbCancel.Text = "Отмена";
            // 
            // sbOk
            // 
            sbOk.DialogResult = DialogResult.OK;
            sbOk.Image = (Image)resources.GetObject("sbOk.Image");
            sbOk.Location = new Point(125, 32);
            sbOk.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            sbOk.Name = "sbOk";
            sbOk.Size = new Size(112, 33);
            sbOk.TabIndex = 0;
            sbOk.Text = "Ok";
            // 
            // TreeContainerEnter
            // 
            AcceptButton = sbOk;
            AutoScaleDimensions = new SizeF(9F, 19F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            CancelButton = sbCancel;
            ClientSize = new Size(809, 740);
            Controls.Add(panelControl1);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(280, 200);
            Name = "TreeContainerEnter";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "TreeContainerEnter";
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            panelControl2.PerformLayout();
            ((ISupportInitialize)teDesc.Properties).EndInit();
            ((ISupportInitialize)ceIncludeED.Properties).EndInit();
            ((ISupportInitialize)de.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)de.Properties).EndInit();
            ((ISupportInitialize)db.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)db.Properties).EndInit();
            ((ISupportInitialize)layoutControlGroup1).EndInit();
            ((ISupportInitialize)layoutControlItem1).EndInit();
            ((ISupportInitialize)panelControl4).EndInit();
            panelControl4.ResumeLayout(false);
            ((ISupportInitialize)rG.Properties).EndInit();
            ((ISupportInitialize)rG2.Properties).EndInit();
            ((ISupportInitialize)chUtoch.Properties).EndInit();
            ((ISupportInitialize)panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
