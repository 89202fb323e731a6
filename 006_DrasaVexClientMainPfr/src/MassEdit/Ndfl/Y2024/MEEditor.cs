using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2024 {

	/// <summary>
	/// Массовое редактирование сведений о доходах физических лиц
	/// </summary>
	internal class MEEditor : PfrMassEditorBase<MEOptions> {

		private PfrMassEditResult fResult;

		private MergeIncomesParams fMergeSameRatesParams;

		protected override string  StorageName {
			get { return "MENdfl_2024";} 
		}



		protected override bool  ExecuteAskForOptions(MEOptions aOptions, PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction) {
			return MEOptionsForm.Execute(aOptions, aAction, aDocContext);
		}

		/// <summary>
		/// Массовое редактирование выбранных субдокументов с учетом параметров. IsAskForOptions не учитывается.
		/// </summary>
		/// <param name="aDocContext">Контекст выбранного документа</param>
		/// <param name="aVolumeCode">Выбранный раздел или альбом</param>
		/// <param name="aSubDocs">Список выбранных субдокументов</param>
		/// <param name="aOptions">Параметры массового редактирования</param>
		public override PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions) {
			// A fresh result per run, so counts never carry over between calls.
			fResult = new PfrMassEditResult();
			var options = aOptions as MEOptions;
			if (options.IsMergeSameRates) {
				fMergeSameRatesParams = new MergeIncomesParams {
					MergeIncomes = options.MergeIncomes,
					MergeMDeducts = options.MergeMDeducts
				};
			}
			foreach (var subDoc in aSubDocs) {
				// Only saved Sub66 subdocuments are edited; new ones with ID 0 and other types are
				// skipped and not counted.
				if (subDoc.SubDocType == PfrSubDocType.Ndfl6Data2024 && subDoc.ID != 0) {
					var record = aDocContext.ReadSubDoc(subDoc.ID, true) as RootRec;
					IntApplyToRecord(aDocContext, record, options);
					// The count rises for every processed subdocument, even when nothing changed
					// and the save is skipped.
					aDocContext.SaveExistingSubDocIfChanged(subDoc.ID, record, false);
					fResult.AffectedSubdocsCount++;
				}
			}
			return fResult;
		}

		/// <summary>
		/// Применяет параметры к записи
		/// </summary>
		/// <param name="aDocContext">Контекст документа</param>
		/// <param name="aRecord">Строка данных субдокумента</param>
		/// <param name="aOptions">Параметры</param>
		/// <param name="aCachedData">Сброшенные данные можно прочитать из кэша. Необходимо в случаях когда невозможно доверять данным из записи</param>
		public override void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions,
			IPfrMassEditCachedData aCachedData) {
			IntApplyToRecord(aDocContext, aRecord as RootRec, aOptions as MEOptions);
		}

		private void IntApplyToRecord(PfrDocContext aDocContext, RootRec aRecord, MEOptions aOptions) {
			if (aRecord == null || aOptions == null) {
				return;
			}
			#region Скопировать из анкеты
			TrPfrPerson person = null;
			var statusChanged = false;
			if (aOptions.IsCopyFromAnketa && aRecord.PfrPersonID.NotEmpty()) {
				// The profile is read only when copying is on and the record is linked to a
				// person; a missing profile leaves the record unchanged.
				EnsurePersonLoaded(aRecord.PfrPersonID, ref person);
				if (person != null) {
					aRecord.Surname = person.Surname;
					aRecord.Name = person.Name;
					aRecord.Patronymic = person.Patronymic;
					aRecord.Inn = person.Inn;
					aRecord.BirthDate = person.BirthDate;
					aRecord.CitizenshipID = person.CitizenshipCountryId.Denull();
					if (aRecord.ResidentStatus != person.ResidentStatus) {
						// A profile status cast to -1 means no value and is stored as null.
						aRecord.ResidentStatus = (int)person.ResidentStatus == -1
															 ? null
															 : (PfrResidentStatus?)person.ResidentStatus;
						statusChanged = true;
					}
					// Passport fields are kept when the profile has no passport.
					if (person.Passport != null) {
						aRecord.PassportCertType = person.Passport.PassportTypeId;
						aRecord.PassportSeries = person.Passport.Series;
						aRecord.PassportNumber = person.Passport.Number;
					}
				}
				
			}
			#endregion

			if (aOptions.IsCitizenship) {
				switch (aOptions.CitizenshipAction) {
					case MECitizenshipAction.SetToValue:
						aRecord.CitizenshipID = aOptions.CitizenshipID;
						break;
					case MECitizenshipAction.SetForRussianPassport:
						// Only fills an empty citizenship (null or 0), and only for the Russian
						// passport type; an existing value is kept.
						if (aRecord.CitizenshipID.Denull() == 0 && aRecord.PassportCertType.Denull() == PassportTypesDict.RussianPassportTypeId) {
							aRecord.CitizenshipID = CountriesDict.RissiaCountryId;
						}
						break;
				}
			}

			if (aOptions.IsStatus) {
				// Status is assigned, and the purge triggered, only when it differs from the
				// current value.
				if (aRecord.ResidentStatus != aOptions.Status) {
					aRecord.ResidentStatus = aOptions.Status;
					statusChanged = true;
				}
			}

			if (aOptions.IsCorrInfo) {
				switch (aOptions.CorrAction) {
					case MECorrInfoAction.SetToValue:
						switch (aOptions.CorrType) {
							// Only the Corr type takes CorrNum; switching to Original or
							// CorrNumeric keeps the stored number.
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
					// Original becomes correction number 1 and Corr numbers are incremented; a
					// CorrNumeric record is left as it is.
					case MECorrInfoAction.IncreaseCorr:
						switch (aRecord.CorrType) {
							case PfrCorrType.Source:
								aRecord.CorrType = PfrCorrType.Correcting;
								aRecord.CorrNum = 1;
								break;
							case PfrCorrType.Correcting:
								aRecord.CorrNum += 1;
								break;
						}
						break;
				}
			}

			//Изменения которые относятся непосредственно к разделам
			foreach (var sheet in aRecord.Sheets) {
				if (aOptions.IsAutoCalcTax) {
					sheet.AutoCalcTax = aOptions.AutoCalcTax;
				}

				if (aOptions.IsTakenTaxSameAsCalc) {
					sheet.TakenTaxSameAsCalc = aOptions.TakenTaxSameAsCalc;
				}
				//Удаление нулевых доходов
				if (aOptions.IsDeleteZeroIncomes) {
					// Removed incomes are written back through CommitCaches only when something
					// was actually removed.
					var removed = sheet.RemoveZeroIncomes();
					//В этом случае нужно если произошли какие-то изменения записать Incomes в SDRow.Content
					if (removed) {
						sheet.CommitCaches();
					}
				}

				if (aOptions.IsCalcNonTakenIncome) {
					// A zero untaken tax forces untaken income to zero; the rate is not consulted,
					// so this also runs for sheets with a zero rate.
					if (sheet.NonTakenTax == 0) {
						if (sheet.NonTakenIncome != 0) {
							sheet.NonTakenIncome = 0;
						}
					} else {
						if (sheet.Rate > 0) {
							// Untaken income is derived back from untaken tax at the sheet rate,
							// rounded to kopecks; e.g. tax 1300 at rate 13 gives 1300 / 13 * 100 =
							// 10000.00. Sheets with a zero or negative rate are left untouched.
							var calcIncome = System.Math.Round(sheet.NonTakenTax / sheet.Rate * 100, 2);
							// With KeepNonTakenDelta an income already entered is kept while it
							// reproduces the tax when rounded to whole units. E.g. at rate 15, tax
							// 1000 gives 6666.67, while 6667 already entered also rounds back to
							// 1000 and stays.
							if (aOptions.KeepNonTakenDelta) {
								//Надо проверять только если уже что-то было введено чтобы не испортить вручную введенное значение!!!
								var taxFromIncome = System.Math.Round(sheet.NonTakenIncome * sheet.Rate / 100, 0);
								//Если ставка не делится без остатка на 100 (например 15), суммы могут не сойтись
								//Поэтому если уже что-то ввели, то не трогаем иначе записываем посчитанное значение
								if (taxFromIncome != sheet.NonTakenTax) {
									sheet.NonTakenIncome = calcIncome;
								}
							} else {
								// Assigned only on a difference, so a matching sheet is not marked
								// changed.
								if (sheet.NonTakenIncome != calcIncome) {
									sheet.NonTakenIncome = calcIncome;
								}
							}
						}
					}
				}
			}

			//Объединение разделов с одинаковыми ставками
			if (aOptions.IsMergeSameRates) {
				// Reused across records and reset from the options each time, since ApplyToRecord
				// can reach here without MassEdit having created it.
				if (fMergeSameRatesParams == null) {
					fMergeSameRatesParams = new MergeIncomesParams();
				}
				fMergeSameRatesParams.MergeIncomes = aOptions.MergeIncomes;
				fMergeSameRatesParams.MergeMDeducts = aOptions.MergeMDeducts;
				aRecord.MergeSheetsWithSameRates(fMergeSameRatesParams);
			}

			// A resident status changed by either the profile copy or the explicit status option
			// can make some items invalid, so they are purged only in that case.
			if (statusChanged) {
				aRecord.RemoveDisallowedItems();
			}
			//при любых изменениях необходимо всегда!!! пересчитывать Auto
			aRecord.RecalcAutoCalc();
		}

	}
}
