/*
 * Drives the stream-selection part of the search form: a checked list of stream types, an agency
 * grid and a stream grid, all narrowed to the selected taxpayers. streamsOfTaxPayers is the base
 * set, and streamTypes2View and agencies2View are rebuilt from it on every call, so they always
 * follow current selections. Rows count as checked through their Dummy flag.
 * refreshStreamsAgencies reads the checked types, filters the agency grid, then filters the stream
 * grid by types and checked agencies. setStreamsToShow rebuilds all three views, clearing
 * selections and then putting them back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using Microsoft.Practices.ObjectBuilder2;

using DrasaVex.Client.Main.Common;
using DrasaVex.Domain.ReportForms.Info;

namespace DrasaVex.Client.Desktop
{
    public partial class fmSearch : XtraForm
    {
        /// <summary>
        /// Pairs each checked list item with the stream type at the same index in streamTypes2View,
        /// e.g. items 0 and 2 checked give stv[0] and stv[2]. With nothing checked the list comes
        /// back empty.
        /// </summary>
        private IList<TypesAndCodes> getTypesAndCodesFromLB()
        {
            IList<TypesAndCodes> lstRet = new List<TypesAndCodes>();
            // The count only spares rebuilding streamTypes2View when nothing is checked.
            int lstChecked = lbStreamTypes.Items.Where(w => CheckState.Checked == w.CheckState).Count();
            if(lstChecked > 0)
            {
                IList<ReportStreamTypeInfo> stv = streamTypes2View();
                for (int i = 0; i < lbStreamTypes.Items.Count; i++)
                {
                    if (CheckState.Checked == lbStreamTypes.Items[i].CheckState)
                    {
                        lstRet.Add(new TypesAndCodes
                        {
                            streamTypeID = stv[i].Id,
                            agncyType = stv[i].Code
                        });
                    }
                }
            }
            return lstRet;
        }

        /// <summary>
        /// With checked types, keeps agencies whose code equals either agency code of a stream of
        /// those types. Every Dummy agency from allAgencies is added so checked agencies stay
        /// visible. With no types checked, all of agencies2View is shown.
        /// </summary>
        private void refreshAgencies(IList<TypesAndCodes> typesAndCodes)
        {
            if(typesAndCodes.Any())
            {
                var aggCodes = (from tc in typesAndCodes
                                from sv in streamsOfTaxPayers
                                where sv.ReportStreamTypeId == tc.streamTypeID
                                select new { sv.StateAgencyCode, sv.StateAgencyCode2 }).ToList();
                IList<StateAgencyStreamInfo> filteredAgcs = (from codes in aggCodes
                                                             from a in agencies2View
                                                             where a.StateAgencyCode == codes.StateAgencyCode || a.StateAgencyCode == codes.StateAgencyCode2
                                                             select a).Union(from w in allAgencies
                                                                             where w.Dummy
                                                                             select w).Distinct().ToList();
                assignAgenciesView(filteredAgcs);
            }
            else
            {
                assignAgenciesView(agencies2View);
            }
        }

        /// <summary>
        /// Order matters: checked type IDs are read while _streamTypes2View still matches the list
        /// box, and the selected agency and stream IDs are captured before the uncheck calls clear
        /// Dummy.
        /// </summary>
        private void setStreamsToShow()
        {
            IList<Guid> idsSelectedStreamTypes = new List<Guid>();
            if (_streamTypes2View != null)
            {
                foreach (int i in lbStreamTypes.CheckedIndices)
                {
                    idsSelectedStreamTypes.Add(_streamTypes2View[i].Id);
                }
            }

            IList<Guid> lstAgc = selectedAgenciesIDs,
                         lstStreams = selectedStreamIDs;

            uncheckAllStreams();
            uncheckAllAgencies();

            _streams2View = streamsOfTaxPayers;
            _agencies2View = agencies2View;
            _streamTypes2View = streamTypes2View();

            showStreams(_streams2View);
            assignAgenciesView(_agencies2View);
            initStreamTypes(_streamTypes2View);

            if(idsSelectedStreamTypes != null && idsSelectedStreamTypes.Any())
                streamTypesCheck(idsSelectedStreamTypes, true);

            // The captured selections are put back by setting Dummy directly on the rebuilt
            // objects.
            if (lstAgc != null && lstAgc.Any())
                agencies2View.Where(a => lstAgc.Contains(a.Id)).ForEach(a => a.Dummy = true);

            if (lstStreams != null && lstStreams.Any())
                streamsOfTaxPayers.Where(st => lstStreams.Contains(st.Id)).ForEach(st => st.Dummy = true);
        }

        /// <summary>
        /// Checked agencies sort first, then by agency code.
        /// </summary>
        private void assignAgenciesView(IList<StateAgencyStreamInfo> lstAgencies)
        {
            assignDummableListToGridView(lstAgencies.OrderByDescending(by => by.Dummy).ThenBy(o => o.StateAgencyCode).ToList(), this.vAgency);
        }

        private void uncheckAllAgencies()
        {
            // The reset is wrapped in allAgenciesSetOnChange true, then false; keep that pair
            // around the loop in this order.
            allAgenciesSetOnChange(allAgencies, true);
            allAgencies.ForEach(a => a.Dummy = false);
            allAgenciesSetOnChange(allAgencies, false);
        }

        private void uncheckAllStreams()
        {
            // Same true/false wrapping as uncheckAllAgencies, applied to allStreams.
            allStreamsSetOnChange(allStreams, true);
            allStreams.ForEach(s => s.Dummy = false);
            allStreamsSetOnChange(allStreams, false);
        }

        /// <summary>
        /// Sets Dummy while the object's onChangeDummy property is null, then restores its earlier
        /// value. An object with no public onChangeDummy property leaves p null, and GetValue then
        /// throws.
        /// </summary>
        private void dummableCheck(DrasaVex.Domain.ReportForms.Info.IDummable dummable, bool check)
        {
            object o = dummable;
            Type myType = o.GetType();
            PropertyInfo p = myType.GetProperty("onChangeDummy");
            onChangeField originalValue = (onChangeField)p.GetValue(o);
            p.SetValue(o, null);
            dummable.Dummy = check;
            p.SetValue(o, originalValue);
        }

        /// <summary>
        /// Maps checked indices onto a freshly built streamTypes2View; selectedReportStreamTypes
        /// uses the cached _streamTypes2View instead.
        /// </summary>
        private IList<ReportStreamTypeInfo> getCheckedStreamTypes()
        {
            IList<ReportStreamTypeInfo> stv = streamTypes2View();
            return (from i in lbStreamTypes.CheckedIndices.Cast<int>() select stv[i]).ToList();
        }

        private void streamTypesCheck(IEnumerable<Guid> ids, bool check)
        {
            if (!ids.Any())
                return;

            IList<ReportStreamTypeInfo> stv = streamTypes2View();
            foreach (Guid st in ids)
            {
                // IDs missing from the current view get index -1 and are skipped.
                int index = stv.FindIndex(fnd => fnd.Id == st);
                if (index >=0)
                    lbStreamTypes.Items[index].CheckState = check ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        /// <summary>
        /// A LINQ join keeps outer order, so types appear in order of their first stream in the
        /// sorted streamsOfTaxPayers. Index lookups elsewhere assume the list box holds this same
        /// order.
        /// </summary>
        private IList<ReportStreamTypeInfo> streamTypes2View()
        {
            IList<ReportStreamTypeInfo> stVS =  (from s in streamsOfTaxPayers.Select(s => s.ReportStreamTypeId).Distinct()
                                                   join st in allStreamTypes
                                                   on s equals st.Id
                                                   select st).ToList();
            return stVS;
        }

        private IList<ReportStreamTypeInfo> selectedReportStreamTypes()
        {
            IList<ReportStreamTypeInfo> lstRet = new List<ReportStreamTypeInfo>();
            if (_streamTypes2View != null)
            {
                foreach (int i in lbStreamTypes.CheckedIndices)
                {
                    lstRet.Add(_streamTypes2View[i]);
                }
            }
            return lstRet;
        }

        private IList<StateAgencyStreamInfo> agencies2View
        {
            get
            {
                // Agencies matching either code of any visible stream, plus every Dummy agency
                // even when no visible stream matches it. Recomputed on each read.
                IList<StateAgencyStreamInfo> aggregatedAgencies = (from s1 in streamsOfTaxPayers
                                                                    from a in from w in allAgencies
                                                                                where w.StateAgencyCode == s1.StateAgencyCode || w.StateAgencyCode == s1.StateAgencyCode2
                                                                                select w
                                                                    select a).Distinct().Union(from w in allAgencies
                                                                                                where w.Dummy
                                                                                                select w).ToList();
                return aggregatedAgencies; 
            }
        }

        private IList<SelectingStreamsInfo> streamsOfTaxPayers
        {
            get
            {
                IList<SelectingStreamsInfo> stv;
                // Distinct drops duplicates that the join yields when a taxpayer ID is listed
                // twice. With no taxpayers selected, every stream is used.
                if (selectedTaxPayerIDs.Any())
                    stv = (from stp in selectedTaxPayerIDs
                           join st in allStreams
                           on stp equals st.taxPayerID
                           select st).Distinct().ToList();
                else
                    stv = allStreams;
                return stv.OrderBy(o => o.SortingName).ThenBy(by => by.StateAgencyCode).ToList();
            }
        }

        /// <summary>
        /// A checked type whose code equals the Type of a checked agency no longer matches its
        /// streams wholesale. Example: types A (code 1) and B (code 2) checked, agency X of Type 1
        /// checked; AgcTypesToSearch is [2], so all B streams show, while A streams show only if
        /// they match a checked agency. Streams already Dummy are always kept. With no checked
        /// agencies and no remaining types, no filter applies.
        /// </summary>
        private void refreshRptStreams2()
        {
            IEnumerable<TypesAndCodes> tc = getTypesAndCodesFromLB();
            IList<AgcInfo> selAgcInfos = new List<AgcInfo>();
            agencies2View.Where(w => w.Dummy).ForEach(f => selAgcInfos.Add(new AgcInfo() { code = f.StateAgencyCode, type = f.Type }));
            IList<int> rptStreamCodes = agencies2View.Where(w => w.Dummy).Select(s => s.Type).ToList();
            IList<int> AgcTypesToSearch  = tc.Select(s => s.agncyType).Except(rptStreamCodes).ToList();
            IList<Guid> streamTypeIDs = tc.Where(w => AgcTypesToSearch.Contains(w.agncyType)).Select(s => s.streamTypeID).ToList();
            IList<SelectingStreamsInfo> stv = streamsOfTaxPayers;
            if (selAgcInfos.Any() || streamTypeIDs.Any())
            {
                stv = stv.Where(w => w.Dummy || 
                                     streamTypeIDs.Contains(w.ReportStreamTypeId) || 
                                     selAgcInfos.Any(a => a.code == w.StateAgencyCode && a.type == w.StateAgencyType|| 
                                                          a.code == w.StateAgencyCode2 && a.type == w.StateAgencyType2)
                           ).ToList();
            }
            showStreams(stv);
        }

        private void showStreams(IList<SelectingStreamsInfo> streams)
        {
            // The shown list is kept in streamsToShow before binding to the grid.
            streamsToShow = streams;
            assignDummableListToGridView(streamsToShow, vReportStream);
        }

        private void refreshStreamsAgencies()
        {
            IList<TypesAndCodes> typesAndCodes = getTypesAndCodesFromLB();
            // Both steps read the same checked types; refreshRptStreams2 uses Dummy agencies from
            // agencies2View, not the filtered grid.
            refreshAgencies(typesAndCodes);
            refreshRptStreams2();
        }

        protected bool enabledSearchStream
        {
            get
            {
                // CheckedIndices is tested for null before its count is read.
                return searchByStream || searchByAgency || (lbStreamTypes.CheckedIndices != null && lbStreamTypes.CheckedIndices.Count > 0);
            }
        }

        private void updSearchByStream(object sender)
        {
            // A sender that is not a SelectingStreamsInfo gives null here, and reading Dummy then
            // throws. The counter assumes one call per toggle, read after Dummy has changed.
            SelectingStreamsInfo stream = sender as SelectingStreamsInfo;
            if (stream.Dummy)
                selectedStreams++;
            else
                selectedStreams--;
            sbSearchEnabled();
        }

        private IList<DrasaVex.Domain.ReportForms.Info.SelectingStreamsInfo> getRepStreamsDataSource()
        {
            // Returns every stream, ignoring the taxpayer filter.
            return allStreams;
        }
    }
}
