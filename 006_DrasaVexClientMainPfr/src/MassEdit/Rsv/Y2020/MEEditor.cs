/*
 * Applies one set of user-chosen edits to the 2020 RSV person records of a document, in bulk.
 * MassEdit prepares recalculation data once from the document, then reads each matching
 * sub-document, passes it through IntApplyToRecord and saves it; ApplyToRecord lets a caller run
 * the same edits on a single record. MEOptions holds which edits are enabled and their values, and
 * stores them in a settings storage under fixed keys. A record is recalculated only when its
 * main-code rows change or auto-calculation is switched on.
 */
namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2020 {
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using DrasaVex.Client.Desktop.Module.Interface;
	using DrasaVex.Client.Interface;
	using DrasaVex.Client.Main.Export;
	using DrasaVex.Client.Main.Module.Interface;
	using DrasaVex.Client.Main.Pfr.Concrete;
	using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020;
	using DrasaVex.Client.Main.Pfr.Dicts;
	using DrasaVex.Client.Main.Pfr.SDCore;
	using DrasaVex.CoreLib;
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.QueryRecords.Pfr;
	using DrasaVex.Domain.Queries;
	using DrasaVex.Domain.QueryRecords.TrRecords;


	internal class MEEditor : PfrMassEditorBase<MEOptions> {

		private class CachedData : IPfrMassEditCachedData {
			public YearDocCorrections Data;
		}

		/// <summary>
		/// Result of the latest MassEdit call, created anew at its start.
		/// </summary>
		private PfrMassEditResult fResult;

		protected override string StorageName { get { return "MERsv_2020"; } }

		/// <summary>
		/// Options are shown in a dialog that also receives the action and document context; its
		/// return value is passed back to the base class.
		/// </summary>
		protected override bool ExecuteAskForOptions(MEOptions aOptions, PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction) {
			return MEOptionsForm.Execute(aOptions, aAction, aDocContext);
		}

		public override PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions) {
			fResult = new PfrMassEditResult();
			var options = aOptions as MEOptions;
			// Built once before the loop, so every record reuses the same recalculation data; this
			// also requires a non-null document context.
			var cahedData = PrepareCachedData(aDocContext, options) as CachedData;
			foreach (SubDocBaseItem aSubDoc in aSubDocs) {
				// Sub-documents of any other type, or with ID 0, are skipped and not counted.
				if (aSubDoc.SubDocType == PfrSubDocType.RsvData2020 && aSubDoc.ID != 0) {
					var record = aDocContext.ReadSubDoc(aSubDoc.ID, true) as RootRec;
					IntApplyToRecord(aDocContext, record, options, cahedData);
					aDocContext.SaveExistingSubDocIfChanged(aSubDoc.ID, record, false);
					// Counts every processed sub-document, whether or not the edits changed it.
					fResult.AffectedSubdocsCount++;
				}
			}
			return fResult;
		}

		public override void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData) {
			IntApplyToRecord(aDocContext, aRecord as RootRec, aOptions as MEOptions, aCachedData as CachedData);
		}

		/// <summary>
		/// Edits run in a fixed order: copy from the person, citizenship, cancelling flag, set main
		/// code, append main code, auto-calc, then one recalculation. Returns at once when the
		/// record or options are null or of another type.
		/// </summary>
		private void IntApplyToRecord(PfrDocContext aDocContext, RootRec aRecord, MEOptions aOptions, CachedData aCachedData) {
			if (aRecord == null || aOptions == null)
				return;
			bool isCorr = false;
			int docYear = 0;
			bool needRecalc = false;
			// Without a context the document counts as non-correction with year 0, which disables
			// both main-code steps below.
			if (aDocContext != null) {
				isCorr = aDocContext.Doc.IsCorrection();
				docYear = aDocContext.Doc.Period.Year;
			}
			TrPfrPerson personRec = null;
			if (aOptions.IsCopyFromAnketa && aRecord.PfrPersonID.NotEmpty()) {
				// The person may stay null after loading, and then no field is copied.
				EnsurePersonLoaded(aRecord.PfrPersonID, ref personRec);
				if (personRec != null) {
					aRecord.Surname = personRec.Surname;
					aRecord.Name = personRec.Name;
					aRecord.Patronymic = personRec.Patronymic;
					aRecord.Inn = personRec.Inn;
					aRecord.Snils = personRec.Snils;
					aRecord.BirthDate = personRec.BirthDate;
					aRecord.CitizenshipID = personRec.CitizenshipCountryId;
					aRecord.Gender = personRec.Gender;
					// Certificate type and series-number are overwritten only when the person has
					// a passport; otherwise the record keeps its old values.
					if (personRec.Passport != null) {
						aRecord.CertType = personRec.Passport.PassportTypeId;
						aRecord.SeriesNumber = Stuff.Combine(personRec.Passport.Series, " ", personRec.Passport.Number);
					}
				}
			}
			if (aOptions.IsCitizenship) {
				switch (aOptions.CitizenshipAction) {
					case MECitizenshipAction.SetToValue:
						aRecord.CitizenshipID = aOptions.CitizenshipID;
						break;
					// Fills the country only when it is empty (0 after Denull) and the certificate
					// type matches the passport type id; a set citizenship is never replaced.
					case MECitizenshipAction.SetForRussianPassport:
						if (aRecord.CitizenshipID.Denull() == 0 && aRecord.CertType.Denull() == DrasaVex.Client.Main.Common.Dicts.PassportTypesDict.RussianPassportTypeId)
							aRecord.CitizenshipID = DrasaVex.Client.Main.Common.Dicts.CountriesDict.RissiaCountryId;
						break;
				}
			}
			if (aOptions.IsIsCancelling) {
				// The flag is only changed in correction documents; setting it also clears both
				// row lists, which is what triggers recalculation.
				if (isCorr && aRecord.IsCancelling != aOptions.IsCancelling) {
					aRecord.IsCancelling = aOptions.IsCancelling;
					if (aRecord.IsCancelling) {
						if (aRecord.MainRecs.Count > 0) {
							aRecord.MainRecs.Clear();
							needRecalc = true;
						}
						if (aRecord.AddRecs.Count > 0) {
							aRecord.AddRecs.Clear();
							needRecalc = true;
						}
					}
				}
			}
			// Skipped for a cancelling record in a correction, so rows just cleared above are not
			// filled again.
			if (!isCorr || !aRecord.IsCancelling) {
				// The code must exist for the document year, not only in some year as checked on
				// load.
				if (aOptions.IsSetMainCode && aOptions.SetMainCode.NotNullOrEmpty() && docYear > 0 && DrasaVex.Client.Main.Pfr.Dicts.PfrRatesDicts.IsMainRateExistsInYear(aOptions.SetMainCode, docYear)) {
					if (aRecord.MainRecs.Count == 0) {
						var r = new MainRec();
						r.Code = aOptions.SetMainCode;
						aRecord.MainRecs.Add(r);
						needRecalc = true;
					} else if (aRecord.MainRecs.Count == 1) {
						if (aRecord.MainRecs[0].Code != aOptions.SetMainCode) {
							aRecord.MainRecs[0].Code = aOptions.SetMainCode;
							needRecalc = true;
						}
					} else {
						// With several rows and the default DontChange, no case matches and the
						// rows stay as they are.
						switch (aOptions.ManyMainCodeAction) {
							case MEManyMainCodesAction.ChangeFirst:
								// If any row already has the code, nothing changes; otherwise only
								// the first row is rewritten, e.g. [A, B] with C becomes [C, B].
								if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode)) {
									aRecord.MainRecs[0].Code = aOptions.SetMainCode;
									needRecalc = true;
								}
								break;
							case MEManyMainCodesAction.ChangeFirstDeleteOthers:
								// Example: [A, B, C] set to D becomes [D]; set to B it takes the
								// else branch and becomes [B].
								if (!aRecord.MainRecs.Any(x => x.Code == aOptions.SetMainCode)) {
									aRecord.MainRecs[0].Code = aOptions.SetMainCode;
									while (aRecord.MainRecs.Count > 1)
										aRecord.MainRecs.RemoveAt(aRecord.MainRecs.Count - 1);
									needRecalc = true;
								} else {
									aRecord.MainRecs.RemoveAll(x => x.Code != aOptions.SetMainCode);
								}
								break;
						}
					}
				}
			}
			if (!isCorr || !aRecord.IsCancelling) {
				// Adds one row with the code unless some row already carries it, so repeated runs
				// add no duplicates.
				if (aOptions.IsAppendMainCode && aOptions.AppendMainCode.NotNullOrEmpty() && docYear > 0 && DrasaVex.Client.Main.Pfr.Dicts.PfrRatesDicts.IsMainRateExistsInYear(aOptions.AppendMainCode, docYear)) {
					if (!aRecord.MainRecs.Any(x => x.Code == aOptions.AppendMainCode)) {
						var r = new MainRec();
						r.Code = aOptions.AppendMainCode;
						aRecord.MainRecs.Add(r);
						needRecalc = true;
					}
				}
			}
			// Switching auto-calc off does not trigger recalculation; only switching it on does.
			if (aOptions.IsAutoCalc && aRecord.AutoCalc != aOptions.AutoCalc) {
				aRecord.AutoCalc = aOptions.AutoCalc;
				if (aOptions.AutoCalc)
					needRecalc = true;
			}
			if (needRecalc) {
				YearDocCorrections corrections = null;
				// When ApplyToRecord is called without cached data, recalculation runs with null
				// corrections.
				if (aCachedData != null && aCachedData.Data != null)
					corrections = aCachedData.Data;
				aRecord.RecalcOnLoad(false, corrections);
			}
		}

		public override IPfrMassEditCachedData PrepareCachedData(PfrDocContext aDocCondext, IMassEditOptions aOptions) {
			return new CachedData() {
				Data = RootRec.PrepareMassive_RecalcOnLoad(aDocCondext.Doc),
			};
		}

	}


	/// <summary>
	/// Each Is... flag enables one edit in IntApplyToRecord; the paired property is that edit's
	/// value.
	/// </summary>
	internal class MEOptions : IMassEditOptions {

		public bool IsCopyFromAnketa { get; set; }

		public bool IsCitizenship { get; set; }

		public MECitizenshipAction CitizenshipAction { get; set; }

		public int CitizenshipID { get; set; }

		public bool IsIsCancelling { get; set; }

		public bool IsCancelling { get; set; }

		public bool IsSetMainCode { get; set; }

		public string SetMainCode { get; set; }

		public MEManyMainCodesAction ManyMainCodeAction { get; set; }

		public bool IsAppendMainCode { get; set; }

		public string AppendMainCode { get; set; }

		public bool IsAutoCalc { get; set; }

		public bool AutoCalc { get; set; }

		/// <summary>
		/// Only the enabling flags count; value properties such as CitizenshipID or AutoCalc alone
		/// do not.
		/// </summary>
		public bool HasAnythingForEdit() {
			return IsCopyFromAnketa || IsCitizenship || IsIsCancelling || IsSetMainCode || IsAppendMainCode || IsAutoCalc;
		}

		/// <summary>
		/// Defaults apply to keys missing from storage; loaded values are not checked against a
		/// document year here.
		/// </summary>
		public void LoadFromStorage(SettingsStorage s, MassEditAction aDefaultAction) {
			IsCopyFromAnketa = s.GetBool("IsCopyFromAnketa", false);
			IsCitizenship = s.GetBool("IsCitizenship", false);
			CitizenshipAction = s.GetEnum<MECitizenshipAction>("ChangeCitizenshipAction", MECitizenshipAction.SetToValue);
			CitizenshipID = s.GetInt("CitizenshipID", 0);
			IsIsCancelling = s.GetBool("IsIsCancelling", false);
			IsCancelling = s.GetBool("IsCancelling", true);
			IsSetMainCode = s.GetBool("IsSetMainCode", false);
			SetMainCode = s.GetString("SetMainCode", "НР");
			// A stored code unknown in every year is replaced by the default code, so the dialog
			// never starts with an invalid code.
			if (!DrasaVex.Client.Main.Pfr.Dicts.PfrRatesDicts.IsMainRateExistsInAnyYear(this.SetMainCode)) {
				this.SetMainCode = "НР";
			}
			ManyMainCodeAction = s.GetEnum<MEManyMainCodesAction>("ManyMainCodeAction", MEManyMainCodesAction.DontChange);
			IsAppendMainCode = s.GetBool("IsAppendMainCode", false);
			AppendMainCode = s.GetString("AppendMainCode", "НР");
			if (!DrasaVex.Client.Main.Pfr.Dicts.PfrRatesDicts.IsMainRateExistsInAnyYear(this.AppendMainCode)) {
				this.AppendMainCode = "НР";
			}
			IsAutoCalc = s.GetBool("IsAutoCalc", false);
			AutoCalc = s.GetBool("AutoCalc", true);
		}

		public void SaveToStorage(SettingsStorage s) {
			s.SetValue("IsCopyFromAnketa", IsCopyFromAnketa);
			s.SetValue("IsCitizenship", IsCitizenship);
			// The key differs from the property name and must stay equal to the one read in
			// LoadFromStorage.
			s.SetEnum<MECitizenshipAction>("ChangeCitizenshipAction", CitizenshipAction);
			s.SetValue("CitizenshipID", CitizenshipID);
			s.SetValue("IsIsCancelling", IsIsCancelling);
			s.SetValue("IsCancelling", IsCancelling);
			s.SetValue("IsSetMainCode", IsSetMainCode);
			s.SetValue("SetMainCode", SetMainCode);
			s.SetEnum<MEManyMainCodesAction>("ManyMainCodeAction", ManyMainCodeAction);
			s.SetValue("IsAppendMainCode", IsAppendMainCode);
			s.SetValue("AppendMainCode", AppendMainCode);
			s.SetValue("IsAutoCalc", IsAutoCalc);
			s.SetValue("AutoCalc", AutoCalc);
		}

	}

}
