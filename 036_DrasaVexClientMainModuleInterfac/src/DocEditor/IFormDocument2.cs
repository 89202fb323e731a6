/*
 * Declares what a document editor form exposes to other code: PfrSide, a read-only flag, report
 * parameters and identifiers, and its IMainMenuForm2. It also offers actions to select a Pfr error
 * by sub-document, activate a part by code and log an EventType for the document.
 */
using DrasaVex.Client.Interface.Pfr;
using DrasaVex.Client.Main.Module.Interface.MainForm;
using DrasaVex.Domain.EventLog;

namespace DrasaVex.Client.Main.Module.Interface.DocEditor
{
    public interface IFormDocument2
    {
		IPfrEditorSide PfrSide { get;  }
	    bool ReadOnly { get; }
		object ReportParams { get; }
		object StandardReport { get; }
		string ReportID { get; }
	    IMainMenuForm2 GetMainMenuForm();

		void SelectPfrErrorWithSubDoc(long aSubDocId);

		void ActivatePart(string aCode);
	    void LogDocumentAction(EventType aEventType, string aOthersInfo = null);
    }
}
