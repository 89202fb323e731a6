/*
 * Builds the form's document-info tabs from data that KELite returns for dc, showing a tab only
 * when its data exists and the document's status level is high enough. FillTabs hides tabs 1 to 4,
 * reloads the collections through fill_colls, then fills packages, check results, acknowledgement
 * and protocol in turn. It returns early at level 0, below 8 and below 13. Check results are
 * written to temp HTML files, listed in temp_files and shown in Check_Browser.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;

namespace DrasaVex.Client.Desktop
{
	public partial class KELite_PFR_DC_Info : global::DevExpress.XtraEditors.XtraForm
	{
		private void fill_colls()
		{
			// If a later KELite call throws, any of these four not yet reloaded stay null instead
			// of holding an earlier document's data.
			bunches_coll = null;
			bunches_text_coll = null;
			appendix_coll = null;
			attachment_coll = null;
			bunches_coll = KELite.bunches(dc);
			bunches_text_coll = KELite.bunches_text(dc);
			appendix_coll = KELite.pfr_appendix(dc, "reportProtocolAppendix");
			attachment_coll = KELite.pfr_appendix(dc, "attachment");
			checks_coll = KELite.pfr_checks(dc);
			checks_doc_coll = KELite.pfr_checks(dc, false);
		}

		private void FillTabs()
		{
			String temp_filename = "";
			Byte statusLevel = KELite.DocumentKonStatus_Level(Fact_Status);

			// Будем прятать и показывать закладки
			for (int i = 1; i < 5; i++)
			{
				// Tab 0 stays visible; tabs 1 to 4 reappear below only when their data is found.
				PFR_Info_Tab.TabPages.ElementAt(i).PageVisible = false;
			};

			if (statusLevel == 0) return;		// Неопознан
			if (statusLevel == 15)
			{
				total_result(1); // Закрыт с ошибкой
			}
			else
			{
				if (statusLevel == 14)
				{
					total_result(2);	// Закрыт с ошибкой ФЛК
				};
			}

			fill_colls();

			// Упаковки
			int bunches_collectionSize = bunches_coll.Count;
			if (bunches_collectionSize > 0)
			{
				pack_cmb.Properties.Items.Clear();
				// Labels run from 1, so three packages give "1", "2", "3", and index 0 pairs with
				// bunches_text_coll[0].
				for (int i = 1; i <= bunches_collectionSize; i++)
				{
					pack_cmb.Properties.Items.Add(i.ToString());
				};
				pack_cmb.SelectedIndex = 0;
				report_memo.Text = bunches_text_coll[0].ToString();
				PFR_Info_Tab.TabPages.ElementAt(1).PageVisible = true;
			};

			// Результаты проверки xml
			bunches_collectionSize = checks_coll.Count;
			if (bunches_collectionSize > 0)
			{
				check_cmb.Properties.Items.Clear();
				for (int i = 1; i <= bunches_collectionSize; i++)
				{
					check_cmb.Properties.Items.Add(i.ToString());
					temp_filename = Path.GetTempPath() + @"tempcheck" + i.ToString() + ".html";
					String s = checks_coll[i - 1].ToString();
					// A result that contains "charset=utf-8" is saved as UTF-8; any other is saved
					// in code page 1251.
					if (str.instr(str.lcase(s), "charset=utf-8") > 0)
					{
						File.WriteAllText(temp_filename, s, System.Text.Encoding.UTF8);
					}
					else
					{
						File.WriteAllText(temp_filename, s, System.Text.Encoding.GetEncoding(1251));
					};
					temp_files.Add(temp_filename);
				};
				check_cmb.SelectedIndex = 0;
				// This is the file written for i = 1, matching SelectedIndex 0.
				Check_Browser.Navigate(Path.GetTempPath() + @"tempcheck1.html");
				PFR_Info_Tab.TabPages.ElementAt(2).PageVisible = true;
			};

			// Проверка пройдена
			if (statusLevel < 8) return;

			// Подтверждение
			if (FillOneTab("reportAcknowledgement", receive_memo, true, true))
			{
				PFR_Info_Tab.TabPages.ElementAt(3).PageVisible = true;
			};

			// Квитанция
			if (statusLevel < 13) return;

			// This is reached only at level 13 or higher; tab 4 shows only when FillOneTab returns
			// true.
			if (FillOneTab("reportProtocol", protocol_memo, true, true))
			{
				PFR_Info_Tab.TabPages.ElementAt(4).PageVisible = true;
			};
		}
	}
}
