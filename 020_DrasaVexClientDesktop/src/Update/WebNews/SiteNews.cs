/*
 * Shows a small top-most news popup that fades in at the lower-right corner of the primary screen.
 * ShowNewsForm fetches the news list through GetNews.GetOiNews and keeps at most one form open
 * through the static _form field. The grid draws unread items in dark red or in each item's own
 * colour and font. Clicking a row opens its web link or starts an update check, then marks it
 * read. On close, the ids of read items are written to LocalSettings.ReadNews.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using Timer = System.Windows.Forms.Timer;

namespace DrasaVex.Client.Desktop.Update.WebNews
{
    public class SiteNews : XtraForm
    {
        /// <summary>
        /// The single open instance; it is set in ShowNewsForm and reset to null in
        /// SiteNews_FormClosed so that a later call can create a new form.
        /// </summary>
        static SiteNews _form;

        private System.ComponentModel.IContainer components = null;
        private Timer timer1;
        private PanelControl panelControl1;
        private SimpleButton simpleButton1;
        private GridControl gridControl1;
        private GridView gridView1;
        private BindingSource bsNews;
        private GridColumn colId;
        private GridColumn colText;
        private GridColumn colHyperLink;
        private GridColumn colIsRead;
        private RepositoryItemRichTextEdit repositoryItemRichTextEdit1;

        /// <summary>
        /// With all true the form opens even when every item is read; if a form is already open,
        /// the fetched list is discarded.
        /// </summary>
        public static async Task ShowNewsForm(bool all = false)
        {
            var list = await GetNews.GetOiNews();

            // All is true for an empty list, so an empty fetch shows nothing unless all is set.
            if (list.All(a => a.IsRead) && !all)
                return;

            if (_form == null)
            {
                _form = new SiteNews(list);
                _form.Show();
            }
        }

        public SiteNews(List<OneNews> bsn)
        {
            InitializeComponent();

            Text = @"Новости проекта ""Баланс-2""";
            // The form starts fully transparent, and the timer started in SiteNews_Shown raises
            // the opacity.
            Opacity = 0;
            StartPosition = FormStartPosition.Manual;
            // The form's lower-right corner is placed at the lower-right corner of the primary
            // screen's full bounds.
            Location = new Point(Screen.PrimaryScreen.Bounds.Width - Width, Screen.PrimaryScreen.Bounds.Height - Height);

            bsNews.DataSource = bsn;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // At 0.06 per tick the opacity reaches 1 after 17 ticks (0.06 × 17 = 1.02); with
                // the timer's default 100 ms interval that takes about 1.7 s.
                Opacity += 0.06;
                if (Opacity >= 1)
                {
                    timer1.Enabled = false;
                }
            }
            catch (Exception ex)
            {
            }

        }

        private void SiteNews_Shown(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// Every item is marked read here, and SiteNews_FormClosed then saves their ids.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            ((List<OneNews>) bsNews.DataSource).ForEach(f => f.IsRead = true);

            Close();
        }

        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView gView = sender as GridView;

            OneNews onenew = gView.GetRow(e.RowHandle) as OneNews;

            if (onenew != null)
            {
                // Unread items are coloured first, so an item's own Col still overrides dark red.
                if (!onenew.IsRead)
                    e.Appearance.ForeColor = Color.DarkRed;

                if (onenew.Col != null)
                    e.Appearance.ForeColor = (Color)onenew.Col;

                if (onenew.Fon != null)
                    e.Appearance.Font = onenew.Fon;
            }
        }

        private void gridView1_RowClick(object sender, RowClickEventArgs e)
        {
            GridView gView = sender as GridView;

            OneNews onenew = gView.GetRow(e.RowHandle) as OneNews;

            if (onenew != null)
            {
                // The "UPDATE" link starts a web update check and returns without marking the item
                // read or refreshing the grid.
                if (onenew.HyperLink == "UPDATE")
                {
                    var cu = new ClientUpdater(false);
                    cu.CheckWebUpdate();
                    return;
                }

                Uri link;
                // Only absolute http or https links are opened; other links are ignored, but the
                // item is still marked read.
                if (Uri.TryCreate(onenew.HyperLink, UriKind.Absolute, out link)
                    && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
                    Process.Start(link.AbsoluteUri);

                // Items with a negative Id never become read by a click, and an item with Id 0
                // becomes read for this session only, because closing saves only Id > 0.
                if (onenew.Id >= 0)
                    onenew.IsRead = true;

                // RefreshData repaints the rows so that the draw and display-text handlers see the
                // new read state.
                gView.RefreshData();
            }
        }

        private void gridView1_CalcRowHeight(object sender, RowHeightEventArgs e)
        {
        }

        private void SiteNews_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;

            // ReadNews is replaced, not merged, with the ids of read items whose Id is greater
            // than 0.
            LocalSettings.Instance.ReadNews = (from s in (bsNews.DataSource as List<OneNews>) where s.IsRead && s.Id > 0 select s.Id).ToList();

            _form = null;
        }

        private void gridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            GridView gView = sender as GridView;

            OneNews onenew = gView.GetRow(e.ListSourceRowIndex) as OneNews;

            // Unread rows get text rebuilt from Date and SourceText with the flag set; read rows
            // keep their bound Text.
            if (onenew != null && !onenew.IsRead)
            {
                e.DisplayText = GetNews.GetTextNews(onenew.Date, onenew.SourceText, true);
            }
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
        /// Only the Text column is visible and is rendered as HTML by the rich text editor; Id,
        /// HyperLink and IsRead are bound but hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteNews));
            this.timer1 = new Timer(this.components);
            this.panelControl1 = new PanelControl();
            this.gridControl1 = new GridControl();
            this.bsNews = new BindingSource(this.components);
            this.gridView1 = new GridView();
            this.colId = new GridColumn();
            this.colText = new GridColumn();
            this.repositoryItemRichTextEdit1 = new RepositoryItemRichTextEdit();
            this.colHyperLink = new GridColumn();
            this.colIsRead = new GridColumn();
            this.simpleButton1 = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsNews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichTextEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.gridControl1);
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(385, 394);
            this.panelControl1.TabIndex = 0;
            // 
            // gridControl1
            // 
            this.gridControl1.Cursor = Cursors.Hand;
            this.gridControl1.DataSource = this.bsNews;
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new Point(2, 2);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemRichTextEdit1});
            this.gridControl1.Size = new Size(381, 390);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.gridView1});
            // 
            // bsNews
            // 
            this.bsNews.DataSource = typeof(OneNews);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.Empty.BackColor = SystemColors.Info;
            this.gridView1.Appearance.Empty.BackColor2 = SystemColors.Info;
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedCell.BackColor = SystemColors.Info;
            this.gridView1.Appearance.FocusedCell.ForeColor = SystemColors.Highlight;
            this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = SystemColors.Info;
            this.gridView1.Appearance.FocusedRow.ForeColor = SystemColors.Highlight;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.BackColor = SystemColors.Info;
            this.gridView1.Appearance.Row.BackColor2 = SystemColors.Info;
            this.gridView1.Appearance.Row.Font = new Font("Tahoma", 12F);
            this.gridView1.Appearance.Row.ForeColor = SystemColors.Highlight;
            this.gridView1.Appearance.Row.Options.UseBackColor = true;
            this.gridView1.Appearance.Row.Options.UseFont = true;
            this.gridView1.Appearance.Row.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.Options.UseTextOptions = true;
            this.gridView1.Appearance.Row.TextOptions.WordWrap = WordWrap.Wrap;
            this.gridView1.Appearance.SelectedRow.BackColor = SystemColors.Info;
            this.gridView1.Appearance.SelectedRow.BackColor2 = SystemColors.Info;
            this.gridView1.Appearance.SelectedRow.Font = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.gridView1.Appearance.SelectedRow.ForeColor = SystemColors.Highlight;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseFont = true;
            this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this.colId,
            this.colText,
            this.colHyperLink,
            this.colIsRead});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowFixedGroups = DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowPartialGroups = DefaultBoolean.True;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowColumnResizing = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowSort = false;
            this.gridView1.OptionsView.RowAutoHeight = true;
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowDetailButtons = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.RowClick += new RowClickEventHandler(this.gridView1_RowClick);
            this.gridView1.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.CalcRowHeight += new RowHeightEventHandler(this.gridView1_CalcRowHeight);
            this.gridView1.CustomColumnDisplayText += new CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
            // 
            // colId
            // 
            this.colId.FieldName = "Id";
            this.colId.Name = "colId";
            // 
            // colText
            // 
            this.colText.AppearanceCell.Font = new Font("Tahoma", 8.25F, FontStyle.Underline);
            this.colText.AppearanceCell.Options.UseFont = true;
            this.colText.AppearanceCell.Options.UseTextOptions = true;
            this.colText.AppearanceCell.TextOptions.WordWrap = WordWrap.Wrap;
            this.colText.ColumnEdit = this.repositoryItemRichTextEdit1;
            this.colText.FieldName = "Text";
            this.colText.Name = "colText";
            this.colText.OptionsColumn.AllowEdit = false;
            this.colText.OptionsColumn.ReadOnly = true;
            this.colText.Visible = true;
            this.colText.VisibleIndex = 0;
            // 
            // repositoryItemRichTextEdit1
            // 
            this.repositoryItemRichTextEdit1.DocumentFormat = DevExpress.XtraRichEdit.DocumentFormat.Html;
            this.repositoryItemRichTextEdit1.MaxHeight = 500;
            this.repositoryItemRichTextEdit1.Name = "repositoryItemRichTextEdit1";
            this.repositoryItemRichTextEdit1.OptionsExport.Rtf.ExportTheme = true;
            this.repositoryItemRichTextEdit1.ShowCaretInReadOnly = false;
            // 
            // colHyperLink
            // 
            this.colHyperLink.FieldName = "HyperLink";
            this.colHyperLink.Name = "colHyperLink";
            // 
            // colIsRead
            // 
            this.colIsRead.FieldName = "IsRead";
            this.colIsRead.Name = "colIsRead";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Dock = DockStyle.Bottom;
            this.simpleButton1.Location = new Point(0, 394);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(385, 38);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "Пометить прочитанным и закрыть";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // SiteNews
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(385, 432);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.simpleButton1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SiteNews";
            this.ShowInTaskbar = false;
            this.Text = "SiteNews";
            this.TopMost = true;
            this.FormClosed += new FormClosedEventHandler(this.SiteNews_FormClosed);
            this.Shown += new EventHandler(this.SiteNews_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsNews)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRichTextEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
