using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Dicts;
using NdflOpt2024 = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024;
using Ndfl2024 = DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;

//
// Экспорт НДФЛ 2024. Мастера
//

namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
{
  /// <summary>
  /// Export master for the 2024 income tax report: gathers each person's main tax subdocument and
  /// places it into one report file, or emits an empty report when nothing qualifies.
  /// </summary>
  class Master_Ndfl_2024: PfrExportMasterBase
  {
    public IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; } // список подчинённых документов ндфл в главном разделе

    public NdflOpt2024.RootRec OptionsRec { get; protected set; } // настройки

    protected override void DoExport()
    {
      fProgressBlock.StopEnabled = true;

      LoadSubDocsList();

      EnsureKprCellsLoaded(); // заранее получаем список ячеек в виде доп. параметра

      bool isNoData = true;
      // Progress spans 0.1 to 0.9 of the bar; subdocuments the solver rejects are skipped and do
      // not clear isNoData.
      foreach (var subDoc in SolvTools.WhereAllowedBySolver(ProgressManager.IterateWithProgressInRange(MainSubDocs, fProgressBlock, 0.1, 0.9), this, Doc))
      {
        switch (subDoc.SubDocType)
        {
          case PfrSubDocType.Ndfl6Data2024:
            Scatter_NdflData_2024(subDoc);
            // Set only after a MainNdfl subdocument is actually scattered, so a list of only other
            // types still counts as no data.
            isNoData = false;
            break;
        }
      }
      // A stop request wins over the empty-report branch: a stopped export never emits the empty
      // sheaf.
      if (fProgressBlock.IsStopPressed(true))
        BreakExport();
      else if (isNoData)
        EmitSheafWithNoNdflData();
    }

    protected override void InitializeProgressBlock()
    {
      fProgressBlock.IsProgressBarVisible = true;
    }

    private void LoadSubDocsList()
    {
      // Only MainNdfl subdocuments from the "main" section are queried, so the switch below has a
      // single live case.
      var subdocs = DocContext.QuerySubdocs("main", new List<PfrSubDocType> {PfrSubDocType.Ndfl6Data2024}, true);
      MainSubDocs = subdocs;

      // NdflOpt_2024:
      OptionsRec = DocContext.GetSpecialSubdoc("static", PfrSubDocType.Ndfl6Options2024, false) as NdflOpt2024.RootRec;
    }

    private void Scatter_NdflData_2024(SubDocBaseItem aSubDoc)
    {
      var rec = DocContext.ReadSubDoc(aSubDoc.ID, false) as Ndfl2024.RootRec;

      // Необходимая информация из записи о подчинённом документе ндфл уже есть в aSubDoc -> больше ничего считывать не надо

      string sheetKey = "_";

      // Every person goes into the same sheaf because the sheet key is constant; a different key
      // per person would split the report.
      PfrExportSheafBase sheaf = Sheafs.GetSheafForNewSheet(PfrEndFormType.Ndfl6_2024, sheetKey,
        // Раздел системы формата ПФР, к которому относится данный документ.
        // Это значение влияет на то, в какой раздел структуры экспортируемого файла он попадёт для разделов, к которым
        // обращаются именной из формата ПФР (A00001.........)
        "Файл сведений 6-НДФЛ",
        // Какие имеющиеся документы-приложения (учёт доходов ФЛ, индексация...) надо выгружать. null - никаких, выгружается только сам документ
        // Признак относится только к МАСТЕРУ формы, но не ко всему файлу экспорта !!! 
        // (если надо выгружать в разные формы отчёта, их надо разделить на разные мастера)
        null);

      sheaf.ExportSheet(rec, aSubDoc.ID, aSubDoc.SubDocType, aSubDoc.PersonID);
    }

    /// <summary>
    /// Creates the sheaf without exporting any sheet, so the report file still exists when there
    /// are no people.
    /// </summary>
    private void EmitSheafWithNoNdflData()
    {
      // Выгружается, когда нет ни одного документа ФЛ.
      // Вызываем GetSheafForNewSheet с тем же sheetKey,
      // какой передаётся при выгрузке документов ФЛ.
      string sheetKey = "_";

      // Must use the same form type, key and section name as the per-person path so both produce
      // the same report shape.
      Sheafs.GetSheafForNewSheet(PfrEndFormType.Ndfl6_2024, sheetKey,
        "Файл сведений 6-НДФЛ", null);
    }
  } // class Master_Ndfl_2024
} // namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
