namespace DrasaVex.Client.Desktop
{
    partial class KELite_Sync
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_Sync));
            this.info_lbl = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.close_button = new DevExpress.XtraEditors.SimpleButton();
            this.stop_button = new DevExpress.XtraEditors.SimpleButton();
            this.run_button = new DevExpress.XtraEditors.SimpleButton();
            this.sync_progress = new DevExpress.XtraEditors.ProgressBarControl();
            this.sync_total_lbl = new DevExpress.XtraEditors.LabelControl();
            this.sync_checked_lbl = new DevExpress.XtraEditors.LabelControl();
            this.sync_status_lbl = new DevExpress.XtraEditors.LabelControl();
            this.sync_tks_lbl = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.sync_progress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // info_lbl
            // 
            this.info_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.info_lbl.Appearance.Options.UseFont = true;
            this.info_lbl.Appearance.Options.UseTextOptions = true;
            this.info_lbl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.info_lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.info_lbl.Location = new System.Drawing.Point(12, 12);
            this.info_lbl.Name = "info_lbl";
            this.info_lbl.Size = new System.Drawing.Size(589, 26);
            this.info_lbl.TabIndex = 0;
            this.info_lbl.Text = "Синхронизация статусов - вспомогательная функция, обычно её использование НЕ треб" +
    "уется!";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.Location = new System.Drawing.Point(12, 34);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(578, 89);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = resources.GetString("labelControl1.Text");
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl2.Location = new System.Drawing.Point(12, 118);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(576, 55);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = resources.GetString("labelControl2.Text");
            // 
            // close_button
            // 
            this.close_button.Location = new System.Drawing.Point(470, 287);
            this.close_button.Name = "close_button";
            this.close_button.Size = new System.Drawing.Size(117, 27);
            this.close_button.TabIndex = 3;
            this.close_button.Text = "Закрыть";
            this.close_button.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // stop_button
            // 
            this.stop_button.Location = new System.Drawing.Point(242, 287);
            this.stop_button.Name = "stop_button";
            this.stop_button.Size = new System.Drawing.Size(117, 27);
            this.stop_button.TabIndex = 3;
            this.stop_button.Text = "Остановить";
            this.stop_button.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // run_button
            // 
            this.run_button.Location = new System.Drawing.Point(12, 287);
            this.run_button.Name = "run_button";
            this.run_button.Size = new System.Drawing.Size(117, 27);
            this.run_button.TabIndex = 3;
            this.run_button.Text = "Выполнить";
            this.run_button.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // sync_progress
            // 
            this.sync_progress.Location = new System.Drawing.Point(15, 248);
            this.sync_progress.Name = "sync_progress";
            this.sync_progress.Size = new System.Drawing.Size(575, 24);
            this.sync_progress.TabIndex = 4;
            // 
            // sync_total_lbl
            // 
            this.sync_total_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.sync_total_lbl.Appearance.Options.UseFont = true;
            this.sync_total_lbl.Location = new System.Drawing.Point(15, 189);
            this.sync_total_lbl.Name = "sync_total_lbl";
            this.sync_total_lbl.Size = new System.Drawing.Size(250, 13);
            this.sync_total_lbl.TabIndex = 5;
            this.sync_total_lbl.Text = "Документооборотов синхронизируемых: 0";
            // 
            // sync_checked_lbl
            // 
            this.sync_checked_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.sync_checked_lbl.Appearance.Options.UseFont = true;
            this.sync_checked_lbl.Location = new System.Drawing.Point(15, 217);
            this.sync_checked_lbl.Name = "sync_checked_lbl";
            this.sync_checked_lbl.Size = new System.Drawing.Size(202, 13);
            this.sync_checked_lbl.TabIndex = 5;
            this.sync_checked_lbl.Text = "Документооборотов проверено: 0";
            // 
            // sync_status_lbl
            // 
            this.sync_status_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.sync_status_lbl.Appearance.Options.UseFont = true;
            this.sync_status_lbl.Location = new System.Drawing.Point(371, 189);
            this.sync_status_lbl.Name = "sync_status_lbl";
            this.sync_status_lbl.Size = new System.Drawing.Size(126, 13);
            this.sync_status_lbl.TabIndex = 5;
            this.sync_status_lbl.Text = "Статусов изменено: 0";
            // 
            // sync_tks_lbl
            // 
            this.sync_tks_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.sync_tks_lbl.Appearance.Options.UseFont = true;
            this.sync_tks_lbl.Location = new System.Drawing.Point(371, 217);
            this.sync_tks_lbl.Name = "sync_tks_lbl";
            this.sync_tks_lbl.Size = new System.Drawing.Size(167, 13);
            this.sync_tks_lbl.TabIndex = 5;
            this.sync_tks_lbl.Text = "Статусов по ТКС изменено: 0";
            // 
            // KELite_Sync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 326);
            this.ControlBox = false;
            this.Controls.Add(this.sync_tks_lbl);
            this.Controls.Add(this.sync_checked_lbl);
            this.Controls.Add(this.sync_status_lbl);
            this.Controls.Add(this.sync_total_lbl);
            this.Controls.Add(this.sync_progress);
            this.Controls.Add(this.run_button);
            this.Controls.Add(this.stop_button);
            this.Controls.Add(this.close_button);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.info_lbl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KELite_Sync";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Синхронизация статусов документов с БД КЭ-Лайт";
            ((System.ComponentModel.ISupportInitialize)(this.sync_progress.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl info_lbl;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton close_button;
        private DevExpress.XtraEditors.SimpleButton stop_button;
        private DevExpress.XtraEditors.SimpleButton run_button;
        private DevExpress.XtraEditors.ProgressBarControl sync_progress;
        private DevExpress.XtraEditors.LabelControl sync_total_lbl;
        private DevExpress.XtraEditors.LabelControl sync_checked_lbl;
        private DevExpress.XtraEditors.LabelControl sync_status_lbl;
        private DevExpress.XtraEditors.LabelControl sync_tks_lbl;
    }
}
