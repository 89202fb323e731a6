/*
 * A modal dialog for a document sent outside this program: it asks which FSS gate, working or
 * test, and which request identifier the document belongs to. The caller shows it and, on OK,
 * reads GateIndex and RequestId, and LinkDocflow in OkvedConfirmService stores them as a new
 * docflow row.
 */
using System;
using System.Windows.Forms;

namespace DrasaVex.Client.ExternalComm.OkvedConfirm
{
    /// <summary>
    /// Форма для связи данного документа с документом, который был отправлен другими средствами (не чере программу Баланс-2Н).
    /// </summary>
    public class OkvedConfirmLinkForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit cbFssGate;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit tedRequestId;
        private DevExpress.XtraEditors.SimpleButton btnLink;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl lbGateName;
        public OkvedConfirmLinkForm()
        {
            this.InitializeComponent();

            // Takes the icon of the first open application form, so at least one form must already
            // be open when this dialog is built.
            this.Icon = System.Windows.Forms.Application.OpenForms[0].Icon;

            // Selecting the first item, the working gate, fires cbFssGate_SelectedIndexChanged,
            // which replaces the designer placeholder text of lbGateName.
            this.cbFssGate.SelectedIndex = 0;
        }

        /// <summary>
        /// Index 0 is the working gate and 1 the test gate, in the order the items are added in
        /// InitializeComponent.
        /// </summary>
        public int GateIndex => this.cbFssGate.SelectedIndex;

        public string RequestId => this.tedRequestId.Text;

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnLink_Click(object sender, EventArgs e)
        {
            // An empty or whitespace-only identifier is refused and the dialog stays open;
            // otherwise setting DialogResult closes it with OK.
            if (string.IsNullOrWhiteSpace(this.tedRequestId.Text))
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    "Укажите идентификатор запроса на сервере ФСС.",
                    "Связать документ",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return;
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OkvedConfirmLinkForm));
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cbFssGate = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tedRequestId = new DevExpress.XtraEditors.TextEdit();
            this.btnLink = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lbGateName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cbFssGate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRequestId.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Options.UseTextOptions = true;
            this.labelControl5.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl5.Location = new System.Drawing.Point(34, 43);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(474, 51);
            this.labelControl5.TabIndex = 12;
            this.labelControl5.Text = "Если вы хотите, чтобы информацию по отправленному ранее на шлюз ФСС документу мож" +
    "но было просматривать из программы Баланс-2Н, то укажите тип шлюза и идентифика" +
    "тор запроса на шлюзе ФСС.";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(34, 24);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(322, 13);
            this.labelControl4.TabIndex = 13;
            this.labelControl4.Text = "Данный документ не отправлялся через программу Баланс-2Н.";
            // 
            // cbFssGate
            // 
            this.cbFssGate.Location = new System.Drawing.Point(165, 106);
            this.cbFssGate.Name = "cbFssGate";
            this.cbFssGate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbFssGate.Properties.Items.AddRange(new object[] {
            "Рабочий режим",
            "Тестовый режим"});
            this.cbFssGate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbFssGate.Size = new System.Drawing.Size(206, 20);
            this.cbFssGate.TabIndex = 11;
            this.cbFssGate.SelectedIndexChanged += new System.EventHandler(this.cbFssGate_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(34, 100);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(140, 29);
            this.labelControl3.TabIndex = 9;
            this.labelControl3.Text = "Шлюз отправки отчетности в ФСС";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(34, 169);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(125, 13);
            this.labelControl1.TabIndex = 10;
            this.labelControl1.Text = "Идентификатор запроса";
            // 
            // tedRequestId
            // 
            this.tedRequestId.Location = new System.Drawing.Point(165, 166);
            this.tedRequestId.Name = "tedRequestId";
            this.tedRequestId.Properties.MaxLength = 50;
            this.tedRequestId.Size = new System.Drawing.Size(343, 20);
            this.tedRequestId.TabIndex = 7;
            // 
            // btnLink
            // 
            this.btnLink.Image = ((System.Drawing.Image)(resources.GetObject("btnLink.Image")));
            this.btnLink.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnLink.Location = new System.Drawing.Point(34, 215);
            this.btnLink.Name = "btnLink";
            this.btnLink.Size = new System.Drawing.Size(100, 25);
            this.btnLink.TabIndex = 5;
            this.btnLink.Text = "Cвязать";
            this.btnLink.Click += new System.EventHandler(this.btnLink_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnCancel.Location = new System.Drawing.Point(361, 215);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbGateName
            // 
            this.lbGateName.Location = new System.Drawing.Point(165, 132);
            this.lbGateName.Name = "lbGateName";
            this.lbGateName.Size = new System.Drawing.Size(63, 13);
            this.lbGateName.TabIndex = 14;
            this.lbGateName.Text = "labelControl2";
            // 
            // OkvedConfirmLinkForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 256);
            this.Controls.Add(this.lbGateName);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.cbFssGate);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.tedRequestId);
            this.Controls.Add(this.btnLink);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OkvedConfirmLinkForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Связать документ с ранее отправленным на сервер ФСС";
            ((System.ComponentModel.ISupportInitialize)(this.cbFssGate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tedRequestId.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Shows the host for the chosen gate: index 0 in green, any other index in dark orange,
        /// the same hosts that LinkDocflow writes.
        /// </summary>
        private void cbFssGate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbFssGate.SelectedIndex == 0)
            {
                this.lbGateName.Text = "Адрес шлюза ФСС: docs.fss.ru";
                this.lbGateName.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                this.lbGateName.Text = "Адрес шлюза ФСС: docs-test.fss.ru";
                this.lbGateName.ForeColor = System.Drawing.Color.DarkOrange;
            }
        }
    }
}
