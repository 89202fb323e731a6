/*
 * Describes how the application handles the employment-record kind of ЕФС-1 document. Callers ask
 * an IPfrDocImplementer for capabilities and get flags or handler objects back. The list grid
 * shows SNILS and INN, plus two flag columns read from the first two characters of ExData1.
 * Per-person sections use the EfTd2023 type, both for new persons and for person linking. Every
 * document is given a "static" EfTd2023_Def special section, from which ImplSubDoc_TdData copies
 * defaults. Import, raw import, export, recalculation and raw export are on. Checking, mass
 * editing and ЦФОД are off.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Import;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Check.Common;
using DrasaVex.Client.Main.Pfr.Import.Efs;
using DrasaVex.Client.Main.Pfr.Export.Efs;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    /// <summary>Реализация обработчика текстовых документов ЕФС-1 2023</summary>    
    class ImplDoc_Td : IPfrDocImplementer
    {
        /// <summary>
        /// Name of the volume holding the per-person sections; both raw sub-document exporters only
        /// export records on a volume with this code.
        /// </summary>
        public const string cMainVolumeCode = "main";

        /// <inheritdoc />
        public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume)
        {
            // The column widths below are 210 for the caption, 100 each for СНИЛС and ИНН and 40
            // each for the two flags.
            SubDocColumns lRes = new SubDocColumns() { Width = 510 };
            lRes.AddStdCaption(210);
            lRes.Add(new SubDocColumn("Snils") { Expr = x => x.Snils, Caption = "СНИЛС", Width = 100 });
            lRes.Add(new SubDocColumn("Inn") { Expr = x => x.Inn, Caption = "ИНН", Width = 100 });
            // The flag columns test single characters of ExData1. For example, ExData1 "AB" shows
            // "да" under both ТД and Стаж, while "XB" shows it only under Стаж.
            lRes.Add(new SubDocColumn("IsTd") { Expr = x => x.ExData1.XSubstring(0, 1) == "A" ? "да" : "", Caption = "ТД", Width = 40 });
            lRes.Add(new SubDocColumn("IsStage") { Expr = x => x.ExData1.XSubstring(1, 1) == "B" ? "да" : "", Caption = "Стаж", Width = 40 });
            return lRes;
        }

        /// <inheritdoc />				
        public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume)
        {
            return PfrSubDocType.EfTd2023;
        }

        /// <summary>
        /// The field itself is returned, so every caller gets the same array instance and a change
        /// to an element would be seen by all.
        /// </summary>
        static readonly PfrSubDocType[] cSolvUsableSubDocs = { PfrSubDocType.tdData };

        /// <inheritdoc />
        PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs()
        {
            return cSolvUsableSubDocs;
        }

        /// <inheritdoc />
        public void AddNecessarySubDocs(PfrDocContext aDocContext)
        {
            // ImplSubDoc_TdData.PopulateNewSubDoc looks up this same "static" key and EfTd2023_Def
            // type to copy its defaults into each new person record.
            aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.EfTd2023_Def);
        }

        /// <inheritdoc />
        ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod()
        {
            return ExporterCheckMethod.CheckExportedBySchema;
        }

        /// <inheritdoc />
        public bool CanCheck()
        {
            // Returns false to match GetChecker returning null.
            return false;
        }

        /// <inheritdoc />
        public IPfrDocChecker GetChecker()
        {
            return null;
        }

        /// <inheritdoc />
        public bool CanExport()
        {
            return true;
        }

        /// <inheritdoc />
        public IPfrExportMaster GetExporter()
        {
            // The export handler is a new instance on each call, so no state carries over between
            // exports.
            return new Exporter_EfsTd_2026();
        }

        /// <inheritdoc />
        public bool CanXsdCheck()
        {
            return true;
        }

        /// <inheritdoc />
        public bool CanRecalc()
        {
            return true;
        }

        /// <inheritdoc />
        public IPfrDocRecalcer GetRecalcer()
        {
            return new Recalc_KprPartOnly();
        }

        /// <inheritdoc />
        public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext)
        {
            // Returns an empty list rather than null, so callers can iterate it without a check;
            // GetPopupMenus, by contrast, returns null.
            List<PfrMenuItem> lRes = new List<PfrMenuItem>();
            return lRes;
        }

        /// <inheritdoc />
        public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext)
        {
            return null;
        }

        /// <inheritdoc />
        public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled)
        {
        }

        /// <inheritdoc />
        public void OnEditorOpen(PfrEditorSide aEditor)
        {
        }

        /// <inheritdoc />
        public void OnEditorClosing(PfrEditorSide aEditor)
        {
        }

        /// <inheritdoc />
        public bool CanMassEdit(string aVolumeCode)
        {
            return false;
        }

        /// <inheritdoc />
        public MassEdit.IPfrMassEditor GetMassEditor(string aVolumeCode)
        {
            if (aVolumeCode == cMainVolumeCode)
            {
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <inheritdoc />
        public bool CanCfod(PfrDocContext aDocContext)
        {
            return false;
        }

        /// <inheritdoc />
        public DrasaVex.Client.Main.Pfr.MassEdit.IPfrCfodExecutor GetCfodExecutor()
        {
            return null;
        }

        /// <inheritdoc />
        public string GetPfrErrorsTabName()
        {
            // This caption names the tab where personal-data errors are listed.
            return "Персонифицированные сведения";
        }

        public bool CanImportToDocument()
        {
            return true;
        }

        public void GetFiltersForImport(DocSlot aDoc, out string rFilterName, out string rFilterMask)
        {
            // ? matches one character and * any run, so a file like "XФР_1_ЕФС-1_2.xml" matches.
            // The mask is set first because the filter name below embeds it.
            rFilterMask = "?ФР_*_ЕФС-1_*.xml";
            rFilterName = "Файлы сведений ЕФС-1 (" + rFilterMask + ")";
        }

        public IPfrImportBase GetImporterToDocument()
        {
            // Passing aIsTd: true makes the importer use the employment-record form, which matches
            // the section type of this document.
            return new Import_Efs_2026(aIsTd: true);
        }

        public DateTime? GetDismissFilterDate(PfrDocContext aDocContext)
        {
            // Returns null when the context or its Doc is null; otherwise returns the begin date
            // of the document period.
            return aDocContext?.Doc?.Period.BeginDate;
        }

        public bool CanRawImportToDocument()
        {
            return true;
        }

        public IPfrRawImportBase GetRawImporterToDocument()
        {
            // aIsTd: true lets raw import accept employment-record data into this document.
            return new RawImport_Efs_2023(aIsTd: true);
        }

        /// <inheritdoc />
        PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking()
        {
            // Uses the same section type as GetSubDocTypeForNewPersonAdded, so linked persons and
            // newly added persons end up in sections of one kind.
            return PfrSubDocType.EfTd2023;
        }

        /// <inheritdoc />
        bool IPfrDocImplementer.CanRawExport()
        {
            return true;
        }

        /// <inheritdoc />
        IPfrRawExportBase IPfrDocImplementer.GetRawExporter()
        {
            return new PfrRawCommonExporter();
        }
    }
}
