/*
 * Three independent forms and one command class, sharing no state. Doc_Info passes a document id
 * to DebugInfoForm. WarrantParams collects an INN, KPP and name and starts a bankruptcy search by
 * INN. MainForm reports whether the connector allows the registration card.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Desktop.DebugInfo;
using DrasaVex.Client.Main.Controller.Connector;
using DrasaVex.Core;

namespace DrasaVex.Client.Desktop
{
    /// <summary>Доп. информация по документу: the debug information form of an existing document.</summary>
    public class Doc_Info
    {
        public void Execute(Guid docId)
        {
            DebugInfoForm.ExecuteForExistingDoc(docId);
        }
    }
}

namespace DrasaVex.Client.Desktop.Warrant.WarantSite
{
    /// <summary>Банкротство: INN, KPP and name of an organisation, searched in the bankruptcy register (B2Constants.BankruptSearch).</summary>
    public class WarrantParams : DialogFormBase
    {
        public WarrantParams(string inn, string kpp, string name) : base("Проверка сведений о банкротстве", 420)
        {
            // Only the INN editor is kept in a variable, because the button callback reads and
            // checks just that value. Null arguments become empty text.
            var teInn = AddRow("ИНН:", new TextEdit { Text = inn ?? "" });
            AddRow("КПП:", new TextEdit { Text = kpp ?? "" });
            AddRow("Наименование:", new TextEdit { Text = name ?? "" });
            AddButtons(() =>
            {
                // An empty or whitespace-only INN shows a warning and the callback returns false;
                // no search is started.
                if (string.IsNullOrWhiteSpace(teInn.Text))
                {
                    XtraMessageBox.Show("Необходимо указать ИНН.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // The INN is trimmed, escaped with Uri.EscapeDataString and appended to
                // B2Constants.BankruptSearch, so " 7701 " is sent as "7701".
                Process.Start(B2Constants.BankruptSearch + Uri.EscapeDataString(teInn.Text.Trim()));
                return true;
            });
        }
    }
}

namespace DrasaVex.Client.Connectors.RegCard
{
    /// <summary>Регистрационная карта Коннектора: what the connector permits for this workplace.</summary>
    public class MainForm : DrasaVex.Client.Desktop.InfoTextForm
    {
        public MainForm() : base("Регистрационная карта Коннектора")
        {
            // The text is set once, so it reflects canRegCard as it was when the form was created.
            Memo.Text = utilsConnector.canRegCard() ? "Коннектор подключен." : "Коннектор не подключен: регистрационная карта недоступна.";
        }
    }
}
