/*
 * Dumps one ЕФС-1 person record as raw XML attributes and child nodes on the node the caller
 * already has open. Person fields come first, then an SzvTd node with application states and Event
 * children, then StBlock nodes with nested Stage and Lhota nodes. Enum values are written as
 * lowercase codes, and values with no mapping fall back to Stable.StableToString of their integer.
 * Both parts are always written, whatever the IsSzvTd and IsSzvStage flags say.
 */
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Pfr.Export.Efs
{
    internal static class Raw_Efs
    {

        /// <summary>
        /// Precondition: aRecord must be a RootRec; otherwise rec is null and the first field
        /// access throws. aIsTd changes only the type attribute.
        /// </summary>
        public static void RawExportSubDoc_Efs_2023( XmlFormer aXml, ISDRootRecord aRecord, bool aIsTd )
        {

            RootRec rec = aRecord as RootRec;


            if ( aIsTd )
                aXml.AddAttributeN( "type", "efs1-td-2023" );
            else
                aXml.AddAttributeN( "type", "efs1-quart-2023" );

            aXml.AddAttributeN("Surname", rec.Surname );
            aXml.AddAttributeN("Name", rec.Name );
            aXml.AddAttributeN("Patronymic", rec.Patronymic );
            aXml.AddAttributeN("PfrNumber", rec.Snils );
            aXml.AddAttributeN("Inn", rec.Inn );
            aXml.AddAttributeN("BirthDate", rec.BirthDate, XmlDateFormat.YmdDefis);
            aXml.AddAttributeN("IsSbd", rec.IsSbd, XmlBoolFormat.TrueFalse );
            aXml.AddAttributeN("SbdDay", rec.SbdDay);
            aXml.AddAttributeN("SbdMonth", rec.SbdMonth);
            aXml.AddAttributeN("SbdYear", rec.SbdYear);

            // Citizenship ID 990 is written as the fixed code "000". Any other ID is looked up in
            // CountriesDict.
            if ( rec.CitizenshipID == 990 && rec.CitizenshipID!=null)
                aXml.AddAttributeN("CitizenshipCode", "000");
            else
                aXml.AddAttributeN("CitizenshipCode", CountriesDict.GetCodeByID(rec.CitizenshipID));            
            
            aXml.AddAttributeN("StatusCode", rec.StatusCode );
            aXml.AddAttributeN("IsSzvTd", rec.IsSzvTd, XmlBoolFormat.TrueFalse);
            aXml.AddAttributeN("IsSzvStage", rec.IsSzvStage, XmlBoolFormat.TrueFalse);
            aXml.AddAttributeN("IsDsv", rec.IsDsv, XmlBoolFormat.TrueFalse);

            // SzvTd is opened even when IsSzvTd is false, so an empty SzvTd node can appear.
            aXml.OpenNode("SzvTd");

            aXml.AddAttributeN("ContAppIsPresent", rec.Td_ContAppIsPresent, XmlBoolFormat.TrueFalse);
            aXml.AddAttributeN("ContAppDate", rec.Td_ContAppDate, XmlDateFormat.YmdDefis);
            // Only Applied and Cancelled write ContAppStatus; any other state writes no attribute
            // at all.
            switch ( rec.Td_ContAppStatus)
            {
                case EnTdAppState.Applied: aXml.AddAttributeN("ContAppStatus", "applied"); break;
                case EnTdAppState.Cancelled: aXml.AddAttributeN("ContAppStatus", "cancelled"); break;
            }
            aXml.AddAttributeN("GetAppIsPresent", rec.Td_GetAppIsPresent, XmlBoolFormat.TrueFalse);
            aXml.AddAttributeN("GetAppDate", rec.Td_GetAppDate, XmlDateFormat.YmdDefis);
            // Same rule as the previous switch: states other than Applied and Cancelled leave
            // GetAppStatus out.
            switch ( rec.Td_GetAppStatus)
            {
                case EnTdAppState.Applied: aXml.AddAttributeN("GetAppStatus", "applied"); break;
                case EnTdAppState.Cancelled: aXml.AddAttributeN("GetAppStatus", "cancelled"); break;
            }

            foreach (TdEventRec er in rec.Td_Events)
            {
                aXml.OpenNode("Event");

                // An unmapped record type is written as its integer text, so it is not lost.
                switch (er.EvRecType)
                {
                    case EnEfsTdRecType.Event: aXml.AddAttributeN("RecType", "event"); break;
                    case EnEfsTdRecType.Cancel: aXml.AddAttributeN("RecType", "cancel"); break;
                    default:
                        aXml.AddAttributeN("RecType", Stable.StableToString((int)er.EvRecType) ); break;
                }

                // Event records get the full attribute set. Cancel records get a shorter set. Any
                // other type gets only RecType.
                if (er.EvRecType == EnEfsTdRecType.Event)
                {
                    aXml.AddAttributeN("Uuid", er.Uuid );
                    aXml.AddAttributeN("EvDate", er.EvDate, XmlDateFormat.YmdDefis);
                    aXml.AddAttributeN("Kind", TdEventKindToRawCode(er.Kind));

                    aXml.AddAttributeN("Details", er.Details);
                    aXml.AddAttributeN("NorthCode", er.NorthCode);
                    aXml.AddAttributeN("Post", er.Post);
                    aXml.AddAttributeN("PartTime", er.PartTime);
                    aXml.AddAttributeN("Division", er.Division);
                    aXml.AddAttributeN("JobDescription", er.JobDescription);
                    aXml.AddAttributeN("FuncCode", er.FuncCode);
                    aXml.AddAttributeN("FuncCodeGpc", er.FuncCodeGpc);

                    // Maps the three known dismissal-basis types to text codes; others fall back
                    // to integer text.
                    switch (er.DismBType)
                    {
                        case EnWjDismBaseType.None: aXml.AddAttributeN("DismBType", "none"); break;
                        case EnWjDismBaseType.WorkCodex: aXml.AddAttributeN("DismBType", "work_codex"); break;
                        case EnWjDismBaseType.Other: aXml.AddAttributeN("DismBType", "other"); break;
                        default:
                            aXml.AddAttributeN("DismBType", Stable.StableToString((int)er.DismBType)); break;
                    }

                    aXml.AddAttributeN("DismBasisName", er.DismBasisName);
                    aXml.AddAttributeN("DismBSect", er.DismBSect);
                    aXml.AddAttributeN("DismBPart", er.DismBPart);
                    aXml.AddAttributeN("DismBPara", er.DismBPara);
                    aXml.AddAttributeN("DismBSubPara", er.DismBSubPara);
                    aXml.AddAttributeN("DismBMiniPara", er.DismBMiniPara);
                    aXml.AddAttributeN("DismReason", er.DismReason);
                    aXml.AddAttributeN("DismReasonCode", er.DismReasonCode );
                    aXml.AddAttributeN("BegDate", er.BegDate, XmlDateFormat.YmdDefis);
                    aXml.AddAttributeN("EndDate", er.EndDate, XmlDateFormat.YmdDefis);

                    // Each of the two base-document slots becomes its own BasDoc node with the
                    // same attribute names, and only when it is not empty, so an event has zero to
                    // two BasDoc children.
                    if (!er.Bd1_IsEmpty())
                    {
                        aXml.OpenNode("BasDoc");

                        aXml.AddAttributeN("Name", er.Bd1_Name );
                        aXml.AddAttributeN("Series", er.Bd1_Series );
                        aXml.AddAttributeN("Number", er.Bd1_Number);
                        aXml.AddAttributeN("IssueDate", er.Bd1_IssueDate, XmlDateFormat.YmdDefis);

                        aXml.CloseNode("BasDoc");
                    }

                    if (!er.Bd2_IsEmpty())
                    {
                        aXml.OpenNode("BasDoc");

                        aXml.AddAttributeN("Name", er.Bd2_Name);
                        aXml.AddAttributeN("Series", er.Bd2_Series);
                        aXml.AddAttributeN("Number", er.Bd2_Number);
                        aXml.AddAttributeN("IssueDate", er.Bd2_IssueDate, XmlDateFormat.YmdDefis);

                        aXml.CloseNode("BasDoc");
                    }
                }
                else if (er.EvRecType == EnEfsTdRecType.Cancel)
                {
                    aXml.AddAttributeN("Uuid", er.Uuid );
                    // The attribute is named CancellerUuid but takes its value from CancellerGuid.
                    aXml.AddAttributeN("CancellerUuid", er.CancellerGuid);
                    aXml.AddAttributeN("EvDate", er.EvDate, XmlDateFormat.YmdDefis);
                    aXml.AddAttributeN("SrcDate", er.SrcDate, XmlDateFormat.YmdDefis);
                    aXml.AddAttributeN("Kind", TdEventKindToRawCode(er.Kind));
                    aXml.AddAttributeN("NorthCode", er.NorthCode);
                    aXml.AddAttributeN("PartTime", er.PartTime);
                } 

                aXml.CloseNode("Event");
            }


            aXml.CloseNode("SzvTd");


            // Stage blocks are siblings of SzvTd, written after it is closed, one StBlock per
            // block in list order.
            foreach (StBlockRec stb in rec.StageBlocks)
            {
                aXml.OpenNode("StBlock");

                aXml.AddAttributeN("PeriodYear", stb.PeriodYear);
                // The correction type is converted by the shared PFR export helper, not by a local
                // switch.
                aXml.AddAttributeN("DataType", PfrExportUtils.PfrCorrTypeToRawCode( stb.CorrType ) );
                aXml.AddAttributeN("CorrYear", stb.CorrYear);

                foreach (StageRec s in stb.StageRecs)
                {
                    aXml.OpenNode("Stage");
                    aXml.AddAttributeN("BegDate", s.BegDate, XmlDateFormat.YmdDefis);
                    aXml.AddAttributeN("EndDate", s.EndDate, XmlDateFormat.YmdDefis);

                    foreach (LhotaRec l in s.LhotaRecs)
                    {
                        aXml.OpenNode("Lhota");
                        aXml.AddAttributeN("TerrCond", l.TerrCond);
                        aXml.AddAttributeN("TerrFactor", l.TerrFactor);
                        aXml.AddAttributeN("TerrRate", l.TerrRate);
                        aXml.AddAttributeN("SpecCond", l.SpecCond);
                        aXml.AddAttributeN("ListPos", l.ListPos);
                        // Several attribute names differ from their fields: StageCalc takes
                        // StageCond, and the StageCalc* time parts take StageMonths, StageDays,
                        // StageHours and StageMins. Keep this pairing when renaming either side.
                        aXml.AddAttributeN("StageCalc", l.StageCond);
                        aXml.AddAttributeN("StageAdd", l.StageAdd);
                        aXml.AddAttributeN("StageCalcMonths", l.StageMonths);
                        aXml.AddAttributeN("StageCalcDays", l.StageDays);
                        aXml.AddAttributeN("StageCalcHours", l.StageHours);
                        aXml.AddAttributeN("StageCalcMins", l.StageMins);
                        aXml.AddAttributeN("EarlyCond", l.EarlyCond);
                        aXml.AddAttributeN("EarlyRate", l.EarlyRate);
                        aXml.AddAttributeN("EarlyJumps", l.EarlyJumps);
                        aXml.AddAttributeN("EarlyDescents", l.EarlyDescents);
                        aXml.AddAttributeN("EarlyMonths", l.EarlyMonths);
                        aXml.AddAttributeN("EarlyDays", l.EarlyDays);
                        aXml.AddAttributeN("EarlyHours", l.EarlyHours);
                        aXml.AddAttributeN("EarlyMins", l.EarlyMins);
                        aXml.AddAttributeN("SoutNumber", l.SoutNumber);
                        aXml.AddAttributeN("SoutClassCode", l.SoutClassCode);
                        aXml.CloseNode("Lhota");            
                    }

                    aXml.CloseNode("Stage");


                }

                aXml.CloseNode("StBlock");
            }

        }


        /// <summary>
        /// Turns an event kind into its raw code for Kind. For example, Dismiss gives "dismiss" and
        /// GpcStart gives "gpc_start". Ten kinds are mapped; any other value returns
        /// Stable.StableToString of its integer, so it is never dropped.
        /// </summary>
        private static string TdEventKindToRawCode(EnWjEventKind aValue)
        {
            switch (aValue)
            {
                case EnWjEventKind.Recruit: return "recruit";
                case EnWjEventKind.Transfer: return "transfer";
                case EnWjEventKind.Rename: return "rename";
                case EnWjEventKind.Assign: return "assign";
                case EnWjEventKind.Dismiss: return "dismiss";
                case EnWjEventKind.Ban: return "ban";
                case EnWjEventKind.Suspend: return "suspend";
                case EnWjEventKind.Resume: return "resume";
                case EnWjEventKind.GpcStart: return "gpc_start";
                case EnWjEventKind.GpcEnd: return "gpc_end";
                default: return Stable.StableToString((int)aValue);
            }
        }
    } // static class Raw_Efs
} // namespace
