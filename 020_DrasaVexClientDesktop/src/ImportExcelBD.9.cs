namespace DrasaVex.Client.Desktop
{
    using DevExpress.XtraEditors;
    using DrasaVex.Client.Desktop.Module.Interface;

    public partial class ImportExcelBD : XtraForm, IExcelForm
    {
    }
}
