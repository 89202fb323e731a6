/*
 * Applies bulk edits chosen in MEOptions to 2022 NDFL subdocuments: personal data copied from the
 * person record linked by PfrPersonID, citizenship, resident status, correction info, per-sheet
 * tax flags and merging of sheets with equal rates. MassEdit reads each matching saved
 * subdocument, passes it through IntApplyToRecord, saves it back and counts it. ApplyToRecord runs
 * the same edit on one record already in memory. IntApplyToRecord ends with cleanup and
 * recalculation, so any new edit step must come before those.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2022
{
	internal class MEEditor : PfrMassEditorBase<MEOptions>
	{
		#region vars
		/// <summary>
		/// Recreated at the start of each MassEdit call, so counts never carry over between runs.
		/// </summary>
		private PfrMassEditResult fResult;
		/// <summary>
		/// Shared by MassEdit and IntApplyToRecord; IntApplyToRecord creates it when null and
		/// rewrites both flags for every record, so it works without MassEdit having run.
		/// </summary>
		private MergeIncomesParams fMergeSameRatesParams;
		#endregion
		
		protected override string StorageName => "MENdfl_2022";

		protected override bool ExecuteAskForOptions(MEOptions aOptions, PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction)
		{
			return MEOptionsForm.Execute(aOptions, aAction, aDocContext);
		}

		public override PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode,
			List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions)
		{
			fResult = new PfrMassEditResult();

			MEOptions aMEOptions = aOptions as MEOptions;
			if (aMEOptions.IsMergeSameRates)
			{
				fMergeSameRatesParams = new MergeIncomesParams
				{
				    MergeIncomes = aMEOptions.MergeIncomes,
				    MergeMDeducts = aMEOptions.MergeMDeducts
				};
			}

			foreach (var xSD in aSubDocs)
			{
				// Only 2022 NDFL data subdocuments with a nonzero ID are edited; other entries are
				// skipped and not counted.
				if ((xSD.SubDocType == PfrSubDocType.Ndfl6Data2022) && (xSD.ID != 0))
				{
					RootRec xAr = aDocContext.ReadSubDoc(xSD.ID, true) as RootRec;
					IntApplyToRecord(aDocContext, xAr, aMEOptions);
					// The count grows for every processed subdocument, whether or not the save
					// found a change.
					aDocContext.SaveExistingSubDocIfChanged(xSD.ID, xAr, false);
					fResult.AffectedSubdocsCount++;
				}
			}

			return fResult;
		}

		public override void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData)
		{
			// If the record or options are of another type, the casts give null and
			// IntApplyToRecord returns without changes.
			IntApplyToRecord(aDocContext, aRecord as RootRec, aOptions as MEOptions);
		}

		private void IntApplyToRecord(PfrDocContext aDocContext, RootRec aRecord, MEOptions aOptions)
		{
			if (aRecord == null || aOptions == null) return;

			//копируем данные ФИООДИР из анкеты
			bool xUpdateSheetsOtherInfo = false;
			// Copying needs both the option and a linked person ID; if the person does not load,
			// xPerson stays null and nothing is copied.
			if (aOptions.IsCopyFromAnketa && Stuff.NotEmpty(aRecord.PfrPersonID))
			{
				TrPfrPerson xPerson = null;
				EnsurePersonLoaded(aRecord.PfrPersonID, ref xPerson);
				if (xPerson != null)
				{
					aRecord.Surname = xPerson.Surname;
					aRecord.Name = xPerson.Name;
					aRecord.Patronymic = xPerson.Patronymic;
					aRecord.Inn = xPerson.Inn;
					aRecord.BirthDate = xPerson.BirthDate;
					aRecord.CitizenshipID = xPerson.CitizenshipCountryId.Denull();
					// A changed resident status is recorded so that disallowed items are removed
					// at the end; the person's None status is stored as null.
					if (aRecord.ResidentStatus != xPerson.ResidentStatus)
					{
						if (xPerson.ResidentStatus != PfrResidentStatus.None)
							aRecord.ResidentStatus = xPerson.ResidentStatus;
						else
							aRecord.ResidentStatus = null;
						xUpdateSheetsOtherInfo = true;
					}
					// Without a passport on the person, the record keeps its previous passport
					// fields.
					if (xPerson.Passport != null)
					{
						aRecord.PassportCertType = xPerson.Passport.PassportTypeId;
						aRecord.PassportSeries = xPerson.Passport.Series;
						aRecord.PassportNumber = xPerson.Passport.Number;
					}
				}
			}

			//меняем гражданство
			if (aOptions.IsCitizenship)
			{
				switch (aOptions.CitizenshipAction)
				{
					case MECitizenshipAction.SetToValue:
						aRecord.CitizenshipID = aOptions.CitizenshipID;
						break;
					case MECitizenshipAction.SetForRussianPassport:
						// Fills citizenship only when it reads as 0 and the passport type is the
						// Russian one; a citizenship that is already set is left alone.
						if (aRecord.CitizenshipID.Denull() == 0 &&
						    aRecord.PassportCertType.Denull() == PassportTypesDict.RussianPassportTypeId)
						{
							aRecord.CitizenshipID = CountriesDict.RissiaCountryId;
						}
						break;
				}
			}

			//статус гражданства
			if (aOptions.IsStatus && aRecord.ResidentStatus != aOptions.Status)
			{
				aRecord.ResidentStatus = aOptions.Status;
				xUpdateSheetsOtherInfo = true;
			}

			//признак корректировки
			if (aOptions.IsCorrInfo)
			{
				switch (aOptions.CorrAction)
				{
					case MECorrInfoAction.SetToValue:
						// Only Correcting also takes CorrNum from the options; Source and
						// Cancelling keep the record's existing number.
						switch (aOptions.CorrType)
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
						// Source becomes Correcting number 1, and Correcting number 2 becomes 3;
						// Cancelling records are left unchanged.
						switch (aRecord.CorrType)
						{
							case PfrCorrType.Source:
								aRecord.CorrType = PfrCorrType.Correcting;
								aRecord.CorrNum = 1; //делаем "Первая"
								break;
							case PfrCorrType.Correcting: //делаем инкремент
								aRecord.CorrNum++; 
								break;
						}
						break;
				}
			}

			//листы
			foreach (var xSheet in aRecord.Sheets)
			{
				// Each sheet flag is written only when its switch is on; otherwise the sheet keeps
				// its value.
				if (aOptions.IsAutoCalcTax)
					xSheet.AutoCalcTax = aOptions.AutoCalcTax;

				if (aOptions.IsTakenTaxSameAsCalc)
					xSheet.TakenTaxSameAsCalc = aOptions.TakenTaxSameAsCalc;

				if (aOptions.IsTransferredSameAsTaken)
					xSheet.TransferredSameAsTaken = aOptions.TransferredSameAsTaken;
			}

			if (aOptions.IsMergeSameRates)
			{
				if (fMergeSameRatesParams == null) 
					fMergeSameRatesParams = new MergeIncomesParams();

				fMergeSameRatesParams.MergeIncomes = aOptions.MergeIncomes;
				fMergeSameRatesParams.MergeMDeducts = aOptions.MergeMDeducts;
				
				aRecord.MergeSheetsWithSameRates(fMergeSameRatesParams);
			}

			if (xUpdateSheetsOtherInfo)
			{
				// Runs only after a resident status change from either the person copy or the
				// status option.
				aRecord.RemoveDisallowedItems();
			}

			// Runs for every record, even one with no changes, and last, so it sees all earlier
			// edits.
			aRecord.RecalcAutoCalc();
		}
	}
}
