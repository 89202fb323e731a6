using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Export.Raw
{
	/// <summary>The raw (internal format) export of personified-accounting sub-documents, implemented in the PFR part.</summary>
	public interface IPfrRawExportDispatcher
	{
		IPfrRawExportDispatcher CreateInstance();
		bool CanRawExportSubDocs(int aDocFormNum);
		void RawExportSubDocs(DocSlot aDoc, XmlFormer aXml, IProgressBlock aProgress);
	}
}
