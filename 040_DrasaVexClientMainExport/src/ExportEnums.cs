/*
 * Groups public enumerations used across the export code: affected item kinds, sign and sender
 * rules, error flags, report format and theme, log targets, file format numbers, presence
 * requirements, previous-document access, key recognition results, schema check methods and value
 * format types. Only ErrorFlags is a bit set; the rest are single choices. Each enum has a member
 * with value zero, which is what a default-initialized field holds.
 */
using System;

namespace DrasaVex.Client.Main.Export
{
    public enum AffectedItemType
    {
        None,
        KprCell,
        KprRow,
        KprSheet,
        PfrSubDoc,
        BigDocRow,
        CrsSheet,
        NonXMLSheet,
        /// <summary>
        /// Pfr, CrsStorage and NormalCell share one line and continue the numbering, taking values
        /// 8, 9 and 10.
        /// </summary>
        Pfr, CrsStorage, NormalCell
    }

    public enum EnImitateSign
    {
        Default,
        No,
        Yes
    }

    public enum EnSenderInnKppRule
    {
        Auto,
        MainOrg,
        AccStream,
        Branch
    }

    public enum EnWarrantInfoRule
    {
        NoIsop = 0,
        WithIsop = 1,
        Debug_WithIsop_PureGuid = 2,
        Debug_NoIsop_GuidWithName = 3,
        NoIsop_GuidOnly = 4,
        /// <summary>
        /// The negative value keeps this member apart from 0 to 4, and because every value is
        /// explicit, reordering members does not change stored numbers.
        /// </summary>
        _zInt_WithIsopNoFile = -1
    }

    /// <summary>
    /// Flags combine with |; for example, Rollbackable | SchemaCheck is 2 + 128 = 130. Test a bit
    /// with &amp; or HasFlag rather than ==.
    /// </summary>
    [Flags]
    public enum ErrorFlags
    {
        None = 0,
        DebugOnly = 1,
        Rollbackable = 2,
        ThresholdReachedError = 4,
        ForceOverThreshold = 8,
        NoCurrentAffectedArea = 16,
        SolverProblems = 32,
        /// <summary>
        /// SolverRestriction and AssumeErrOnSolver are aliases of SolverProblems (32), so they set
        /// the same bit and cannot be told apart at run time.
        /// </summary>
        SolverRestriction = SolverProblems, AssumeErrOnSolver = SolverProblems,
        SchemaFileMessage = 64,
        SchemaCheck = 128,
        ForImportSystem = 256,
        DocSpecFormat = 512,
        FileOperation = 1024,
    }

    public enum ExchangeReportFormat
    {
        Text,
        Html,
        erfRtf,
    }

    public enum ExchangeReportTheme
    {
        None,
        Export,
        Check,
        Import
    }

    public enum ExlogTarget
    {
        MultiOperation,
        NavigatorOneDoc,
        DocEditor,
        VisualGrid
    }

    /// <summary>
    /// Member values equal the numbers in their names, so (ImnsFileFormat)503 yields f503; any
    /// other int still casts but matches no named member.
    /// </summary>
    public enum ImnsFileFormat
    {
        None = 0,
        f501 = 501,
        f502 = 502,
        f503 = 503,
        f504 = 504,
        f505 = 505,
        f506 = 506,
        f507 = 507,
        f508 = 508,
        f509 = 509
    }

    public enum KprSignType
    {
        Null,
        Boss,
        PresentFL,
        PresentOrg,
        Taxpayer,
        Present,
        AccountantGeneral,
        Executor
    }

    public enum PresenceRequirement
    {
        None,
        NonRequired,
        Required,
        ConditionallyRequired,
        RequiredOrEmpty,
        Deferred
    }

    public enum PrevDocAccess
    {
        CurrentDoc,
        PrevDoc,
        ForcedPrevDoc
    }

    public enum RecognizeCellKeyResult
    {
        None,
        OldCellKey,
        NewCellKey
    }

    public enum SchemaCheckMethod
    {
        NoCheck,
        ClassicXsd,
        Schematron
    }

    public enum ValueFormatType
    {
        None,
        Char,
        Text,
        IntegerNum,
        RealNum,
        Date,
        Inn,
        Kpp,
        Unp,
        Code
    }
}
