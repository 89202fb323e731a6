using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Implementers
{
    internal enum SubDocCaptionRule { Static, Fio, Dynamic }

    /// <summary>A personified form (by template number): its list columns, sub-documents, menus, checks, import, mass editing.</summary>
    internal partial interface IPfrDocImplementer
    {
        SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume);
        PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume);
        PfrSubDocType GetSubDocTypeForPersonLinking();
        PfrSubDocType[] GetSolvUsableSubDocs();
        void AddNecessarySubDocs(PfrDocContext aDocContext);
        bool CanCheck();
        IPfrDocChecker GetChecker();
        bool CanExport();
        bool CanXsdCheck();
        bool CanRawExport();
        bool CanRecalc();
        IPfrDocRecalcer GetRecalcer();
        List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext);
        List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext);
        void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled);
        void OnEditorOpen(PfrEditorSide aEditor);
        void OnEditorClosing(PfrEditorSide aEditor);
        bool CanMassEdit(string aVolumeCode);
        IPfrMassEditor GetMassEditor(string aVolumeCode);
        bool CanCfod(PfrDocContext aDocContext);
        IPfrCfodExecutor GetCfodExecutor();
        string GetPfrErrorsTabName();
        bool CanImportToDocument();
        void GetFiltersForImport(DocSlot aDoc, out string rFilterName, out string rFilterMask);
        DateTime? GetDismissFilterDate(PfrDocContext aDocContext);
        bool CanRawImportToDocument();
    }

    internal interface IPfrSubDocImplementer
    {
        ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache);
        ISDRootRecord CreateRecord();
        void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, DrasaVex.Domain.QueryRecords.TrRecords.TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache);
        bool IsSpecial();
        SubDocCaptionRule CaptionRule();
        string GetCaption(ISubDocExItem aItem = null);
        int GetSortWeight();
        bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem);
    }

    internal interface IPfrDocChecker
    {
        void CheckDocument(DocSlot aDoc, DrasaVex.Client.Interface.Verify.IB2VerifyProcessResult aResult, DrasaVex.Client.UserInterface.IProgressBlock aProgressBlock);
        void CheckDocument(DocSlot aDoc, Guid aReportID, DrasaVex.Client.Interface.Verify.IB2VerifyProcessResult aResult, DrasaVex.Client.UserInterface.IProgressBlock aProgressBlock);
    }
}
