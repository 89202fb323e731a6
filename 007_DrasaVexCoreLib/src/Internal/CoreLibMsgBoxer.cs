/*
 * Routes error, information and debug messages through a replaceable ICoreLibMsgBoxer, shown by
 * default as WinForms message boxes. The static constructor installs the one built-in instance as
 * the current handler. The static methods forward to whichever handler is current, and
 * SetMsgBoxer(null) restores the built-in one.
 */
using System.Windows.Forms;

namespace DrasaVex.CoreLib.Internal
{
	/// <summary>
	/// Заготавливает сообщения встроенными средствами .NET.
	/// </summary>
	public class CoreLibMsgBoxer : ICoreLibMsgBoxer
	{
		private static CoreLibMsgBoxer fInstance;
		private static ICoreLibMsgBoxer fCurrentMsgBoxer;


		static CoreLibMsgBoxer()
		{
			fInstance = new CoreLibMsgBoxer();
			fCurrentMsgBoxer = fInstance;
		}


		public static void ErrorMsgBox(string aMessage, string aTitle = null)
		{
			fCurrentMsgBoxer.ErrorMsgBox(aMessage, aTitle);
		}


		public static void InfoMsgBox(string aMessage, string aTitle = null)
		{
			fCurrentMsgBoxer.InfoMsgBox(aMessage, aTitle);
		}


		public static void DebugMsgBox(string aMessage, string aTitle = null)
		{
			fCurrentMsgBoxer.DebugMsgBox(aMessage, aTitle);
		}

		public static void SetMsgBoxer(ICoreLibMsgBoxer aValue)
		{
			// A null argument does not leave the handler unset but falls back to the built-in
			// instance, so the forwarding methods always have a target.
			if (aValue != null)
				fCurrentMsgBoxer = aValue;
			else
				fCurrentMsgBoxer = fInstance;
		}


		#region И Н Т Е Р Ф Е Й С Н Ы Е   Р Е А Л И З А Ц И И ######################

		void ICoreLibMsgBoxer.ErrorMsgBox(string aMessage, string aTitle)
		{
			if (aTitle.IsNullOrEmpty())
				aTitle = "Ошибка";
			// A null or empty title is replaced by a default, and errors are shown with the
			// Warning icon.
			MessageBox.Show(aMessage, aTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}


		void ICoreLibMsgBoxer.InfoMsgBox(string aMessage, string aTitle)
		{
			if (aTitle.IsNullOrEmpty())
				aTitle = "Информация";
			MessageBox.Show(aMessage, aTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}


		void ICoreLibMsgBoxer.DebugMsgBox(string aMessage, string aTitle)
		{
			if (aTitle.IsNullOrEmpty())
				aTitle = "Отладка";
			// Debug boxes differ from information boxes only in their default title.
			MessageBox.Show(aMessage, aTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}


		#endregion
	}
}
