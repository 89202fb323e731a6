using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;

namespace DrasaVex.Client.Desktop
{
    /// <summary>
    /// The agent database: connection string "AgentDb" of the .config (providerName, default Npgsql).
    /// Tables: ndfl2_file(file_name, inn, year, content), account_plan(code, name), amount(code, amount).
    /// </summary>
    public static class AgentDbConnector
    {
        public static DbConnection Open()
        {
            var cs = ConfigurationManager.ConnectionStrings["AgentDb"];
            if (cs == null || string.IsNullOrWhiteSpace(cs.ConnectionString))
                throw new InvalidOperationException("В файле конфигурации не задана строка подключения AgentDb.");
            var conn = DbProviderFactories.GetFactory(string.IsNullOrEmpty(cs.ProviderName) ? "Npgsql" : cs.ProviderName).CreateConnection();
            conn.ConnectionString = cs.ConnectionString;
            conn.Open();
            return conn;
        }

        public static bool CheckConnectAgentDb(out string error)
        {
            error = null;
            try { using (Open()) return true; }
            catch (Exception ex) { error = ex.Message; return false; }
        }

        /// <summary>Runs the insert for each row (values as @p0, @p1 ...) in one transaction; returns the rows written.</summary>
        public static int Insert(string sql, IEnumerable<object[]> rows)
        {
            int n = 0;
            using (var conn = Open())
            using (var tr = conn.BeginTransaction())
            {
                foreach (var row in rows)
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = tr;
                        cmd.CommandText = sql;
                        for (int i = 0; i < row.Length; i++)
                        {
                            var p = cmd.CreateParameter();
                            p.ParameterName = "p" + i;
                            p.Value = row[i] ?? DBNull.Value;
                            cmd.Parameters.Add(p);
                        }
                        n += cmd.ExecuteNonQuery();
                    }
                tr.Commit();
            }
            return n;
        }

        /// <summary>Text of columns A and B of the first sheet's rows that have both.</summary>
        public static List<string[]> ReadTwoColumns(string xlsxPath)
        {
            var result = new List<string[]>();
            using (var doc = SpreadsheetDocument.Open(xlsxPath, false))
            {
                var wb = doc.WorkbookPart;
                var shared = wb.SharedStringTablePart?.SharedStringTable.Elements<SharedStringItem>().Select(x => x.InnerText).ToList();
                var sheet = (WorksheetPart)wb.GetPartById(wb.Workbook.Sheets.Elements<Sheet>().First().Id);
                foreach (var row in sheet.Worksheet.Descendants<Row>())
                {
                    var cells = row.Elements<Cell>().ToDictionary(c => new string(c.CellReference.Value.TakeWhile(char.IsLetter).ToArray()),
                        c => c.DataType != null && c.DataType.Value == CellValues.SharedString && shared != null ? shared[int.Parse(c.InnerText)] : c.InnerText);
                    string a, b;
                    if (cells.TryGetValue("A", out a) && cells.TryGetValue("B", out b) && !string.IsNullOrWhiteSpace(a) && !string.IsNullOrWhiteSpace(b))
                        result.Add(new[] { a.Trim(), b.Trim() });
                }
            }
            return result;
        }
    }

    public static class AgentDbUtils
    {
        /// <summary>Loads the 2-NDFL XML files of a folder and the chart of accounts of its .xlsx files into the agent database.</summary>
        public static async Task Load2NdflPlanFromDirAndFromXlsx(string dirPath, Form owner)
        {
            using (var dlg = new FolderBrowserDialog { Description = "Папка с файлами 2-НДФЛ и планом счетов (.xlsx)", SelectedPath = dirPath ?? "" })
            {
                if (dlg.ShowDialog(owner) != DialogResult.OK) return;
                dirPath = dlg.SelectedPath;
            }
            LocalSettings.Instance.DatLoadFromDirPath = dirPath;
            int files = 0, accounts = 0;
            await Task.Run(() =>
            {
                files = AgentDbConnector.Insert("insert into ndfl2_file(file_name, inn, year, content) values (@p0, @p1, @p2, @p3)",
                    Directory.GetFiles(dirPath, "*.xml").Select(f =>
                    {
                        var x = XDocument.Load(f);
                        var inn = x.Descendants().Attributes("ИННЮЛ").Concat(x.Descendants().Attributes("ИННФЛ")).Select(a => a.Value).FirstOrDefault();
                        var year = x.Descendants().Attributes("ОтчетГод").Select(a => a.Value).FirstOrDefault();
                        return new object[] { Path.GetFileName(f), inn, year, x.ToString() };
                    }).ToList());
                foreach (var f in Directory.GetFiles(dirPath, "*.xlsx"))
                    accounts += AgentDbConnector.Insert("insert into account_plan(code, name) values (@p0, @p1)", AgentDbConnector.ReadTwoColumns(f).Cast<object[]>());
            });
            XtraMessageBox.Show(owner, string.Format("Загружено файлов 2-НДФЛ: {0}, счетов плана: {1}.", files, accounts), "Загрузка плана счетов из файлов 2-НДФЛ");
        }
    }

    public class WordDocumentHelper
    {
        /// <summary>Loads the amounts (code in column A, amount in column B) of the workbook into the agent database; returns how many.</summary>
        public int LoadAmountFromExcel(string path)
        {
            string error;
            if (!AgentDbConnector.CheckConnectAgentDb(out error)) return 0;
            var rows = AgentDbConnector.ReadTwoColumns(path)
                .Select(r => { decimal d; return decimal.TryParse(r[1].Replace(',', '.'), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out d) ? new object[] { r[0], d } : null; })
                .Where(r => r != null).ToList();
            return AgentDbConnector.Insert("insert into amount(code, amount) values (@p0, @p1)", rows);
        }
    }
}
