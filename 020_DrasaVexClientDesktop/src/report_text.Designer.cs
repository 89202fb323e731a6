namespace DrasaVex.Client.Desktop
{
	partial class report_text
	{
		private System.ComponentModel.IContainer components = null;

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
			this.report_contents = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// report_contents
			// 
			this.report_contents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.report_contents.Location = new System.Drawing.Point(-1, 0);
			this.report_contents.Multiline = true;
			this.report_contents.Name = "report_contents";
			this.report_contents.ReadOnly = true;
			this.report_contents.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.report_contents.Size = new System.Drawing.Size(680, 483);
			this.report_contents.TabIndex = 0;
			// 
			// report_text
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(678, 483);
			this.Controls.Add(this.report_contents);
			this.MinimizeBox = false;
			this.Name = "report_text";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Текст отчета";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TextBox report_contents;
	}
}
