/*
 * Declares a report part binding exposing its XtraForm, a float flag and command hooks.
 */
using DevExpress.XtraEditors;


namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2ReportPartBinding
	{
		bool IsFloat { get; }

		void RegisterCommands();
		void RaiseCanExecuteCommands();

		XtraForm DocumentForm { get; }
	}
}
