using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2024 {
	/// <summary>
	/// Edit settings for 2024 tax records. Each Is* flag turns a section on; the values beside it
	/// are used only when it is set.
	/// </summary>
	internal class MEOptions : IMassEditOptions {
		#region Скопировать из анкеты
		/// <summary>
		/// Скопировать из анкеты
		/// </summary>
		public bool IsCopyFromAnketa { get; set; }
		#endregion

		#region Изменить гражданство
		/// <summary>
		/// Нужно ли изменять гражданство
		/// </summary>
		public bool IsCitizenship { get; set; }

		/// <summary>
		/// Способ установки гражданства (просто установить конкретное значение или 
		/// установить "Гражданство России" если указан российский паспорт)
		/// </summary>
		public MECitizenshipAction CitizenshipAction { get; set; }

		/// <summary>
		/// ID Гражданства для установки если CitizenshipAction == SetToValue
		/// </summary>
		public int CitizenshipID { get; set; }
		#endregion
		#region Изменить статус лица
		/// <summary>
		/// Нужно ли изменять статус лица
		/// </summary>
		public bool IsStatus { get; set; }

		/// <summary>
		/// Значение статуса если IsStatus == true
		/// </summary>
		public PfrResidentStatus? Status { get; set; }      
		#endregion
		#region Корректировка и номер корректировки

		/// <summary>
		/// Нужно ли указать/изменить Признак корректировки и Номер корректировки
		/// </summary>
		public bool IsCorrInfo { get; set; }

		/// <summary>
		/// Способ изменения корректировки
		/// </summary>
		public MECorrInfoAction CorrAction { get; set; }

		/// <summary>
		/// Конкретный тип корректировки (если используется CorrAction == SetToValue)
		/// </summary>
		public PfrCorrType CorrType { get; set; }

		/// <summary>
		/// Номер корректировки (если используется CorrAction == SetToValue и CorrType == Corr)
		/// </summary>
		public int CorrNum { get; set; }
		#endregion

		#region Параметры для AutoCalcTax
		/// <summary>
		/// Нужно ли менять свойство AutoCalcTax в разделах
		/// </summary>
		public bool IsAutoCalcTax { get; set; }
		/// <summary>
		/// Значение
		/// </summary>
		public bool AutoCalcTax { get; set; }
		#endregion
		#region Параметры для TakenTaxSameAsCalc
		/// <summary>
		/// Нужно ли менять свойство TakenTaxSameAsCalc в разделах
		/// </summary>
		public bool IsTakenTaxSameAsCalc { get; set; }
		/// <summary>
		/// Значение
		/// </summary>
		public bool TakenTaxSameAsCalc { get; set; }
		#endregion
		#region Параметры для объединения разделов с одинаковыми ставками
		/// <summary>
		/// Нужно ли объединить в одном субдокументе разделы с одинаковыми ставками
		/// </summary>
		public bool IsMergeSameRates { get; set; }

		/// <summary>
		/// Значение для Объединять разделы
		/// </summary>
		public bool MergeIncomes { get; set; }

		/// <summary>
		/// Значение для Объединять удержания
		/// </summary>
		public bool MergeMDeducts { get; set; }
		#endregion
		#region Параметры для Удаления нулевых доходов
		/// <summary>
		/// Нужно ли удалять в разделах записи нулевых доходов
		/// </summary>
		public bool IsDeleteZeroIncomes { get; set; }
		#endregion
		#region Параметры для "Посчитать НЕ удержанную сумму по сумме НЕ удержанного налога"
		/// <summary>
		/// Нужно ли заполнять поле "НЕ удержанная сумма" по сумме "НЕ удержанный налог" и ставке
		/// </summary>
		public bool IsCalcNonTakenIncome { get; set; }

		/// <summary> 
		/// Флаг для конкретного алгоритма "Посчитать НЕ удержанную сумму по сумме НЕ удержанного налога"
		/// </summary>
		public bool KeepNonTakenDelta { get; set; }
		#endregion
		#region Доступность действия
		/// <summary>
		/// Must list every Is* flag, otherwise an option set only by a new flag counts as nothing
		/// to edit.
		/// </summary>
		public bool HasAnythingForEdit() {
			return IsCopyFromAnketa || IsCitizenship || IsStatus || IsCorrInfo || IsAutoCalcTax ||
			       IsTakenTaxSameAsCalc || IsMergeSameRates || IsCalcNonTakenIncome || IsDeleteZeroIncomes;
			             
		}
		#endregion
		#region Работа с сохраняемыми параметрами
		/// <summary>
		/// Keys must match SaveToStorage exactly; some, such as ChangeCitizenshipAction and
		/// IsChangeStatus, differ from the property names and must keep their spelling or saved
		/// settings are lost.
		/// </summary>
		public void LoadFromStorage(SettingsStorage s, MassEditAction aDefaultAction) {
			IsCopyFromAnketa = s.GetBool("IsCopyFromAnketa", false);
			IsCitizenship = s.GetBool("IsCitizenship", false);
			CitizenshipAction = s.GetEnum("ChangeCitizenshipAction", MECitizenshipAction.SetToValue);
			CitizenshipID = s.GetInt("CitizenshipID", 0);
			IsStatus = s.GetBool("IsChangeStatus", false);
			// With nothing saved, Status loads as the default enum value rather than null, even
			// though null is saved as well.
			Status = s.GetEnum("Status", default(PfrResidentStatus));
			// When records are copied from another document the correction defaults to on and to
			// increasing the number; otherwise it defaults to off and to setting Original. Stored
			// values win in both cases.
			switch (aDefaultAction)	{
				case MassEditAction.CopyFromAnotherDoc:
					IsCorrInfo = s.GetBool("IsCorrInfo", true);
					CorrAction = s.GetEnum("CorrAction", MECorrInfoAction.IncreaseCorr);
					CorrType = s.GetEnum("CorrType", PfrCorrType.Correcting);
					CorrNum = s.GetInt("CorrNum", 1);
					break;
				default:
					IsCorrInfo = s.GetBool("IsCorrInfo", false);
					CorrAction = s.GetEnum("CorrAction", MECorrInfoAction.SetToValue);
					CorrType = s.GetEnum("CorrType", PfrCorrType.Source);
					CorrNum = s.GetInt("CorrNum", 1);
					break;	
			}
			
			IsAutoCalcTax = s.GetBool("IsAutoCalcTax", false);
			// AutoCalcTax, TakenTaxSameAsCalc and both merge values default to true, so turning a
			// section on applies true unless the user changed it.
			AutoCalcTax = s.GetBool("AutoCalcTax", true);
			IsTakenTaxSameAsCalc = s.GetBool("IsTakenTaxSameAsCalc", false);
			TakenTaxSameAsCalc = s.GetBool("TakenTaxSameAsCalc", true);
			IsMergeSameRates = s.GetBool("IsMergeSameRates", false);
			MergeIncomes = s.GetBool("MergeIncomes", true);
			MergeMDeducts = s.GetBool("MergeMDeducts", true);
			IsCalcNonTakenIncome = s.GetBool("IsCalcNonTakenIncome", false);
			KeepNonTakenDelta = s.GetBool("KeepNonTakenDelta", false);
			IsDeleteZeroIncomes = s.GetBool("IsDeleteZeroIncomes", false);
			
		}

		/// <summary>
		/// Writes every setting regardless of which sections are enabled, so disabled values are
		/// remembered for the next run.
		/// </summary>
		public void SaveToStorage(SettingsStorage s) {
			s.SetValue("IsCopyFromAnketa", IsCopyFromAnketa);
			s.SetValue("IsCitizenship", IsCitizenship);
			s.SetEnum("ChangeCitizenshipAction", CitizenshipAction);
			s.SetValue("CitizenshipID", CitizenshipID);
			s.SetValue("IsChangeStatus", IsStatus);
			// Status is nullable and saved as is; how null is stored depends on SetEnum.
			s.SetEnum("Status", Status);
			s.SetValue("IsCorrInfo", IsCorrInfo);
			s.SetEnum("CorrAction", CorrAction);
			s.SetEnum("CorrType", CorrType);
			s.SetValue("CorrNum", CorrNum);
			s.SetValue("IsAutoCalcTax", IsAutoCalcTax);
			s.SetValue("AutoCalcTax", AutoCalcTax);
			s.SetValue("IsTakenTaxSameAsCalc", IsTakenTaxSameAsCalc);
			s.SetValue("TakenTaxSameAsCalc", TakenTaxSameAsCalc);
			s.SetValue("IsMergeSameRates", IsMergeSameRates);
			s.SetValue("MergeIncomes", MergeIncomes);
			s.SetValue("MergeMDeducts", MergeMDeducts);
			s.SetValue("IsCalcNonTakenIncome", IsCalcNonTakenIncome);
			s.SetValue("KeepNonTakenDelta", KeepNonTakenDelta);
			s.SetValue("IsDeleteZeroIncomes", IsDeleteZeroIncomes);
		}
		#endregion
	}
}
