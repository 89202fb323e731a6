/*
 * Export formats numbered implicitly from zero: None 0, Xml 1, Txt 2.
 */
namespace DrasaVex.Domain.Enums
{
	public enum DocExportFormatType
	{
		None,
		Xml,
		Txt
	}
}
