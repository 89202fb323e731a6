/*
 * Applies a bulk set of edits to the 2021 income-tax subdocuments of a document, with the options
 * chosen in a form. MassEdit walks the given subdocument list, reads each stored Ndfl6Data2021
 * record, runs it through IntApplyToRecord and saves it back if it changed. ApplyToRecord sends a
 * single record that is already loaded through the same routine. IntApplyToRecord applies the
 * enabled option groups in a fixed order: copy from the person card, citizenship, status,
 * correction info, sheet tax flags, then merging of sheets with the same rate. It then removes
 * items and recalculates. The result object and the merge parameters are instance fields shared by
 * these calls.
 */
namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2021
{
  using System.Collections.Generic;
  using DrasaVex.Client.Main.Pfr.SDCore;
  using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
  using DrasaVex.Client.Main.Common.Dicts;
  using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021;
  using DrasaVex.Domain.Enums;
  using DrasaVex.Domain.QueryRecords.TrRecords;
  using DrasaVex.CoreLib;

  // ---------------------------------------------------------------------------------
  class MEEditor: PfrMassEditorBase<MEOptions>
  {
    protected override string StorageName => "MENdfl_2021";

    protected override bool ExecuteAskForOptions(MEOptions aOptions, PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction)
      => MEOptionsForm.Execute(aOptions, aAction, aDocContext);

    // ---------------------------------------------------------------------------------
    private PfrMassEditResult fResult;
    /// <summary>
    /// Created on first use and then reused for every record. IntApplyToRecord overwrites both
    /// merge flags before each merge.
    /// </summary>
    private MergeIncomesParams fMergeSameRatesParams;

    // ---------------------------------------------------------------------------------
    public override PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions)
    {
      fResult = new PfrMassEditResult();
      var xOptions = aOptions as MEOptions;
      if (xOptions.IsMergeSameRates)
      {
        // Built here only when merging is enabled. IntApplyToRecord sets the same fields again
        // from the options for each record.
        fMergeSameRatesParams = new MergeIncomesParams
        {
          MergeIncomes = xOptions.MergeIncomes,
          MergeMDeducts = xOptions.MergeMDeducts,
        };
      }
      foreach (var xSubDoc in aSubDocs)
      {
        if (xSubDoc.SubDocType == PfrSubDocType.Ndfl6Data2021)
        {
          // Subdocuments with ID 0 are skipped and are not counted.
          if (xSubDoc.ID != 0)
          {
            var xRecord = aDocContext.ReadSubDoc(xSubDoc.ID, false) as RootRec;
            IntApplyToRecord(aDocContext, xRecord, xOptions);
            aDocContext.SaveExistingSubDocIfChanged(xSubDoc.ID, xRecord, false);
            // The count grows for every record that is read, whether or not the save found a
            // change.
            fResult.AffectedSubdocsCount++;
          }
        }
      }
      return fResult;
    }

    /// <summary>
    /// Внесение изменений непосредственно в запись подразделения.
    /// </summary>
    public override void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData)
    {
      // If either argument is of another type, the `as` cast yields null and IntApplyToRecord
      // returns without touching anything.
      IntApplyToRecord(aDocContext, aRecord as RootRec, aOptions as MEOptions);
    }

    /// <summary>
    /// Внесение изменений непосредственно в запись подразделения (внутренняя).
    /// </summary>
    private void IntApplyToRecord(PfrDocContext aDocContext, RootRec aRecord, MEOptions aOptions)
    {
      if(aRecord == null || aOptions == null)
        return;
      // Set when the resident status changes, either by copying from the card or through the
      // status option. It decides whether disallowed items are removed later.
      var xStatusChanged = false;
      TrPfrPerson xPerson = null;
      // Копирование данных из анкеты
      if (aOptions.IsCopyFromAnketa && aRecord.PfrPersonID.NotEmpty())
      {
        this.EnsurePersonLoaded(aRecord.PfrPersonID, ref xPerson);
        // If no person is loaded, the whole copy step is skipped.
        if(xPerson != null)
        {
          aRecord.Surname = xPerson.Surname;
          aRecord.Name = xPerson.Name;
          aRecord.Patronymic = xPerson.Patronymic;
          aRecord.Inn = xPerson.Inn;
          aRecord.BirthDate = xPerson.BirthDate;
          aRecord.CitizenshipID = xPerson.CitizenshipCountryId.Denull();
          if (aRecord.ResidentStatus != xPerson.ResidentStatus)
          {
            // A card status of None is stored on the record as null. If the record already holds
            // null and the card holds None, the two still compare as different, so the flag is set
            // even though the value stays null.
            aRecord.ResidentStatus = xPerson.ResidentStatus == Domain.Enums.PfrResidentStatus.None
              ? null as PfrResidentStatus? : xPerson.ResidentStatus;
            xStatusChanged = true;
          }
          // Without a passport on the card, the record keeps its existing passport fields.
          if(xPerson.Passport != null)
          {
            aRecord.PassportCertType = xPerson.Passport.PassportTypeId;
            aRecord.PassportSeries = xPerson.Passport.Series;
            aRecord.PassportNumber = xPerson.Passport.Number;
          }
        }
      }
      // Гражданство
      if (aOptions.IsCitizenship)
      {
        // This step runs after copying from the card, so it overrides any citizenship copied
        // there.
        switch(aOptions.CitizenshipAction)
        {
          case MECitizenshipAction.SetToValue:
            aRecord.CitizenshipID = aOptions.CitizenshipID;
            break;
          case MECitizenshipAction.SetForRussianPassport:
            // Citizenship is filled only when it is empty (0 after Denull) and the passport type
            // is the Russian passport type.
            if (aRecord.CitizenshipID.Denull() == 0 &&
              aRecord.PassportCertType.Denull() == PassportTypesDict.RussianPassportTypeId)
            {
              aRecord.CitizenshipID = CountriesDict.RissiaCountryId;
            }
            break;
        }
      }
      // Статус
      if (aOptions.IsStatus)
      {
        // This step runs after copying from the card, so it overrides any copied status and also
        // triggers the cleanup.
        if (aRecord.ResidentStatus != aOptions.Status)
        {
          aRecord.ResidentStatus = aOptions.Status;
          xStatusChanged = true;
        }
      }
      // Сведения о корректирующей
      if (aOptions.IsCorrInfo)
      {
        switch(aOptions.CorrAction)
        {
          case MECorrInfoAction.SetToValue:
            // Only Correcting writes CorrNum. Source and Cancelling leave the existing number in
            // place.
            switch(aOptions.CorrType)
            {
              case PfrCorrType.Source:
                aRecord.CorrType = PfrCorrType.Source;
                break;
              case PfrCorrType.Correcting:
                aRecord.CorrType = PfrCorrType.Correcting;
                aRecord.CorrNum = aOptions.CorrNum;
                break;
              case PfrCorrType.Cancelling:
                aRecord.CorrType = PfrCorrType.Cancelling;
                break;
            }
            break;
          case MECorrInfoAction.IncreaseCorr:
            // Source becomes Correcting with number 1. An existing Correcting number is
            // incremented, for example 2 becomes 3. Cancelling records are left unchanged.
            switch(aRecord.CorrType)
            {
              case PfrCorrType.Source:
                aRecord.CorrType = PfrCorrType.Correcting;
                aRecord.CorrNum = 1;
                break;
              case PfrCorrType.Correcting:
                aRecord.CorrNum = aRecord.CorrNum + 1;
                break;
            }
            break;
        }
      }
      // Обсчет налога
      // Обработка листов
      foreach (var xSheetRec in aRecord.Sheets)
      {
        // Each flag is written to every sheet, but only when its matching switch is on.
        if (aOptions.IsAutoCalcTax)
        {
          xSheetRec.AutoCalcTax = aOptions.AutoCalcTax;
        }
        if (aOptions.IsTakenTaxSameAsCalc)
        {
          xSheetRec.TakenTaxSameAsCalc = aOptions.TakenTaxSameAsCalc;
        }
        if (aOptions.IsTransferredSameAsTaken)
        {
          xSheetRec.TransferredSameAsTaken = aOptions.TransferredSameAsTaken;
        }
      }
      // Объединить выплаты или вычеты с одинаковой налоговой ставкой.
      if (aOptions.IsMergeSameRates)
      {
        // Needed when the call comes through ApplyToRecord, because MassEdit has then not created
        // the object.
        if (fMergeSameRatesParams == null)
          fMergeSameRatesParams = new MergeIncomesParams();
        fMergeSameRatesParams.MergeIncomes = aOptions.MergeIncomes;
        fMergeSameRatesParams.MergeMDeducts = aOptions.MergeMDeducts;
        aRecord.MergeSheetsWithSameRates(fMergeSameRatesParams);
      }
      // Удаляем записи которые уже не разрешены по вновь исправленной анкете
      if (xStatusChanged)
      {
        // The cleanup runs only after a status change. The full recalculation that follows it runs
        // for every record.
        aRecord.RemoveDisallowedItems();
      }
      // Пересчитаем все
      aRecord.RecalcAutoCalc();
    }
  }
}
