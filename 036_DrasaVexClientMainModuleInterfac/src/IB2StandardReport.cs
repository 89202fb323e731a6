/*
 * Declares a report exposing its id, DocumentEdit, B2Report instance, a settable data turn mode
 * and report parameters.
 */
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Domain.Document.Edit;

namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2StandardReport
	{
		int DocumentDataTurnMode { get; set; }
		string ReportId { get;}
		DocumentEdit Document { get; }

		B2Report Instance { get; }
	  	object getReportParams();
	}
}
