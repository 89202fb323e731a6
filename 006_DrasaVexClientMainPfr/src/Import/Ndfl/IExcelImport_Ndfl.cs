using System.Windows.Forms;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Import;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl
{
	/// <summary>Excel import into an income-tax document: the editor's (Q4) and the document list's (Q13) entry; null = cancelled.</summary>
	internal interface IExcelImport_Ndfl
	{
		ImportResult AskAndImportFileToDocument_Q4(DocSlot aDoc, IWin32Window aOwner);
		ImportResult AskAndImportFileToDocument_Q13(DocSlot aDoc, IWin32Window aOwner);
	}
}
