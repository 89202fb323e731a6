/*
 * Declares the contracts for a tree of controls, where each control holds its children in Controls
 * and points back through Parent, plus contracts for report parts, plain string values and XML
 * file types that take their code as text to parse.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.ViewModel.Interfaces
{
    public interface IB2Control
    {
        string               Id           { get; set; }
        bool                 IsVisible    { get; set; }
        bool                 IsDeleted    { get; set; }
        bool                 IsNew        { get; set; }
        string               Caption      { get; set; }
        /// <summary>
        /// Nothing in the interface ties Controls to Parent, so the two links stay consistent only
        /// if whoever sets one also sets the other.
        /// </summary>
        List<IB2Control>     Controls     { get; set; }
        int                  Height       { get; set; }
        int                  Width        { get; set; }
        bool                 IsReadOnly   { get; set; }
        /// <summary>
        /// Type has no setter, so each implementing class reports its own kind rather than having
        /// it assigned.
        /// </summary>
        ControlTypeEnum      Type         { get; }
        string               Tooltip      { get; set; }
        string               ReportId     { get; set; }
        string               ReportPartId { get; set; }
        IB2Control           Parent       { get; set; }
    }

    public interface IB2ReportPart
    {
        PartEngineType PartType         { get; }
        string         Id               { get; set; }
        bool           IsVisible        { get; set; }
        string         OriginCaption    { get; }
        string         KeyTemplate      { get; }
    }

    public interface IB2Value
    {
        string Value { get; set; }
    }

    public interface IB2XmlFileType
    {
        XmlFileEnum FileType { get; }
        string      Code     { get; set; }

        void ParsingFile(string code);
    }
}
