using System;
using System.Configuration;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using NLog;

namespace DrasaVex.Client.Desktop.TaxPayer
{
    /// <summary>
    /// Сведения об организации из ЕГРЮЛ по ИНН (сервис задаётся настройкой EgrulServiceAddress).
    /// </summary>
    internal static class PassportDataManager
    {
        /// <summary>
        /// XML-ответ сервиса (корень - запись организации - ОГРН, КПП, СокрНаимЮЛ, ...); пустая строка, если сведений нет.
        /// </summary>
        public static async Task<string> RetrieveEgrulInfoAsync(string inn)
        {
            string address = ConfigurationManager.AppSettings["EgrulServiceAddress"] ?? "http://127.0.0.1:18085/egrul";
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                {
                    string xml = await client.DownloadStringTaskAsync(address + "?inn=" + Uri.EscapeDataString(inn ?? string.Empty));
                    XDocument.Parse(xml);
                    return xml;
                }
            }
            catch (Exception ex)
            {
                LogManager.GetCurrentClassLogger().Error(ex, "Ошибка при запросе сведений из ЕГРЮЛ");
                XtraMessageBox.Show("Не удалось получить сведения из ЕГРЮЛ.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return string.Empty;
            }
        }
    }
}
