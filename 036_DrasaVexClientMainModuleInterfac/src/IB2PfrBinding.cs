/*
 * Declares a binding whose only member registers its commands.
 */
namespace DrasaVex.Client.Main.Module.Interface
{
    public interface IB2PfrBinding
    {
        void RegisterCommands();
    }
}
