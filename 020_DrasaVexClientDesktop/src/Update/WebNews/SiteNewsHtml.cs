/*
 * Shows the news page in one topmost window that fades in near the bottom-right corner of the
 * primary screen. ShowNewsForm fetches the list, asks GetNews for the page and opens a window only
 * when none is open and the page is non-empty. Navigations in the embedded browser are
 * intercepted: the update link starts the web update, and web links open externally and mark their
 * item read. On close, the ids of read server news are written to local settings and the static
 * slot is cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Core;

namespace DrasaVex.Client.Desktop.Update.WebNews
{
    public class SiteNewsHtml : XtraForm
    {
        static SiteNewsHtml _form;

        /// <summary>
        /// The static _form allows only one window at a time. The news request still runs when a
        /// window is already open, and its result is then ignored.
        /// </summary>
        public static async Task ShowNewsForm(bool all = false)
        {
            var req = await GetNews.GetWebNews();

            if (_form == null)
            {
                var s1 = await GetNews.GetOiNews(req, all);
                if (!string.IsNullOrEmpty(s1)) // проверка на пустую строку, т.к. могли отключить обновления или не было новостей и скрипт вернул пустую строку => показывать нечего => не создаем объект
                {
                    _form = new SiteNewsHtml(s1, req);
                    _form.Show();
                }
            }
        }

        #region Элементы

        readonly List<OneNews> _list;

        private IContainer components;

        private Timer timer1;

        private PanelControl panelControl1;

        private SimpleButton simpleButton1;

        private WebBrowser wB;

        #endregion

        /// <summary>
        /// The form keeps the same list object the page was built from, so read flags set by its
        /// handlers reach the save on close.
        /// </summary>
        public SiteNewsHtml(string bsn, List<OneNews> list2)
        {
            InitializeComponent();

            _list = list2;

            Text = "Новости проекта \"Баланс-2\"";

            Opacity = 0;
            StartPosition = FormStartPosition.Manual; //выставим форму вручную, т.к. дальше мы будем позиционировать форму
            // Uses the size set by InitializeComponent and leaves a 50-pixel margin from the right
            // and bottom edges of the primary screen's full bounds.
            Location = new Point(Screen.PrimaryScreen.Bounds.Width - Width - 50, Screen.PrimaryScreen.Bounds.Height - Height - 50);
            
            wB.DocumentText = bsn;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                 // Each tick adds 0.06, so the 17th tick reaches the cap of 1 and stops the timer.
                 // With the default 100 ms interval this takes about 1.7 seconds.
                 Opacity += 0.06;
                if (Opacity >= 1) timer1.Enabled = false;

            }
            catch(Exception ex)
            { }
        }

        private void SiteNews_Shown(object sender, EventArgs e)
        {
            timer1.Enabled = true;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            _list.ForEach(f => f.IsRead = true); //пометить все новости как прочитанные
            Close();
        }

        private void SiteNews_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;
            
            // Only ids above zero are saved. The stored list is replaced, not merged, so
            // previously read ids missing from this list are dropped.
            LocalSettings.Instance.ReadNews = _list.Where(s => s.IsRead && s.Id > 0).Select(s => s.Id).ToList();

            // Clearing the slot lets ShowNewsForm open a new window next time.
            if (_form != null) _form = null;
        }

        /// <summary>
        ///  обработка событий на форме 
        /// </summary>
        private void wB_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Setting DocumentText loads the page through about:blank, which is why only other
            // addresses are intercepted. The update link is cancelled after starting the update,
            // so the page stays in place.
            if (e.Url.ToString() == "about:UPDATE")
            {
                new ClientUpdater(false).CheckWebUpdate();
                e.Cancel = true;
            }
            else
            //оставим внешние ссылки
                if (e.Url.ToString() != "about:blank")
                {
                    var link = _list.FirstOrDefault(f => f.HyperLink == e.Url.ToString());
                    if (link != null) link.IsRead = true;
                    // Only absolute http or https links are passed to the system shell. Every
                    // other intercepted navigation is cancelled and goes nowhere.
                    if (e.Url.IsAbsoluteUri && (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps))
                        Process.Start(e.Url.ToString());
                    e.Cancel = true;
                }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(SiteNewsHtml));
            timer1 = new Timer(components);
            panelControl1 = new PanelControl();
            wB = new WebBrowser();
            simpleButton1 = new SimpleButton();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            SuspendLayout();
            // 
            // timer1
            // 
            timer1.Tick += timer1_Tick;
            // 
            // panelControl1
            // 
            panelControl1.Controls.Add(wB);
            panelControl1.Dock = DockStyle.Fill;
            panelControl1.Location = new Point(0, 0);
            panelControl1.Name = "panelControl1";
            panelControl1.Size = new Size(385, 394);
            panelControl1.TabIndex = 0;
            // 
            // wB
            // 
            wB.Dock = DockStyle.Fill;
            wB.Location = new Point(2, 2);
            wB.MinimumSize = new Size(20, 20);
            wB.Name = "wB";
            wB.Size = new Size(381, 390);
            wB.TabIndex = 0;
            wB.Navigating += wB_Navigating;
            // 
            // simpleButton1
            // 
            simpleButton1.Dock = DockStyle.Bottom;
            simpleButton1.Location = new Point(0, 394);
            simpleButton1.Name = "simpleButton1";
            simpleButton1.Size = new Size(385, 38);
            simpleButton1.TabIndex = 1;
            simpleButton1.Text = "Пометить прочитанным и закрыть";
            simpleButton1.Click += simpleButton1_Click;
            // 
            // SiteNewsHtml
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(385, 432);
            Controls.Add(panelControl1);
            Controls.Add(simpleButton1);
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SiteNewsHtml";
            ShowInTaskbar = false;
            Text = "SiteNews";
            TopMost = true;
            FormClosed += SiteNews_FormClosed;
            Shown += SiteNews_Shown;
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
