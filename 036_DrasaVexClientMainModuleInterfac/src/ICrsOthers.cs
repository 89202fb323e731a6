using DrasaVex.Domain.CrsDocument.Edit;

namespace DrasaVex.Client.Main.Module.Interface
{
	/// <summary>
	/// Account (Crs) sheet dictionaries: filling, cache and value lookup per report.
	/// </summary>
	public interface ICrsOthers
	{
		 /// <summary>
	 	 /// проход по всем справочникам со списком rownum=numrow заполнением методов вч
		 /// и записью в кэш.
		 /// </summary>
		 /// <param name="oneAccount"></param>
		 /// <param name="reportId"></param>
		void InitRef(CrsSheetEdit oneAccount, string reportId);

		/// <summary>
		/// Fills keyVal and namVal for the reference. currVal optionally gives the current value.
		/// </summary>
		bool GetRefChoiceValues(string keyRef, string reportId, out string keyVal, out string namVal, string currVal = null);

		/// <summary>
		/// Замещение ситуации dictionary.GetValue(key,reportId,code);
		/// в случае загрузки новых справочников из прогрузочных файлов проверяет их 
		/// наличие и в случае отсутствия обнуляет.
		/// </summary>
		/// <param name="keyRef"></param>
		/// <param name="reportId"></param>
		/// <param name="code"></param>
		/// <returns></returns>
		string GetRefValue(string keyRef, string reportId, string code, bool isKey, int numcol = -1);

		/// <summary>
		/// When dict is null, a container is not supplied by the caller.
		/// </summary>
		void InitCrs(string reportId, IB2DictionaryContainer dict = null);
	}
}
