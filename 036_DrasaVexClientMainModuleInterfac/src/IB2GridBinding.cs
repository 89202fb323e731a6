/*
 * Declares a grid binding with a dynamic flag and command registration hooks.
 */
namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2GridBinding
	{
		bool IsDynamic { get; }
		void RegisterCommands();
		void RaiseCanExecuteCommands();
	}
}
