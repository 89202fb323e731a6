/*
 * Lists the report slots that qualify for export as a checklist, then writes each checked
 * document's flow into its own subfolder of a chosen directory. execute filters the incoming slots
 * through valid_for_save, adds one grid row per qualifying slot, and shows the form modally.
 * Hidden columns 10–12 of each row carry the document identifier, the "PFR"/"FNS" kind and the
 * "docflow"/"draft" stage. save_btn_Click validates the folder, copies the two checkbox options
 * into static KELite fields, and calls KELite.dc_save for each checked row while driving the
 * progress bar. Both methods address cells by index, so the designer's column order must stay in
 * step with them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.CSharp;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using Csla;
using DrasaVex.Domain.ReportPeriod;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream;
using DrasaVex.Domain.ReportStream.Criteria;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using RENBERIO.SysLib;
using System.IO;

namespace DrasaVex.Client.Desktop
{
    public partial class KELite_Group_Save : XtraForm
    {
        public KELite_Group_Save()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Caption used for every validation message box in save_btn_Click.
        /// </summary>
        private string header = "Сохранить документообороты";

        /// <summary>
        /// Three nested conditions must all hold. First, the slot is non-null, not a Document-type
        /// item, has a non-empty DocKonGuid and a status other than NotExist. Second, it is in the
        /// Fns stream, or its form number is in KELite.for_pfr or KELite.for_fns_dop. Third, its
        /// form number is not in KELite.prohibited. Failing any level falls through to false.
        /// </summary>
        private bool valid_for_save(NavigatorReportSlotInfo SelectedReportSlot)
        {
            if (SelectedReportSlot != null && 
                SelectedReportSlot.ItemType != NavigatorItemType.Document &&
                SelectedReportSlot.DocKonGuid != "" &&
                SelectedReportSlot.DocKonStatus != DocumentKonStatus.NotExist)
                if (SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fns || 
                    KELite.for_pfr.Contains(SelectedReportSlot.DocFormNum) ||
                    KELite.for_fns_dop.Contains(SelectedReportSlot.DocFormNum))
                    if (!KELite.prohibited.Contains(SelectedReportSlot.DocFormNum))
                        return true;
            return false;
        }

        /// <summary>
        /// Shows nothing when KELite.installed is false. When no slot passes the filter, it shows
        /// only a message.
        /// </summary>
        public void execute(List<NavigatorReportSlotInfo> Doc_Slots)
        {
            // Rows are only ever appended, so i is both the index of the next new row and the
            // count of rows added.
            int i = 0;
            if (!KELite.installed)
                return;
            // Clearing first lets the same form instance be reused across calls.
            data_table.Rows.Clear();
            foreach (NavigatorReportSlotInfo ReportSlot in Doc_Slots)
            {
                if (valid_for_save(ReportSlot))
                {
                    data_table.Rows.Add();
                    // Every qualifying row starts out checked.
                    data_table.Rows[i].Cells[0].Value = true;
                    data_table.Rows[i].Cells[0].ReadOnly = false;

                    data_table.Rows[i].Cells[1].Value = ReportSlot.ReportSlotName;

                    // The instance number goes through str.not_zero for slots that CanInstantiate
                    // and through str.not_one otherwise.
                    data_table.Rows[i].Cells[2].Value = ReportSlot.CanInstantiate ? str.not_zero(ReportSlot.InstanceNumber) :
                                                                                     str.not_one(ReportSlot.InstanceNumber);
                    data_table.Rows[i].Cells[3].Value = str.not_zero(ReportSlot.CorrectionNumber);

                    // Each row costs two lookups, this period fetch and the report-stream query
                    // below, so building the grid takes longer as more slots qualify.
                    string ReportPeriodName = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(ReportSlot.PeriodId)).PeriodFullName;
                    data_table.Rows[i].Cells[4].Value = ReportPeriodName;

                    ReportStreamInfo ReportStreamInfo = DrasaVex.Domain.ReportStream.Info.ReportStreamInfo
                                .GetReportStream(new ReportStreamByDocIdCriteria((Guid)ReportSlot.DocumentId));

                    data_table.Rows[i].Cells[5].Value = ReportStreamInfo.TaxPayerInn;
                    data_table.Rows[i].Cells[6].Value = ReportSlot.Kpp;
                    data_table.Rows[i].Cells[7].Value = ReportStreamInfo.TaxPayerName;
                    data_table.Rows[i].Cells[8].Value = ReportStreamInfo.ReportStreamShortName;
                    data_table.Rows[i].Cells[9].Value = ReportSlot.StateAgencyOfficeCode;
                    data_table.Rows[i].Cells[10].Value = ReportSlot.DocKonGuid;
                    // Forms in for_pfr are tagged "PFR". Everything else that passed the filter,
                    // including for_fns_dop forms, is tagged "FNS".
                    data_table.Rows[i].Cells[11].Value = KELite.for_pfr.Contains(ReportSlot.DocFormNum) ? "PFR" : "FNS";
                    // This relies on enum ordering: any status at or after SendToAgency counts as
                    // a sent flow, and earlier ones as a draft.
                    if (ReportSlot.DocKonStatus >= DocumentKonStatus.SendToAgency)
                        data_table.Rows[i].Cells[12].Value = "docflow";
                    else
                        data_table.Rows[i].Cells[12].Value = "draft";

                    // Rows stay editable because the select and deselect handlers skip read-only
                    // rows.
                    data_table.Rows[i].ReadOnly = false; // index 0 - галочка
                    i++;
                }
            }    
            if (i == 0)
            {
                MessageBox.Show("Не найдено подходящих для выполнения операции документов.",
                                "Сохранение документооборотов через Контур.Экстерн на диск");
                return;
            }

            // Prefills the folder saved by the last completed run; a blank or whitespace setting
            // leaves the box empty.
            string lastPath = LocalSettings.GetValue("KE_All_Save_Path");
            folder_txt.Text = "";
            if (!String.IsNullOrWhiteSpace(lastPath))
                folder_txt.Text = lastPath;
            // The progress controls stay hidden until a save starts.
            progress.Visible = false;
            progress_lbl.Visible = false;

            // Options are reset on every call, so one run's choices do not carry into the next.
            chk_only_pdf.Checked = false;
            chk_long_pdf_filename.Checked = false;

            this.ShowDialog();
        }

        private void cancel_btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only editable rows are touched, and execute leaves every row it adds editable.
        /// </summary>
        private void select_all_btn_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in data_table.Rows)
            {
                if (!row.ReadOnly)
                    row.Cells[0].Value = true;
            }
        }

        private void deselect_all_btn_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in data_table.Rows)
            {
                if (!row.ReadOnly)
                    row.Cells[0].Value = false;
            }
        }

        /// <summary>
        /// Any current folder seeds the browser; cancelling leaves the text unchanged.
        /// </summary>
        private void change_folder_btn_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "Выберите путь для сохранения";
            if (folder_txt.Text != "")
                fbd.SelectedPath = folder_txt.Text;
            DialogResult result = fbd.ShowDialog();
            if (result == DialogResult.Cancel)
                return;
            folder_txt.Text = fbd.SelectedPath;
        }

        /// <summary>
        /// Checks run in order: empty path, path length, folder existence, then at least one
        /// checked row. Each failure shows a message and returns before any control is disabled.
        /// </summary>
        private void save_btn_Click(object sender, EventArgs e)
        {
            bool flag = true;
            string Path = folder_txt.Text;
            string fullPath = "";
            string SavePath = "";
            if (Path == "")
            {
                MessageBox.Show("Выберите путь для сохранения", header);
                return;
            }
            // The same 248-character limit is checked again later against each document's full
            // subfolder path.
            if (str.len(Path) >= 248) //Директория не может содержать более 248 символов
            {
                MessageBox.Show("Имя папки должно содержать не более 248 символов. Слишком длинный путь: " + Path, header);
                return;
            }
            if (!System.IO.Directory.Exists(Path))
            {
                MessageBox.Show("Папка была удалена или переименована. Выберите другую папку для сохранения.", header);
                return;
            }
            // i counts checked rows to size the progress bar; j counts documents saved so far.
            int i = 0;
            int j = 0;
            foreach (DataGridViewRow row in data_table.Rows)
            {
                if ((bool)row.Cells[0].Value)
                    i++;
            }
            if (i == 0)
            {
                MessageBox.Show("Документы для сохранения не выбраны.", header);
                return;
            }
            // dc_save receives these options only through static KELite fields, so they must be
            // set before the loop.
            KELite.save_only_pdf = chk_only_pdf.Checked;
            KELite.long_pdf_filename = chk_long_pdf_filename.Checked;

            // Disabling these controls keeps the selection and folder from changing mid-run.
            select_all_btn.Enabled = false;
            deselect_all_btn.Enabled = false;
            save_btn.Enabled = false;
            cancel_btn.Enabled = false;
            change_folder_btn.Enabled = false;
            folder_txt.Enabled = false;

            progress.Properties.Minimum = 0;
            progress.Properties.Maximum = i;
            progress.Position = 0;

            progress.Visible = true;
            progress_lbl.Text = "Идёт сохранение (выгружается 1 из " + i + ")...";
            progress_lbl.Visible = true;

            j = 0;
            foreach (DataGridViewRow row in data_table.Rows)
            {
                if ((bool)row.Cells[0].Value)
                {
                    progress_lbl.Text = "Идёт сохранение (выгружается " + (j + 1) + " из " + i + ")...";
                    progress_lbl.Refresh();

                    // The subfolder name is INN, KPP, period and the document name passed through
                    // str.left with 45, joined by hyphens. Spaces are then turned into hyphens and
                    // "-года" is removed.
                    SavePath = row.Cells[5].Value.ToString() + "-" +
                               row.Cells[6].Value.ToString() + "-" +
                               row.Cells[4].Value.ToString() + "-" +
                               str.left(row.Cells[1].Value.ToString(), 45);

                    SavePath = str.replace(SavePath, " ", "-");
                    SavePath = str.replace(SavePath, "-года", "");
                    fullPath = B2Utils.slash(Path) + SavePath;
                    // A too-long path ends the loop with flag false. Documents already written
                    // stay on disk, but the folder is not remembered and Saved is not shown.
                    if (str.len(fullPath) >= 248) //Директория не может содержать более 248 символов
                    {
                        flag = false;
                        MessageBox.Show("Имя папки должно содержать не более 248 символов. Слишком длинный путь: " + fullPath, header);
                        break;
                    }
                    // Passes the hidden identifier, kind and stage columns filled in by execute.
                    KELite.dc_save(fullPath, row.Cells[10].Value.ToString(), row.Cells[11].Value.ToString(), row.Cells[12].Value.ToString());
                    j++;
                    progress.Position = j;
                    progress.Refresh();
                }
            }

            // Controls are re-enabled however the loop ended.
            select_all_btn.Enabled = true;
            deselect_all_btn.Enabled = true;
            save_btn.Enabled = true;
            cancel_btn.Enabled = true;
            change_folder_btn.Enabled = true;
            folder_txt.Enabled = true;

            progress.Visible = false;
            progress_lbl.Visible = false;

            // Only a run that reached the end of the grid stores the folder for the next execute
            // and opens Saved with it.
            if (flag == true)
            {
                LocalSettings.SetValue("KE_All_Save_Path", Path);
                new Saved().Execute(Path);
            }     

            cancel_btn.Focus();
        }
    }
}
