/*
 * A modal dialog that saves the workflows of linked documents into the database one by one. For
 * each B2N_DOCUMENT row with a non-empty KonDC_GUID, it calls KELite.dc_save to write the workflow
 * into a temporary folder. If that produced files, WorkflowListFormer.LoadWorkflowToDb loads them.
 * execute must run first: it resets the controls, shows the linked count and opens the dialog.
 * run_button_Click re-queries, optionally filtered by signing date, and walks the parallel result
 * lists with one shared index. The loop runs on the UI thread and calls Application.DoEvents, so
 * the Suspend click can set stop_pressed while it runs.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.ViewModel;
using System.Collections;
using DrasaVex.CoreLib;
using System.Collections.Generic;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.IO;
using DevExpress.XtraEditors;
using System.Linq;
using DrasaVex.Client.Desktop.Workflow.Utils;
using DrasaVex.Domain.SQLCommand.Select;
using DrasaVex.Domain.Workflow.Command;

namespace DrasaVex.Client.Desktop
{
    public class KELite_DBSave : XtraForm
    {
        /// <summary>
        /// Set by the Suspend button and read by the run loop after each written document;
        /// run_button_Click clears it at start.
        /// </summary>
        private bool stop_pressed = false;
        /// <summary>
        /// Copied from rewrite_chk at the start of a run; when false, documents that already hold
        /// workflow data are skipped.
        /// </summary>
        private bool overwrite_on = false;
        /// <summary>
        /// doc_ids, kondc_guids and type_names are filled together by SelectCommand.Execute, so the
        /// same index addresses one result row in each.
        /// </summary>
        private System.Collections.ArrayList doc_ids = null;
        private System.Collections.ArrayList kondc_guids = null;
        private System.Collections.ArrayList type_names = null;
        private System.Collections.ArrayList p4 = null;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton close_button;
        private DevExpress.XtraEditors.ProgressBarControl save_db_progress;
        private DevExpress.XtraEditors.SimpleButton run_button;
        private DevExpress.XtraEditors.SimpleButton suspend_button;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.CheckBox rewrite_chk;
        private DevExpress.XtraEditors.LabelControl saved_lbl;
        private DevExpress.XtraEditors.LabelControl linked_lbl;
        private System.Windows.Forms.CheckBox date_chk;
        private DevExpress.XtraEditors.LabelControl label_do;
        private DevExpress.XtraEditors.DateEdit date_from;
        private DevExpress.XtraEditors.DateEdit date_to;

        public KELite_DBSave()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Entry point. If KELite.use_ke_api() returns true, it shows KELite.closed and returns
        /// without opening the form. Otherwise it resets the checkboxes and dates, counts linked
        /// documents and blocks in ShowDialog until the form closes.
        /// </summary>
        public void execute()
        {
            if (KELite.use_ke_api() == true)
            {
                System.Windows.Forms.MessageBox.Show(KELite.closed, "Групповое сохранение документооборотов КЭ-Лайт в БД Б2Н");
                return;
            }
            this.rewrite_chk.Checked = false;
            this.date_chk.Checked = false;
            this.date_from.Enabled = false;
            this.date_to.Enabled = false;
            this.date_from.DateTime = DateTime.Today;
            this.date_to.DateTime = DateTime.Today;
            // Used here only for the linked count; run_button_Click re-runs a query and replaces
            // all three lists.
            SelectCommand.Execute("SELECT B2N_DOCUMENT.ID,KonDC_GUID,TYPE_NAME FROM B2N_DOCUMENT left outer join B2N_DOC_TYPE on DOC_TYPE_ID=B2N_DOC_TYPE.ID where KonDC_GUID<>''", out doc_ids, out kondc_guids, out type_names, out p4);
            this.linked_lbl.Text = "ДО привязано: " + doc_ids.Count;
            this.saved_lbl.Text = "ДО сохранено: 0";
            this.suspend_button.Enabled = false;
            this.ShowDialog((IWin32Window)Application.OpenForms["MainForm"]);
        }

        private void close_button_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void suspend_button_Click(object sender, System.EventArgs e)
        {
            stop_pressed = true;
        }

        private void run_button_Click(object sender, System.EventArgs e)
        {
            // DoEvents inside the loop lets clicks through, so Run, Close and the rewrite option
            // are locked until the loop ends.
            this.run_button.Enabled = false;
            this.close_button.Enabled = false;
            this.rewrite_chk.Enabled = false;
            this.suspend_button.Enabled = true;
            int j = 0;
            string temp_dir = "";
            string dc_type = "";
            long count_wf = 0;
            string err_msg = "";
            this.saved_lbl.Text = "ДО сохранено: 0";
            this.overwrite_on = false;
            if (this.rewrite_chk.Checked == true)
            {
                this.overwrite_on = true;
            }
            this.stop_pressed = false;
            bool can_write;
            string date_add = "";
            if (this.date_chk.Checked == true)
            { 
                // Compares SIGNING_DATE with the editors' display text, both bounds inclusive.
                // Single quotes are doubled so the text stays inside the SQL string literal.
                date_add = " and SIGNING_DATE>='" + this.date_from.Text.Replace("'", "''") + "' and SIGNING_DATE<='" + this.date_to.Text.Replace("'", "''") + "'";

            }
            SelectCommand.Execute("SELECT B2N_DOCUMENT.ID,KonDC_GUID,DOC_FORM_NUM FROM B2N_DOCUMENT left outer join B2N_DOC_FORM on DOC_FORM_ID=B2N_DOC_FORM.ID where KonDC_GUID<>''"+ date_add, out doc_ids, out kondc_guids, out type_names, out p4);
            // One progress step per returned row, including rows that end up skipped.
            this.save_db_progress.Properties.Maximum = doc_ids.Count;
            this.save_db_progress.Properties.Minimum = 0;
            this.save_db_progress.Position = 0;
            foreach (var item1 in doc_ids)
            {
                // The ID column value goes through dynamic to pick the Guid constructor overload
                // at run time.
                Guid id = new Guid((dynamic)item1);
                // A document that already has workflow data is rewritten only when overwrite is
                // on. The loader clears it only after the export has produced files and the new list is built.
                if (!IsEmptyWorkflowCommand.Execute(id))
                {
                    can_write = false;
                    if (this.overwrite_on == true)
                    {
                        can_write = true;
                    }
                }
                else
                {
                    can_write = true;
                }
                if (can_write == true)
                {
                 
                    // One folder name is chosen per run and reused; the folder is recreated for
                    // each document because it is deleted after each one.
                    if (temp_dir == "")
                    {
                        temp_dir=Path.Combine(Path.GetTempPath(),Guid.NewGuid().ToString());
                    }
                    if (!Directory.Exists(temp_dir))
                    {
                        Directory.CreateDirectory(temp_dir); // Create directory for workflow
                    }

                    // Defaults to FNS; the SFR check runs after the PFR check, so a value in both
                    // lists ends as SFR.
                    dc_type = "FNS";
                    if (KELite.for_pfr.Contains(type_names[j]))
                    {
                        dc_type = "PFR";
                    }
                    if (KELite.for_sfr.Contains(type_names[j]))
                    {
                        dc_type = "SFR";
                    }
                    Application.DoEvents();
                    try
                    {
                        // Any exception from the export is swallowed; whether anything was
                        // exported is decided only by the file count below.
                        KELite.dc_save(temp_dir, kondc_guids[j].ToString(), dc_type, "draft");
                    }
                    catch
                    {
                    }
                    Application.DoEvents();
                    string[] words_count = Directory.GetFiles(temp_dir);
                    // An empty folder means nothing was exported: the document is neither loaded
                    // nor counted, and no message is shown.
                    if (words_count.Count() > 0)
                    {
                        // Loading workflow from folder
                        bool success = false;
                        err_msg = "неизвестная ошибка";
                        try
                        {
                            // The trailing true argument is passed through as is; an exception is
                            // turned into a failure with its message.
                            success = WorkflowListFormer.LoadWorkflowToDb(id, temp_dir, out err_msg, true);
                        }
                        catch (Exception er)
                        {
                            success = false;
                            err_msg = er.Message;
                        }
                        if (!success)
                        {
                            // Each failure shows its own message box and the loop continues with
                            // the next document.
                            System.Windows.Forms.MessageBox.Show("Произошла ошибка при записи ДО: " + err_msg, "Ошибка");
                        }
                        else
                        {
                            count_wf++;
                            this.saved_lbl.Text = "ДО сохранено: " + count_wf;
                            this.saved_lbl.Refresh();
                        }
                        
                    }
                    Application.DoEvents();
                    if (Directory.Exists(temp_dir))
                    {
                        // Emptying the folder keeps one document's files from being loaded with
                        // the next document.
                        Directory.Delete(temp_dir, true);
                    }
                    // Checked only after a document that was written; the break happens before
                    // j++, so the bar stays at the last position.
                    if (this.stop_pressed == true)
                    {
                        break;
                    }
                    
                }
                // Advanced for every row, skipped or not, so j stays in step with the foreach over
                // doc_ids.
                j++;
                if (j <= save_db_progress.Properties.Maximum)
                {
                    save_db_progress.Position = j;
                }
            }
            save_db_progress.Position = 0;
            // Removes the folder if it still exists once the loop has ended.
            if ((temp_dir != "") && (Directory.Exists(temp_dir)))
            {
                Directory.Delete(temp_dir, true);
            }

            this.run_button.Enabled = true;
            this.close_button.Enabled = true;
            this.rewrite_chk.Enabled = true;
            this.suspend_button.Enabled = false;
            this.save_db_progress.Position = 0;
            // Resets the bar to an empty state until the next run sets Maximum again.
            this.save_db_progress.Properties.Maximum = 1;
            this.save_db_progress.Refresh();
            System.Windows.Forms.MessageBox.Show("Документооборотов сохранено: "+count_wf, "Результаты сохранения");
        }

        /// <summary>
        /// The date editors are enabled only while the date filter is checked.
        /// </summary>
        private void date_chk_CheckedChanged(object sender, EventArgs e)
        {
            if (this.date_chk.Checked == false)
            {
                this.date_from.Enabled = false;
                this.date_to.Enabled = false;
                return;
            }
            this.date_from.Enabled = true;
            this.date_to.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it wires the three button Click handlers and date_chk.CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KELite_DBSave));
            this.close_button = new DevExpress.XtraEditors.SimpleButton();
            this.save_db_progress = new DevExpress.XtraEditors.ProgressBarControl();
            this.run_button = new DevExpress.XtraEditors.SimpleButton();
            this.suspend_button = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.rewrite_chk = new System.Windows.Forms.CheckBox();
            this.saved_lbl = new DevExpress.XtraEditors.LabelControl();
            this.linked_lbl = new DevExpress.XtraEditors.LabelControl();
            this.date_chk = new System.Windows.Forms.CheckBox();
            this.label_do = new DevExpress.XtraEditors.LabelControl();
            this.date_from = new DevExpress.XtraEditors.DateEdit();
            this.date_to = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.save_db_progress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.date_from.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.date_from.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.date_to.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.date_to.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // close_button
            // 
            this.close_button.Location = new System.Drawing.Point(404, 202);
            this.close_button.Name = "close_button";
            this.close_button.Size = new System.Drawing.Size(117, 27);
            this.close_button.TabIndex = 4;
            this.close_button.Text = "Закрыть";
            this.close_button.Click += new System.EventHandler(this.close_button_Click);
            // 
            // save_db_progress
            // 
            this.save_db_progress.Location = new System.Drawing.Point(10, 163);
            this.save_db_progress.Name = "save_db_progress";
            this.save_db_progress.Size = new System.Drawing.Size(511, 24);
            this.save_db_progress.TabIndex = 5;
            // 
            // run_button
            // 
            this.run_button.Location = new System.Drawing.Point(10, 202);
            this.run_button.Name = "run_button";
            this.run_button.Size = new System.Drawing.Size(117, 27);
            this.run_button.TabIndex = 4;
            this.run_button.Text = "Выполнить";
            this.run_button.Click += new System.EventHandler(this.run_button_Click);
            // 
            // suspend_button
            // 
            this.suspend_button.Location = new System.Drawing.Point(207, 202);
            this.suspend_button.Name = "suspend_button";
            this.suspend_button.Size = new System.Drawing.Size(117, 27);
            this.suspend_button.TabIndex = 4;
            this.suspend_button.Text = "Прервать";
            this.suspend_button.Click += new System.EventHandler(this.suspend_button_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point(12, 2);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(510, 115);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = resources.GetString("labelControl1.Text");
            // 
            // rewrite_chk
            // 
            this.rewrite_chk.AutoSize = true;
            this.rewrite_chk.Location = new System.Drawing.Point(12, 113);
            this.rewrite_chk.Name = "rewrite_chk";
            this.rewrite_chk.Size = new System.Drawing.Size(233, 17);
            this.rewrite_chk.TabIndex = 7;
            this.rewrite_chk.Text = "Перезаписывать ранее сохранённые ДО";
            this.rewrite_chk.UseVisualStyleBackColor = true;
            // 
            // saved_lbl
            // 
            this.saved_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.saved_lbl.Appearance.Options.UseFont = true;
            this.saved_lbl.Location = new System.Drawing.Point(384, 117);
            this.saved_lbl.Name = "saved_lbl";
            this.saved_lbl.Size = new System.Drawing.Size(96, 13);
            this.saved_lbl.TabIndex = 8;
            this.saved_lbl.Text = "ДО сохранено: 0";
            // 
            // linked_lbl
            // 
            this.linked_lbl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.linked_lbl.Appearance.Options.UseFont = true;
            this.linked_lbl.Location = new System.Drawing.Point(384, 139);
            this.linked_lbl.Name = "linked_lbl";
            this.linked_lbl.Size = new System.Drawing.Size(112, 13);
            this.linked_lbl.TabIndex = 8;
            this.linked_lbl.Text = "ДО привязанных: 0";
            // 
            // date_chk
            // 
            this.date_chk.AutoSize = true;
            this.date_chk.Location = new System.Drawing.Point(12, 140);
            this.date_chk.Name = "date_chk";
            this.date_chk.Size = new System.Drawing.Size(129, 17);
            this.date_chk.TabIndex = 7;
            this.date_chk.Text = "Дата документа: от";
            this.date_chk.UseVisualStyleBackColor = true;
            this.date_chk.CheckedChanged += new System.EventHandler(this.date_chk_CheckedChanged);
            // 
            // label_do
            // 
            this.label_do.Location = new System.Drawing.Point(232, 141);
            this.label_do.Name = "label_do";
            this.label_do.Size = new System.Drawing.Size(13, 13);
            this.label_do.TabIndex = 9;
            this.label_do.Text = "до";
            // 
            // date_from
            // 
            this.date_from.EditValue = null;
            this.date_from.Location = new System.Drawing.Point(143, 137);
            this.date_from.Name = "date_from";
            this.date_from.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.date_from.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.date_from.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.date_from.Size = new System.Drawing.Size(83, 20);
            this.date_from.TabIndex = 10;
            // 
            // date_to
            // 
            this.date_to.EditValue = null;
            this.date_to.Location = new System.Drawing.Point(251, 137);
            this.date_to.Name = "date_to";
            this.date_to.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.date_to.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.date_to.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.date_to.Size = new System.Drawing.Size(83, 20);
            this.date_to.TabIndex = 10;
            // 
            // KELite_DBSave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 241);
            this.ControlBox = false;
            this.Controls.Add(this.date_to);
            this.Controls.Add(this.date_from);
            this.Controls.Add(this.label_do);
            this.Controls.Add(this.linked_lbl);
            this.Controls.Add(this.saved_lbl);
            this.Controls.Add(this.date_chk);
            this.Controls.Add(this.rewrite_chk);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.save_db_progress);
            this.Controls.Add(this.suspend_button);
            this.Controls.Add(this.run_button);
            this.Controls.Add(this.close_button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KELite_DBSave";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Групповое сохранение ДО КЭ-Лайт в БД Баланс-2Н";
            ((System.ComponentModel.ISupportInitialize)(this.save_db_progress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.date_from.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.date_from.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.date_to.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.date_to.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
