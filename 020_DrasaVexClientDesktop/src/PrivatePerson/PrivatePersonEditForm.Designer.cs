namespace DrasaVex.Client.Desktop.PrivatePerson
{
  partial class PrivatePersonEditForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrivatePersonEditForm));
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.EditBtn = new DevExpress.XtraEditors.SimpleButton();
            this.ApplyBtn = new DevExpress.XtraEditors.SimpleButton();
            this.CancelBtn = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.privatePersonEditFormBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.privatePersonEditFormBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.EditBtn);
            this.panelControl2.Controls.Add(this.ApplyBtn);
            this.panelControl2.Controls.Add(this.CancelBtn);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 521);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(770, 55);
            this.panelControl2.TabIndex = 22;
            // 
            // EditBtn
            // 
            this.EditBtn.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.privatePersonEditFormBindingSource, "IsEditButtonEnabled", true));
            this.EditBtn.Image = ((System.Drawing.Image)(resources.GetObject("EditBtn.Image")));
            this.EditBtn.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.EditBtn.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.EditBtn.Location = new System.Drawing.Point(381, 11);
            this.EditBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EditBtn.Name = "EditBtn";
            this.EditBtn.Size = new System.Drawing.Size(117, 31);
            this.EditBtn.TabIndex = 6;
            this.EditBtn.Text = "Изменить";
            this.EditBtn.Click += new System.EventHandler(this.EditBtn_Click);
            // 
            // ApplyBtn
            // 
            this.ApplyBtn.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this.privatePersonEditFormBindingSource, "IsOkButtonEnabled", true));
            this.ApplyBtn.Image = ((System.Drawing.Image)(resources.GetObject("ApplyBtn.Image")));
            this.ApplyBtn.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.ApplyBtn.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.ApplyBtn.Location = new System.Drawing.Point(510, 11);
            this.ApplyBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ApplyBtn.Name = "ApplyBtn";
            this.ApplyBtn.Size = new System.Drawing.Size(117, 31);
            this.ApplyBtn.TabIndex = 5;
            this.ApplyBtn.Text = "ОК";
            this.ApplyBtn.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.Image = ((System.Drawing.Image)(resources.GetObject("CancelBtn.Image")));
            this.CancelBtn.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.CancelBtn.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.CancelBtn.Location = new System.Drawing.Point(638, 11);
            this.CancelBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(117, 31);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "Отмена";
            this.CancelBtn.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(770, 521);
            this.panelControl1.TabIndex = 23;
            // 
            // privatePersonEditFormBindingSource
            // 
            this.privatePersonEditFormBindingSource.DataSource = typeof(DrasaVex.Client.Desktop.PrivatePerson.PrivatePersonEditForm);
            // 
            // PrivatePersonEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(770, 576);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrivatePersonEditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Сведения о физическом лице";
            this.Load += new System.EventHandler(this.PrivatePersonEditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.privatePersonEditFormBindingSource)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private System.Windows.Forms.BindingSource privatePersonEditFormBindingSource;
    private DevExpress.XtraEditors.SimpleButton EditBtn;
    private DevExpress.XtraEditors.SimpleButton ApplyBtn;
    private DevExpress.XtraEditors.SimpleButton CancelBtn;
  }
}
