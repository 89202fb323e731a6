/*
 * Groups exported sheets into sheafs, one active sheaf per pair of end form type and key, and
 * starts a new sheaf when the active one reaches its sheet limit. Every sheaf ever created is kept
 * in order for the later completion and finalization passes. NotifyAboutExportComplete closes any
 * still-open sheaf before calling CompleteExport on each one, and FinalizeAll is a separate later
 * step.
 */
using System;
using System.Collections.Generic;

using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Export
{
    class ExportSheafManager
    {
        public PfrExportMasterBase Master { get; private set; }

        private readonly List<PfrExportSheafBase> fAllSheafs = new List<PfrExportSheafBase>();
        public IReadOnlyList<PfrExportSheafBase> AllSheafs { get { return this.fAllSheafs; } }

        private readonly Dictionary<Tuple<PfrEndFormType, String>, PfrExportSheafBase> fActiveSheafs = new Dictionary<Tuple<PfrEndFormType, string>, PfrExportSheafBase>();

        
        public ExportSheafManager(PfrExportMasterBase aMaster)
        {
            this.Master = aMaster;
        }

        /// <summary>
        /// Example with a limit of 2: the first call creates a sheaf with count 1, the second
        /// returns it with count 2, and the third closes it, removes it from the active map and
        /// returns a new sheaf with count 1.
        /// </summary>
        public PfrExportSheafBase GetSheafForNewSheet(PfrEndFormType aEndFormType, String aKey, String aFileTypeCaption, String aTags = null, Object aAddInfo = null)
        {
            Tuple<PfrEndFormType, String> dKey = new Tuple<PfrEndFormType, string>(aEndFormType, aKey);

            PfrExportSheafBase dSheaf = this.fActiveSheafs.GetValueDef(dKey);
            if (dSheaf != null)
            {
                // A limit of zero or below means the sheaf is unlimited.
                if ((dSheaf.SheetsLimit <= 0) || (dSheaf.SheetsCount < dSheaf.SheetsLimit))
                {
                    dSheaf.SheetsCount++;
                    return dSheaf;
                }

                if (!dSheaf.IsFilled)
                {
                    dSheaf.EndOfSheetAdding();
                    dSheaf.IsFilled = true;
                }
                
                // The full sheaf stays in fAllSheafs, so it still takes part in completion and
                // finalization.
                this.fActiveSheafs.Remove(dKey);
            }

            dSheaf = PfrEndFormDispatcher.CreateNewSheaf(aEndFormType);
            dSheaf.SheetsLimit = PfrEndFormDicts.GetPerSheafLimit(aEndFormType);
            dSheaf.SheetsCount = 0;
            dSheaf.IsFilled = false;

            this.fAllSheafs.Add(dSheaf);
            this.fActiveSheafs.Add(dKey, dSheaf);

            // StartSheaf runs before the count is raised, so the sheaf starts with SheetsCount at
            // zero.
            dSheaf.StartSheaf(this.Master, aFileTypeCaption, aTags, aAddInfo);

            dSheaf.SheetsCount++;

            return dSheaf;
        }

        
        /// <summary>
        /// IsFilled ensures EndOfSheetAdding is called at most once per sheaf, including sheafs
        /// already closed in GetSheafForNewSheet.
        /// </summary>
        public void FillAllNonfilledSheafs()
        {
            foreach (PfrExportSheafBase it in this.fAllSheafs)
                if (!it.IsFilled)
                {
                    it.EndOfSheetAdding();
                    it.IsFilled = true;
                }
        }


        public void NotifyAboutExportComplete()
        {
            this.FillAllNonfilledSheafs();

            foreach (PfrExportSheafBase it in this.fAllSheafs)
                it.CompleteExport();
        }


        public void FinalizeAll()
        {
            foreach (PfrExportSheafBase it in this.fAllSheafs)
                it.FinalizeExport();
        }
    }
}
