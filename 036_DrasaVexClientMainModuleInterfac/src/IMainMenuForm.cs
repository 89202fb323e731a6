/*
 * Declares the main form's view of the active child form and report, with one settable active
 * binding per binding kind. It also offers actions to refresh find menu items, reopen the document
 * properties form, clear active bindings, open the manual and set the database caption.
 */
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IMainMenuForm
	{		
		XtraForm ActiveChildForm { get; set; }
		IB2StandardReport ActiveReport { get; set; }

		IB2ReportPartBinding ActiveReportPartBinding { get; set; }
		IB2ReportPartGroupBinding ActiveReportPartGroupBinding { get; set; }
		IB2GridBinding ActiveGridBinding { get; set; }
		IB2ButtonEditBinding ActiveButtonEditBinding { get; set; }
        IB2PfrBinding ActivePfrBinding { get; set; }
        
		void RefreshFindMenuItems();
		void ShowDocumentPropsForm(); // было добавленно для переоткрытия формы расчетного параметра (для настроек окна)
        void NullActiveBindings();
        void OpenUserManual();
		void SetDbName(string caption);
	}
}
