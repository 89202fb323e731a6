/*
 * Shows a modal dialog that gathers options for fetching new documents: all periods or one date
 * range, the range bounds, the getSfr_Check flag and whether to save all files. execute either
 * skips the dialog in silent mode, or checks the certificate table, restores the last choices from
 * LocalSettings and shows the form over MainForm. The OK handler writes the choices back to
 * LocalSettings and copies them into the public fields, which callers read after execute returns
 * true. Cancel leaves those fields as they were. The radio and check handlers keep the date
 * editors enabled only while a period is chosen.
 */
using System;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Prism.Events;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.Controller.Helpers;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Favorite.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.SQLCommand;
using DrasaVex.Domain.SQLCommand.Select;

namespace DrasaVex.Client.Desktop
{
    public class KELite_News_Form : DevExpress.XtraEditors.XtraForm
    {   
        /// <summary>
        /// Value returned by execute: set to true only by the OK handler and false by Cancel, so
        /// closing the window another way returns whatever it held, false for a new form.
        /// </summary>
        private bool modal_result;
        /// <summary>
        /// Outputs read by the caller after execute; SaveSettings sets all four, and the silent
        /// path sets only News_Date_All and News_Get_Sfr.
        /// </summary>
        public bool News_Date_All = false;

        /// <summary>
        /// Filled by SaveSettings with DateTime.ToString() in the current culture, the same text
        /// stored in LocalSettings; the silent path leaves them null on a new form.
        /// </summary>
        public string News_Date_Start;
        public string News_Date_Finish;
        public bool News_Get_Sfr = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;
        private DevExpress.XtraEditors.CheckEdit getSfr_Check;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CheckEdit checkEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.DateEdit Start_DateTimePicker;
        private DevExpress.XtraEditors.DateEdit Finish_DateTimePicker;
        private DevExpress.XtraEditors.CheckedListBoxControl Accounts_List;
        private DevExpress.XtraEditors.CheckEdit getPfr_Check;
        private System.Windows.Forms.RadioButton rdb_all_periods;
        private System.Windows.Forms.RadioButton rdb_one_period;
        private DevExpress.XtraEditors.CheckEdit Save_All_Do;

        public KELite_News_Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns true when the caller should go on fetching, false on cancel or when no
        /// certificate row is found.
        /// </summary>
        public bool execute()
        {
            
            // No dialog in silent mode: the stored settings are forced to all periods with the
            // flag on and saving all files off, and the outputs are set to match, so the next
            // interactive run also opens with all periods and the flag checked.
            if (KELite.silent_get_news) {
                DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("News_Save_All", "0");
                DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("News_Date_All", "1");
                DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("News_Get_Sfr", "1");

                News_Date_All = true;
                News_Get_Sfr = true;

                return true;
            }


            System.Collections.ArrayList certificates_names;
            System.Collections.ArrayList certificates_servers;
            System.Collections.ArrayList certificates_numbers;
            System.Collections.ArrayList certificates_sns;

            // Only the count of certificates_numbers is used here; when it comes back empty a
            // message is shown and execute returns false before the dialog appears.
            DrasaVex.Domain.SQLCommand.Select.SelectCommand.Execute("select sn, server_type, issuer from b2n_ke_certificates where issuer<>'-'", out certificates_numbers, out certificates_servers, out certificates_names, out certificates_sns);

            if (certificates_numbers.Count == 0) {
                System.Windows.Forms.MessageBox.Show("На форме «Сертификаты для авторизации в Контур.Экстерн» не указан ни один действующий сертификат. Получение сведений из Экстерн не доступно.", "Получить новые сведения из Экстерн");
                return false;
            }

            Save_All_Do.Visible = true;

            // Both editors default to today and are overwritten below only by saved values that
            // parse.
            Start_DateTimePicker.DateTime = System.DateTime.Today;
            Finish_DateTimePicker.DateTime = System.DateTime.Today;
            checkEdit2.CheckState = CheckState.Checked;

            string saved_start_date = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.GetValue("News_Date_Start");
            string saved_finish_date = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.GetValue("News_Date_Finish");
            string saved_finish_today = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.GetValue("News_Date_Finish_Today");
            string saved_get_sfr = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.GetValue("News_Get_Sfr");
            string saved_get_all = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.GetValue("News_Date_All");
            // Always checked on open; the stored News_Save_All value is not read back.
            Save_All_Do.Checked = true;
            {
                DateTime a;
                // Saved dates are parsed in the current culture, matching the ToString text
                // SaveSettings writes; a blank or unparsable value keeps today.
                if (! String.IsNullOrWhiteSpace(saved_start_date) && DateTime.TryParse(saved_start_date, out a))
                {
                    Start_DateTimePicker.DateTime = a;
                }
            }

            {
                DateTime b;
                if (!String.IsNullOrWhiteSpace(saved_finish_date) && DateTime.TryParse(saved_finish_date, out b))
                {
                    Finish_DateTimePicker.DateTime = b;
                }
            }

            // Only the exact values "0" and "1" act here; any other text leaves checkEdit2 checked
            // as set above. With "1" the finish date is reset to today instead of the saved date.
            if (!String.IsNullOrWhiteSpace(saved_finish_today))
            {
                if (saved_finish_today == "0")
                {
                    checkEdit2.Checked = false;
                    Finish_DateTimePicker.Enabled = true;
                }

                if (saved_finish_today == "1")
                {
                    checkEdit2.Checked = true;
                    Finish_DateTimePicker.Enabled = false;
                    Finish_DateTimePicker.DateTime = System.DateTime.Today;
                }
            }

            // getSfr_Check ends up checked only when the stored value is exactly "1"; blank or
            // missing means unchecked.
            getSfr_Check.Checked = false;

            getPfr_Check.Checked = false;

            if (!String.IsNullOrWhiteSpace(saved_get_sfr))
            {
                if (saved_get_sfr == "1")
                {
                    getSfr_Check.Checked = true;
                }
            }

            // All periods is the default; only a stored "0" selects the single period.
            rdb_all_periods.Checked = true;
            rdb_one_period.Checked = false;
            if (! String.IsNullOrWhiteSpace(saved_get_all)) {
                if (saved_get_all == "0") {
                    rdb_all_periods.Checked = false;
                    rdb_one_period.Checked = true;
                }
            }

            // Enable states are set here directly because a radio raises CheckedChanged only when
            // its value changes, and rdb_all_periods is already checked by the designer, so its
            // handler would not run to disable the range inputs.
            if (rdb_all_periods.Checked)
            {
                Start_DateTimePicker.Enabled = false;
                Finish_DateTimePicker.Enabled = false;
                checkEdit2.Enabled = false;
            } else
            {
                Start_DateTimePicker.Enabled = true;
                if (checkEdit2.CheckState == CheckState.Checked) {
                    Finish_DateTimePicker.Enabled = false;
                } else {
                    Finish_DateTimePicker.Enabled = true;
                }
                checkEdit2.Enabled = true;
            }

            // Blocks until a button closes the form; the owner is the open form named MainForm, or
            // none when no such form is open.
            this.ShowDialog(Application.OpenForms["MainForm"]);

            return modal_result;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            modal_result = false;
            Close();
        }

        /// <summary>
        /// Prefixes a two-digit year with "20", e.g. 24 becomes "2024"; any other length passes
        /// through unchanged.
        /// </summary>
        private String Ensure_Year_4_Digits(int value_)
        {
            String a = value_.ToString();
            if (a.Length == 2) { return "20" + a; }
            return a;
        }

        /// <summary>
        /// Left-pads a single digit with zero, e.g. 7 becomes "07".
        /// </summary>
        private String Ensure_2_Digits(int value_)
        {
            String a = value_.ToString();
            if (a.Length == 1) { return "0" + a; }
            return a;
        }

        /// <summary>
        /// Builds an ISO 8601 style timestamp for the start or end of the given day, e.g. 5 March
        /// 2024 with till_end_of_day true gives "2024-03-05T23:59:59.0000000".
        /// </summary>
        private String kelite_date(DateTime simple_date, bool till_end_of_day)
        {
            return
                Ensure_Year_4_Digits(simple_date.Year) + "-" +
                Ensure_2_Digits(simple_date.Month) + "-" +
                Ensure_2_Digits(simple_date.Day) +
                'T' +
                (till_end_of_day ? "23:59:59.0000000" : "00:00:00.0000000");
        }

        /// <summary>
        /// Ticking locks the finish editor at today's date; unticking re-enables it but keeps
        /// whatever date it shows.
        /// </summary>
        private void checkEdit2_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEdit2.CheckState == CheckState.Checked)
            {
                Finish_DateTimePicker.Enabled = false;
                Finish_DateTimePicker.DateTime = System.DateTime.Today;
            }
            else
            {
                Finish_DateTimePicker.Enabled = true;
            }
        }

        /// <summary>
        /// Each stored string and its public field get the same value, so what the caller reads
        /// matches what the next execute restores. Dates are written even in all-periods mode,
        /// where they are just the last editor values.
        /// </summary>
        private void SaveSettings()
        {
            DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("News_Save_All",
                Save_All_Do.Checked ? "1" : "0");

            DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("News_Date_All",
                rdb_all_periods.Checked ? "1" : "0");
            News_Date_All = rdb_all_periods.Checked;

            DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("News_Date_Start",
                Start_DateTimePicker.DateTime.ToString());
            News_Date_Start = Start_DateTimePicker.DateTime.ToString();

            DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("News_Date_Finish",
                Finish_DateTimePicker.DateTime.ToString());
            News_Date_Finish = Finish_DateTimePicker.DateTime.ToString();

            DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("News_Date_Finish_Today",
                checkEdit2.Checked ? "1" : "0");

            DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.SetValue("News_Get_Sfr",
                getSfr_Check.Checked ? "1" : "0");
            News_Get_Sfr = getSfr_Check.Checked;
        }

        /// <summary>
        /// SaveSettings runs before Close so the output fields are already set when ShowDialog
        /// returns inside execute.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            String debug_start_date = kelite_date(Start_DateTimePicker.DateTime, false);
            String debug_end_date = kelite_date(Finish_DateTimePicker.DateTime, true);

            SaveSettings();

            modal_result = true;
            Close();
        }

        /// <summary>
        /// Mirrors the period branch in execute: the finish editor stays locked to today while
        /// checkEdit2 is ticked.
        /// </summary>
        private void rdb_one_period_CheckedChanged(object sender, EventArgs e)
        {
            Start_DateTimePicker.Enabled = true;
            checkEdit2.Enabled = true;

            if (checkEdit2.CheckState == CheckState.Checked)
            {
                Finish_DateTimePicker.Enabled = false;
                Finish_DateTimePicker.DateTime = System.DateTime.Today;
            }
            else
            {
                Finish_DateTimePicker.Enabled = true;
            }
        }

        /// <summary>
        /// Disables the range inputs but keeps their dates, which SaveSettings still stores.
        /// </summary>
        private void rdb_all_periods_CheckedChanged(object sender, EventArgs e)
        {
            Start_DateTimePicker.Enabled = false;
            Finish_DateTimePicker.Enabled = false;
            checkEdit2.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_News_Form));
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            getSfr_Check = new DevExpress.XtraEditors.CheckEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            checkEdit2 = new DevExpress.XtraEditors.CheckEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            Start_DateTimePicker = new DevExpress.XtraEditors.DateEdit();
            Finish_DateTimePicker = new DevExpress.XtraEditors.DateEdit();
            Accounts_List = new DevExpress.XtraEditors.CheckedListBoxControl();
            getPfr_Check = new DevExpress.XtraEditors.CheckEdit();
            rdb_all_periods = new System.Windows.Forms.RadioButton();
            rdb_one_period = new System.Windows.Forms.RadioButton();
            Save_All_Do = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(getSfr_Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Start_DateTimePicker.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Start_DateTimePicker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Finish_DateTimePicker.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Finish_DateTimePicker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Accounts_List)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(getPfr_Check.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Save_All_Do.Properties)).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new System.Drawing.Point(17, 376);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(426, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Укажите учетные записи, по которым необходимо получить документы с сервера:";
            labelControl1.Visible = false;
            // 
            // simpleButton1
            // 
            simpleButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            simpleButton1.Image = (System.Drawing.Image)resources.GetObject("simpleButton1.Image");
            simpleButton1.Location = new System.Drawing.Point(402, 170);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new System.Drawing.Size(108, 27);
            simpleButton1.TabIndex = 2;
            simpleButton1.Text = "Отмена";
            simpleButton1.Click += new System.EventHandler(simpleButton1_Click);
            // 
            // simpleButton2
            // 
            simpleButton2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            simpleButton2.Image = (System.Drawing.Image)resources.GetObject("simpleButton2.Image");
            simpleButton2.Location = new System.Drawing.Point(288, 170);
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Size = new System.Drawing.Size(108, 27);
            simpleButton2.TabIndex = 1;
            simpleButton2.Text = "OK";
            simpleButton2.Click += new System.EventHandler(simpleButton2_Click);
            // 
            // getSfr_Check
            // 
            getSfr_Check.Location = new System.Drawing.Point(17, 22);
            getSfr_Check.Name = "getSfr_Check";
            getSfr_Check.Properties.Caption = "Получать документы СФР";
            getSfr_Check.Size = new System.Drawing.Size(180, 19);
            getSfr_Check.TabIndex = 3;
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Options.UseTextOptions = true;
            labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            labelControl2.Location = new System.Drawing.Point(17, 314);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(224, 31);
            labelControl2.TabIndex = 4;
            labelControl2.Text = "Получить документы, отправленные за период";
            labelControl2.Visible = false;
            // 
            // checkEdit2
            // 
            checkEdit2.Location = new System.Drawing.Point(360, 128);
            checkEdit2.Name = "checkEdit2";
            checkEdit2.Properties.Appearance.Options.UseTextOptions = true;
            checkEdit2.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            checkEdit2.Properties.Caption = "по сегодняшнюю дату";
            checkEdit2.Size = new System.Drawing.Size(150, 19);
            checkEdit2.TabIndex = 5;
            checkEdit2.CheckedChanged += new System.EventHandler(checkEdit2_CheckedChanged);
            // 
            // labelControl3
            // 
            labelControl3.Location = new System.Drawing.Point(231, 109);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(5, 13);
            labelControl3.TabIndex = 4;
            labelControl3.Text = "с";
            // 
            // labelControl4
            // 
            labelControl4.Location = new System.Drawing.Point(342, 109);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(12, 13);
            labelControl4.TabIndex = 4;
            labelControl4.Text = "по";
            // 
            // Start_DateTimePicker
            // 
            Start_DateTimePicker.EditValue = null;
            Start_DateTimePicker.Location = new System.Drawing.Point(242, 106);
            Start_DateTimePicker.Name = "Start_DateTimePicker";
            Start_DateTimePicker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            Start_DateTimePicker.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            Start_DateTimePicker.Size = new System.Drawing.Size(83, 20);
            Start_DateTimePicker.TabIndex = 6;
            // 
            // Finish_DateTimePicker
            // 
            Finish_DateTimePicker.EditValue = null;
            Finish_DateTimePicker.Location = new System.Drawing.Point(360, 106);
            Finish_DateTimePicker.Name = "Finish_DateTimePicker";
            Finish_DateTimePicker.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            Finish_DateTimePicker.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            Finish_DateTimePicker.Size = new System.Drawing.Size(83, 20);
            Finish_DateTimePicker.TabIndex = 6;
            // 
            // Accounts_List
            // 
            Accounts_List.Cursor = System.Windows.Forms.Cursors.Default;
            Accounts_List.Location = new System.Drawing.Point(12, 395);
            Accounts_List.Name = "Accounts_List";
            Accounts_List.Size = new System.Drawing.Size(478, 118);
            Accounts_List.TabIndex = 7;
            Accounts_List.Visible = false;
            // 
            // getPfr_Check
            // 
            getPfr_Check.Location = new System.Drawing.Point(17, 351);
            getPfr_Check.Name = "getPfr_Check";
            getPfr_Check.Properties.Caption = "Получать документы ПФР";
            getPfr_Check.Size = new System.Drawing.Size(180, 19);
            getPfr_Check.TabIndex = 3;
            getPfr_Check.Visible = false;
            // 
            // rdb_all_periods
            // 
            rdb_all_periods.AutoSize = true;
            rdb_all_periods.Checked = true;
            rdb_all_periods.Location = new System.Drawing.Point(17, 70);
            rdb_all_periods.Name = "rdb_all_periods";
            rdb_all_periods.Size = new System.Drawing.Size(216, 17);
            rdb_all_periods.TabIndex = 8;
            rdb_all_periods.TabStop = true;
            rdb_all_periods.Text = "Получить все имеющиеся документы";
            rdb_all_periods.UseVisualStyleBackColor = true;
            rdb_all_periods.CheckedChanged += new System.EventHandler(rdb_all_periods_CheckedChanged);
            // 
            // rdb_one_period
            // 
            rdb_one_period.AutoSize = true;
            rdb_one_period.Location = new System.Drawing.Point(17, 107);
            rdb_one_period.Name = "rdb_one_period";
            rdb_one_period.Size = new System.Drawing.Size(188, 17);
            rdb_one_period.TabIndex = 9;
            rdb_one_period.Text = "Получить документы за период";
            rdb_one_period.UseVisualStyleBackColor = true;
            rdb_one_period.CheckedChanged += new System.EventHandler(rdb_one_period_CheckedChanged);
            // 
            // Save_All_Do
            // 
            Save_All_Do.Location = new System.Drawing.Point(242, 22);
            Save_All_Do.Name = "Save_All_Do";
            Save_All_Do.Properties.Caption = "Сохранять все файлы ДО в БД";
            Save_All_Do.Size = new System.Drawing.Size(201, 19);
            Save_All_Do.TabIndex = 10;
            // 
            // KELite_News_Form
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(522, 209);
            Controls.Add(Save_All_Do);
            Controls.Add(rdb_one_period);
            Controls.Add(rdb_all_periods);
            Controls.Add(Accounts_List);
            Controls.Add(Finish_DateTimePicker);
            Controls.Add(Start_DateTimePicker);
            Controls.Add(checkEdit2);
            Controls.Add(labelControl4);
            Controls.Add(labelControl3);
            Controls.Add(labelControl2);
            Controls.Add(getPfr_Check);
            Controls.Add(getSfr_Check);
            Controls.Add(simpleButton2);
            Controls.Add(simpleButton1);
            Controls.Add(labelControl1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "KELite_News_Form";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Получить новые сведения из Контур.Экстерн";
            ((System.ComponentModel.ISupportInitialize)(getSfr_Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Start_DateTimePicker.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Start_DateTimePicker.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Finish_DateTimePicker.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Finish_DateTimePicker.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Accounts_List)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(getPfr_Check.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Save_All_Do.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
