/*
 * Handler signature for error click events: sender plus event arguments.
 */
namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    public delegate void PfrErrorClickEventHandler(object sender,
                                                           PfrErrorClickEventArgs e);
}
