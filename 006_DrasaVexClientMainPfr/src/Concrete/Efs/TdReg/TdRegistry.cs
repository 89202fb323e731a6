/*
 * Builds a registry of event records for one account stream and one person, and links each cancel
 * record to the event it cancels. BuildRegistry is the entry point: it stores both IDs and loads
 * all events via LoadRawList. Each event passes through AddEvent, then BuildCancelLinks runs.
 * Linking must come after loading because it scans the complete Events list twice, first indexing
 * plain events by Uuid and then matching cancel records by that same Uuid.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Dicts;
using DevExpress.XtraEditors;
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.TdReg {
    class TdRegistry {

        /// <summary>
        /// Every loaded record, plain events and cancel records alike, in load order.
        /// </summary>
        public List<TdRegEvent> Events = new List<TdRegEvent>();
        /// <summary>
        /// Subset of Events with record type Event. Cancelled events stay here and are marked only
        /// by IsCancelled.
        /// </summary>
        public List<TdRegEvent> NonCancellingEvents = new List<TdRegEvent>();
        public Guid AccStreamID;
        public Guid PfrPersonID;

        //-----------------------------------------------------------
        public static TdRegistry BuildRegistry(Guid aAccStreamID, Guid aPfrPersonID) {
            var res = new TdRegistry();
            res.IntBuildRegistry(aAccStreamID, aPfrPersonID);
            return res;
        }

        //-----------------------------------------------------------
        void IntBuildRegistry(Guid aAccStreamID, Guid aPfrPersonID) {
            AccStreamID = aAccStreamID;
            PfrPersonID = aPfrPersonID;
            var rawList = LoadRawList(aAccStreamID, aPfrPersonID);
            foreach (var ev in rawList) {
                AddEvent(ev);
            }
            BuildCancelLinks();
		}

        //-----------------------------------------------------------
        List<TdRegEvent> LoadRawList(Guid aAccStreamID, Guid aPfrPersonID) {
            var res = new List<TdRegEvent>();

            OiDataList<PfrTdRegistrySubDoc> qres = WcfPfrFormQueries.Efs2023_GetSubdocsForTdRegistry(aAccStreamID, aPfrPersonID);
            // A null query result yields an empty registry instead of an error.
            if (qres == null) return res;
            foreach (var subFields in qres) {
                if (subFields.SubDocType == DrasaVex.Domain.Enums.PfrSubDocType.EfTd2023 || subFields.SubDocType == DrasaVex.Domain.Enums.PfrSubDocType.Efs2023) {
                    RootRec rec = PfrDocContext.ReadSubDoc(subFields.SubDocID, subFields.DbName, false, (DocSlot)null) as RootRec;
                    // A subdocument that does not read as a RootRec, or is not flagged IsSzvTd,
                    // contributes no events.
                    if (rec == null || !rec.IsSzvTd) continue;
                    foreach (var tdRec in rec.Td_Events) {
                        var tdEvent = new TdRegEvent();
                        tdEvent.LoadFrom(tdRec);
                        res.Add(tdEvent);
                    }
                }
            }
            return res;
		}

        //-----------------------------------------------------------
        void AddEvent(TdRegEvent aEvent) {
            Events.Add(aEvent);
            if (aEvent.EvRecType == EnEfsTdRecType.Event) NonCancellingEvents.Add(aEvent);
		}

        //-----------------------------------------------------------
        void BuildCancelLinks() {
            // Maps Uuid to plain event. Events with a null or empty Uuid are never indexed, so no
            // cancel record can reach them.
            var dict = new Dictionary<string, TdRegEvent>();
            foreach (TdRegEvent ev in Events) {
                if (ev.EvRecType == EnEfsTdRecType.Event) {
                    var uuid = ev.Uuid;
                    if (uuid.NotNullOrEmpty()) dict.Enrich(uuid, ev);
                }
            }
            foreach (TdRegEvent ev in Events) {
                if (ev.EvRecType == EnEfsTdRecType.Cancel) {
                    var uuid = ev.Uuid;
                    // A cancel record whose Uuid matches no indexed event stays unlinked, and its
                    // CancelledEvent is left unset.
                    var cancelled = dict.GetValueDef(uuid); 
                    if (cancelled != null) {
                        // Links are set in both directions, so either record can be reached from
                        // the other.
                        cancelled.IsCancelled = true;
                        cancelled.CancellerEvent = ev;
                        ev.CancelledEvent = cancelled;
                    }
                }
            }
        }
    }

}
