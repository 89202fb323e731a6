/*
 * Contracts for document processing. One recalculates a document inside an open editor and returns
 * a bool, with ErrorMessage alongside. The other writes a document into an XmlFormer while
 * reporting progress.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Pfr
{
    internal interface IPfrDocRecalcer
    {
        bool RecalcDocumentInEditor(DocSlot aDoc, DrasaVex.Client.Interface.Pfr.IPfrEditorSide aEditor, IProgressBlock aProgressBlock);
        string ErrorMessage { get; }
    }
}

namespace DrasaVex.Client.Main.Pfr.Export
{
    internal interface IPfrRawExportBase
    {
        void RawExport(DocSlot aDoc, XmlFormer aXml, IProgressBlock aProgress);
    }
}
