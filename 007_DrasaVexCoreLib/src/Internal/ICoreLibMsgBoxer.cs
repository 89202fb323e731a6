/*
 * Three message methods, error, info and debug, each with optional null title.
 */
namespace DrasaVex.CoreLib.Internal
{
	public interface ICoreLibMsgBoxer
	{
		void ErrorMsgBox(string aMessage, string aTitle = null);
		void InfoMsgBox(string aMessage, string aTitle = null);
		void DebugMsgBox(string aMessage, string aTitle = null);
	}
}
