using System.Collections.Generic;

namespace DrasaVex.Client.Main.Module.Interface
{
	/// <summary>
	/// Key/value store for one report's cells. The key has the form ReportID.PartID.CellKey.
	/// </summary>
	public interface IB2KeyBindingContainer
	{
		// получить значение по ключу ReportID.PartID.CellKey (используется в методах расчетной функциональности)
		string GetValue(string aKey);
		
		// выдает значение расчетной ячейки с учетом номеров строки и страницы
		string GetValue2(string aKey, int numSheet = 0, int numRow = 0, string sDefValue = "", bool isNotEmpty = false);
		
		/// <summary>
		/// The extended key form of GetValue.
		/// </summary>
		string GetValueEx(string aKey);
		/// <summary>
		/// Returns aDefault when the key has no value.
		/// </summary>
		string GetValue(string aKey, string aDefault);
		bool TryGetValue(string aKey, out string rValue);
		
		/// <summary>
		/// all, iscreate and istemp control the scope, creation and temporary storage. markEdited
		/// sets IsEdited on the binding.
		/// </summary>
		void SetValue(string key, string val, bool all = true, bool iscreate=false, bool istemp = false, bool markEdited = true);
		/// <summary>
		/// Same as SetValue, but returns the affected binding.
		/// </summary>
		IB2KeyBinding SetValueEx(string key, string val, bool all = true, bool iscreate = false, bool istemp = false, bool markEdited = true);
		IEnumerable<IB2KeyBinding> GetAllBindings();

		/// <summary>
		/// aAll false clears only part of the flags. true clears them all.
		/// </summary>
		void ClearIsEdited(bool aAll = false);

		/// <summary>
		/// numSheet 0 selects the default sheet.
		/// </summary>
		bool IsEmptySheet(string template, int numSheet = 0);
		// очищает ключи части отчета перед импортом динамической страницы
		void ClearPart(string partKey);
	}
}
