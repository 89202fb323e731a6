/*
 * Contract for showing an Excel form and for importing Excel data, both keyed by string ids and
 * both returning a bool.
 */
namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface IExcelForm
    {
        bool ShowForm(string docId, string partCode, string docFormId);

        bool import_excel(string form_num, string doc_id, string report_id);
    }
}
