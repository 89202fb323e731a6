/*
 * Scanner node kinds numbered from None 0 to Whitespace 12, with separate ElementStart and
 * ElementEnd.
 */
namespace DrasaVex.CoreLib.Xml
{
	public enum XmlScannerNodeType
	{
		None = 0,
		Text = 1,
		CDATA = 2,
		Entity = 3,
		ProcessingInstruction = 4,
		Comment = 5,
		DocumentType = 6,
		Notation = 7,
		SignificantWhitespace = 8,
		ElementStart = 9,
		ElementEnd = 10,
		Eof = 11,
		Whitespace = 12,
	}
}
