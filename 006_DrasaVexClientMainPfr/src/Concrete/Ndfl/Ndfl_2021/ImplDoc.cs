/*
 * Supplies the document-level behaviour for this document kind: which sub-documents it needs, and
 * which checker, exporter, recalculator, importers, mass editor and CFOD executor it hands out.
 * Most capability methods return fixed answers. Two editor commands are wired by name.
 * GetEditorMenus creates them, OnEditorOpen enables them, and OnMenuItemClick routes clicks to
 * DoRenumSheets or DoMergeSheets. Both commands commit pending edits, change sub-documents in the
 * "main" volume through the document context, then notify the editor that the volume changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Check;
using DrasaVex.Client.Main.Pfr.Check.Ndfl;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.Ndfl;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2021;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Merge;
using DrasaVex.Client.Main.Pfr.Import.Ndfl;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021 {
    internal class ImplDoc: IPfrDocImplementer {
        /// <summary>
        /// These names tie GetEditorMenus, OnEditorOpen and OnMenuItemClick together, so a name
        /// must stay identical in all three places.
        /// </summary>
        public const string cMenuName_RenumSheets = "biNdflRenumSheets";
        public const string cMenuName_MergeSheets = "biNdflMergeSheets";
        /// <summary>
        /// Code of the volume used by renumbering, mass editing, the CFOD executor and the change
        /// notifications.
        /// </summary>
        public const string cMainVolumeCode = "main";

        /// <summary>
        /// A single shared array instance is returned on every call to GetSolvUsableSubDocs.
        /// </summary>
        private static readonly PfrSubDocType[] cSolvUsableSubDocs = new PfrSubDocType[] {PfrSubDocType.Ndfl_Sheet};


        #region --- doc handling ---
        /// <summary>
        /// The volume argument is not used, which is why GetCfodExecutor can pass null. Columns are
        /// the standard caption (width 200) plus a centred sheet-number column rendered with
        /// StableToString.
        /// </summary>
        public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume) {
            var rRetVal = new SubDocColumns();
            rRetVal.AddStdCaption(200);
            rRetVal.Add(new SubDocColumn("Num") {
                Expr = x => x.Num.StableToString(),
                Caption = "№ спр",
                Width = 60,
                ColumnAlignment = DevExpress.Utils.HorzAlignment.Center,
                HeaderAlignment = DevExpress.Utils.HorzAlignment.Center
            });
            return rRetVal;
        }

        public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume) {
            return PfrSubDocType.Ndfl6Data2021;
        }


        PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs() {
            return cSolvUsableSubDocs;
        }


        /// <summary>
        /// Makes sure the document holds the special "static" sub-document of this type, adding it
        /// only when it is absent.
        /// </summary>
        public void AddNecessarySubDocs(PfrDocContext aDocContext) {
            aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.Ndfl6Data2021);
        }


        ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod() {
            return ExporterCheckMethod.CheckExportedBySchema;
        }

        public bool CanCheck() {
            return true;
        }

        public IPfrDocChecker GetChecker() {
            return new Check_Ndfl_2021();
        }

        public bool CanExport() {
            return true;
        }

        public IPfrExportMaster GetExporter() {
            return new Master_Ndfl_2021();
        }

        public bool CanXsdCheck() {
            return true;
        }

        public bool CanRecalc() {
            return true;
        }

        public IPfrDocRecalcer GetRecalcer() {
            return new Recalc_Ndfl_2021();
        }

        public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext) {
            return new List<PfrMenuItem>{
                new PfrMenuItem {
                    Name = cMenuName_RenumSheets,
                    Caption = "Перенумеровать справки",
                    Links = new List<PfrMenuLink> {
                        new PfrMenuLink {
                            Path = "@doc",
                            BeforeItem = "biUnitAndRegDate",
                            BeginGroup = true
                        }
                    }
                },

                new PfrMenuItem {
                    Name = cMenuName_MergeSheets,
                    Caption = "Слияние справок ...",
                    Links = new List<PfrMenuLink> {
                        new PfrMenuLink {
                            Path = "@doc",
                            BeforeItem = "biUnitAndRegDate",
                            BeginGroup = false
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Returns null rather than an empty list when there are no popup items.
        /// </summary>
        public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext) {
            return null;
        }

        /// <summary>
        /// rHandled is set only for the two names owned here, and any other name leaves it
        /// untouched.
        /// </summary>
        public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled) {
            switch (aName) {
                case cMenuName_RenumSheets:
                    DoRenumSheets(aArgs.Editor);
                    rHandled = true;
                    break;
                case cMenuName_MergeSheets:
                    DoMergeSheets(aArgs.Editor);
                    rHandled = true;
                    break;
            }
        }

        /// <summary>
        /// Both commands are disabled in a read-only editor, and the Do methods repeat the ReadOnly
        /// check.
        /// </summary>
        public void OnEditorOpen(PfrEditorSide aEditor) {
            aEditor.GetMenuByName(cMenuName_RenumSheets).Enabled = !aEditor.ReadOnly;
            aEditor.GetMenuByName(cMenuName_MergeSheets).Enabled = !aEditor.ReadOnly;
        }

        public void OnEditorClosing(PfrEditorSide aEditor) {
        }

        private void DoRenumSheets(PfrEditorSide aEditor) {
            if (aEditor.ReadOnly) {
                return;
            }

            // Edits still in progress are committed before the sub-documents are read and
            // rewritten below.
            aEditor.CommitPfrEditing();

            // The numbering offset is 0 unless the document is a correction that has a previous
            // adjustment. In that case it is that adjustment's highest sheet number. For example,
            // a previous maximum of 15 makes the source sheets here 16, 17 and so on.
            var xMaxSheetNumFrom = 0;
            var xDocFrom = (Guid?) null;
            if (aEditor.Doc.IsCorrection()) {
                xDocFrom = WcfDocQueries.GetPrevAdjustment_Solo(aEditor.Doc.ID);
                if (xDocFrom != null) {
                    xMaxSheetNumFrom = WcfPfrFormQueries.Ndfl2021_GetMaxSheetNum_Solo(xDocFrom.Value);
                }
            }

            // The prompt shows the first number to be used. Answering No exits before anything is
            // changed.
            if (!OiDialogs.YesNoMsgBox($"Все справки, имеющие тип \"Исходная\", будут перенумерованы последовательно, начиная с номера {xMaxSheetNumFrom + 1}.\r\n\r\nВыполнить перенумерование исходных справок?", "Перенумерование справок", MessageBoxDefaultButton.Button1)) {
                return;
            }

            aEditor.DocContext.FindVolumeByCode(cMainVolumeCode);

            // Sheets are numbered in the order QuerySubdocs returns them. Only records with
            // CorrType Source are renumbered and saved, and other correction types keep their
            // numbers. For example, with offset 0 and three source sheets plus one correction
            // sheet, the source sheets become 1, 2 and 3.
            var xSubdocs = aEditor.DocContext.QuerySubdocs(cMainVolumeCode, new List<PfrSubDocType> { PfrSubDocType.Ndfl6Data2021 }, true);
            foreach (SubDocBaseItem xItem in xSubdocs) {
                if (xItem.SubDocType == PfrSubDocType.Ndfl6Data2021) {
                    var xRec = aEditor.DocContext.ReadSubDoc(xItem.ID, true) as RootRec;
                    if (xRec.CorrType == PfrCorrType.Source) {
                        xMaxSheetNumFrom++;
                        xRec.SheetNum = xMaxSheetNumFrom;
                        aEditor.DocContext.SaveExistingSubDoc(xItem.ID, xRec);
                    }
                }
            }

            // The second argument here is false, while DoMergeSheets passes true.
            aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
        }

        private void DoMergeSheets(PfrEditorSide aEditor) {
            if (aEditor.ReadOnly) {
                return;
            }

            aEditor.CommitPfrEditing();

            // Asking the user and performing the merge both happen inside
            // NdflMerger_2021.AskAndMerge.
            NdflMerger_2021.AskAndMerge(aEditor.Doc, aEditor.DocContext);

            aEditor.NotifyVolumeChanged(cMainVolumeCode, true);
        }
        #endregion --- doc handling ---

        #region --- mass editing ---
        /// <summary>
        /// Mass editing exists only for the main volume. GetMassEditor matches this check,
        /// returning a new MEEditor or null.
        /// </summary>
        public bool CanMassEdit(string aVolumeCode) {
            if (aVolumeCode == cMainVolumeCode) {
                return true;
            }
            return false;
        }

        public IPfrMassEditor GetMassEditor(string aVolumeCode) {
            if (aVolumeCode == cMainVolumeCode) {
                return new MEEditor();
            }
            return null;
        }
        #endregion --- mass editing ---

        #region --- cfod ---
        public bool CanCfod(PfrDocContext aDocContext) {
            return true;
        }

        /// <summary>
        /// The executor reuses this class's column set and mass editor, both tied to the main
        /// volume.
        /// </summary>
        public IPfrCfodExecutor GetCfodExecutor() {
            var xRetVal = new GenericCfodExecutor();
            xRetVal.VolumeCode = cMainVolumeCode;
            xRetVal.SubDocListColumns = this.GetSubDocsListColumns(null);
            xRetVal.MassEditor = this.GetMassEditor(xRetVal.VolumeCode);
            return xRetVal;
        }
        #endregion --- cfod ---

        #region --- errors tab ---
        public string GetPfrErrorsTabName() {
            return "Справки о доходах";
        }
        #endregion --- errors tab ---

        #region --- import to document ---
        public bool CanImportToDocument() {
            return true;
        }

        /// <summary>
        /// The filter name embeds the mask, so both change together.
        /// </summary>
        public void GetFiltersForImport(DocSlot aDoc, out string rFilterName, out string rFilterMask) {
            rFilterMask = "NO_NDFL6.2_*.xml";
            rFilterName = "Файлы сведений 6-НДФЛ (" + rFilterMask + ")";
        }

        public IPfrImportBase GetImporterToDocument() {
            return new Import_Ndfl_2021();
        }

        /// <summary>
        /// Returns January 1 of the document period's year. Returns null when the context or
        /// document is missing or the year is not positive.
        /// </summary>
        public DateTime? GetDismissFilterDate(PfrDocContext aDocContext) {
            if (aDocContext != null && aDocContext.Doc != null && aDocContext.Doc.Period.Year > 0) {
                return new DateTime(aDocContext.Doc.Period.Year, 1, 1);
            }
            else {
                return null;
            }
        }
        #endregion --- import to document ---

        #region --- raw import to document ---
        public bool CanRawImportToDocument() {
            return true;
        }

        public IPfrRawImportBase GetRawImporterToDocument() {
            return new RawImport_Ndfl_2021();
        }

        /// <summary>
        /// No person linking and no raw export for this document kind.
        /// </summary>
        PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking() {
            return PfrSubDocType.None;
        }

        bool IPfrDocImplementer.CanRawExport() {
            return false;
        }

        IPfrRawExportBase IPfrDocImplementer.GetRawExporter() {
            return null;
        }
        #endregion --- raw import to document ---
    }
}
