/*
 * Fills read-only ReportFormsInfoList collections from B2NDocType, either for a set of form
 * numbers joined through B2NDocForm or for every document type. Each fetch unlocks the list with
 * SetIsReadOnly(false), adds items built with LoadProperty and locks it again before returning,
 * and that order must be kept. Items carry a 1-based Index in the order the rows were read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.ReportForms.Info;
using Csla.Data.EF6;
using Csla.Core;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportForms.Info
{
    public class ReportFormsInfoListFactory:Csla.Server.ObjectFactory
    {
        public ReportFormsInfoList Fetch(string[] docFormNums)
        {
            ReportFormsInfoList _infoList = new ReportFormsInfoList();
            // Unlocks the list so Add is allowed; it is locked again just before returning.
            SetIsReadOnly(_infoList, false);
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var db = manager.DbContext;

                // Keeps forms whose DocFormNum is in docFormNums and pairs each with its type by
                // DocTypeId. Distinct then drops rows that repeat the same type and dates, so one
                // type used by two forms with different date ranges still yields two items. An
                // empty array gives an empty list.
                var tmp =db.B2NDocForm
                    .Where(w => docFormNums.Contains(w.DocFormNum))
                    .Join(db.B2NDocType, f => f.DocTypeId, t => t.Id, (f,t)=>new 
                    {
                        Id=t.Id,
                        TypeName=t.TypeName,
                        Description=t.Description,
                        RegularName = t.RegularName,
                        Knd=t.Knd,
                        BeginDate = f.BeginDate,
                        EndDate=f.EndDate
                    })
                    .Distinct();

                var resultNames = tmp.ToList();
                int idx = 0;
                foreach (var info in resultNames)
                {
                    // The lambda captures idx, so each call increments it and the items get 1, 2,
                    // 3 in list order.
                    _infoList.Add(newReportFormsInfo(()=>++idx,info.Id, info.TypeName, info.Description,info.RegularName, info.Knd,info.BeginDate,info.EndDate));
                }
                
            }
            SetIsReadOnly(_infoList, true);
            return _infoList;
        }

        /// <summary>
        /// Calls getIdx once, so each item takes the next index. Unlike the parameterless Fetch,
        /// this also loads begin and end dates, and EndDate may be null.
        /// </summary>
        private ReportFormsInfo newReportFormsInfo(Func<int> getIdx,Guid Id, string TypeName, string Description, string RegularName, string Knd,DateTime _beginDate,DateTime? _endDate) 
        {
            ReportFormsInfo _info = new ReportFormsInfo();
            _info.Index = getIdx();
            LoadProperty(_info, ReportFormsInfo.propId, Id);
            LoadProperty(_info, ReportFormsInfo.propTypeName,TypeName);
            LoadProperty(_info, ReportFormsInfo.propDescription, Description);
            LoadProperty(_info, ReportFormsInfo.propRegularName, RegularName);
            LoadProperty(_info, ReportFormsInfo.propKND, Knd);
            LoadProperty(_info, ReportFormsInfo.propBeginDate, _beginDate);
            LoadProperty(_info, ReportFormsInfo.propEndDate,_endDate);
            return _info;
        }

        /// <summary>
        /// Lists every document type, with indexes counted from 1, and does not load begin or end
        /// dates.
        /// </summary>
        public ReportFormsInfoList Fetch()
        {
            ReportFormsInfoList _infoList = new ReportFormsInfoList();
            SetIsReadOnly(_infoList, false);
            IList<B2NDocType> DocList = null;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var db = manager.DbContext;

                // The rows are read into memory before the context is disposed, so the loop below
                // runs without the database.
                DocList = db.B2NDocType.ToList();

            }
            int index = 0;
            foreach (var doc in DocList)
            {
                var _info = new ReportFormsInfo();
                _info.Index = ++index;
                LoadProperty(_info, ReportFormsInfo.propId, doc.Id);
                LoadProperty(_info, ReportFormsInfo.propTypeName, doc.TypeName);
                LoadProperty(_info, ReportFormsInfo.propDescription, doc.Description);
                LoadProperty(_info, ReportFormsInfo.propRegularName, doc.RegularName);
                LoadProperty(_info, ReportFormsInfo.propKND, doc.Knd);
                _infoList.Add(_info);
            }

            SetIsReadOnly(_infoList, true);
            return _infoList;
        }
    }
}
