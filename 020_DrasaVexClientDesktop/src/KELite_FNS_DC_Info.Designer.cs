using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace DrasaVex.Client.Desktop
{
    partial class KELite_FNS_DC_Info
    {
        private static LabelControl Lbl(string text, int x, int y) => new LabelControl { Text = text, Location = new Point(x, y), AutoSize = true };
        private static PictureBox Pic(int x, int y, int w = 560, int h = 24) => new PictureBox { Location = new Point(x, y), Size = new Size(w, h), Visible = false, SizeMode = PictureBoxSizeMode.CenterImage };

        /// <summary>A stage page: its caption label over a web view and a text view of the same reply (one of them shown).</summary>
        private static GroupControl Stage(XtraTabPage page, LabelControl caption, WebBrowser web, MemoEdit memo)
        {
            var g = new GroupControl { Dock = DockStyle.Fill, ShowCaption = false };
            caption.Dock = DockStyle.Top;
            memo.Dock = DockStyle.Fill;
            memo.Properties.ReadOnly = true;
            memo.Visible = false;
            web.Dock = DockStyle.Fill;
            g.Controls.AddRange(new Control[] { web, memo, caption });
            page.Controls.Add(g);
            return g;
        }

        /// <summary>Tabs: general with the stage ladder, report, operator's check, sending, receipt, inspection's check, final notice.</summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            IFNS_Info_Tab = new XtraTabControl { Dock = DockStyle.Fill };
            xtraTabPage1 = new XtraTabPage { Text = "Общие сведения" };
            xtraTabPage2 = new XtraTabPage { Text = "Отчет" };
            xtraTabPage3 = new XtraTabPage { Text = "Проверка у оператора" };
            xtraTabPage4 = new XtraTabPage { Text = "Подтверждение отправки" };
            xtraTabPage5 = new XtraTabPage { Text = "Получение в ИФНС" };
            xtraTabPage6 = new XtraTabPage { Text = "Проверка в ИФНС" };
            xtraTabPage7 = new XtraTabPage { Text = "Уведомление ИФНС" };
            IFNS_Info_Tab.TabPages.AddRange(new[] { xtraTabPage1, xtraTabPage2, xtraTabPage3, xtraTabPage4, xtraTabPage5, xtraTabPage6, xtraTabPage7 });
            IFNS_Info_Tab.SelectedPageChanged += IFNS_Info_Tab_SelectedPageChanged;

            labelControl1 = Lbl("Документ:", 12, 12); doc_type_label = Lbl("", 130, 12);
            labelControl9 = Lbl("Налогоплательщик:", 12, 34); inn_label = Lbl("", 130, 34);
            labelControl12 = Lbl("Дата подписания:", 12, 56); date_doc_lbl = Lbl("", 130, 56);
            labelControl10 = Lbl("Дата отправки:", 12, 78); date_send_lbl = Lbl("", 130, 78);
            labelControl2 = Lbl("Состояние:", 12, 100); doc_info_label = Lbl("", 130, 100);
            picture_good = Pic(110, 96, 16, 20); picture_good.Image = Properties.Resources.checkedgreen_16x16;
            picture_bad = Pic(110, 96, 16, 20); picture_bad.Image = Properties.Resources.Cancel_16x16;
            doc_long_info_label = new LabelControl { Location = new Point(12, 124), Size = new Size(640, 40), AutoSizeMode = LabelAutoSizeMode.Vertical };
            isop_label = Lbl("Отчет отправлен через другую систему", 12, 168);
            lbl_naim = Lbl("Имя файла:", 12, 190); lbl_filename = Lbl("", 130, 190);
            btn_copy = new SimpleButton { Text = "Копировать", Location = new Point(560, 186), Size = new Size(90, 22) };
            btn_copy.Click += btn_copy_Click;
            // stage ladder: one picture per level, the stage names and the dates under them
            picture_ = Pic(12, 220); picture0 = Pic(12, 220); picture1 = Pic(12, 220); picture2 = Pic(12, 220);
            picture3 = Pic(12, 220); picture4 = Pic(12, 220); picture5 = Pic(12, 220);
            line1 = Pic(112, 230, 60, 4); line2 = Pic(232, 230, 60, 4); line3 = Pic(352, 230, 60, 4);
            ready_lbl = Lbl("Подготовлен", 12, 250); sent_lbl = Lbl("Отправлен", 130, 250); delivered_lbl = Lbl("Доставлен", 250, 250);
            acceptance_lbl = Lbl("Отчет принят", 370, 250); complete_lbl = Lbl("Завершен", 490, 250);
            date1_lbl = Lbl("", 130, 270); date2_lbl = Lbl("", 250, 270); date3_lbl = Lbl("", 370, 270);
            date1_lbl.Visible = date2_lbl.Visible = date3_lbl.Visible = false;
            xtraTabPage1.Controls.AddRange(new Control[] { labelControl1, doc_type_label, labelControl9, inn_label, labelControl12, date_doc_lbl,
                labelControl10, date_send_lbl, labelControl2, doc_info_label, picture_good, picture_bad, doc_long_info_label, isop_label, lbl_naim,
                lbl_filename, btn_copy, picture_, picture0, picture1, picture2, picture3, picture4, picture5, line1, line2, line3,
                ready_lbl, sent_lbl, delivered_lbl, acceptance_lbl, complete_lbl, date1_lbl, date2_lbl, date3_lbl });

            labelControl3 = new LabelControl { Text = "Отчет:" };
            Content_Memo = new MemoEdit(); Content_Memo_Web = new WebBrowser();
            groupControl1 = Stage(xtraTabPage2, labelControl3, Content_Memo_Web, Content_Memo);
            Content_Memo.Visible = true; Content_Memo_Web.Visible = false;
            result_warrant_button = new SimpleButton { Text = "Доверенность", Size = new Size(110, 22), Visible = false };
            result_warrant_button.Click += result_warrant_button_Click;
            report_warrant_button = new SimpleButton { Text = "Доверенность", Size = new Size(110, 22), Visible = false };
            report_warrant_button.Click += report_warrant_button_Click;
            xtraTabPage2.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30, Controls = { result_warrant_button, report_warrant_button } });

            labelControl4 = new LabelControl { Text = "Протокол проверки у оператора:" };
            Check_Browser = new WebBrowser(); memoEdit2 = new MemoEdit();
            groupControl2 = Stage(xtraTabPage3, labelControl4, Check_Browser, memoEdit2);
            labelControl5 = new LabelControl { Text = "Подтверждение даты отправки:" };
            Send_Browser = new WebBrowser(); memoEdit3 = new MemoEdit();
            groupControl3 = Stage(xtraTabPage4, labelControl5, Send_Browser, memoEdit3);
            labelControl6 = new LabelControl { Text = "Документ был получен в ИФНС." };
            Delivery_Browser = new WebBrowser(); memoEdit4 = new MemoEdit();
            groupControl4 = Stage(xtraTabPage5, labelControl6, Delivery_Browser, memoEdit4);
            labelControl7 = new LabelControl { Text = "Результаты проверки ИФНС структуры и основных параметров отчета:" };
            IFNS_Check_Browser = new WebBrowser(); memoEdit5 = new MemoEdit();
            groupControl5 = Stage(xtraTabPage6, labelControl7, IFNS_Check_Browser, memoEdit5);
            labelControl8 = new LabelControl { Text = "Результаты окончательного принятия отчета в ИФНС:" };
            IFNS_Final_Browser = new WebBrowser(); memoEdit6 = new MemoEdit();
            groupControl6 = Stage(xtraTabPage7, labelControl8, IFNS_Final_Browser, memoEdit6);
            reestr_btn = new SimpleButton { Text = "Реестр", Dock = DockStyle.Bottom, Visible = false };
            reestr_btn.Click += reestr_btn_Click;
            groupControl6.Controls.Add(reestr_btn);

            signs_btn = new SimpleButton { Text = "Подписи", Size = new Size(90, 25), Enabled = false };
            signs_btn.Click += signs_btn_Click;
            save_fns_do = new SimpleButton { Text = "Сохранить", Size = new Size(90, 25) };
            save_fns_do.Click += save_fns_do_Click;
            simpleButton2 = new SimpleButton { Text = "Копировать в БД", Size = new Size(110, 25) };
            simpleButton2.Click += simpleButton2_Click;
            print_button = new SimpleButton { Text = "Печать", Size = new Size(90, 25), Visible = false };
            print_button.Click += print_button_Click;
            html_xml_combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70, Visible = false };
            html_xml_combo.Items.AddRange(new object[] { "HTML", "XML" });
            html_xml_combo.SelectedIndexChanged += html_xml_combo_SelectedIndexChanged;
            simpleButton1 = new SimpleButton { Text = "Закрыть", Size = new Size(90, 25) };
            simpleButton1.Click += simpleButton1_Click;
            groupControl7 = new GroupControl { Dock = DockStyle.Bottom, Height = 40, ShowCaption = false };
            groupControl7.Controls.Add(new FlowLayoutPanel { Dock = DockStyle.Fill, Controls = { signs_btn, save_fns_do, simpleButton2, print_button, html_xml_combo, simpleButton1 } });

            ClientSize = new Size(680, 520);
            Controls.Add(IFNS_Info_Tab);
            Controls.Add(groupControl7);
            CancelButton = simpleButton1;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Информация о документообороте";
            FormClosed += KELite_FNS_DC_Info_Close;
        }
    }
}
