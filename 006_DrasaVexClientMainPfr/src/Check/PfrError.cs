using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Check
{
	internal class PfrError
	{
		public long SubDocID;
		public ErrorLevel Level;
		/// <summary>
		/// Код ошибки
		/// Используется только для внешних проверок, задизанных самой ПФР
		/// </summary>
		public string OfficialCode;
		public string Place;
		public string Message;

		/// <summary>
		/// Only Critical and Impact1 count; every other level returns false.
		/// </summary>
		public bool IsCriticalOrWorse()
		{
			switch (Level)
			{
				case ErrorLevel.Critical:
				case ErrorLevel.Impact1:
					return true;
					
				default:
					return false;
			}
		}
	}
}
