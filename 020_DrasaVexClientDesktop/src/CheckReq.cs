/*
 * Asks whether to check counterparties' INN/KPP pairs and, on "yes", posts each gathered pair to a
 * SOAP endpoint, turning each reply's state code into one text line of a report. "No" closes the
 * form, and the third button opens the public check page in the browser. Pairs are gathered into
 * the parallel inns and kpps collections by add_static and add_dynamic, which read from cells, so
 * all three collections must exist before those helpers run. explain maps the state codes to text,
 * with 108 used for a failed request and 109 for a reply without a state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using RENBERIO.SysLib;
using DrasaVex.Client.UserInterface;

using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.StandardReport;
using StandardReport = DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Desktop
{
  public partial class CheckReq : DevExpress.XtraEditors.XtraForm
  {
    string header = "Проверка ИНН/КПП контрагентов на дату счетов-фактур";

    /// <summary>
    /// inns and kpps are parallel: index i of each forms one pair, so every add to one is matched
    /// by an add to the other.
    /// </summary>
    Collection inns;
    Collection kpps;
    Collection cells;

    /// <summary>
    /// answers is not read or written anywhere in this form.
    /// </summary>
    Collection answers;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SimpleButton page_btn;
    private DevExpress.XtraEditors.SimpleButton yes_btn;
    private DevExpress.XtraEditors.SimpleButton no_btn;
    private DevExpress.XtraEditors.LabelControl text_lbl;
    private DevExpress.XtraEditors.LabelControl question_lbl;

    public CheckReq()
    {
      InitializeComponent();
    }

    public void execute()
    {
      StandardReport.ReportParams  refParams = new StandardReport.ReportParams(CurrentDoc.DocId.ToString(), null, false, null);

      StandardReport.B2StandardReport   parentReport = new StandardReport.B2StandardReport( refParams, null );
      // Blocks until the form is closed by one of its buttons.
      ShowDialog();
    }

    private void no_btn_Click(System.Object sender, System.EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Checks each gathered INN/KPP pair with the tax service (NpchkServiceAddress setting, this machine by default)
    /// and shows the answers.
    /// </summary>
    private void yes_btn_Click(System.Object sender, System.EventArgs e)
    {
      Close();
      // A missing or empty INN list ends here with a message instead of a request.
      if (inns == null || inns.count() == 0)
      {
        MessageBox.Show("В документе не найдено ИНН контрагентов для проверки.", header);
        return;
      }
      // When the setting is absent, the local default address is used.
      var url = System.Configuration.ConfigurationManager.AppSettings["NpchkServiceAddress"] ?? "http://127.0.0.1:8095/FNSNDSCAWS_2";
      var report = new System.Text.StringBuilder();
      for (int i = 0; i < inns.count(); i++)
      {
        string inn = inns.get_string_by_index(i), kpp = kpps.get_string_by_index(i), state;
        try
        {
          using (var web = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 })
          {
            web.Headers[System.Net.HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
            // The date is today's date as a day, month and four-digit year joined by dots, not the
            // invoice date.
            var np = new System.Xml.Linq.XElement("NP", new System.Xml.Linq.XAttribute("INN", inn), new System.Xml.Linq.XAttribute("DT", DateTime.Today.ToString("dd.MM.yyyy")));
            // An empty KPP leaves the attribute out; code 10 below shows the service rejects a KPP
            // for individual entrepreneurs.
            if (!string.IsNullOrEmpty(kpp)) np.Add(new System.Xml.Linq.XAttribute("KPP", kpp));
            // np has no namespace, so the text replace puts the service namespace on NP, making it
            // a child in the same namespace as NdsRequest2.
            var answer = System.Xml.Linq.XDocument.Parse(web.UploadString(url, "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><NdsRequest2 xmlns=\"http://ws.unisoftware.ru/KSVRNew/IO\">"
                                                                            + np.ToString().Replace("<NP ", "<NP xmlns=\"http://ws.unisoftware.ru/KSVRNew/IO\" ") + "</NdsRequest2></soap:Body></soap:Envelope>"));
            // Takes the first NP element anywhere in the reply, matched by local name whatever its
            // namespace; a missing element or State attribute counts as "109".
            state = answer.Descendants().Where(x => x.Name.LocalName == "NP").Select(x => (string)x.Attribute("State")).FirstOrDefault() ?? "109";
          }
          // A code with no case in explain becomes an empty string.
          state = explain(state);
        }
        catch (Exception ex) { state = explain("108") + ": " + ex.Message; }
        // Gives "INN/KPP - text", or "INN - text" when the KPP is empty.
        report.AppendLine(inn + (string.IsNullOrEmpty(kpp) ? "" : "/" + kpp) + " - " + state);
      }
      new report_text().execute(report.ToString());
    }

    private void page_btn_Click(System.Object sender, System.EventArgs e)
    {
      Process.Start("http://npchk.nalog.ru/");
    }

    private void add_static(string inn_, string kpp_)
    {
      // Both keys name entries in cells; only the INN decides whether the pair is added, and the
      // KPP goes in even if empty.
      string sinn = cells.get_string_by_key(inn_);
      string skpp = cells.get_string_by_key(kpp_);

      if (str.trim(sinn) != "")
      {
        inns.add(sinn, "");
        kpps.add(skpp, "");
      }
    }

    private void add_dynamic(string col)
    {
      string r = cells.get_string_by_key(col);
      r = str.trim(r);
      if (r == "") return;
      // The code treats 0 as "no parenthesis". For a value such as "Rows (3)", r2 becomes "3)" and
      // then "3" once the last character is cut.
      int ind = str.instr(r, "(");
      if (ind == 0) return;
      string r2 = str.mid(r, ind + 1, str.len(r));
      r2 = str.left(r2, (str.len(r2) - 1));

      int num = 0;
      if (Int32.TryParse(r2, out num) == false) return;
      // A count of zero or less adds nothing.
      if (num < 1) return;

      for (int i = 1; i <= num; i++)
      {
        // Rows are read as col.i.1 for INN and col.i.2 for KPP, with i running from 1 to num;
        // unlike add_static, empty INNs are still added.
        inns.add(cells.get_string_by_key(col + "." + i + ".1"), "");
        kpps.add(cells.get_string_by_key(col + "." + i + ".2"), "");
      }
    }

    private string explain(string code)
    {
      string r = "";

      switch (code)
      {
        case "0":
          r = "зарегистрирован и имел статус действующего на указанную дату";
          break;
        case "1":
          r = "зарегистрирован, но не имел статус действующего на указанную дату";
          break;
        case "2":
          r = "зарегистрирован, но дата некорректна или не указана";
          break;
        case "3":
          r = "зарегистрирован, но с другим КПП";
          break;
        case "4":
          r = "не зарегистрирован в ЕГРН";
          break;
        case "5":
          r = "некорректный ИНН";
          break;
        case "6":
          r = "недопустимое количество символов ИНН";
          break;
        case "7":
          r = "недопустимое количество символов КПП";
          break;
        case "8":
          r = "Недопустимые символы в ИНН";
          break;
        case "9":
          r = "Недопустимые символы в КПП";
          break;
        case "10":
          r = "КПП не должен использоваться при проверке ИП";
          break;
        case "11":
          r = "некорректный формат даты";
          break;
        case "12":
          r = "некорректная дата (ранее 01.01.1991 или позднее текущей)";
          break;
        case "105":
          r = "некорректный КПП";
          break;
        case "106":
          r = "некорректный ИНН";
          break;
        case "107":
          r = "некорректная дата";
          break;
        case "108":
          r = "общая ошибка при проверке";
          break;
        case "109":
          r = "сервер вернул пустой ответ (без результата)";
          break;
      }

      return r;
    }
  }
}
