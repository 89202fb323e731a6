/*
 * Declares an empty controller class with no members or behavior.
 */
namespace DrasaVex.Client.Main.Controller
{
    public class B2LayoutTabController
    {
    }
}
