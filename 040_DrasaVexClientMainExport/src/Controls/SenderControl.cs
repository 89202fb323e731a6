/*
 * A DevExpress user control that collects a sender's options for exporting, sending or checking
 * one or more documents: the МРИ intermediator flag and code, the КПП override for file names,
 * with or without ИСОП plus the warrant file, and the sender INN/KPP rule for file names. The host
 * sets the operation, then calls a Prepare method. That method reads the documents' senders,
 * signers and warrants into flag fields, then BuildLayout fills the info memo and the combo lists
 * and RefreshControls enables the editors. The same flags then gate RestorePersistent and
 * StorePersistent against a SettingsStorage, and AssembleValues copying the choices into a
 * SenderProperties. They also gate ValidateWarrantSituation, which asks the user to confirm or
 * blocks when the warrant situation is risky.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;

namespace DrasaVex.Client.Main.Export.Controls
{
    /// <summary>
    /// Until a Prepare method runs, the flags keep their field defaults, with fIsWarrantFrameNeed
    /// true and the operation ExportToDisk.
    /// </summary>
    public class SenderControl : XtraUserControl
    {
        /// <summary>
        /// Caption shared by the error and yes/no dialogs in ValidateWarrantSituation.
        /// </summary>
        private const string cStdValidate = "Проверка ИСОП";

        /// <summary>
        /// Set by the host through PrepareForOperation. The code below compares only against
        /// ExportToDisk and SendToKontur, so CheckDocument and None follow the non-disk paths.
        /// </summary>
        public enum EnHostOperation
        {
            None,
            ExportToDisk,
            SendToKontur,
            CheckDocument, // checking through the communication kernel (020 KELite_Group)
        }

        /// <summary>
        /// Records how many documents the last Prepare call received; ValidateWarrantSituation
        /// branches on it.
        /// </summary>
        private enum EnDocMode
        {
            None,
            One,
            Many,
        }

        /// <summary>
        /// Defaults to disk export, so a host that never calls PrepareForOperation gets the
        /// disk-export behaviour.
        /// </summary>
        EnHostOperation fHostOperation = EnHostOperation.ExportToDisk;

        EnDocMode fMode;

        /// <summary>
        /// True when at least one prepared document is addressed to StateAgencyType.Fns; gates the
        /// intermediator editors, their storage and their output.
        /// </summary>
        bool fIsIntermediatorAllowed;
        /// <summary>
        /// Text copied into the read-only theWarrantInfo memo by BuildLayout; null in None mode.
        /// </summary>
        string fInfoText;

        /// <summary>
        /// Only used in One mode.
        /// </summary>
        DocSlot fDoc;

        /// <summary>
        /// Warrant of the envoy signer. For one document it comes from SignificalEnvoyWarrant; for
        /// many it is set only when all warrant-bearing documents share one warrant ID.
        /// </summary>
        Warrant fWarrant;

        /// <summary>
        /// Used in Many mode; None mode sets it to an empty list.
        /// </summary>
        List<DocSlot> fDocs;

        /// <summary>
        /// True when every document with an envoy signature has the same envoy by ID key string.
        /// fIsUniWarrant is the same test on warrant IDs. Only AnalyseMultiDocs sets them.
        /// </summary>
        bool fIsUniEnvoy;
        bool fIsUniWarrant;

        /// <summary>
        /// Sender kinds seen among the documents; BuildLayout uses them to choose the options in
        /// the INN/KPP rule combo.
        /// </summary>
        bool fHasLP;
        bool fHasNP;
        bool fHasBranches;
        /// <summary>
        /// When true, the warrant group is visible and the warrant parts of storage, output and
        /// validation are switched on.
        /// </summary>
        bool fIsWarrantFrameNeed = true;
        /// <summary>
        /// Set when a document form allows choosing the sender INN/KPP rule
        /// (IsSenderInnKppAllowedByDocForm).
        /// </summary>
        bool fIsSenderInnKppNeed;
        /// <summary>
        /// Needs both fIsSenderInnKppNeed and a legal-person sender.
        /// </summary>
        bool fIsMegaKppAllowed;

        /// <summary>
        /// When true, the theWarrantRule combo replaces the with/without ИСОП radio pair and sets
        /// the rule directly.
        /// </summary>
        private readonly bool fIsDebugMode;

        private System.ComponentModel.IContainer components;
        private LabelControl theLIntermediatorCode;
        private TextEdit theIntermediatorCode;
        private CheckEdit theIsIntermediator;
        private GroupControl theWarrantGroup;
        private MemoEdit theWarrantInfo;
        private CheckEdit theIsWithoutWarrant;
        private CheckEdit theNoWarrantFile;
        private CheckEdit theIsWithWarrant;
        private LabelControl theLabelSenderInnKppRule;
        private ComboBoxEdit theSenderInnKppRule;
        private ComboBoxEdit theWarrantRule;
        private LabelControl theLMegaKpp;
        private TextEdit theMegaKpp;
        private CheckEdit theIsMegaKpp;

        /// <summary>
        /// Only builds the editors; the control shows no document until a Prepare call.
        /// </summary>
        public SenderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Call before a Prepare method. BuildLayout and RefreshControls read fHostOperation, and
        /// changing it later does not rebuild the layout.
        /// </summary>
        public void PrepareForOperation(EnHostOperation aHostOperation)
        {
            fHostOperation = aHostOperation;
        }

        /// <summary>
        /// Loads the record by its ID and takes the one-document path.
        /// </summary>
        public void PrepareForOneDoc(Guid aDocID)
        {
            DocSlot X = DocSlot.LoadRecord(aDocID);
            PrepareForOneDoc(X);
        }

        /// <summary>
        /// The analysis must run before BuildLayout, which copies fInfoText and fills the combos
        /// from the flags. RefreshControls then enables the editors from the same flags.
        /// </summary>
        public void PrepareForOneDoc(DocSlot aDoc)
        {
            fMode = EnDocMode.One;
            fDoc = aDoc;

            AnalyzeForOneDoc();
            this.BuildLayout();
            this.RefreshControls();
        }

        /// <summary>
        /// Loads every record before dispatching. An empty ID list ends in PrepareForNoneDocs and a
        /// single ID ends in the one-document path.
        /// </summary>
        public void PrepareForManyDocs(List<Guid> aDocIDs)
        {
            PrepareForManyDocs(aDocIDs.Select(x => DocSlot.LoadRecord(x)).ToList());
        }

        /// <summary>
        /// A single document is rerouted to PrepareForOneDoc, so Many mode always holds two or more
        /// documents; an empty list goes to PrepareForNoneDocs.
        /// </summary>
        public void PrepareForManyDocs(List<DocSlot> aDocs)
        {
            if (aDocs.Count == 1) {
                PrepareForOneDoc(aDocs[0]);
                return;
            }
            if (aDocs.Count == 0) {
                PrepareForNoneDocs();
                return;
            }

            fMode = EnDocMode.Many;
            fDocs = aDocs;

            AnalyseMultiDocs();
            this.BuildLayout();
            this.RefreshControls();
        }

        /// <summary>
        /// Clears the flags that hide the warrant group and disable the intermediator and КПП
        /// override editors. fHasLP, fHasNP, fHasBranches and fIsSenderInnKppNeed are not changed
        /// here.
        /// </summary>
        public void PrepareForNoneDocs()
        {
            fMode = EnDocMode.None;
            fDocs = new List<DocSlot>();

            fIsIntermediatorAllowed = false;
            fIsWarrantFrameNeed = false;
            fInfoText = null;

            fIsMegaKppAllowed = false;

            this.BuildLayout();
            this.RefreshControls();
        }

        /// <summary>
        /// Intermediator options apply only to documents whose GetContoraType is
        /// StateAgencyType.Fns.
        /// </summary>
        private bool IsSuitableForIntermediator(DocSlot aDoc)
        {
            return aDoc.GetContoraType() == StateAgencyType.Fns;
        }

        /// <summary>
        /// Reads the sender's nature and branch status and the document form's permissions into the
        /// flag fields. It then picks the warrant frame and the info text from three cases.
        /// </summary>
        private void AnalyzeForOneDoc()
        {
            PersonNature X = fDoc.Stream.Sender.Nature;
            bool B = fDoc.Stream.Sender.IsBranch();

            fHasLP = X == PersonNature.LegalPerson;
            fHasNP = X == PersonNature.PrivatePerson;
            fHasBranches = B;
            fIsSenderInnKppNeed = fDoc.IsSenderInnKppAllowedByDocForm();
            fIsMegaKppAllowed = fIsSenderInnKppNeed && fHasLP;
            fIsIntermediatorAllowed = IsSuitableForIntermediator(fDoc);

            // hasSpecialIsops comes from the document form. envoySigned needs both the
            // envoy-signed flag and a non-empty signer ID.
            bool hasSpecialIsops = fDoc.IsWarrantsAllowedByDocForm();
            bool envoySigned = fDoc.IsEnvoySigned && !fDoc.EnvoySigner.ID.IsEmpty();


            // Reset so that a warrant left from an earlier Prepare call does not carry over to
            // this document.
            fWarrant = null;
            // The case order matters. A form that does not allow ИСОП hides the frame even for an
            // envoy-signed document. Only an envoy-signed document on a permitting form shows the
            // frame, with or without a warrant.
            if (!hasSpecialIsops) {
                fInfoText = "Отчетная форма не предполагает ИСОП.";
                fIsWarrantFrameNeed = false;

            } else if (envoySigned) {
                fWarrant = fDoc.SignificalEnvoyWarrant();
                fInfoText = "Уполномоченный представитель: " + fDoc.EnvoySigner.Worker.Caption(false);
                // A missing warrant still shows the frame, with a warning line added;
                // ValidateWarrantSituation asks about it later.
                if (fWarrant != null) 
                    fInfoText += "\r\n" + GetWarrantDescription(fWarrant);
                else
                    fInfoText += "\r\nВнимание! Доверенность подписанта не указана. При отправке документа могут возникнуть проблемы.";
                fIsWarrantFrameNeed = true;

            } else {
                fInfoText = "ИСОП не требуется.";
                fIsWarrantFrameNeed = false;
            }

        }

        /// <summary>
        /// Each has-flag is an OR over fDocs: one matching document is enough to set it. Envoy and
        /// warrant uniqueness is tracked through sets of IDs.
        /// </summary>
        private void AnalyseMultiDocs()
        {
            fIsIntermediatorAllowed = false;
            fIsWarrantFrameNeed = false;
            fIsUniEnvoy = false;
            fIsUniWarrant = false;

            Person singleEnvoy = null;
            Warrant singleWarrant = null;

            fHasLP = false;
            fHasNP = false;
            fHasBranches = false;
            fIsSenderInnKppNeed = false;

            // The counts are per document and the sets are per distinct ID. Three documents signed
            // by the same envoy give countEnvoys 3 and a set of size 1.
            HashSet<string> envoysUniSet = new HashSet<string>();
            HashSet<Guid> warrantsUniSet = new HashSet<Guid>();
            int countEnvoys = 0;
            int countWarrants = 0;

            foreach (DocSlot X in fDocs) {
                PersonNature Y = X.Stream.Sender.Nature;
                bool B = X.Stream.Sender.IsBranch();


                if (Y == PersonNature.LegalPerson) fHasLP = true;
                if (Y == PersonNature.PrivatePerson) fHasNP = true;
                if (B) fHasBranches = true;
                if (X.IsSenderInnKppAllowedByDocForm()) fIsSenderInnKppNeed = true;
                if (IsSuitableForIntermediator(X)) fIsIntermediatorAllowed = true;

                bool docHasSpecialIsop = X.IsWarrantsAllowedByDocForm();
                bool envoySigned = X.IsEnvoySigned && !X.EnvoySigner.ID.IsEmpty();

                Warrant warrant = null;
                Person envoy = null;
                // Only documents whose form allows ИСОП and that carry an envoy signature supply
                // an envoy and a warrant. One such document is enough to show the warrant frame.
                if (docHasSpecialIsop && envoySigned) {
                    envoy = X.EnvoySigner.Worker;
                    warrant = X.SignificalEnvoyWarrant();
                    fIsWarrantFrameNeed = true;
                }

                // singleEnvoy holds an envoy only while exactly one distinct key has been seen.
                // The set only grows, so envoys A, A, B leave it null from B onward.
                if (envoy != null) {
                    countEnvoys++;
                    envoysUniSet.Add(envoy.ID.GetKeyString());
                    if (envoysUniSet.Count == 1)
                        singleEnvoy = envoy;
                    else
                        singleEnvoy = null;
                }

                // Warrants follow the same rule by ID. W, W gives a set of size 1, countWarrants 2
                // and singleWarrant W.
                if (warrant != null) {
                    countWarrants++;
                    warrantsUniSet.Add(warrant.ID);
                    if (warrantsUniSet.Count == 1)
                        singleWarrant = warrant;
                    else
                        singleWarrant = null;
                }

            }

            fIsMegaKppAllowed = fIsSenderInnKppNeed && fHasLP;

            fIsUniEnvoy = (singleEnvoy != null);
            fIsUniWarrant = (singleWarrant != null);
            // fWarrant is assigned only when one warrant is shared. In Many mode,
            // ValidateWarrantSituation reads it only together with fIsUniWarrant.
            if (fIsUniWarrant)
                fWarrant = singleWarrant;
            

            // The info text is built in two parts, envoys first and then warrants.
            // ToStringWithUnit pairs each count with one of the three given word forms.
            if (!fIsWarrantFrameNeed) {
                fInfoText = "ИСОП не требуется.";

            } else { 

                if (fIsUniEnvoy) {
                    fInfoText = "Один уполномоченный представитель при " + 
                        countEnvoys.ToStringWithUnit("документе", "документах", "документах") + ": " +
                        singleEnvoy.Caption(false) +
                        "\r\n";
                } else if (envoysUniSet.Count > 0) {
                    fInfoText = "Несколько (" + envoysUniSet.Count.ToString() + ") уполномоченных представителей при " +
                        countEnvoys.ToStringWithUnit("документе", "документах", "документах") +
                        ".\r\n";

                } else {
                    fInfoText = "Подписи уполномоченных представителей отсутствуют.\r\n";
                }

                if (fIsUniWarrant) {
                    fInfoText += "Одна доверенность при " + 
                        countWarrants.ToStringWithUnit("документе", "документах", "документах") + 
                        ": " + GetWarrantDescription(singleWarrant);
                } else if (warrantsUniSet.Count > 0) {
                    fInfoText += "Несколько (" + warrantsUniSet.Count.ToString() + 
                        ") разных доверенностей при "   + 
                        countWarrants.ToStringWithUnit("документе", "документах", "документах") +
                        ".";
                } else if (envoysUniSet.Count > 0) {
                    // Added only when envoys signed but none of their documents supplied a
                    // warrant.
                    fInfoText += "Доверенности не указаны.";
                }

            }

        }

        /// <summary>
        /// Builds one line describing a warrant from its GUID, series and number, and dates,
        /// joining the parts through Stuff.Combine. Returns null for a null warrant. A part stays
        /// null when its source is empty.
        /// </summary>
        private string GetWarrantDescription(Warrant aWarrant)
        {
            if (aWarrant == null)
                return null;

            string warrantDesc = null;
            string guid = null;
            string numSer = null;
            string datesDesc = null;
            if (aWarrant.WarrantGuid.NotNullOrWhiteSpace())
                guid = "GUID " + aWarrant.WarrantGuid.XTrim();
            numSer = aWarrant.SeriesAndNumber();
            if (numSer.NotNullOrEmpty())
                numSer = "№ " + numSer;

            // Both dates give "от … до …". A begin date alone gives only "от …". An end date alone
            // adds no date part.
            if (aWarrant.BegDate.HasValue && aWarrant.EndDate.HasValue) {
                datesDesc = "от " + Stable.StableToString(aWarrant.BegDate) +
                    " до " + Stable.StableToString(aWarrant.EndDate);
            } else if (aWarrant.BegDate.HasValue) {
                datesDesc = " от " + Stable.StableToString(aWarrant.BegDate);
            }

            warrantDesc = "Доверенность: " +
                Stuff.Combine(guid, ", ", numSer, datesDesc);

            return warrantDesc;
        }


        /// <summary>
        /// Writes only the sections the current documents enable, so settings saved earlier for
        /// other kinds of documents under the same prefix stay as they were. Keys are built by
        /// Stuff.Combine from the prefix, "_" and a fixed name.
        /// </summary>
        public void StorePersistent(SettingsStorage aStore, string aNamePrefix = null)
        {
            if (fIsIntermediatorAllowed) {
                aStore.SetValue(Stuff.Combine(aNamePrefix, "_", "IsIntermediatorPresent"), this.theIsIntermediator.Checked);
                aStore.SetValue(Stuff.Combine(aNamePrefix, "_", "IntermediatorCode"), this.theIntermediatorCode.Text.XTrim());
            }

            if (fIsWarrantFrameNeed) {
                aStore.SetValue(Stuff.Combine(aNamePrefix, "_", "IsWithWarrant"), this.GetIsWithWarrantGroup());
                // The file flag is stored as the inverse of theNoWarrantFile, and only for disk
                // export, the one operation where that checkbox is enabled.
                if (fHostOperation == EnHostOperation.ExportToDisk)
                    aStore.SetValue(Stuff.Combine(aNamePrefix, "_", "IsExportWarrantFileNeed"), !this.theNoWarrantFile.Checked);
                aStore.SetEnum<EnWarrantInfoRule>(Stuff.Combine(aNamePrefix, "_", "WarrantRule"), this.GetWarrantRule());
            }

            if (fIsSenderInnKppNeed && fHostOperation == EnHostOperation.ExportToDisk) {
                aStore.SetEnum<EnSenderInnKppRule>(Stuff.Combine(aNamePrefix, "_", "SenderInnKppRule"), this.GetSenderInnKppRule());
            }

            if (fIsMegaKppAllowed) {
                aStore.SetValue(Stuff.Combine(aNamePrefix, "_", "IsMegaKpp"), this.theIsMegaKpp.Checked);
                aStore.SetValue(Stuff.Combine(aNamePrefix, "_", "MegaKpp"), this.theMegaKpp.Text.XTrim());
            }

        }

        /// <summary>
        /// Call after a Prepare method: the warrant and КПП override sections are gated by flags
        /// the analysis sets, and SetWarrantRule selects among the items BuildLayout put into the
        /// combo.
        /// </summary>
        public void RestorePersistent(SettingsStorage aStore, string aNamePrefix = null)
        {
            // The intermediator values are restored whatever fIsIntermediatorAllowed is. When
            // Checked changes, theIsIntermediator_CheckedChanged refreshes the enabled state of
            // the code field.
            this.theIsIntermediator.Checked = aStore.GetBool(Stuff.Combine(aNamePrefix, "_", "IsIntermediatorPresent"), false);
            this.theIntermediatorCode.Text = aStore.GetString(Stuff.Combine(aNamePrefix, "_", "IntermediatorCode"), "");

            if (fIsWarrantFrameNeed) {
                // The defaults lean towards ИСОП: with-warrant true, export-file true (so
                // theNoWarrantFile is unchecked) and rule WithIsop.
                this.SetIsWithWarrantGroup(aStore.GetBool(Stuff.Combine(aNamePrefix, "_", "IsWithWarrant"), true));
                if (fHostOperation == EnHostOperation.ExportToDisk)
                    this.theNoWarrantFile.Checked = !aStore.GetBool(Stuff.Combine(aNamePrefix, "_", "IsExportWarrantFileNeed"), true);
                this.SetWarrantRule(aStore.GetEnum<EnWarrantInfoRule>(Stuff.Combine(aNamePrefix, "_", "WarrantRule"), EnWarrantInfoRule.WithIsop));
            }

            // The INN/KPP rule is set to Auto on every restore, whatever the store holds.
            this.SetSenderInnKppRule(EnSenderInnKppRule.Auto);

            if (fIsMegaKppAllowed) {
                this.theIsMegaKpp.Checked = aStore.GetBool(Stuff.Combine(aNamePrefix, "_", "IsMegaKpp"), false);
                this.theMegaKpp.Text = aStore.GetString(Stuff.Combine(aNamePrefix, "_", "MegaKpp"), "");
            }

        }

        /// <summary>
        /// Copies the user's choices into aSender under the same gates as storage, so options that
        /// do not apply come out as off, null, NoIsop or Auto.
        /// </summary>
        public void AssembleValues(SenderProperties aSender)
        {
            if (fIsIntermediatorAllowed) {
                aSender.IsIntermediatorPresent = this.theIsIntermediator.Checked;
                aSender.IntermediatorCode = this.theIntermediatorCode.Text.XTrim();
            } else {
                aSender.IsIntermediatorPresent = false;
                aSender.IntermediatorCode = null;
            }

            // When the override is not allowed, aSender's IsMegaKpp and MegaKpp keep the values
            // they already had.
            if (fIsMegaKppAllowed) {
                aSender.IsMegaKpp = this.theIsMegaKpp.Checked;
                aSender.MegaKpp = this.theMegaKpp.Text.XTrim();
            }

            
            
            if (fIsWarrantFrameNeed) {
                // The debug combo value is cast directly to EnWarrantInfoRule, so the ints in
                // BuildLayout's debug list must match that enum's values. _zInt_WithIsopNoFile
                // becomes WithIsop, and the file is skipped only on disk export. WithIsop and
                // Debug_WithIsop_PureGuid ask for the file. Any other rule keeps the false set
                // first.
                if (fIsDebugMode) {
                    aSender.IsExportWarrantFileNeed = false;
                    aSender.WarrantRule = this.GetWarrantRule();
                    if (aSender.WarrantRule == EnWarrantInfoRule._zInt_WithIsopNoFile) {
                        aSender.WarrantRule = EnWarrantInfoRule.WithIsop;
                        if (fHostOperation == EnHostOperation.ExportToDisk)
                            aSender.IsExportWarrantFileNeed = false;
                        else
                            aSender.IsExportWarrantFileNeed = true;
                    } else if (aSender.WarrantRule == EnWarrantInfoRule.WithIsop ||
                        aSender.WarrantRule == EnWarrantInfoRule.Debug_WithIsop_PureGuid) {
                        aSender.IsExportWarrantFileNeed = true;
                    }
                } else {
                    // Outside debug mode, with ИСОП means WithIsop plus the warrant file, which
                    // the user can skip through theNoWarrantFile only on disk export. Without ИСОП
                    // gives NoIsop and no file.
                    aSender.IsExportWarrantFileNeed = false;
                    if (this.GetIsWithWarrantGroup()) {
                        aSender.WarrantRule = EnWarrantInfoRule.WithIsop;
                        if (fHostOperation == EnHostOperation.ExportToDisk)
                            aSender.IsExportWarrantFileNeed = !this.theNoWarrantFile.Checked;
                        else
                            aSender.IsExportWarrantFileNeed = true;
                    } else {
                        aSender.WarrantRule = EnWarrantInfoRule.NoIsop;
                    }
                }
            
            } else {
                aSender.WarrantRule = EnWarrantInfoRule.NoIsop;
                aSender.IsExportWarrantFileNeed = false;
            }

            // The rule combo is shown only for disk export, so every other operation gets Auto.
            if (fIsSenderInnKppNeed && fHostOperation == EnHostOperation.ExportToDisk) {
                aSender.SenderInnKppRule = this.GetSenderInnKppRule();
            } else {
                aSender.SenderInnKppRule = EnSenderInnKppRule.Auto;
            }

        }


        /// <summary>
        /// Enables the dependent editors from the analysis flags and the current checkbox states.
        /// Each code field needs its checkbox ticked. theNoWarrantFile needs disk export and the
        /// with-ИСОП radio. Runs after BuildLayout and from the checkbox handlers.
        /// </summary>
        private void RefreshControls()
        {
            this.theIsIntermediator.Enabled = fIsIntermediatorAllowed;
            this.theIntermediatorCode.Enabled = fIsIntermediatorAllowed && this.theIsIntermediator.Checked;
            this.theLIntermediatorCode.Enabled = fIsIntermediatorAllowed && this.theIsIntermediator.Checked;

            this.theIsMegaKpp.Enabled = fIsMegaKppAllowed;
            this.theMegaKpp.Enabled = fIsMegaKppAllowed && theIsMegaKpp.Checked;
            this.theLMegaKpp.Enabled = fIsMegaKppAllowed && theIsMegaKpp.Checked;

            if (fIsWarrantFrameNeed) {
                this.theNoWarrantFile.Enabled = (fHostOperation == EnHostOperation.ExportToDisk) && theIsWithWarrant.Checked;
            }
        }

        /// <summary>
        /// Fills the info memo and both combos from the flags, and shows or hides the warrant
        /// editors. RefreshControls, run after it, further limits theNoWarrantFile by the radio
        /// state.
        /// </summary>
        private void BuildLayout()
        {
            this.theWarrantInfo.Text = fInfoText;

            if (fIsDebugMode) {
                var newItems = new List<DxComboItem<int>>
                {
                    DxComboItem.Create(1, "по правилам выгрузки с ИСОП"),
                    DxComboItem.Create(-1, "по правилам выгрузки с ИСОП, но при этом не выгружать файл ИСОП"),
                    DxComboItem.Create(0, "по правилам выгрузки без ИСОП (с указанием только GUID МЧД в атрибуте НаимДок)"),
                    DxComboItem.Create(2, "с ИСОП (с «чистым» GUID в атрибуте НаимДок отчета)"),
                    DxComboItem.Create(3, "без ИСОП (с «нечистым» GUID в атрибуте НаимДок отчета)") 
                };
                // Index 1 is the -1 item, which skips the ИСОП file; that choice only matters for
                // disk export.
                if (fHostOperation != EnHostOperation.ExportToDisk) {
                    newItems.RemoveAt(1);
                }
                this.theWarrantRule.Properties.Items.Clear();
                this.theWarrantRule.Properties.Items.AddRange(newItems);
                this.theWarrantRule.DxiSetValue(1, -1);
            }

            // Normal mode shows the radio pair and the file checkbox and hides the combo. Debug
            // mode does the reverse, while leaving the hidden radios enabled.
            if (fIsWarrantFrameNeed) {
                this.theWarrantGroup.Visible = true;

                if (!this.fIsDebugMode) {
                    this.theIsWithWarrant.Visible = true;
                    this.theIsWithWarrant.Enabled = true;
                    this.theIsWithoutWarrant.Visible = true;
                    this.theIsWithoutWarrant.Enabled = true;
                    this.theNoWarrantFile.Visible = true;
                    this.theNoWarrantFile.Enabled = (fHostOperation == EnHostOperation.ExportToDisk);
                    this.theWarrantRule.Visible = false;
                } else {
                    this.theIsWithWarrant.Visible = false;
                    this.theIsWithWarrant.Enabled = true;
                    this.theIsWithoutWarrant.Visible = false;
                    this.theIsWithoutWarrant.Enabled = true;
                    this.theNoWarrantFile.Visible = false;
                    this.theNoWarrantFile.Enabled = (fHostOperation == EnHostOperation.ExportToDisk);
                    this.theWarrantRule.Visible = true;
                }
            
            } else {
                // Without a warrant frame, the whole group is hidden and its editors are disabled.
                this.theWarrantGroup.Visible = false;
                this.theIsWithWarrant.Enabled = false;
                this.theIsWithoutWarrant.Enabled = false;
                this.theNoWarrantFile.Enabled = false;
                this.theWarrantRule.Enabled = false;
            }

            {
                /* SenderInnKpp */

                {
                    // The offered rules grow with the sender kinds. 0 is always present.
                    // Legal-person senders add 1 and 2, plus 3 when any sender is a branch.
                    // Private-person senders alone add 1 with an INN caption. With mixed senders,
                    // the legal-person list is used.
                    List<DxComboItem<int>> aViewRuleVariants = new List<DxComboItem<int>> { 
                        DxComboItem.Create(0, "автоматически"),
                    };
                    if (fHasLP && fHasBranches) {
                        aViewRuleVariants.Add(DxComboItem.Create(1, "с КПП налогоплательщика (головной организации)"));
                        aViewRuleVariants.Add(DxComboItem.Create(2, "с КПП комплекта отчетности"));
                        aViewRuleVariants.Add(DxComboItem.Create(3, "с КПП обособленного подразделения"));

                    } else if (fHasLP) {
                        aViewRuleVariants.Add(DxComboItem.Create(1, "с КПП налогоплательщика (головной организации)"));
                        aViewRuleVariants.Add(DxComboItem.Create(2, "с КПП комплекта отчетности"));
                    } else if (fHasNP) {
                        aViewRuleVariants.Add(DxComboItem.Create(1, "с ИНН налогоплательщика"));
                    }

                    this.theSenderInnKppRule.Properties.Items.Clear();
                    this.theSenderInnKppRule.Properties.Items.AddRange(aViewRuleVariants);
                    this.theSenderInnKppRule.DxiSetValue(0, -1);

                    // The combo and its label show only when a document form allows the rule and
                    // the operation is ExportToDisk, the same gate StorePersistent and
                    // AssembleValues use.
                    this.theSenderInnKppRule.Visible = fIsSenderInnKppNeed && (fHostOperation == EnHostOperation.ExportToDisk);
                    this.theLabelSenderInnKppRule.Visible = fIsSenderInnKppNeed && (fHostOperation == EnHostOperation.ExportToDisk);
                }

            }

        }

        /// <summary>
        /// Re-evaluates whether the intermediator code editors are enabled after the checkbox
        /// changes.
        /// </summary>
        private void theIsIntermediator_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        /// <summary>
        /// Re-evaluates whether the КПП override editors are enabled after the checkbox changes.
        /// </summary>
        private void theIsMegaKpp_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }

        /// <summary>
        /// Keeps the two radio edits opposite; GetIsWithWarrantGroup reads back only
        /// theIsWithWarrant.
        /// </summary>
        private void SetIsWithWarrantGroup(bool aValue)
        {
            theIsWithWarrant.Checked = aValue;
            theIsWithoutWarrant.Checked = !aValue;
        }

        private bool GetIsWithWarrantGroup()
        {
            return theIsWithWarrant.Checked;
        }



        private void SetSenderInnKppRule(EnSenderInnKppRule aValue)
        {
            theSenderInnKppRule.DxiSetValue((int)aValue,-1);
        }

        /// <summary>
        /// Casts the combo's int value directly to the enum, so the item values added in
        /// BuildLayout must equal EnSenderInnKppRule's values.
        /// </summary>
        private EnSenderInnKppRule GetSenderInnKppRule()
        {
            return (EnSenderInnKppRule)theSenderInnKppRule.DxiGetValue(0);
        }

        private void SetWarrantRule(EnWarrantInfoRule aValue)
        {
            theWarrantRule.DxiSetValue((int)aValue,-1);
        }

        private EnWarrantInfoRule GetWarrantRule()
        {
            return (EnWarrantInfoRule)theWarrantRule.DxiGetValue(1);
        }

        /// <summary>
        /// The two radios share RadioGroupIndex 1, so one switch fires both handlers. Acting only
        /// for the newly checked radio refreshes once per switch.
        /// </summary>
        private void theIsWithWarrant_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit xEdit = sender as CheckEdit;

            if ((xEdit != null) && (xEdit.Checked)) {
                RefreshControls();
            }
        }

        /// <summary>
        /// Counterpart of theIsWithWarrant_CheckedChanged for the without-ИСОП radio.
        /// </summary>
        private void theIsWithoutWarrant_CheckedChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit xEdit = sender as CheckEdit;

            if ((xEdit != null) && (xEdit.Checked)) {
                RefreshControls();
            }
        }


        /// <summary>
        /// Returns false to stop the operation. With aStrictly, cases that would otherwise only ask
        /// become error boxes that stop it. When no warrant frame is needed, or in None mode, it
        /// returns true at once. The yes/no boxes default to the first button.
        /// </summary>
        public bool ValidateWarrantSituation(bool aStrictly)
        {
            if (!fIsWarrantFrameNeed)
                return true;

            string strAfterQuestion = "Продолжать выгрузку?";
            
            // The closing question mentions sending for SendToKontur and export for every other
            // operation.
            if (this.fHostOperation == EnHostOperation.SendToKontur)
                strAfterQuestion = "Продолжать отправку документа?";

            // The user's ИСОП choice comes from the debug combo (WithIsop or
            // Debug_WithIsop_PureGuid) or from the with-ИСОП radio.
            bool isWarrantNeed = false;
            if (this.fIsDebugMode) {
                if (this.GetWarrantRule() == EnWarrantInfoRule.WithIsop ||
                    this.GetWarrantRule() == EnWarrantInfoRule.Debug_WithIsop_PureGuid) {
                    isWarrantNeed = true;
                }
            } else {
                isWarrantNeed = GetIsWithWarrantGroup();
            }

            // For one document, a missing warrant is checked first. If the user continues, nothing
            // more is checked, because both later branches need a warrant.
            if (fMode == EnDocMode.One) {
                if (fWarrant == null) {
                    if (aStrictly) {
                        OiDialogs.ErrorMsgBox("У подписи уполномоченного представителя не указана доверенность. Корректная выгрузка невозможна.",
                            cStdValidate);
                        return false;
                    }
                    if (!OiDialogs.YesNoMsgBox("У подписи уполномоченного представителя не указана доверенность. Выгрузка документа может быть некорректной.\r\n\r\n" +
                        strAfterQuestion,
                        cStdValidate, MessageBoxDefaultButton.Button1)) {
                        return false;
                    }
                }

                // Choosing ИСОП while a warrant exists asks for confirmation. Going without ИСОП
                // needs the warrant's GUID, so an empty WarrantGuid blocks under aStrictly and
                // otherwise asks.
                if (isWarrantNeed) {
                    if (fWarrant != null) {
                        if (!OiDialogs.YesNoMsgBox("Возможность отправки с ИСОП рекомендуем использовать только в случаях, " +
                            "когда тип отправляемого документа не предполагает отправку без ИСОП или отсутствует МЧД у представителя.\r\n\r\n" +
                            "Продолжить отправку документа с ИСОП?",
                            "Отправка отчетности в ФНС с Инф. сообщением о представительстве", MessageBoxDefaultButton.Button1)) {
                            return false;
                        }
                    }
                } else {
                    if (fWarrant != null) {
                        if (fWarrant.WarrantGuid.IsNullOrEmpty()) {
                            if (aStrictly) {
                                OiDialogs.ErrorMsgBox("Отсутствует GUID выбранной доверенности у уполномоченного представителя. " +
                                    "Корректная выгрузка без ИСОП невозможна.",
                                    cStdValidate);
                                return false;
                            }
                            if (!OiDialogs.YesNoMsgBox(
                                "Отсутствует GUID выбранной доверенности у уполномоченного представителя. " +
                                "Корректная выгрузка без ИСОП не гарантируется.\r\n\r\n" + strAfterQuestion,
                                cStdValidate, MessageBoxDefaultButton.Button1)) {
                                return false;
                            }
                        }

                    }
                }



            } else if (fMode == EnDocMode.Many) {
                // Many documents are checked only when they all share one warrant; mixed or absent
                // warrants pass without any dialog.
                if (fIsUniWarrant && fWarrant != null) {
                    if (isWarrantNeed) {
                        if (!OiDialogs.YesNoMsgBox("Возможность отправки с ИСОП рекомендуем использовать только в случаях, " +
                            "когда тип отправляемого документа не предполагает отправку без ИСОП или отсутствует МЧД у представителя.\r\n\r\n" +
                            "Продолжить отправку документа с ИСОП?",
                            "Отправка отчетности в ФНС с Инф. сообщением о представительстве", MessageBoxDefaultButton.Button1)) {
                            return false;
                        }
                    } else {
                        if (fWarrant.WarrantGuid.IsNullOrEmpty()) {
                            if (aStrictly) {
                                OiDialogs.ErrorMsgBox("Отсутствует GUID выбранной доверенности у уполномоченного представителя. " +
                                    "Корректная выгрузка без ИСОП невозможна.",
                                    cStdValidate);
                                return false;
                            }
                            if (!OiDialogs.YesNoMsgBox(
                                "Отсутствует GUID выбранной доверенности у уполномоченного представителя. " +
                                "Корректная выгрузка без ИСОП не гарантируется.\r\n\r\n" + strAfterQuestion,
                                cStdValidate, MessageBoxDefaultButton.Button1)) {
                                return false;
                            }
                        }

                    }
                }

            } else {
                return true;
            }

            return true;
        }

        /// <summary>
        /// Disposes the components container, when present, before the base control disposes
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. theWarrantRule sits at the same spot as theIsWithoutWarrant and starts
        /// hidden; BuildLayout decides which of them shows. The radio edits share RadioGroupIndex 1
        /// with TabStop off. Four edits wire CheckedChanged to handlers that call RefreshControls.
        /// </summary>
        private void InitializeComponent()
        {
            this.theLIntermediatorCode = new DevExpress.XtraEditors.LabelControl();
            this.theIntermediatorCode = new DevExpress.XtraEditors.TextEdit();
            this.theIsIntermediator = new DevExpress.XtraEditors.CheckEdit();
            this.theWarrantGroup = new DevExpress.XtraEditors.GroupControl();
            this.theIsWithoutWarrant = new DevExpress.XtraEditors.CheckEdit();
            this.theNoWarrantFile = new DevExpress.XtraEditors.CheckEdit();
            this.theWarrantInfo = new DevExpress.XtraEditors.MemoEdit();
            this.theIsWithWarrant = new DevExpress.XtraEditors.CheckEdit();
            this.theWarrantRule = new DevExpress.XtraEditors.ComboBoxEdit();
            this.theLabelSenderInnKppRule = new DevExpress.XtraEditors.LabelControl();
            this.theSenderInnKppRule = new DevExpress.XtraEditors.ComboBoxEdit();
            this.theLMegaKpp = new DevExpress.XtraEditors.LabelControl();
            this.theMegaKpp = new DevExpress.XtraEditors.TextEdit();
            this.theIsMegaKpp = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theIntermediatorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsIntermediator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theWarrantGroup)).BeginInit();
            this.theWarrantGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theIsWithoutWarrant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNoWarrantFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theWarrantInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsWithWarrant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theWarrantRule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSenderInnKppRule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMegaKpp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsMegaKpp.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theLIntermediatorCode
            // 
            this.theLIntermediatorCode.Location = new System.Drawing.Point(490, 5);
            this.theLIntermediatorCode.Name = "theLIntermediatorCode";
            this.theLIntermediatorCode.Size = new System.Drawing.Size(51, 13);
            this.theLIntermediatorCode.TabIndex = 43;
            this.theLIntermediatorCode.Text = "Код МРИ: ";
            // 
            // theIntermediatorCode
            // 
            this.theIntermediatorCode.Location = new System.Drawing.Point(547, 2);
            this.theIntermediatorCode.Name = "theIntermediatorCode";
            this.theIntermediatorCode.Size = new System.Drawing.Size(57, 20);
            this.theIntermediatorCode.TabIndex = 1;
            // 
            // theIsIntermediator
            // 
            this.theIsIntermediator.Location = new System.Drawing.Point(118, 2);
            this.theIsIntermediator.Name = "theIsIntermediator";
            this.theIsIntermediator.Properties.Caption = "Отчетность представляется через МРИ (для крупнейших)";
            this.theIsIntermediator.Size = new System.Drawing.Size(356, 19);
            this.theIsIntermediator.TabIndex = 0;
            this.theIsIntermediator.CheckedChanged += new System.EventHandler(this.theIsIntermediator_CheckedChanged);
            // 
            // theWarrantGroup
            // 
            this.theWarrantGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theWarrantGroup.Controls.Add(this.theIsWithoutWarrant);
            this.theWarrantGroup.Controls.Add(this.theNoWarrantFile);
            this.theWarrantGroup.Controls.Add(this.theWarrantInfo);
            this.theWarrantGroup.Controls.Add(this.theIsWithWarrant);
            this.theWarrantGroup.Controls.Add(this.theWarrantRule);
            this.theWarrantGroup.Location = new System.Drawing.Point(0, 52);
            this.theWarrantGroup.Name = "theWarrantGroup";
            this.theWarrantGroup.Size = new System.Drawing.Size(684, 130);
            this.theWarrantGroup.TabIndex = 44;
            this.theWarrantGroup.Text = "Отправка отчетности с или без ИСОП (информационного сообщения о представительстве)";
            // 
            // theIsWithoutWarrant
            // 
            this.theIsWithoutWarrant.Location = new System.Drawing.Point(14, 76);
            this.theIsWithoutWarrant.Name = "theIsWithoutWarrant";
            this.theIsWithoutWarrant.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.theIsWithoutWarrant.Properties.Caption = "без ИСОП – <b>рекомендуется</b> (в отчете будет указан GUID МЧД)";
            this.theIsWithoutWarrant.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theIsWithoutWarrant.Properties.RadioGroupIndex = 1;
            this.theIsWithoutWarrant.Size = new System.Drawing.Size(460, 19);
            this.theIsWithoutWarrant.TabIndex = 5;
            this.theIsWithoutWarrant.TabStop = false;
            this.theIsWithoutWarrant.CheckedChanged += new System.EventHandler(this.theIsWithoutWarrant_CheckedChanged);
            // 
            // theNoWarrantFile
            // 
            this.theNoWarrantFile.Location = new System.Drawing.Point(88, 101);
            this.theNoWarrantFile.Name = "theNoWarrantFile";
            this.theNoWarrantFile.Properties.Caption = "при этом не выгружать файл ИСОП";
            this.theNoWarrantFile.Size = new System.Drawing.Size(279, 19);
            this.theNoWarrantFile.TabIndex = 7;
            // 
            // theWarrantInfo
            // 
            this.theWarrantInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theWarrantInfo.Location = new System.Drawing.Point(5, 23);
            this.theWarrantInfo.Name = "theWarrantInfo";
            this.theWarrantInfo.Properties.ReadOnly = true;
            this.theWarrantInfo.Size = new System.Drawing.Size(674, 44);
            this.theWarrantInfo.TabIndex = 0;
            // 
            // theIsWithWarrant
            // 
            this.theIsWithWarrant.Location = new System.Drawing.Point(14, 101);
            this.theIsWithWarrant.Name = "theIsWithWarrant";
            this.theIsWithWarrant.Properties.Caption = "с ИСОП";
            this.theIsWithWarrant.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.theIsWithWarrant.Properties.RadioGroupIndex = 1;
            this.theIsWithWarrant.Size = new System.Drawing.Size(68, 19);
            this.theIsWithWarrant.TabIndex = 6;
            this.theIsWithWarrant.TabStop = false;
            this.theIsWithWarrant.CheckedChanged += new System.EventHandler(this.theIsWithWarrant_CheckedChanged);
            // 
            // theWarrantRule
            // 
            this.theWarrantRule.Location = new System.Drawing.Point(14, 76);
            this.theWarrantRule.Name = "theWarrantRule";
            this.theWarrantRule.Properties.AutoComplete = false;
            this.theWarrantRule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theWarrantRule.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.theWarrantRule.Size = new System.Drawing.Size(656, 20);
            this.theWarrantRule.TabIndex = 8;
            this.theWarrantRule.Visible = false;
            // 
            // theLabelSenderInnKppRule
            // 
            this.theLabelSenderInnKppRule.Location = new System.Drawing.Point(14, 194);
            this.theLabelSenderInnKppRule.Name = "theLabelSenderInnKppRule";
            this.theLabelSenderInnKppRule.Size = new System.Drawing.Size(252, 13);
            this.theLabelSenderInnKppRule.TabIndex = 45;
            this.theLabelSenderInnKppRule.Text = "Формировать имена файлов отчетности и ИСОП: ";
            // 
            // theSenderInnKppRule
            // 
            this.theSenderInnKppRule.Location = new System.Drawing.Point(284, 191);
            this.theSenderInnKppRule.Name = "theSenderInnKppRule";
            this.theSenderInnKppRule.Properties.AutoComplete = false;
            this.theSenderInnKppRule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theSenderInnKppRule.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.theSenderInnKppRule.Size = new System.Drawing.Size(320, 20);
            this.theSenderInnKppRule.TabIndex = 46;
            // 
            // theLMegaKpp
            // 
            this.theLMegaKpp.Location = new System.Drawing.Point(433, 30);
            this.theLMegaKpp.Name = "theLMegaKpp";
            this.theLMegaKpp.Size = new System.Drawing.Size(108, 13);
            this.theLMegaKpp.TabIndex = 49;
            this.theLMegaKpp.Text = "КПП по крупнейшим: ";
            // 
            // theMegaKpp
            // 
            this.theMegaKpp.Location = new System.Drawing.Point(547, 27);
            this.theMegaKpp.Name = "theMegaKpp";
            this.theMegaKpp.Size = new System.Drawing.Size(97, 20);
            this.theMegaKpp.TabIndex = 3;
            // 
            // theIsMegaKpp
            // 
            this.theIsMegaKpp.Location = new System.Drawing.Point(118, 27);
            this.theIsMegaKpp.Name = "theIsMegaKpp";
            this.theIsMegaKpp.Properties.Caption = "Формировать имена файлов с КПП по крупнейшим";
            this.theIsMegaKpp.Size = new System.Drawing.Size(309, 19);
            this.theIsMegaKpp.TabIndex = 2;
            this.theIsMegaKpp.CheckedChanged += new System.EventHandler(this.theIsMegaKpp_CheckedChanged);
            // 
            // SenderControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theLMegaKpp);
            this.Controls.Add(this.theMegaKpp);
            this.Controls.Add(this.theIsMegaKpp);
            this.Controls.Add(this.theSenderInnKppRule);
            this.Controls.Add(this.theLabelSenderInnKppRule);
            this.Controls.Add(this.theWarrantGroup);
            this.Controls.Add(this.theLIntermediatorCode);
            this.Controls.Add(this.theIntermediatorCode);
            this.Controls.Add(this.theIsIntermediator);
            this.Name = "SenderControl";
            this.Size = new System.Drawing.Size(684, 217);
            ((System.ComponentModel.ISupportInitialize)(this.theIntermediatorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsIntermediator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theWarrantGroup)).EndInit();
            this.theWarrantGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theIsWithoutWarrant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theNoWarrantFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theWarrantInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsWithWarrant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theWarrantRule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSenderInnKppRule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMegaKpp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theIsMegaKpp.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
