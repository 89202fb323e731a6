// Stand-in for the agent database: another program's database, which the client reaches only where that program is
// installed. This machine has none, so it is never reachable and nothing is loaded into it.
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop
{
    public static class AgentDbConnector
    {
        public static bool CheckConnectAgentDb(out string error)
        {
            error = "База данных агента на этом компьютере не установлена.";
            return false;
        }
    }

    public static class AgentDbUtils
    {
        /// <summary>Reached only when the agent database answers, which it never does here.</summary>
        public static Task Load2NdflPlanFromDirAndFromXlsx(string dirPath, Form owner) => Task.CompletedTask;
    }

    public class WordDocumentHelper
    {
        /// <summary>
        /// Amounts loaded from the workbook into the agent database: none, as it is not reachable; the user is told so,
        /// as the 2-NDFL load tells it.
        /// </summary>
        public int LoadAmountFromExcel(string path)
        {
            if (!AgentDbConnector.CheckConnectAgentDb(out var error))
                XtraMessageBox.Show(error + Environment.NewLine + "Не удалось установить связь с базой данных агента.", "Загрузка сумм из файла Excel");
            return 0;
        }
    }
}
