/*
 * Opens a child-grid dialog for a big-data report cell chosen by a string key. The key is first
 * mapped to a dialog caption, and several keys share the same caption. The caption, the key, the
 * report parameters and the part number and cell id from BigDataParams then go to
 * ModelSelector.GetGrid to build the grid model. ChildGridService shows that grid, and its result
 * is returned to the caller unchanged.
 */
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.BigData.ChildGrid;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;
using DevExpress.Utils;
using DrasaVex.Client.Main.Controller.InteractionServices.BigData.ChildGrid;
using DrasaVex.Client.Main.ViewModel.AllProperties;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Controller.BigData.Parts
{
    /// <summary>
    /// Модели Диалоговых БД
    /// </summary>
    public class DialogSelector
    {
        public static ChildGridServiceResult ShowDialog(string dialogKey, ReportParams rp, BigDataParams bpr)
        {
            // A key not listed in the switch leaves the caption empty, but the dialog is still
            // built and shown with that key.
            string caption = "";

            switch (dialogKey)
            {
                case "040043":
                    caption = "Расшифровка справки о доходах физического лица";
                    break;
                case "051052":
                    caption = "Сумма предоставленных стандартных налоговых вычетов";
                    break;

                // Grouped case labels only share a caption; each key is still passed to GetGrid
                // unchanged.
                case "100110":
                case "200210":
                case "120130":
                    caption = "Номера и даты документов, подтверждающих оплату налога";
                    break;
                case "120":
                    caption = "Даты принятия на учет";
                    break;
                case "130":
                    caption = "ИНН/КПП продавцов";
                    break;
                case "100":
                case "180":
                    caption = "ИНН/КПП покупателей";
                    break;

                case "150":
                case "035":
                case "115":
                    caption = "Регистрационные номера таможенных деклараций";
                    break;

                case "120210":
                    caption = "Сведения о посреднической деятельности";
                    break;

                // This suffixed key has the same caption as "120210" but is still handed to
                // GetGrid as a separate key.
                case "120210_562":
                    caption = "Сведения о посреднической деятельности";
                    break;

                case "036":
                case "116":
                    caption = "Код(ы) вида товаров";
                    break;

                case "Trace":
                case "dSFPrevDoc":
                    caption = "Информация по прослеживаемости товаров";
                    break;
            }

            ChildGridService child = new ChildGridService();

            // bpr is used twice here: its PartNo and CellId go to GetGrid, and the whole object
            // goes to ChildGridService.ShowDialog together with the grid.
            var result = child.ShowDialog(ModelSelector.GetGrid(bpr.PartNo, caption, "", rp, dialogKey, bpr.CellId), bpr);

            return result;
        }
    }
}
