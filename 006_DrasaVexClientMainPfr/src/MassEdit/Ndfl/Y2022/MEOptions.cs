/*
 * Holds the choices for the 2022 NDFL bulk edit. Each Is* switch turns one edit on, and the
 * properties after it give that edit's values. LoadFromStorage reads all values from a
 * SettingsStorage with defaults, and SaveToStorage writes them under the same keys. A key renamed
 * in one method must be renamed in the other, or saved settings stop loading.
 */
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2022
{
	internal class MEOptions : IMassEditOptions
	{
		public bool IsCopyFromAnketa { get; set; }
		public bool IsCitizenship { get; set; }
		public MECitizenshipAction CitizenshipAction { get; set; }
		public int CitizenshipID { get; set; }
		public bool IsStatus { get; set; }
		/// <summary>
		/// Nullable, so an edit can set the record's resident status to null.
		/// </summary>
		public PfrResidentStatus? Status { get; set; }
		public bool IsCorrInfo { get; set; }
		public MECorrInfoAction CorrAction { get; set; }
		public PfrCorrType CorrType { get; set; }
		/// <summary>
		/// Used only when CorrAction is SetToValue and CorrType is Correcting.
		/// </summary>
		public int CorrNum { get; set; }
		public bool IsAutoCalcTax { get; set; }
		public bool AutoCalcTax { get; set; }
		public bool IsTakenTaxSameAsCalc { get; set; }
		public bool TakenTaxSameAsCalc { get; set; }
		public bool IsTransferredSameAsTaken { get; set; }
		public bool TransferredSameAsTaken { get; set; }
		public bool IsMergeSameRates { get; set; }
		public bool MergeIncomes { get; set; }
		public bool MergeMDeducts { get; set; }

		/// <summary>
		/// True when any of the eight switches is on; value properties alone never count as an
		/// edit.
		/// </summary>
		public bool HasAnythingForEdit()
		{
			return (IsCopyFromAnketa || IsCitizenship || IsStatus || IsCorrInfo || IsAutoCalcTax || IsTakenTaxSameAsCalc || IsTransferredSameAsTaken || IsMergeSameRates);
		}

		public void LoadFromStorage(SettingsStorage s, MassEditAction aDefaultAction)
		{
			this.IsCopyFromAnketa = s.GetBool("IsCopyFromAnketa", false);
			this.IsCitizenship = s.GetBool("IsCitizenship", false);
			// The key is ChangeCitizenshipAction, not the property name, and SaveToStorage uses
			// the same key.
			this.CitizenshipAction = s.GetEnum("ChangeCitizenshipAction", MECitizenshipAction.SetToValue);
			this.CitizenshipID = s.GetInt("CitizenshipID",  0);
			this.IsStatus = s.GetBool("IsChangeStatus",  false);
			// Read with no default value, unlike the other settings.
			this.Status = s.GetNuEnum<PfrResidentStatus>("Status");
			// The correction defaults depend on the action: copying from another document defaults
			// to the correction switch on and IncreaseCorr. Any other action defaults to the
			// switch off, SetToValue and Source. CorrNum defaults to 1 in both cases.
			switch (aDefaultAction)
			{
				case MassEditAction.CopyFromAnotherDoc:
					this.IsCorrInfo = s.GetBool("IsCorrInfo", true);
					this.CorrAction = s.GetEnum("CorrAction", MECorrInfoAction.IncreaseCorr);
					this.CorrType = s.GetEnum("CorrType", PfrCorrType.Correcting);
					this.CorrNum = s.GetInt("CorrNum", 1);
					break;
				default:
					this.IsCorrInfo = s.GetBool("IsCorrInfo", false);
					this.CorrAction = s.GetEnum("CorrAction", MECorrInfoAction.SetToValue);
					this.CorrType = s.GetEnum("CorrType", PfrCorrType.Source);
					this.CorrNum = s.GetInt("CorrNum", 1);
					break;
			}
			// Value flags default to true while their switches default to false, so a fresh setup
			// changes nothing until a switch is turned on.
			this.IsAutoCalcTax = s.GetBool("IsAutoCalcTax", false);
			this.AutoCalcTax = s.GetBool("AutoCalcTax", true);
			this.IsTakenTaxSameAsCalc = s.GetBool("IsTakenTaxSameAsCalc", false);
			this.TakenTaxSameAsCalc = s.GetBool("TakenTaxSameAsCalc", true);
			this.IsTransferredSameAsTaken = s.GetBool("IsTransferredSameAsTaken", false);
			this.TransferredSameAsTaken = s.GetBool("TransferredSameAsTaken", true);
			this.IsMergeSameRates = s.GetBool("IsMergeSameRates", false);
			this.MergeIncomes = s.GetBool("MergeIncomes", true);
			this.MergeMDeducts = s.GetBool("MergeMDeducts", true);
		}

		/// <summary>
		/// Keys must match LoadFromStorage exactly, including IsChangeStatus and
		/// ChangeCitizenshipAction; Status is written even when null.
		/// </summary>
		public void SaveToStorage(SettingsStorage s)
		{
			s.SetValue("IsCopyFromAnketa", this.IsCopyFromAnketa);
			s.SetValue("IsCitizenship",	this.IsCitizenship);
			s.SetEnum("ChangeCitizenshipAction", this.CitizenshipAction);
			s.SetValue("CitizenshipID", this.CitizenshipID);
			s.SetValue("IsChangeStatus", this.IsStatus);
			s.SetEnum("Status", this.Status);
			s.SetValue("IsCorrInfo", this.IsCorrInfo);
			s.SetEnum("CorrAction", this.CorrAction);
			s.SetEnum("CorrType", this.CorrType);
			s.SetValue("CorrNum", this.CorrNum);
			s.SetValue("IsAutoCalcTax",	this.IsAutoCalcTax);
			s.SetValue("AutoCalcTax", this.AutoCalcTax);
			s.SetValue("IsTakenTaxSameAsCalc", this.IsTakenTaxSameAsCalc);
			s.SetValue("TakenTaxSameAsCalc", this.TakenTaxSameAsCalc);
			s.SetValue("IsTransferredSameAsTaken", this.IsTransferredSameAsTaken);
			s.SetValue("TransferredSameAsTaken", this.TransferredSameAsTaken);
			s.SetValue("IsMergeSameRates", this.IsMergeSameRates);
			s.SetValue("MergeIncomes", this.MergeIncomes);
			s.SetValue("MergeMDeducts", this.MergeMDeducts);
		}

	}
}
