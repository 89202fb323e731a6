namespace DrasaVex.Client.Desktop.Forms
{
    /// <summary>
    /// Создание нового экземпляра документа: с данными текущего документа или пустого.
    /// </summary>
    public class InstantiateReportModeForm : CopyDataModeForm
    {
        public InstantiateReportModeForm()
            : base("Новый экземпляр", "Создать новый экземпляр документа:",
                "с данными текущего документа", "пустой (без данных)")
        {
        }
    }
}
