/*
 * String cells addressed by a key and five indexes; values are read, set or removed, and the
 * storage can be cleared entirely.
 */
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal interface ISdCellsStorage
	{
		void Clear();
		/// <summary>
		/// When a caller omits aDefault, its value is null.
		/// </summary>
		string GetValue(PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum, string aDefault = null);
		void SetValue(PfrKey aKey, string aValue, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum);
		void RemoveValue(PfrKey aKey, int aTableNum, int aLineNum, int aMiniNum, int aMicroNum, int aNanoNum);
	}
}
