/*
 * Implements ICoreLibMsgBoxer by forwarding error, info and debug message boxes, with message and
 * title unchanged, to the matching OiDialogs methods. The implementations are explicit, so they
 * are reached only through the interface.
 */
using DrasaVex.CoreLib.Internal;

namespace DrasaVex.Client.UserInterface.Internal
{
    public class OiCoreLibMsgBoxer: ICoreLibMsgBoxer
    {
        void ICoreLibMsgBoxer.ErrorMsgBox(string aMessage, string aTitle)
        {
            OiDialogs.ErrorMsgBox(aMessage, aTitle);
        }

        void ICoreLibMsgBoxer.InfoMsgBox(string aMessage, string aTitle)
        {
            OiDialogs.InfoMsgBox(aMessage, aTitle);
        }

        void ICoreLibMsgBoxer.DebugMsgBox(string aMessage, string aTitle)
        {
            OiDialogs.DebugMsgBox(aMessage, aTitle);
        }
    }
}
