namespace DrasaVex.Domain.Enums
{
	public enum DocExportFormatType
	{
		/// <summary>
		/// The values are implicit, with None = 0, Xml = 1 and Txt = 2.
		/// </summary>
		None,
		Xml,
		Txt,
		Kpr = Xml, // the KPR exporter and importer exchange the forms whose export format is xml by their exchange templates
		Text = Txt,
	}
}
