/*
 * Declares a report part group binding that only registers commands.
 */
namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2ReportPartGroupBinding
	{
		void RegisterCommands();
	}
}
