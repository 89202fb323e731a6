/*
 * Connects the 2022 RSV document type to the PFR editing framework. It returns this form's
 * checker, exporter, recalcer, importers, mass editor and CFOD executor, and it describes the
 * subdocument list columns and editor menus. Per-person data subdocs live in the "main" volume,
 * and AddNecessarySubDocs makes sure a single options subdoc exists under "static". The recalc
 * menu item is matched by name in OnMenuItemClick and passed to DoRecalcBase. DoRecalcBase commits
 * pending edits, asks for recalc options, then runs IntRecalcBase under a progress dialog.
 * IntRecalcBase reads each data subdoc, recalculates it and writes back only the changed ones
 * through a buffered writer.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Y2022;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.Rsv;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Import.Rsv;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2022;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DevExpress.Utils;


namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
  {

  class ImplDoc: IPfrDocImplementer
    {
    #region Description

    /// <summary>
    /// Volume code compared by CanMassEdit, GetMassEditor, GetCfodExecutor, the recalc query and
    /// ImplSubDoc_Data raw export, so all of them change together with this value.
    /// </summary>
    public const string cMainVolumeCode = "main";
    /// <summary>
    /// Shared key tying the item built in GetEditorMenus to the case in OnMenuItemClick and the
    /// lookup in OnEditorOpen.
    /// </summary>
    public const string cMenuName_RecalcBase = "biRsvRecalcBaseAndTax";

    /// <summary>
    /// The same array instance is returned on every GetSolvUsableSubDocs call, so callers share it.
    /// </summary>
    private static readonly PfrSubDocType[] cSolvUsableSubDocs = new PfrSubDocType[]
      {
      PfrSubDocType.Rsv_2022_Data
      };

    #endregion


    #region IPfrDocImplementer Members

    public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume)
      {
      SubDocColumns result = new SubDocColumns();

      result.AddStdCaption();
      
      // Shows "анн." only when the item's CorrType is Cancelling and an empty string otherwise;
      // the expression casts every row to ISubDocExItem.
      result.Add(new SubDocColumn("Cancel")
        {
        Expr = x => ((ISubDocExItem)x).CorrType == PfrCorrType.Cancelling ? "анн." : "",
        Caption = "анн.",
        Width = 60,
        ColumnAlignment = HorzAlignment.Center,
        HeaderAlignment = HorzAlignment.Center
        });

      return result;
      }


    public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume)
      {
      return PfrSubDocType.RsvData2022; // Сведения о застрахованных лицах
      }


    PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs()
      {
      return cSolvUsableSubDocs;
      }


    public void AddNecessarySubDocs(PfrDocContext aDocContext)
      {
      // ImplSubDoc_Data.PopulateNewSubDoc looks the options subdoc up by this same "static" key
      // and RsvOptions2022 type, so the two must stay in step.
      aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.RsvOptions2022);
      }
    ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod()
      {
      return ExporterCheckMethod.CheckExportedBySchema;
      }
    public bool CanCheck()
      {
      return true;
      }
    public IPfrDocChecker GetChecker()
      {
      return new Check_Rsv_2022();
      }
    public bool CanExport()
      {
      return true;
      }
    public IPfrExportMaster GetExporter()
      {
      return new Master_Rsv_2022();
      }

    public bool CanXsdCheck()
      {
      return true;
      }

    public bool CanRecalc()
      {
      return true;
      }

    public IPfrDocRecalcer GetRecalcer()
      {
      return new Recalc_Rsv2022();
      }

    public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext)
      {
      List<PfrMenuItem> result = new List<PfrMenuItem>();

      result.Add(new PfrMenuItem()
        {
        Name = cMenuName_RecalcBase,
        Caption = "Пересчитать базу и сумму взносов",
        Links = new List<PfrMenuLink>()
          {
          new PfrMenuLink()
            {
            // Path and BeforeItem set where the recalc item is placed among the document's
            // existing menu items.
            Path = "@doc",
            BeforeItem = "biUnitAndRegDate"
            }
          }
        });

      return result;
      }

    public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext)
      {
      // Null means this document contributes no popup menu items.
      return null;
      }

    public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled)
      {
      switch(aName)
        {
        // Only this name sets rHandled; any other name leaves it unchanged for other handlers.
        case cMenuName_RecalcBase:
          DoRecalcBase(aArgs.Editor);
          rHandled = true;
          break;
        }
      }

    public void OnEditorOpen(PfrEditorSide aEditor)
      {
      // Disables recalc in read-only editors; DoRecalcBase checks ReadOnly again in case it is
      // reached another way.
      aEditor.GetMenuByName(cMenuName_RecalcBase).Enabled = !aEditor.ReadOnly;
      }

    public void OnEditorClosing(PfrEditorSide aEditor)
      {
      }

    public bool CanMassEdit(string aVolumeCode)
      {
      // Only the "main" volume supports mass editing, which matches GetMassEditor returning null
      // for any other code.
      if(aVolumeCode == cMainVolumeCode)
        return true;
      return false;
      }

    public IPfrMassEditor GetMassEditor(string aVolumeCode)
      {
      if(aVolumeCode == cMainVolumeCode)
        return new MEEditor();
      return null;
      }

    public bool CanCfod(PfrDocContext aDocContext)
      {
      return true;
      }

    public IPfrCfodExecutor GetCfodExecutor()
      {
      // Builds the executor from this class's own columns and mass editor; passing null as the
      // volume works because GetSubDocsListColumns never reads it.
      GenericCfodExecutor result = new GenericCfodExecutor();
      result.VolumeCode = cMainVolumeCode;
      result.SubDocListColumns = GetSubDocsListColumns(null);
      result.MassEditor = GetMassEditor(result.VolumeCode);
      return result;
      }

    public string GetPfrErrorsTabName()
      {
      return "Раздел 3";
      }
    public bool CanImportToDocument()
      {
      return true;
      }
    public void GetFiltersForImport(DocSlot aDoc, out string rFilterName, out string rFilterMask)
      {
      rFilterMask = "NO_RASCHSV_*.xml";
      // The caption embeds the mask, giving "Файлы сведений РСВ (NO_RASCHSV_*.xml)".
      rFilterName = $"Файлы сведений РСВ ({rFilterMask})";
      }
    public IPfrImportBase GetImporterToDocument()
      {
      return new Import_Rsv_2022();
      }
    #endregion

    #region RecalcDoc

    private void DoRecalcBase(PfrEditorSide aEditor)
      {
      if(aEditor.ReadOnly)
        return;

      // Commits values still open in the editor before any subdocs are read back from the context.
      aEditor.CommitPfrEditing();
      var dOptions = RecalcBaseOptionsForm_2017.Execute();
      // A null result means the options form was cancelled, and nothing is recalculated.
      if(dOptions == null)
        return;
      bool dRes = false;
      ProgressManager.Execute(x =>
        {
        dRes = IntRecalcBase(aEditor, dOptions.RecalcType, x);
        },
      aInitialCaption: "Пересчет базы и суммы взносов");
      // Sent whatever the result, because a stopped run has already flushed the records it
      // processed.
      aEditor.NotifyVolumeChanged(cMainVolumeCode, false);
      if(dRes)
        OiDialogs.InfoMsgBox("Пересчет произведен.", "Пересчет базы и суммы взносов");
      }

    private bool IntRecalcBase(PfrEditorSide aEditor, EnRsvRecalcBase aRecalcType,
      IProgressBlock aProgress)
      {
      // Sets up a cancellable progress bar; the query moves it to 0.1 and the loop fills the range
      // from 0.1 to 0.9.
      aProgress.SetAppearance(true, 1, 0);
      aProgress.Caption = "Пересчет базы и суммы взносов";
      aProgress.StopEnabled = true;

      var dDocContext = aEditor.DocContext;
      // Clears cached data so the query sees the values committed in DoRecalcBase.
      dDocContext.InvalidateCache();
      var dSubDocs = dDocContext.QuerySubdocs(cMainVolumeCode, new List<PfrSubDocType>()
        { PfrSubDocType.RsvData2022 }, true);
      aProgress.Position = 0.1;
      var dWriteCache = new SDBufferedWriter(dDocContext);
      foreach(var dSubDoc in ProgressManager.IterateWithProgressInRange(
        new SDBufferedReader(dDocContext, dSubDocs, true), aProgress, 0.1, 0.9))
        {
        // Items that are not RootRec are skipped and never written.
        if(dSubDoc is RootRec dRec)
          {
          // Derived values are rebuilt with the shared CalcCache before any recalculation.
          dRec.CalculateAfterLoading(dDocContext.CalcCache);

          // All recalculates bases first and then taxes, and TaxOnly recalculates only taxes. Any
          // other value changes nothing, but the record still goes through the changed-only save.
          if(aRecalcType == EnRsvRecalcBase.All)
            {
            dRec.RecalcMainBases();
            dRec.RecalcTaxes();
            }
          else if(aRecalcType == EnRsvRecalcBase.TaxOnly)
            dRec.RecalcTaxes();

          dWriteCache.SaveExistingSubDocIfChanged(dRec, false);
          }
        }
      // Flush runs before the stop check, so records processed before Stop was pressed stay saved.
      dWriteCache.Flush();

      // A stopped run returns false, so DoRecalcBase shows no success message.
      if(aProgress.IsStopPressed(true))
        return false;

      return true;
      }

    #endregion


    public DateTime? GetDismissFilterDate(PfrDocContext aDocContext)
      {
      // Returns null when the context or its document is null.
      return aDocContext?.Doc?.Period.BeginDate;
      }

    #region Raw import/export
    public bool CanRawImportToDocument()
      {
      return true;
      }
    public IPfrRawImportBase GetRawImporterToDocument()
      {
      return new RawImport_Rsv_2022();
      }
    #endregion


    PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking()
      {
      return PfrSubDocType.RsvData2022;
      }


    bool IPfrDocImplementer.CanRawExport()
      {
      // Raw export is off at document level, and GetRawExporter returns null to match.
      return false; // !!!! ВАЖНО Не нужен экспорт в сыром формате
      }

    IPfrRawExportBase IPfrDocImplementer.GetRawExporter()
      {
      return null;
      }
    }
  }
