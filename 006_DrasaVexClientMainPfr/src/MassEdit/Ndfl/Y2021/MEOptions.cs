namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2021
{
  using DrasaVex.CoreLib;
  using DrasaVex.Domain.Enums;
  // ---------------------------------------------------------------------------------
  class MEOptions: IMassEditOptions
  {
    /// <summary>
    /// Копировать данные из анкеты.
    /// </summary>
    public bool IsCopyFromAnketa { get; set; }
    /// <summary>
    /// Изменить гражданство.
    /// </summary>
    public bool IsCitizenship { get; set; }
    /// <summary>
    /// Действие для изменения гражданства.
    /// </summary>
    public MECitizenshipAction CitizenshipAction { get; set; }
    /// <summary>
    /// Указанное гражданство.
    /// </summary>
    public int CitizenshipID { get; set; }
    /// <summary>
    /// Изменить статус.
    /// </summary>
    public bool IsStatus { get; set; }
    /// <summary>
    /// Значение статуса.
    /// </summary>
    public PfrResidentStatus? Status { get; set; }
    /// <summary>
    /// Внести или исправить сведения о корректирующей.
    /// </summary>
    public bool IsCorrInfo { get; set; }
    /// <summary>
    /// Действие для внесения сведений о корректирующей.
    /// </summary>
    public MECorrInfoAction CorrAction { get; set; }
    /// <summary>
    /// Тип корректировки.
    /// </summary>
    public PfrCorrType CorrType { get; set; }
    /// <summary>
    /// Номер корректировки.
    /// </summary>
    public int CorrNum { get; set; }
    /// <summary>
    /// Изменить флаг авторасчета налога.
    /// </summary>
    public bool IsAutoCalcTax { get; set; }
    /// <summary>
    /// Значение флага авторасчета налога.
    /// </summary>
    public bool AutoCalcTax { get; set; }
    /// <summary>
    /// Сумма удержанного налога = Сумма исчисленного налога.
    /// </summary>
    public bool IsTakenTaxSameAsCalc { get; set; }
    /// <summary>
    /// Значение для суммы удержанного налога = Сумма исчисленного налога и сразу перерасчитать все связанное.
    /// </summary>
    public bool TakenTaxSameAsCalc { get; set; }
    /// <summary>
    /// Сумма перечисленного налога = Сумма удержанного налога.
    /// </summary>
    public bool IsTransferredSameAsTaken { get; set; }
    /// <summary>.
    /// Значение для суммы перечисленного налога = Сумма удержанного налога и сразу перерасчитать все.
    /// </summary>
    public bool TransferredSameAsTaken { get; set; }
    /// <summary>
    /// Объединить выплаты и вычеты с одинаковой налоговой ставкой.
    /// </summary>
    public bool IsMergeSameRates { get; set; }
    /// <summary>
    /// Флаг объединения доходов при включенном флаге объединения выплат и вычетов с одинаковой налоговой ставкой.
    /// Доступность управляется флагом IsMergeSameRates.
    /// </summary>
    public bool MergeIncomes { get; set; }
    /// <summary>
    /// Флаг объединения вычетов при включенном флаге объединения выплат и вычетов с одинаковой налоговой ставкой.
    /// Доступность управляется флагом IsMergeSameRates.
    /// </summary>
    public bool MergeMDeducts { get; set; }
    /// <summary>
    /// Есть ли хоть что-то для редактирования.
    /// </summary>
    public bool HasAnythingForEdit()
    {
      // Only the Is... switches count; the value options alone do not make an edit.
      return IsCopyFromAnketa ||
        IsCitizenship ||
        IsStatus ||
        IsCorrInfo ||
        IsAutoCalcTax ||
        IsTakenTaxSameAsCalc ||
        IsTransferredSameAsTaken ||
        IsMergeSameRates;
    }
    /// <summary>
    /// Загрузить.
    /// </summary>
    public void LoadFromStorage(SettingsStorage s, MassEditAction aDefaultAction)
    {
      // Every key read here must match the key written in SaveToStorage, or the option falls back
      // to its default.
      IsCopyFromAnketa = s.GetBool(nameof(IsCopyFromAnketa), false);
      IsCitizenship = s.GetBool(nameof(IsCitizenship), false);
      // The key string is not the property name; SaveToStorage writes to the same string.
      CitizenshipAction = s.GetEnum("ChangeCitizenshipAction", MECitizenshipAction.SetToValue);
      CitizenshipID = s.GetInt(nameof(CitizenshipID), 0);
      // Stored under "IsChangeStatus", not nameof(IsStatus); both methods must keep this key.
      IsStatus = s.GetBool("IsChangeStatus", false);
      // The default is RussiaResident, used when no status is saved.
      Status = s.GetEnum(nameof(Status), PfrResidentStatus.Resident);
      // Only the defaults depend on the action; values that are already saved win in both
      // branches.
      switch(aDefaultAction)
      {
        case MassEditAction.CopyFromAnotherDoc:
          // When copying from another document, the correction step is on by default and raises
          // the correction number.
          IsCorrInfo = s.GetBool(nameof(IsCorrInfo), true);
          CorrAction = s.GetEnum(nameof(CorrAction), MECorrInfoAction.IncreaseCorr);
          CorrType = s.GetEnum(nameof(CorrType), PfrCorrType.Correcting);
          CorrNum = s.GetInt(nameof(CorrNum), 1);
          break;
        default:
          // Otherwise the correction step is off and set to Main by default.
          IsCorrInfo = s.GetBool(nameof(IsCorrInfo), false);
          CorrAction = s.GetEnum(nameof(CorrAction), MECorrInfoAction.SetToValue);
          CorrType = s.GetEnum(nameof(CorrType), PfrCorrType.Source);
          CorrNum = s.GetInt(nameof(CorrNum), 1);
          break;
      }
      IsAutoCalcTax = s.GetBool(nameof(IsAutoCalcTax), false);
      // Value flags default to true, so turning on a switch for the first time sets its flag on.
      AutoCalcTax = s.GetBool(nameof(AutoCalcTax), true);
      IsTakenTaxSameAsCalc = s.GetBool(nameof(IsTakenTaxSameAsCalc), false);
      TakenTaxSameAsCalc = s.GetBool(nameof(TakenTaxSameAsCalc), true);
      IsTransferredSameAsTaken = s.GetBool(nameof(IsTransferredSameAsTaken), false);
      TransferredSameAsTaken = s.GetBool(nameof(TransferredSameAsTaken), true);
      IsMergeSameRates = s.GetBool(nameof(IsMergeSameRates), false);
      // Both merge kinds default to on, so turning on IsMergeSameRates merges incomes and
      // deductions unless one is cleared.
      MergeIncomes = s.GetBool(nameof(MergeIncomes), true);
      MergeMDeducts = s.GetBool(nameof(MergeMDeducts), true);

    }
    /// <summary>
    /// Сохранить.
    /// </summary>
    public void SaveToStorage(SettingsStorage s)
    {
      // Keys and names must stay the same as in LoadFromStorage.
      s.SetValue(nameof(IsCopyFromAnketa), IsCopyFromAnketa);
      s.SetValue(nameof(IsCitizenship), IsCitizenship);
      s.SetEnum("ChangeCitizenshipAction", CitizenshipAction);
      s.SetValue(nameof(CitizenshipID), CitizenshipID);
      s.SetValue("IsChangeStatus", IsStatus);
      s.SetEnum<PfrResidentStatus>(nameof(Status), Status);
      s.SetValue(nameof(IsCorrInfo), IsCorrInfo);
      s.SetEnum(nameof(CorrAction), CorrAction);
      s.SetEnum(nameof(CorrType), CorrType);
      s.SetValue(nameof(CorrNum), CorrNum);
      s.SetValue(nameof(IsAutoCalcTax), IsAutoCalcTax);
      s.SetValue(nameof(AutoCalcTax), AutoCalcTax);
      s.SetValue(nameof(IsTakenTaxSameAsCalc), IsTakenTaxSameAsCalc);
      s.SetValue(nameof(TakenTaxSameAsCalc), TakenTaxSameAsCalc);
      s.SetValue(nameof(IsTransferredSameAsTaken), IsTransferredSameAsTaken);
      s.SetValue(nameof(TransferredSameAsTaken), TransferredSameAsTaken);
      s.SetValue(nameof(IsMergeSameRates), IsMergeSameRates);
      s.SetValue(nameof(MergeIncomes), MergeIncomes);
      s.SetValue(nameof(MergeMDeducts), MergeMDeducts);
    }
  }
} // namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2021
