namespace DrasaVex.Client.Desktop.DebugInfo {
	partial class DebugInfoForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DebugInfoForm));
			this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.theCopyAllToClipboard = new DevExpress.XtraEditors.SimpleButton();
			this.theClose = new DevExpress.XtraEditors.SimpleButton();
			this.theGrid = new DevExpress.XtraVerticalGrid.VGridControl();
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
			this.theBottomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.theGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// theBottomPanel
			// 
			this.theBottomPanel.Controls.Add(this.theCopyAllToClipboard);
			this.theBottomPanel.Controls.Add(this.theClose);
			this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.theBottomPanel.Location = new System.Drawing.Point(0, 405);
			this.theBottomPanel.Name = "theBottomPanel";
			this.theBottomPanel.Size = new System.Drawing.Size(630, 54);
			this.theBottomPanel.TabIndex = 0;
			// 
			// theCopyAllToClipboard
			// 
			this.theCopyAllToClipboard.Location = new System.Drawing.Point(12, 10);
			this.theCopyAllToClipboard.Name = "theCopyAllToClipboard";
			this.theCopyAllToClipboard.Size = new System.Drawing.Size(197, 32);
			this.theCopyAllToClipboard.TabIndex = 2;
			this.theCopyAllToClipboard.Text = "Скопировать всё";
			this.theCopyAllToClipboard.Click += new System.EventHandler(this.theCopyAllToClipboard_Click);
			// 
			// theClose
			// 
			this.theClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.theClose.Location = new System.Drawing.Point(443, 10);
			this.theClose.Name = "theClose";
			this.theClose.Size = new System.Drawing.Size(175, 32);
			this.theClose.TabIndex = 1;
			this.theClose.Text = "Закрыть";
			// 
			// theGrid
			// 
			this.theGrid.Appearance.BandBorder.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.BandBorder.Options.UseFont = true;
			this.theGrid.Appearance.Category.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.Category.Options.UseFont = true;
			this.theGrid.Appearance.CategoryExpandButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.CategoryExpandButton.Options.UseFont = true;
			this.theGrid.Appearance.DisabledRecordValue.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.DisabledRecordValue.Options.UseFont = true;
			this.theGrid.Appearance.DisabledRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.DisabledRow.Options.UseFont = true;
			this.theGrid.Appearance.Empty.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.Empty.Options.UseFont = true;
			this.theGrid.Appearance.ExpandButton.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.ExpandButton.Options.UseFont = true;
			this.theGrid.Appearance.FixedLine.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.FixedLine.Options.UseFont = true;
			this.theGrid.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.FocusedCell.Options.UseFont = true;
			this.theGrid.Appearance.FocusedRecord.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.FocusedRecord.Options.UseFont = true;
			this.theGrid.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.FocusedRow.Options.UseFont = true;
			this.theGrid.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.HideSelectionRow.Options.UseFont = true;
			this.theGrid.Appearance.HorzLine.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.HorzLine.Options.UseFont = true;
			this.theGrid.Appearance.ModifiedRecordValue.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.ModifiedRecordValue.Options.UseFont = true;
			this.theGrid.Appearance.ModifiedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.ModifiedRow.Options.UseFont = true;
			this.theGrid.Appearance.PressedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.PressedRow.Options.UseFont = true;
			this.theGrid.Appearance.ReadOnlyRecordValue.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.ReadOnlyRecordValue.Options.UseFont = true;
			this.theGrid.Appearance.ReadOnlyRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.ReadOnlyRow.Options.UseFont = true;
			this.theGrid.Appearance.RecordValue.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.RecordValue.Options.UseFont = true;
			this.theGrid.Appearance.RowHeaderPanel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.RowHeaderPanel.Options.UseFont = true;
			this.theGrid.Appearance.SelectedCell.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.SelectedCell.Options.UseFont = true;
			this.theGrid.Appearance.SelectedRecord.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.SelectedRecord.Options.UseFont = true;
			this.theGrid.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.SelectedRow.Options.UseFont = true;
			this.theGrid.Appearance.VertLine.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.Appearance.VertLine.Options.UseFont = true;
			this.theGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.theGrid.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theGrid.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
			this.theGrid.Location = new System.Drawing.Point(0, 0);
			this.theGrid.Name = "theGrid";
			this.theGrid.RecordWidth = 130;
			this.theGrid.RowHeaderWidth = 70;
			this.theGrid.Size = new System.Drawing.Size(630, 405);
			this.theGrid.TabIndex = 0;
			// 
			// DebugInfoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.theClose;
			this.ClientSize = new System.Drawing.Size(630, 459);
			this.Controls.Add(this.theGrid);
			this.Controls.Add(this.theBottomPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DebugInfoForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = cTitle;
			((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
			this.theBottomPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.theGrid)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.PanelControl theBottomPanel;
		private DevExpress.XtraVerticalGrid.VGridControl theGrid;
		private DevExpress.XtraEditors.SimpleButton theClose;
		private DevExpress.XtraEditors.SimpleButton theCopyAllToClipboard;
	}
}
