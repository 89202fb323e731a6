/*
 * Init passes a new OiCoreLibMsgBoxer, which forwards to OiDialogs, to
 * CoreLibMsgBoxer.SetMsgBoxer.
 */
using DrasaVex.CoreLib.Internal;
using DrasaVex.Client.UserInterface.Internal;

namespace DrasaVex.Client.UserInterface
{
    public static class OiUserInterface
    {
        public static void Init() {
            CoreLibMsgBoxer.SetMsgBoxer(new OiCoreLibMsgBoxer());
        }
    }
}
