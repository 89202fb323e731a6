/*
 * Drives the 2017 SZV-STAZH export. It loads the main subdocuments of one type (regular or
 * pension, per the constructor flag) together with the static options record. It then walks them
 * with progress between 10% and 90%, keeps only those the solver allows, reads each record and
 * hands it to a sheaf chosen from its correction or pension data. Records with equal keys share
 * one sheaf, and an export that produces no sheaf raises a critical error.
 */
using System.Collections.Generic;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Export.Cells;

namespace DrasaVex.Client.Main.Pfr.Export.SzvStage 
{
internal class Master_SzvStage_2017 : PfrExportMasterBase
{
    public IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }
    public RootRec OptionsRec { get; protected set; }
    /// <summary>
    /// Set at construction. It selects both the subdocument type that is queried and the options
    /// subdocument type.
    /// </summary>
    public bool IsPension;
    
    public Master_SzvStage_2017(bool aIsPension)
    {
      this.IsPension = aIsPension;
    }

    protected override void DoExport()
    {
      // The attribute check, subdocument list and KPR cells are prepared before the loop, which
      // iterates MainSubDocs.
      this.EnsurePfrAttributesPresent();
      this.LoadSubDocsList();
      this.EnsureKprCellsLoaded();

      foreach (var iScatterItem in SolvTools.WhereAllowedBySolver(ProgressManager.IterateWithProgressInRange<SubDocBaseItem>(this.MainSubDocs, this.fProgressBlock, 0.1, 0.9), this, this.Doc)) {
        switch (iScatterItem.SubDocType) {
        case PfrSubDocType.SzvStage2017:
          this.Scatter_SzvStage_2017(iScatterItem);
          break;
        case PfrSubDocType.SzvStagePension2017:
          this.Scatter_SzvPension_2017(iScatterItem);
          break;
        }
      }

      // Checked once after the loop; if the progress block reports a stop, the export is broken
      // off.
      if (this.fProgressBlock.IsStopPressed(true)) {
        this.BreakExport();
      }
    }

    protected override void OnNoSheafsCreated()
    {
      throw CriticalError("В документе отсутствуют сведения, пригодные для выгрузки. Документ не может быть выгружен.");
    }

    protected override void InitializeProgressBlock()
    {
      this.fProgressBlock.IsProgressBarVisible = true;
    }

    private void LoadSubDocsList()
    {
      var aSubDocsList = this.DocContext.QuerySubdocs("main", new List<PfrSubDocType> { this.IsPension ? PfrSubDocType.SzvStagePension2017: PfrSubDocType.SzvStage2017, }, true);
      this.MainSubDocs = aSubDocsList;
      this.OptionsRec = this.DocContext.GetSpecialSubdoc("static", this.IsPension ? PfrSubDocType.SzvStagePension2017_Def : PfrSubDocType.SzvStage2017_Def, false) as RootRec;
    }

    private void Scatter_SzvStage_2017(SubDocBaseItem aSubDoc)
    {
      var aRec = this.DocContext.ReadSubDoc(aSubDoc.ID, false) as RootRec;
      var aSheaf = this.GetSheaf(aRec, false);
      aSheaf.ExportSheet(aRec, aSubDoc.ID, aSubDoc.SubDocType, aSubDoc.PersonID, null);
    }

    private void Scatter_SzvPension_2017(SubDocBaseItem aSubDoc)
    {
        var aRec = this.DocContext.ReadSubDoc(aSubDoc.ID, false) as RootRec;
        var aSheaf = this.GetSheaf(aRec, true);
        aSheaf.ExportSheet(aRec, aSubDoc.ID, aSubDoc.SubDocType, aSubDoc.PersonID, null);
    }

    private PfrExportSheafBase GetSheaf(RootRec aRecord, bool aIsPension)
    {
      if (!aIsPension) {
        // The key groups regular records by correction type, and Additional records further by
        // correction year, so Additional data for two different years go to two files.
        var aSheafKey = "_" + ((int)aRecord.CorrType).StableToString() + ((aRecord.CorrType == PfrCorrType.Additional ? "_" + aRecord.CorrYear.StableToString() : ""));
        var aSheafTitle = "Файл сведений СЗВ-СТАЖ";
        // Source and Additional records get a description; any other correction type gets none.
        var aSheafDescr = (aRecord.CorrType == PfrCorrType.Source ? "Исходные сведения" : (aRecord.CorrType == PfrCorrType.Additional ? "Дополняющие сведения за " + aRecord.CorrYear.ToString() : null));
        var aSheafInfoForSheafFolder = new TAddInfo
        {
          CorrType = aRecord.CorrType,
          CorrYear = aRecord.CorrYear,
        };

        return this.Sheafs.GetSheafForNewSheet(PfrEndFormType.SzvStage_2017, aSheafKey, aSheafTitle, aSheafDescr, aSheafInfoForSheafFolder);
      } else {
        // The pension key joins the main-charges flag, the additional-charges value and each NPF
        // period's dates and paid flag, in list order. Only records with identical NPF lists in
        // the same order share a file.
        var aSheafKey = "_" + (aRecord.PensionMainCharges ? "1" : "0") + "_" + ((int)aRecord.PensionAddCharges).StableToString();

        foreach (var iNpf in aRecord.NpfRecs)
          aSheafKey += "_" + iNpf.BegDate.StableToString() + "_" + iNpf.EndDate.StableToString() + "_" + (iNpf.IsPayed ? "1" : "0");

        return this.Sheafs.GetSheafForNewSheet(PfrEndFormType.SzvStagePension_2017, aSheafKey, "Файл сведений СЗВ-СТАЖ (назначение пенсии)", null, null);
      }
    }

    /// <summary>
    /// Carries the correction type and year to the sheaf created for a new key.
    /// </summary>
    internal class TAddInfo
    {
      public PfrCorrType CorrType;
      public int CorrYear;
    }

}

}
