/*
 * Shows a modal dialog listing the signatures from a caller-supplied list that carry a
 * certificate, with the owner name and expiry on each row, and opens the selected row's
 * certificate in the system certificate viewer. Execute fills the grid, stores each signature
 * object as its row's Tag, then blocks in ShowDialog. The details button reads that Tag back, so
 * each row stays linked to its signature without index bookkeeping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System.Collections;

namespace DrasaVex.Client.Desktop
{
    public class KELite_DC_Signatures : DevExpress.XtraEditors.XtraForm
    {
        private ArrayList signs_;
        private IContainer components;
        private LabelControl labelControl1;
        private SimpleButton simpleButton1;
        private SimpleButton simpleButton2;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;

        public KELite_DC_Signatures() { InitializeComponent(); }

        public void Execute(ArrayList signs)
        {
            signs_ = signs;
            dataGridView1.Rows.Clear();
            foreach(dynamic i in signs)
            {
                // Signatures without a certificate get no row, so the grid may hold fewer rows
                // than the list has entries.
                if (i.Certificate != null)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Tag = i;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Value = i.Certificate.OwnerName;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[1].Value = str.lite_from_date(i.Certificate.ValidTo);
                }
            }
            // The owner is the open form named "MainForm"; if no such form exists, the indexer
            // yields null and the dialog has no owner.
            ShowDialog(Application.OpenForms["MainForm"]);
        }

        void simpleButton1_Click(object sender, EventArgs e) { Close(); }

        void simpleButton2_Click(object sender, EventArgs e)
        {
            dynamic sign = null;
            // MultiSelect is off and selection is full-row, so at most one row is selected; with
            // none there is nothing to show.
            if (dataGridView1.SelectedRows.Count == 0) return;
            sign = dataGridView1.SelectedRows[0].Tag;
            // The certificate content is decoded from Base64 into the raw certificate bytes.
            byte[] raw_cert = Convert.FromBase64String(sign.Certificate.Base64Content);
            X509Certificate2UI.DisplayCertificate(new X509Certificate2(raw_cert));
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
            labelControl1 = new LabelControl();
            simpleButton1 = new SimpleButton();
            simpleButton2 = new SimpleButton();
            dataGridView1 = new DataGridView();
            Column1 = new DataGridViewTextBoxColumn();
            Column2 = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // labelControl1
            labelControl1.Location = new Point(12, 12);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(47, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Подписи:";
            // simpleButton1
            simpleButton1.Location = new Point(371, 181);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(127, 31);
            simpleButton1.TabIndex = 1;
            simpleButton1.Text = "Закрыть";
            simpleButton1.Click += new EventHandler(simpleButton1_Click);
            // simpleButton2
            simpleButton2.Location = new Point(12, 181);
            simpleButton2.Name = "simpleButton2";
            simpleButton2.Size = new Size(127, 31);
            simpleButton2.TabIndex = 1;
            simpleButton2.Text = "Подробнее";
            simpleButton2.Click += new EventHandler(simpleButton2_Click);
            // dataGridView1
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { Column1, Column2 });
            dataGridView1.Location = new Point(12, 31);
            dataGridView1.MultiSelect = false;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Size = new Size(486, 144);
            dataGridView1.TabIndex = 2;
            // Column1
            Column1.HeaderText = "Владелец сертификата";
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column1.Width = 280;
            // Column2
            Column2.HeaderText = "Срок действия";
            Column2.Name = "Column2";
            Column2.ReadOnly = true;
            Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            Column2.Width = 200;
            // KELite_DC_Signatures
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(510, 224);
            Controls.Add(dataGridView1);
            Controls.Add(simpleButton2);
            Controls.Add(simpleButton1);
            Controls.Add(labelControl1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "KELite_DC_Signatures";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Подписи под документом";
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
