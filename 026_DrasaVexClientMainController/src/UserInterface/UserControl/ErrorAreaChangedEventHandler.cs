/*
 * Handler signature for error-area change events: sender plus event arguments.
 */
namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    public delegate void ErrorAreaChangedEventHandler(
                    object sender,
                    ErrorAreaChangedEventArgs e);
}
