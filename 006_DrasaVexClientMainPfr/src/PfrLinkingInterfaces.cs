using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr
{
    /// <summary>A sub-document that holds a person and is linked to the person directory.</summary>
    internal interface IPfrSubDocPersonLinkingImplementer
    {
        PersonLinkFieldSet GetFieldSet();
        List<PfrKey> GetCellKeysForLoadRecord();
        void FillPerson(PfrSubDocExpressFields aExFields, LightCellsStorage aCells, FilePerson aResPerson);
    }

    /// <summary>A sub-document written to the internal (raw) exchange format.</summary>
    internal interface IPfrRawSubDocExporter
    {
        bool CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode);
        void RawExportSubDoc(XmlFormer aXml, ISDRootRecord aRecord);
    }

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
