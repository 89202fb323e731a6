/*
 * Lets a button-edit binding register its commands when asked.
 */
namespace DrasaVex.Client.Main.Module.Interface
{
	public interface IB2ButtonEditBinding
	{
		void RegisterCommands(); 
	}
}
