/*
 * Applies one set of mass-edit options to many 6-NDFL personal records. MassEdit walks the
 * selected subdocuments, reads each matching one, passes it to IntApplyToRecord and saves it back,
 * counting how many it handled. ApplyToRecord sends a single record that is already loaded through
 * the same routine. IntApplyToRecord runs the option groups in a fixed order, so later groups
 * overwrite values that earlier ones set, and it ends by pruning items and recalculating. The
 * merge parameters live in a field that MassEdit fills before its loop and that IntApplyToRecord
 * reads.
 */
using System.Collections.Generic;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;
using DrasaVex.Client.Main.Common.Dicts;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2015
{
    /// <summary>Редактор для массовой правки документов формы "6-НДФЛ"</summary>
    internal class MEEditor : PfrMassEditorBase<MEOptions>
    {
        /// <summary>
        /// Recreated at the start of every MassEdit call, so counts never carry over from one run
        /// to the next.
        /// </summary>
        private PfrMassEditResult fResult;
        /// <summary>
        /// Built only inside MassEdit and only when merging is requested; in any other case the
        /// field is left untouched.
        /// </summary>
        private MergeIncomesParams fMergeSameRatesParams;

        protected override string StorageName
        {
            get { return "MENdfl_2015"; }
        }

        protected override bool ExecuteAskForOptions(MEOptions aOptions, PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction)
        {
            return MEOptionsForm.Execute(aOptions, aAction, aDocContext);
        }

        public override PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions)
        {
            fResult = new PfrMassEditResult();
            MEOptions meOptions = aOptions as MEOptions;

            if (meOptions.IsMergeSameRates)
                fMergeSameRatesParams = new MergeIncomesParams()
                {
                    MergeIncomes = meOptions.MergeIncomes,
                    MergeMDeducts = meOptions.MergeMDeducts
                };

            foreach (SubDocBaseItem di in aSubDocs)
            {
                // Only 2015 data subdocuments that already have a stored ID are edited; all others
                // are skipped and not counted.
                if ((di.SubDocType == PfrSubDocType.Ndfl2Data2015) && (di.ID != 0))
                {
                    RootRec record = aDocContext.ReadSubDoc(di.ID, true) as RootRec;
                    this.IntApplyToRecord(aDocContext, record, meOptions);
                    aDocContext.SaveExistingSubDocIfChanged(di.ID, record, false);
                    // Incremented for every matching subdocument, whether or not any option
                    // actually changed it.
                    fResult.AffectedSubdocsCount++;
                }
            }
            return fResult;
        }


        /// <summary>
        /// Entry point for a single record. A record or options object of the wrong type becomes
        /// null through the cast, and IntApplyToRecord then returns without changes.
        /// </summary>
        public override void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData)
        {
            IntApplyToRecord(aDocContext, aRecord as RootRec, aOptions as MEOptions);
        }

        /// <summary>
        /// needToRemove records whether the resident status changed, because RemoveDisallowedItems
        /// runs at the end only in that case.
        /// </summary>
        private void IntApplyToRecord(PfrDocContext aDocContext, RootRec aRecord, MEOptions aOptions)
        {
            TrPfrPerson person = null;
            bool needToRemove = false;

            if ((aRecord == null)||(aOptions == null))
                return;

            // Copying happens only when the record links to a person. The person is loaded on
            // demand through the ref variable, and if it is still null afterwards nothing is
            // copied.
            if (aOptions.IsCopyFromAnketa && Stuff.NotEmpty(aRecord.PfrPersonID))
            {
                EnsurePersonLoaded(aRecord.PfrPersonID, ref person);

                if (person != null)
                {
                    aRecord.Surname = person.Surname;
                    aRecord.Name = person.Name;
                    aRecord.Patronymic = person.Patronymic;
                    aRecord.Inn = person.Inn;
                    aRecord.BirthDate = person.BirthDate;
                    aRecord.CitizenshipID = person.CitizenshipCountryId.Denull();

                    // A changed status marks the record for pruning. A person status of None is
                    // stored on the record as null, not as None.
                    if (aRecord.ResidentStatus != person.ResidentStatus)
                    {
                        if (person.ResidentStatus != PfrResidentStatus.None)
                            aRecord.ResidentStatus = person.ResidentStatus;
                        else
                            aRecord.ResidentStatus = null;
                        needToRemove = true;
                    }

                    aRecord.ForeignInn = person.ForeignInn;

                    // If the person has no passport, the record keeps its earlier passport fields,
                    // while ForeignInn above is always overwritten with whatever the person holds.
                    if (person.Passport != null) 
                    {
                        aRecord.PassportCertType = person.Passport.PassportTypeId;
                        aRecord.PassportSeries = person.Passport.Series;
                        aRecord.PassportNumber = person.Passport.Number;
                    }
                }
            }

            // Runs after copying, so an explicit value replaces the citizenship just taken from
            // the person.
            if (aOptions.IsCitizenship)
            {
                switch (aOptions.CitizenshipAction)
                {
                    case MECitizenshipAction.SetToValue:
                        aRecord.CitizenshipID = aOptions.CitizenshipID;
                        break;
                    case MECitizenshipAction.SetForRussianPassport:
                        // Sets Russia only when the record has no citizenship yet (Denull() gives
                        // 0) and its document type is the Russian passport, a type that may have
                        // just been copied above. An existing citizenship is never replaced here.
                        if (aRecord.CitizenshipID.Denull() == 0)
                        if (aRecord.PassportCertType.Denull() == PassportTypesDict.RussianPassportTypeId)
                        {
                            aRecord.CitizenshipID = CountriesDict.RissiaCountryId;
                        }
                        break;
                }
            }

            // Also runs after copying, so it overrides the copied status. Status may be null,
            // which clears the field.
            if (aOptions.IsStatus)
            {
                if (aRecord.ResidentStatus != aOptions.Status)
                {
                    aRecord.ResidentStatus = aOptions.Status;
                    needToRemove = true;
                }
            }

            if (aOptions.IsCorrInfo)
            {
                switch (aOptions.CorrAction)
                {
                    case MECorrInfoAction.SetToValue:
                        switch (aOptions.CorrType)
                        {
                            // Only Correcting also takes the number from the options; Cancelling
                            // and Source leave CorrNum as it was.
                            case PfrCorrType.Cancelling:
                                aRecord.CorrType = PfrCorrType.Cancelling;
                                break;
                            case PfrCorrType.Correcting:
                                aRecord.CorrType = PfrCorrType.Correcting;
                                aRecord.CorrNum = aOptions.CorrNum;
                                break;
                            case PfrCorrType.Source:
                                aRecord.CorrType = PfrCorrType.Source;
                                break;
                        }
                       break;
                    // Raises the correction level from the record's own state and ignores
                    // aOptions.CorrNum. For example, Source becomes Correcting 1 and Correcting 2
                    // becomes 3, while Cancelling is left unchanged.
                    case MECorrInfoAction.IncreaseCorr:
                        switch (aRecord.CorrType)
                        {
                            case PfrCorrType.Source:
                                aRecord.CorrType = PfrCorrType.Correcting;
                                aRecord.CorrNum = 1;
                                break; 
                            case PfrCorrType.Correcting: 
                                aRecord.CorrNum++;
                                break;
                        }
                        break;
                }
            }

            if (aOptions.IsPaymentIndicator)
            {
                aRecord.PaymentIndicator = aOptions.PaymentIndicator;
            }

            // Each of the three sheet flags is set on every sheet, and each only if its own option
            // is on.
            foreach (SheetRec sheet in aRecord.Sheets)
            {
                if (aOptions.IsAutoCalcTax)
                    sheet.AutoCalcTax = aOptions.AutoCalcTax;
                if (aOptions.IsTakenTaxSameAsCalc)
                    sheet.TakenTaxSameAsCalc = aOptions.TakenTaxSameAsCalc;
                if (aOptions.IsTransferredSameAsTaken)
                    sheet.TransferredSameAsTaken = aOptions.TransferredSameAsTaken;
            }

            // Uses the parameters prepared in MassEdit.
            if (aOptions.IsMergeSameRates)
                aRecord.MergeSheetsWithSameRates(fMergeSameRatesParams);

            // Pruning comes after the merge and recalculation comes last, so automatic values are
            // computed on the final contents. RecalcAutoCalc runs even when no option changed
            // anything.
            if (needToRemove)
                aRecord.RemoveDisallowedItems();
            aRecord.RecalcAutoCalc();
        }
    }
}
