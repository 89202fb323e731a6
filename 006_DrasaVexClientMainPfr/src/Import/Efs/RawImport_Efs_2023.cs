/*
 * Reads one person's 2023 record from an XML data node into a RootRec object graph and hands it to
 * the import base for saving. The constructor flag picks one of two families of sub-document
 * types. CanReadSubDocType and ReadSubDocFromDataNode, both overrides of PfrRawImportBase, use the
 * same flag to decide which incoming types are accepted and which one is actually parsed.
 * Read_Efs2023 fills the root's personal attributes, then an optional SzvTd element with its Event
 * children, then every StBlock with nested Stage and Lhota elements. Each child record is built
 * with property-changed events suspended. The static CodeTo* helpers turn the XML's string codes
 * into enums and fall back to a default for unknown codes.
 */
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Concrete.Efs;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Util;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Import.Efs
{
    //
    //=================================================================
    //
    class RawImport_Efs_2023 : PfrRawImportBase
    {
        /// <summary>
        /// Set once in the constructor; it selects the accepted sub-document types, the pair of
        /// types stored in the two fields below, and whether IsDsv is read.
        /// </summary>
        protected bool fIsTd;
        /// <summary>
        /// Sub-document type stamped on newly built records and passed to SaveImportedSubdoc.
        /// </summary>
        protected PfrSubDocType fMainSubDocType;
        /// <summary>
        /// Sub-document type of the shared "static" sub-document used when Read_Efs2023 runs with
        /// aIsDef true.
        /// </summary>
        protected PfrSubDocType fDefSubDocType;
        //
        //-------------------------------------------------------------
        //
        public RawImport_Efs_2023(bool aIsTd)
        {
            fIsTd = aIsTd;
            // Each flag value binds a matching pair: true gives the EfTd2023 types and false the
            // Efs2023 types, so the main and Def types always come from the same family.
            if (fIsTd)
            {   
                fMainSubDocType = PfrSubDocType.EfTd2023;
                fDefSubDocType = PfrSubDocType.EfTd2023_Def;
            }
            else
            {
                fMainSubDocType = PfrSubDocType.Efs2023;
                fDefSubDocType = PfrSubDocType.Efs2023_Def;
            }
        }
        //
        //-------------------------------------------------------------
        //
        protected override bool CanReadSubDocType(EnB2WPfrSubDocType aSubDocType)
        {
            // Accepts three types when the flag is true and four when it is false, and only the
            // false case includes Orders; any other type returns false. Accepting a type here does
            // not mean it is parsed, because ReadSubDocFromDataNode handles only the main type.
            if (fIsTd)
                switch (aSubDocType)
                {
                    case EnB2WPfrSubDocType.pstEfTd2023: return true;
                    case EnB2WPfrSubDocType.pstEfTd2023_Def: return true;
                    case EnB2WPfrSubDocType.pstEfTd2023_Kpr: return true;
                    default: return false;
                }
            else
                switch (aSubDocType)
                {
                    case EnB2WPfrSubDocType.pstEfs2023: return true;
                    case EnB2WPfrSubDocType.pstEfs2023_Def: return true;
                    case EnB2WPfrSubDocType.pstEfs2023_Kpr: return true;
                    case EnB2WPfrSubDocType.pstEfs2023_Orders: return true;
                    default: return false;
                }
        }
        //
        //-------------------------------------------------------------
        //
        protected override void ReadSubDocFromDataNode(EnB2WPfrSubDocType aSubDocType, System.Xml.Linq.XElement aDataNode, string aDataType, ImPfrPerson aImPerson)
        {
            // Only the main 2023 type of the current family is parsed, always as a non-Def record.
            // The Def, Kpr and Orders types accepted by CanReadSubDocType fall through both
            // switches and are not read here.
            if (fIsTd)
                switch (aSubDocType)
                {
                    case EnB2WPfrSubDocType.pstEfTd2023: Read_Efs2023(aDataNode, aDataType, aImPerson, false); break;
                }
            else
                switch (aSubDocType)
                {
                    case EnB2WPfrSubDocType.pstEfs2023: Read_Efs2023(aDataNode, aDataType, aImPerson, false); break;
                }
        }
        //
        //-----------------------------------------------------------
        //
        private void Read_Efs2023(System.Xml.Linq.XElement aDataNode, string aDataType, ImPfrPerson aImPerson, bool aIsDef)
        { 
            // In Def mode the existing "static" sub-document is fetched and filled in place;
            // otherwise a fresh record is created. Either way, events stay suspended until the
            // whole tree is built.
            RootRec record = null;
            if (aIsDef)
            {
                // GetSpecialSubdocForEditing pairs with SetSpecialSubdoc at the end of this
                // method, both using the "static" key and fDefSubDocType.
                record = GetSpecialSubdocForEditing("static", fDefSubDocType) as RootRec;
                // Events are suspended on the fetched record too, so both paths resume the root
                // exactly once at the end.
                record.SuspendPropertyChangedEvents();
            }
            else
            {
                record = new RootRec();
                record.SuspendPropertyChangedEvents();
                // The new record is attached to fDoc, given the main type of the current family
                // and SubDocID 0 before it is filled.
                record.Doc = fDoc;
                record.SubDocType = fMainSubDocType;
                record.SubDocID = 0;
            }
            //
            //----------------------------
            //
            if (!aIsDef)
            {
                // Personal identity fields are read only for a new record; in Def mode they are
                // skipped, so the shared record's existing values are not overwritten.
                record.Surname = XmlTools.StringAttribute(aDataNode, "Surname");
                record.Name = XmlTools.StringAttribute(aDataNode, "Name");
                record.Patronymic = XmlTools.StringAttribute(aDataNode, "Patronymic");
                // The raw PfrNumber attribute is passed through
                // B2Validators.UnpackAndNormalizeSnils before it is stored as Snils.
                record.Snils = B2Validators.UnpackAndNormalizeSnils(XmlTools.StringAttribute(aDataNode, "PfrNumber"));
                record.Inn = XmlTools.StringAttribute(aDataNode, "Inn");
                record.IsSbd = XmlTools.BoolAttribute(aDataNode, "IsSbd");
                record.BirthDate = XmlTools.DateAttribute(aDataNode, "BirthDate");
                record.SbdDay = XmlTools.IntAttribute(aDataNode, "SbdDay");
                record.SbdMonth = XmlTools.IntAttribute(aDataNode, "SbdMonth");
                record.SbdYear = XmlTools.IntAttribute(aDataNode, "SbdYear");
                // The citizenship code "000" maps straight to ID 990 without a lookup. Any other
                // code, including an empty one, goes through CountriesDict.FindByCodeAndGetID.
                if (XmlTools.StringAttribute(aDataNode, "CitizenshipCode") == "000")
                    record.CitizenshipID = 990;
                else record.CitizenshipID = CountriesDict.FindByCodeAndGetID(XmlTools.StringAttribute(aDataNode, "CitizenshipCode"));
                record.StatusCode = XmlTools.StringAttribute(aDataNode, "StatusCode");
            }
            // These two flags are read in both modes, so in Def mode they replace the shared
            // record's values.
            record.IsSzvTd = XmlTools.BoolAttribute(aDataNode, "IsSzvTd");
            record.IsSzvStage = XmlTools.BoolAttribute(aDataNode, "IsSzvStage");
            // IsDsv is read only when the constructor flag is false; for the other family it keeps
            // its existing value.
            if (!fIsTd)
                record.IsDsv = XmlTools.BoolAttribute(aDataNode, "IsDsv");
            //
            //----------------------------
            //
            System.Xml.Linq.XElement tdNode = aDataNode.Element("SzvTd");
            // The SzvTd element is optional; without it, no Td_ fields or events are set.
            if (tdNode != null)
            {
                record.Td_ContAppIsPresent = XmlTools.BoolAttribute(tdNode, "ContAppIsPresent");
                record.Td_ContAppDate = XmlTools.DateAttribute(tdNode, "ContAppDate");
                // Unknown or missing status strings become EnTdAppState.None.
                record.Td_ContAppStatus = CodeToEnTdAppState(XmlTools.StringAttribute(tdNode, "ContAppStatus"));
                record.Td_GetAppIsPresent = XmlTools.BoolAttribute(tdNode, "GetAppIsPresent");
                record.Td_GetAppDate = XmlTools.DateAttribute(tdNode, "GetAppDate");
                record.Td_GetAppStatus = CodeToEnTdAppState(XmlTools.StringAttribute(tdNode, "GetAppStatus"));
                foreach (System.Xml.Linq.XElement recNode in tdNode.Elements("Event"))
                {
                    // Each Event element is classified by its RecType attribute. Elements whose
                    // RecType maps to None match neither branch and are skipped without an error.
                    EnEfsTdRecType recType = CodeToEnEfsTdRecType(XmlTools.StringAttribute(recNode, "RecType"));
                    if (recType == EnEfsTdRecType.Event)
                    {
                        TdEventRec eventRec = new TdEventRec();
                        eventRec.SuspendPropertyChangedEvents();
                        eventRec.EvRecType = EnEfsTdRecType.Event;
                        eventRec.Uuid = XmlTools.StringAttribute(recNode, "Uuid");
                        eventRec.EvDate = XmlTools.DateAttribute(recNode, "EvDate");
                        eventRec.Kind = CodeToEnWjEventKind(XmlTools.StringAttribute(recNode, "Kind"));
                        eventRec.Details = XmlTools.StringAttribute(recNode, "Details");
                        eventRec.NorthCode = XmlTools.StringAttribute(recNode, "NorthCode");
                        eventRec.Post = XmlTools.StringAttribute(recNode, "Post");
                        eventRec.PartTime = XmlTools.StringAttribute(recNode, "PartTime");
                        // PartTime falls back to "1" only when the PartTime attribute is empty and
                        // IsPartTime is present and true; a non-empty PartTime value always takes
                        // precedence.
                        if (Stuff.IsNullOrEmpty(eventRec.PartTime) && XmlTools.HasAttribute(recNode, "IsPartTime") && XmlTools.BoolAttribute(recNode, "IsPartTime"))
                            eventRec.PartTime = "1";
                        eventRec.Division = XmlTools.StringAttribute(recNode, "Division");
                        eventRec.JobDescription = XmlTools.StringAttribute(recNode, "JobDescription");
                        eventRec.FuncCode = XmlTools.StringAttribute(recNode, "FuncCode");
                        eventRec.FuncCodeGpc = XmlTools.StringAttribute(recNode, "FuncCodeGpc");
                        eventRec.DismBType = CodeToEnWjDismBaseType(XmlTools.StringAttribute(recNode, "DismBType"));
                        eventRec.DismBasisName = XmlTools.StringAttribute(recNode, "DismBasisName");
                        eventRec.DismBSect = XmlTools.StringAttribute(recNode, "DismBSect");
                        eventRec.DismBPart = XmlTools.StringAttribute(recNode, "DismBPart");
                        eventRec.DismBPara = XmlTools.StringAttribute(recNode, "DismBPara");
                        eventRec.DismBSubPara = XmlTools.StringAttribute(recNode, "DismBSubPara");
                        eventRec.DismBMiniPara = XmlTools.StringAttribute(recNode, "DismBMiniPara");
                        eventRec.DismReason = XmlTools.StringAttribute(recNode, "DismReason");
                        eventRec.DismReasonCode = XmlTools.StringAttribute(recNode, "DismReasonCode");
                        eventRec.BegDate = XmlTools.DateAttribute(recNode, "BegDate");
                        eventRec.EndDate = XmlTools.DateAttribute(recNode, "EndDate");
                        // Only the first two BasDoc children are kept, mapped by position to the
                        // Bd1_ and Bd2_ fields. For example, three BasDoc nodes give basDocIdx
                        // values 1, 2 and 3, and only the first two fill fields.
                        int basDocIdx = 0;
                        foreach (System.Xml.Linq.XElement basDocNode in recNode.Elements("BasDoc"))
                        {
                            basDocIdx++;
                            if (basDocIdx == 1)
                            {
                                eventRec.Bd1_Name = XmlTools.StringAttribute(basDocNode, "Name");
                                eventRec.Bd1_Series = XmlTools.StringAttribute(basDocNode, "Series");
                                eventRec.Bd1_Number = XmlTools.StringAttribute(basDocNode, "Number");
                                eventRec.Bd1_IssueDate = XmlTools.DateAttribute(basDocNode, "IssueDate");
                            }
                            else
                            if (basDocIdx == 2)
                            {
                                eventRec.Bd2_Name = XmlTools.StringAttribute(basDocNode, "Name");
                                eventRec.Bd2_Series = XmlTools.StringAttribute(basDocNode, "Series");
                                eventRec.Bd2_Number = XmlTools.StringAttribute(basDocNode, "Number");
                                eventRec.Bd2_IssueDate = XmlTools.DateAttribute(basDocNode, "IssueDate");
                            }
                        }
                        // The event record is resumed before it joins Td_Events, matching the
                        // suspend made right after it was created.
                        eventRec.ResumePropertyChangedEvents(false);
                        record.Td_Events.Add(eventRec);
                    }
                    else
                    if (recType == EnEfsTdRecType.Cancel)
                    {
                        // A cancel entry carries identifying fields plus SrcDate; the post,
                        // division, dismissal, period and basis-document fields are left unset.
                        TdEventRec eventRec = new TdEventRec();
                        eventRec.EvRecType = EnEfsTdRecType.Cancel;
                        eventRec.Uuid = XmlTools.StringAttribute(recNode, "Uuid");
                        eventRec.EvDate = XmlTools.DateAttribute(recNode, "EvDate");
                        eventRec.SrcDate = XmlTools.DateAttribute(recNode, "SrcDate");
                        eventRec.Kind = CodeToEnWjEventKind(XmlTools.StringAttribute(recNode, "Kind"));
                        eventRec.NorthCode = XmlTools.StringAttribute(recNode, "NorthCode");
                        eventRec.PartTime = XmlTools.StringAttribute(recNode, "PartTime");
                        if (Stuff.IsNullOrEmpty(eventRec.PartTime) && XmlTools.HasAttribute(recNode, "IsPartTime") && XmlTools.BoolAttribute(recNode, "IsPartTime"))
                            eventRec.PartTime = "1";
                        record.Td_Events.Add(eventRec);
                    }
                }

            }
            //
            //----------------------------
            //
            foreach (System.Xml.Linq.XElement stBlockNode in aDataNode.Elements("StBlock"))
            {
                // Each StBlock element becomes one StBlockRec. It is added to StageBlocks before
                // its stages are filled, so the list already holds the block while its children
                // are attached.
                StBlockRec stBlockRec = new StBlockRec();
                stBlockRec.SuspendPropertyChangedEvents();
                stBlockRec.PeriodYear = XmlTools.IntAttribute(stBlockNode, "PeriodYear");
                // The DataType attribute accepts both numeric and word codes; an unrecognised or
                // missing code falls back to PfrCorrType.Source through the explicit default.
                stBlockRec.CorrType = CodeToCorrType(XmlTools.StringAttribute(stBlockNode, "DataType"), PfrCorrType.Source);
                stBlockRec.CorrYear = XmlTools.IntAttribute(stBlockNode, "CorrYear");
                record.StageBlocks.Add(stBlockRec);
                //
                foreach (System.Xml.Linq.XElement stageNode in stBlockNode.Elements("Stage"))
                {
                    // Every Stage under the block becomes a StageRec holding its date range and
                    // its Lhota children.
                    StageRec stageRec = new StageRec();
                    stageRec.SuspendPropertyChangedEvents();
                    stageRec.BegDate = XmlTools.DateAttribute(stageNode, "BegDate");
                    stageRec.EndDate = XmlTools.DateAttribute(stageNode, "EndDate");
                    //
                    foreach (System.Xml.Linq.XElement lhotaNode in stageNode.Elements("Lhota"))
                    {
                        LhotaRec lhotaRec = new LhotaRec();
                        lhotaRec.SuspendPropertyChangedEvents();
                        lhotaRec.TerrCond = XmlTools.StringAttribute(lhotaNode, "TerrCond");
                        lhotaRec.TerrFactor = XmlTools.NuDecimalAttribute(lhotaNode, "TerrFactor");
                        lhotaRec.TerrRate = XmlTools.NuDecimalAttribute(lhotaNode, "TerrRate");
                        lhotaRec.SpecCond = XmlTools.StringAttribute(lhotaNode, "SpecCond");
                        lhotaRec.ListPos = XmlTools.StringAttribute(lhotaNode, "ListPos");
                        // Attribute names do not all match field names: StageCond comes from
                        // StageCalc, and StageMonths through StageMins come from the StageCalc*
                        // attributes.
                        lhotaRec.StageCond = XmlTools.StringAttribute(lhotaNode, "StageCalc");
                        lhotaRec.StageAdd = XmlTools.StringAttribute(lhotaNode, "StageAdd");
                        lhotaRec.StageMonths = XmlTools.NuIntAttribute(lhotaNode, "StageCalcMonths");
                        lhotaRec.StageDays = XmlTools.NuIntAttribute(lhotaNode, "StageCalcDays");
                        lhotaRec.StageHours = XmlTools.NuIntAttribute(lhotaNode, "StageCalcHours");
                        lhotaRec.StageMins = XmlTools.NuIntAttribute(lhotaNode, "StageCalcMins");
                        lhotaRec.EarlyCond = XmlTools.StringAttribute(lhotaNode, "EarlyCond");
                        lhotaRec.EarlyRate = XmlTools.NuDecimalAttribute(lhotaNode, "EarlyRate");
                        lhotaRec.EarlyJumps = XmlTools.NuIntAttribute(lhotaNode, "EarlyJumps");
                        // EarlyDescents is first read from the EarlyAscents attribute. The
                        // EarlyDescents attribute is tried only if that read gives an empty value,
                        // so EarlyAscents takes precedence when both are present.
                        lhotaRec.EarlyDescents = XmlTools.NuIntAttribute(lhotaNode, "EarlyAscents");
                        if (Stuff.IsNullOrEmpty(lhotaRec.EarlyDescents))
                            lhotaRec.EarlyDescents = XmlTools.NuIntAttribute(lhotaNode, "EarlyDescents");
                        lhotaRec.EarlyMonths = XmlTools.NuIntAttribute(lhotaNode, "EarlyMonths");
                        lhotaRec.EarlyDays = XmlTools.NuIntAttribute(lhotaNode, "EarlyDays");
                        lhotaRec.EarlyHours = XmlTools.NuIntAttribute(lhotaNode, "EarlyHours");
                        lhotaRec.EarlyMins = XmlTools.NuIntAttribute(lhotaNode, "EarlyMins");
                        lhotaRec.SoutNumber = XmlTools.StringAttribute(lhotaNode, "SoutNumber");
                        lhotaRec.SoutClassCode = XmlTools.StringAttribute(lhotaNode, "SoutClassCode");
                        // Each child is resumed before it is added to its parent's list, and a
                        // parent is resumed only after all its children are in, so resumption runs
                        // innermost first.
                        lhotaRec.ResumePropertyChangedEvents(false);
                        stageRec.LhotaRecs.Add(lhotaRec);
                    }
                    stageRec.ResumePropertyChangedEvents(false);
                    stBlockRec.StageRecs.Add(stageRec);
                }
                stBlockRec.ResumePropertyChangedEvents(false); 
            }
            //
            //----------------------------
            //
            record.ResumePropertyChangedEvents(false);
            if (aIsDef)
                SetSpecialSubdoc("static", fDefSubDocType, record);
            else
                SaveImportedSubdoc(fMainSubDocType, record, aImPerson, fMainVolumeID);
        }
        //
        //-------------------------------------------------------------
        //
        private static EnTdAppState CodeToEnTdAppState(string aValue)
        {
            // Only the exact lowercase strings "applied" and "cancelled" are recognised; the
            // comparison is case-sensitive, and anything else, including null, gives None.
            if (aValue == "applied") return EnTdAppState.Applied;
            else if (aValue == "cancelled") return EnTdAppState.Cancelled;
            return EnTdAppState.None;
        }
        //
        //-------------------------------------------------------------
        //
        private static EnEfsTdRecType CodeToEnEfsTdRecType(string aValue)
        {
            // Only "event" and "cancel" are recognised; the caller skips elements for which this
            // returns None.
            if (aValue == "event") return EnEfsTdRecType.Event;
            else if (aValue == "cancel") return EnEfsTdRecType.Cancel;
            return EnEfsTdRecType.None;
        }
        //
        //-------------------------------------------------------------
        //
        private static EnWjEventKind CodeToEnWjEventKind(string aValue)
        {
            // Ten exact lowercase codes map to event kinds. Any other string gives
            // EnWjEventKind.None, so a misspelt kind is imported as None rather than rejected.
            if (aValue == "recruit") return EnWjEventKind.Recruit;
            else if (aValue == "transfer") return EnWjEventKind.Transfer;
            else if (aValue == "rename") return EnWjEventKind.Rename;
            else if (aValue == "assign") return EnWjEventKind.Assign;
            else if (aValue == "dismiss") return EnWjEventKind.Dismiss;
            else if (aValue == "ban") return EnWjEventKind.Ban;
            else if (aValue == "suspend") return EnWjEventKind.Suspend;
            else if (aValue == "resume") return EnWjEventKind.Resume;
            else if (aValue == "gpc_start") return EnWjEventKind.GpcStart;
            else if (aValue == "gpc_end") return EnWjEventKind.GpcEnd;
            return EnWjEventKind.None;
        }
        //
        //-------------------------------------------------------------
        //
        private static EnWjDismBaseType CodeToEnWjDismBaseType(string aValue)
        {
            // The explicit "none" code and any unknown code both return None, so the two cannot be
            // told apart afterwards.
            if (aValue == "none") return EnWjDismBaseType.None;
            else if (aValue == "work_codex") return EnWjDismBaseType.WorkCodex;
            else if (aValue == "other") return EnWjDismBaseType.Other;
            return EnWjDismBaseType.None;
        }
        //
        //----------------------------------------------------
        //
        protected static PfrCorrType CodeToCorrType(string aCode, PfrCorrType aDefault = PfrCorrType.Source)
        {
            // Each correction type has a numeric and a word alias; for example, "4" and "corr"
            // both give Correcting. Codes not listed, such as "3", return aDefault, which is
            // Source unless the caller passes another value.
            switch (aCode)
            {
                case "1":
                case "src": return PfrCorrType.Source;
                case "2":
                case "pens": return PfrCorrType.PensionSetting;
                case "4":
                case "corr": return PfrCorrType.Correcting;
                case "5":
                case "cancel": return PfrCorrType.Cancelling;
                case "6":
                case "add": return PfrCorrType.Additional;
                case "7":
                case "spec": return PfrCorrType.Especial;
                case "8":
                case "oss_pay": return PfrCorrType.OssPayment;
                default: return aDefault;
            }
        }
    }
}
