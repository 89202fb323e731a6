namespace DrasaVex.Client.Main.Module.Interface
{
	/// <summary>
	/// Интерфейс для загрузки/выгрузки декларации
	/// </summary>
	public interface IB2ReportLoader
	{
		/// <summary>
		/// Returns the report id for the loaded document. UnloadReport takes that report id.
		/// </summary>
		string LoadReport(string aDocID);
		void UnloadReport(string aReportID);

		// получить связки ключ-значение для определенного документа
		IB2KeyBindingContainer GetKeyBindingContainer(string aReportID);

		// получить коллекцию динамических структур для всех областей отчета
		IB2DynamicContainer GetDynamicContainer();
	}
}
