namespace DrasaVex.SqlServerManagement
{
	partial class MainForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox OutputListBox;
		private System.Windows.Forms.ProgressBar Progress;
		private System.Windows.Forms.Label CurrentWorkLabel;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.OutputListBox = new System.Windows.Forms.ListBox();
			this.Progress = new System.Windows.Forms.ProgressBar();
			this.CurrentWorkLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// OutputListBox
			// 
			this.OutputListBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.OutputListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.OutputListBox.FormattingEnabled = true;
			this.OutputListBox.ItemHeight = 15;
			this.OutputListBox.Location = new System.Drawing.Point(0, 70);
			this.OutputListBox.Name = "OutputListBox";
			this.OutputListBox.Size = new System.Drawing.Size(491, 199);
			this.OutputListBox.TabIndex = 5;
			this.OutputListBox.SelectedIndexChanged += new System.EventHandler(this.OutputListBox_SelectedIndexChanged);
			// 
			// Progress
			// 
			this.Progress.Dock = System.Windows.Forms.DockStyle.Top;
			this.Progress.Location = new System.Drawing.Point(0, 40);
			this.Progress.Name = "Progress";
			this.Progress.Size = new System.Drawing.Size(491, 30);
			this.Progress.TabIndex = 7;
			// 
			// CurrentWorkLabel
			// 
			this.CurrentWorkLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.CurrentWorkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.CurrentWorkLabel.Location = new System.Drawing.Point(0, 0);
			this.CurrentWorkLabel.Name = "CurrentWorkLabel";
			this.CurrentWorkLabel.Size = new System.Drawing.Size(491, 40);
			this.CurrentWorkLabel.TabIndex = 7;
			this.CurrentWorkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(491, 300);
			this.Controls.Add(this.OutputListBox);
			this.Controls.Add(this.Progress);
			this.Controls.Add(this.CurrentWorkLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(450, 300);
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Создание / обновление БД";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
