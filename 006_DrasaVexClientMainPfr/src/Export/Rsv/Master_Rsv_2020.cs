/*
 * Exports RsvData2020 subdocuments into sheets of the Rsv_2020 end form, each requested from
 * GetSheafForNewSheet under cell key "_". Subdocuments are filtered by the solver and walked with
 * progress from 0.1 to 0.9. If none is exported, one sheet is still requested without a record. A
 * stop request returns before that step, through BreakExport.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Export.Rsv
{
    class Master_Rsv_2020 : PfrExportMasterBase
    {
        public IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }
        public RootRec OptionsRec { get; protected set; }

        protected int fPeriodYear;
        protected bool fIsUnleashed;
        protected bool fIsCorrection;

        protected override void DoExport()
        {
            fProgressBlock.StopEnabled = true;

            fPeriodYear = Doc.Period.Year;
            fIsUnleashed = Doc.Status == EnDocStatus.InWorking;
            fIsCorrection = Doc.IsCorrection();

            LoadSubDocsList();

            EnsureKprCellsLoaded();
            // Cleared as soon as one subdocument is exported; if it stays true, only the empty
            // sheet request below runs.
            bool isCreating = true;

            var items = MainSubDocs.IterateWithProgressInRange(fProgressBlock, 0.1, 0.9).WhereAllowedBySolver(this, Doc);
            foreach (var item in items)
            {
                switch (item.SubDocType)
                {
                    case PfrSubDocType.RsvData2020:
                        Scatter_RsvData_2020(item);
                        isCreating = false;
                        break;
                }
            }

            if (fProgressBlock.IsStopPressed())
            {
                BreakExport();
                return;
            }

            if (isCreating)
            {
                Sheafs.GetSheafForNewSheet(PfrEndFormType.Rsv_2020, "_", "Файл сведений РСВ");
            }
        }

        /// <summary>
        /// Shows the progress bar that the subdocument loop in DoExport advances.
        /// </summary>
        protected override void InitializeProgressBlock()
        {
            fProgressBlock.IsProgressBarVisible = true;
        }

        private void LoadSubDocsList()
        {
            var aSubDocs = DocContext.QuerySubdocs("main", new List<PfrSubDocType> { PfrSubDocType.RsvData2020 }, true);
            MainSubDocs = aSubDocs;
            OptionsRec = DocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2020) as RootRec;
        }

        private void Scatter_RsvData_2020(SubDocBaseItem aSubDoc)
        {
            // A document in working status gets its record recalculated with the shared CalcCache
            // before export and saved back afterwards if it changed. Other statuses export the
            // record as read.
            var record = DocContext.ReadSubDoc(aSubDoc.ID, fIsUnleashed) as RootRec;
            if (fIsUnleashed)
            {
                record.CalculateAfterLoading(DocContext.CalcCache);
            }
            string cellKey = "_";
            var sheaf = Sheafs.GetSheafForNewSheet(PfrEndFormType.Rsv_2020, cellKey, "Файл сведений РСВ");
            sheaf.ExportSheet(record, aSubDoc.ID, aSubDoc.SubDocType, aSubDoc.PersonID, null);
            if (fIsUnleashed)
            {
                DocContext.SaveExistingSubDocIfChanged(aSubDoc.ID, record);
            }
        }
    }
}
