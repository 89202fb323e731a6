/*
 * Reacts to a tab switch on the info form by deciding which controls to show and enable for the
 * newly selected page. When KELite.use_ke_api() is true, it pairs tabs 3 to 6 with a text view and
 * a web view, then sets the HTML/XML selector and print button from the web view's content and
 * visibility. Otherwise it maps the tab to a document kind, fetches it through KELite.get_ke_data,
 * and enables the signatures button from the document's signatures.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DevExpress.XtraTab;
using DrasaVex.Client.Main.ViewModel;
using RENBERIO.Report;

namespace DrasaVex.Client.Desktop
{
	public partial class KELite_FNS_DC_Info : XtraForm
	{
		private void IFNS_Info_Tab_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			string text = "";
			bool flag = false;
			bool flag2 = false;
			// The signatures button starts disabled on every switch, and only the non-API path
			// below can enable it again.
			signs_btn.Enabled = false;
			if (KELite.use_ke_api())
			{
				print_button.Visible = false;
				// Printing is ruled out for sfr forms, the first two tabs and drafts.
				if (sfr || IFNS_Info_Tab.SelectedTabPageIndex <= 1 || draft_do == "draft")
				{
					flag2 = false;
				}
				else
				{
					flag2 = true;
				}
				switch (IFNS_Info_Tab.SelectedTabPageIndex)
				{
				case 3:
					cur_text_browser = memoEdit3;
					cur_web_browser = Send_Browser;
					break;
				case 4:
					cur_text_browser = memoEdit4;
					cur_web_browser = Delivery_Browser;
					break;
				case 5:
					cur_text_browser = memoEdit5;
					cur_web_browser = IFNS_Check_Browser;
					break;
				case 6:
					cur_text_browser = memoEdit6;
					cur_web_browser = IFNS_Final_Browser;
					break;
				}
				if (cur_web_browser != null && cur_web_browser.DocumentText.Length > 0)
				{
					flag = true;
				}
				html_xml_combo.Visible = false;
				if (IFNS_Info_Tab.SelectedTabPageIndex >= 3 && flag)
				{
					if (cur_web_browser.Visible)
					{
						html_xml_combo.SelectedIndex = 0;
					}
					else
					{
						html_xml_combo.SelectedIndex = 1;
					}
					html_xml_combo.Visible = true;
				}
				// Printing also needs a visible web view that has content.
				if (flag2 && (cur_web_browser == null || !cur_web_browser.Visible))
				{
					flag2 = false;
				}
				if (flag2 && flag)
				{
					print_button.Visible = true;
				}
				return;
			}
			if (IFNS_Info_Tab.SelectedTabPageIndex == 0)
			{
				return;
			}
			bool flag3 = false;
			bool flag4 = false;
			switch (IFNS_Info_Tab.SelectedTabPageIndex)
			{
			case 1:
				text = "report";
				break;
			case 2:
				text = "providerProtocol";
				break;
			case 3:
				text = "reportDateConfirmation";
				break;
			case 4:
				text = "deliveryNotification";
				flag3 = true;
				break;
			case 5:
				text = "acceptanceResultPositive";
				flag4 = true;
				break;
			case 6:
				if (Doc_Slot.DocFormTypeName == "2NDFL")
				{
					text = "acceptanceResult2NdflProtocol";
					break;
				}
				text = "processingResultPositive";
				flag4 = true;
				break;
			}
			dynamic val = null;
			try
			{
				// The delivery notification is fetched in two steps: first the report, then the
				// notification by that report's Id.
				val = KELite.get_ke_data(fnsdc, flag3 ? "report" : text);
			}
			catch
			{
			}
			// A missing positive acceptance or processing result falls back to its negative
			// counterpart, and a null result still ends the handler.
			if (!flag3 && flag4 && val == null)
			{
				try
				{
					val = KELite.get_ke_data(fnsdc, (text == "acceptanceResultPositive") ? "acceptanceResultNegative" : "processingResultNegative");
				}
				catch
				{
				}
			}
			if (val == null)
			{
				return;
			}
			if (flag3)
			{
				try
				{
					val = KELite.get_ke_data(fnsdc, text, val.Id);
				}
				catch
				{
				}
				if (val == null)
				{
					return;
				}
			}
			BuildSignCollection(val.GetSignatures());
			if (signs_collection.Count != 0)
			{
				bool enabled = false;
				// The button is enabled if at least one signature has a certificate.
				foreach (dynamic item in signs_collection)
				{
					if (item.Certificate != null)
					{
						enabled = true;
					}
				}
				signs_btn.Enabled = enabled;
			}
		}

		private bool is_xml(string file_content)
		{
			// The declaration must be the very first characters, so leading whitespace fails the
			// check.
			return str.left(file_content, 5) == "<?xml";
		}

		private string get_report_filename(string file_content)
		{
			int num = str.instr(file_content, "ИдФайл=\"");
			if (num == 0)
			{
				return "";
			}
			// 8 is the length of the searched prefix. If the closing quote is then at position 3,
			// the first 2 characters are returned.
			string text = str.mid(file_content, num + 8, str.len(file_content));
			int length = str.instr(text, "\"");
			if (length == 0)
			{
				return "";
			}
			return str.left(text, length - 1);
		}
	}
}
