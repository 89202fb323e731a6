/*
 * Contract with a single call that opens the user manual.
 */
namespace DrasaVex.Client.Desktop.Module.Interface
{
    public interface IUserManual
    {
        void OpenUserManual();
    }
}
