using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace DrasaVex.Client.Desktop
{
	partial class KELite_PFR_DC_Info
	{
		/// <summary>Tabs: general, bunches, operator's check, receipt, protocol; buttons below.</summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			PFR_Info_Tab = new XtraTabControl { Dock = DockStyle.Fill };
			xtraTabPage1 = new XtraTabPage { Text = "Общие сведения" };
			xtraTabPage2 = new XtraTabPage { Text = "Пачки" };
			xtraTabPage3 = new XtraTabPage { Text = "Проверка у оператора" };
			xtraTabPage4 = new XtraTabPage { Text = "Квитанция о приеме" };
			xtraTabPage5 = new XtraTabPage { Text = "Протокол ПФР" };
			PFR_Info_Tab.TabPages.AddRange(new[] { xtraTabPage1, xtraTabPage2, xtraTabPage3, xtraTabPage4, xtraTabPage5 });
			PFR_Info_Tab.SelectedPageChanged += On_Selected_Page_Changed;

			labelControl1 = new LabelControl { Text = "Документ:", Location = new Point(12, 15) };
			doc_type_label = new LabelControl { Location = new Point(120, 15) };
			labelControl2 = new LabelControl { Text = "Сведения:", Location = new Point(12, 40) };
			doc_info_label = new LabelControl { Location = new Point(120, 40) };
			labelControl3 = new LabelControl { Text = "ИНН:", Location = new Point(12, 65) };
			inn_label = new LabelControl { Location = new Point(120, 65) };
			labelControl7 = new LabelControl { Text = "Дата отправки:", Location = new Point(12, 90) };
			date_send_lbl = new LabelControl { Location = new Point(120, 90) };
			labelControl9 = new LabelControl { Text = "Результат:", Location = new Point(12, 120) };
			picture_good = new PictureBox { Location = new Point(120, 115), Size = new Size(24, 24), Visible = false, SizeMode = PictureBoxSizeMode.CenterImage, Image = Properties.Resources.checkedgreen_16x16 };
			picture_bad = new PictureBox { Location = new Point(120, 115), Size = new Size(24, 24), Visible = false, SizeMode = PictureBoxSizeMode.CenterImage, Image = Properties.Resources.Cancel_16x16 };
			xtraTabPage1.Controls.AddRange(new Control[] { labelControl1, doc_type_label, labelControl2, doc_info_label, labelControl3, inn_label, labelControl7, date_send_lbl, labelControl9, picture_good, picture_bad });

			groupControl1 = new GroupControl { Text = "Содержимое пачки", Dock = DockStyle.Fill };
			labelControl4 = new LabelControl { Text = "Пачка:", Location = new Point(12, 12) };
			pack_cmb = new ComboBoxEdit { Location = new Point(60, 8), Width = 80 };
			pack_cmb.SelectedIndexChanged += pack_cmb_SelectedIndexChanged;
			report_memo = new MemoEdit { Dock = DockStyle.Fill };
			report_memo.Properties.ReadOnly = true;
			groupControl1.Controls.Add(report_memo);
			xtraTabPage2.Controls.AddRange(new Control[] { groupControl1, new Panel { Dock = DockStyle.Top, Height = 36, Controls = { labelControl4, pack_cmb } } });

			groupControl2 = new GroupControl { Text = "Протокол проверки", Dock = DockStyle.Fill };
			check_cmb = new ComboBoxEdit { Location = new Point(60, 8), Width = 80 };
			check_cmb.SelectedIndexChanged += check_cmb_SelectedIndexChanged;
			Check_Browser = new WebBrowser { Dock = DockStyle.Fill };
			groupControl2.Controls.Add(Check_Browser);
			xtraTabPage3.Controls.AddRange(new Control[] { groupControl2, new Panel { Dock = DockStyle.Top, Height = 36, Controls = { new LabelControl { Text = "Файл:", Location = new Point(12, 12) }, check_cmb } } });

			groupControl3 = new GroupControl { Dock = DockStyle.Fill };
			labelControl5 = new LabelControl { Text = "Квитанция о приеме:", Dock = DockStyle.Top };
			receive_memo = new MemoEdit { Dock = DockStyle.Fill };
			receive_memo.Properties.ReadOnly = true;
			groupControl3.Controls.AddRange(new Control[] { receive_memo, labelControl5 });
			xtraTabPage4.Controls.Add(groupControl3);

			groupControl4 = new GroupControl { Dock = DockStyle.Fill };
			labelControl6 = new LabelControl { Text = "Протокол:", Dock = DockStyle.Top };
			protocol_memo = new MemoEdit { Dock = DockStyle.Fill };
			protocol_memo.Properties.ReadOnly = true;
			groupControl4.Controls.AddRange(new Control[] { protocol_memo, labelControl6 });
			xtraTabPage5.Controls.Add(groupControl4);

			signs_btn = new SimpleButton { Text = "Подписи", Location = new Point(12, 8), Size = new Size(100, 25), Enabled = false };
			signs_btn.Click += signs_btn_Click;
			save_pfr_do = new SimpleButton { Text = "Сохранить", Location = new Point(120, 8), Size = new Size(100, 25) };
			save_pfr_do.Click += save_pfr_do_Click;
			close_btn = new SimpleButton { Text = "Закрыть", Anchor = AnchorStyles.Top | AnchorStyles.Right, Location = new Point(572, 8), Size = new Size(100, 25) };
			close_btn.Click += close_btn_Click;
			var buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
			buttons.Controls.AddRange(new Control[] { signs_btn, save_pfr_do, close_btn });

			ClientSize = new Size(684, 480);
			Controls.Add(PFR_Info_Tab);
			Controls.Add(buttons);
			CancelButton = close_btn;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Информация о документообороте с ПФР";
		}
	}
}
