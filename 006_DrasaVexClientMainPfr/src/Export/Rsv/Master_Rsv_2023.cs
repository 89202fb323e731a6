/*
 * Exports the 2023 data subdocuments of an RSV document. DoExport records the period year, whether
 * the document is still in work and whether it is a correction, then loads the subdocument list
 * and the options record. Each RsvData2023 subdocument that the solver allows is then written to a
 * sheaf sheet. In-work documents are recalculated before export and saved back if they changed. A
 * stop request ends the export, and a run that exports nothing still requests one sheet.
 */
using Rsv_2023 = DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023;
namespace DrasaVex.Client.Main.Pfr.Export.Rsv
{
  using System.Collections.Generic;
  using DrasaVex.Client.UserInterface;
  using DrasaVex.Client.Main.Pfr.SDCore;
  using DrasaVex.Client.Main.Pfr.Utils;
  using DrasaVex.Client.Main.Pfr.Concrete.Rsv;
  using DrasaVex.Domain.Enums;

  internal class Master_Rsv_2023 : PfrExportMasterBase
  {
    public IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }
    public Rsv_2023.RootRec OptionsRec { get; protected set; }

    protected int fPeriodYear;
    protected bool fIsUnleashed;
    protected bool fIsCorrection;

    protected override void DoExport()
    {
      fProgressBlock.StopEnabled = true;
      fPeriodYear = Doc.Period.Year;
      // Only an InWorking document is recalculated and saved back in Scatter_RsvData_2023; any
      // other status exports the stored values as they were read.
      fIsUnleashed = Doc.Status == Common.Records.EnDocStatus.InWorking;
      fIsCorrection = Doc.IsCorrection();

      LoadSubDocsList();
      EnsureKprCellsLoaded();

      bool noSubDocExported = true;
      // The loop reports progress over the 0.1–0.9 slice of the bar, and items the solver rejects
      // are skipped without clearing noSubDocExported.
      foreach (SubDocBaseItem subDoc in SolvTools.WhereAllowedBySolver(ProgressManager.IterateWithProgressInRange<SubDocBaseItem>(MainSubDocs, fProgressBlock, 0.1, 0.9), this, Doc))
      {
        switch (subDoc.SubDocType)
        {
          case PfrSubDocType.RsvData2023:
            Scatter_RsvData_2023(subDoc);
            noSubDocExported = false;
            break;
        }
      }

      if (fProgressBlock.IsStopPressed(true))
      {
        BreakExport();
        return;
      }

      // When nothing was exported, a sheet with the same form, title and month code "_" is still
      // requested, with no data written to it.
      if (noSubDocExported)
        Sheafs.GetSheafForNewSheet(PfrEndFormType.Rsv_2023, "_", "Файл сведений РСВ", null, null);
    }

    protected override void InitializeProgressBlock()
    {
      fProgressBlock.IsProgressBarVisible = true;
    }

    private void LoadSubDocsList()
    {
      MainSubDocs = DocContext.QuerySubdocs("main", new List<PfrSubDocType>() {PfrSubDocType.RsvData2023}, true);
      OptionsRec = DocContext.GetSpecialSubdoc("static", PfrSubDocType.RsvOptions2023, false) as Rsv_2023.RootRec;
    }

    private void Scatter_RsvData_2023(SubDocBaseItem aSubDoc)
    {
      // The same flag drives recalculation and the save below.
      Rsv_2023.RootRec rsvData2023 = DocContext.ReadSubDoc(aSubDoc.ID, fIsUnleashed) as Rsv_2023.RootRec;
      if (fIsUnleashed)
      {
        rsvData2023.CalculateAfterLoading(DocContext.CalcCache);
      }

      string monthCode = "_";
      PfrExportSheafBase sheaf = Sheafs.GetSheafForNewSheet(PfrEndFormType.Rsv_2023, monthCode, "Файл сведений РСВ", null, null);
      sheaf.ExportSheet(rsvData2023, aSubDoc.ID, aSubDoc.SubDocType, aSubDoc.PersonID, null);
      if (fIsUnleashed)
      {
        DocContext.SaveExistingSubDocIfChanged(aSubDoc.ID, rsvData2023, false);
      }
    }

  }

}
