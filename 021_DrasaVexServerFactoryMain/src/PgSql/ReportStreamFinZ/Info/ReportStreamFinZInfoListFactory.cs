/*
 * Loads report streams with their documents from the B2PgDbContext database context. It builds one
 * query per requested document kind, concatenates and sorts them into flat Finz rows, then folds
 * rows that share an Id into one ReportStreamFinZInfo whose Docs gets one entry per row. When the
 * criteria also request the kind equal to kndNDFL2, a second query, limited to the stream Ids
 * already found, appends those documents afterwards.
 */
using System;
using System.Linq;
using System.Transactions;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using Csla.Data;

using DrasaVex.Domain;
using DrasaVex.Domain.ReportStreamFinZ;
using DrasaVex.Domain.ReportStreamFinZ.Info;
namespace DrasaVex.Server.Factory.Main.PgSql.ReportStreamFinZ.Info
{
    [Serializable]
    public partial class ReportStreamFinZInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Compared with each docToFind.KND to decide whether Fetch runs the second query.
        /// </summary>
        private readonly string kndNDFL2 = "1151078";
        private readonly int codePFR = 2;

        /// <summary>
        /// Flat row shape returned by the queries: one instance per stream/document pair, with
        /// stream, taxpayer, period and document columns that getRSNfo and getDocFinZInfo split
        /// apart.
        /// </summary>
        protected class Finz
        {
            public Guid Id;
            public string StreamName;
            public string StreamKPP;
            public string ShortName;
            public string FullName;
            public string INN;
            public string KPP;
            public int PeriodIndex;
            public string PeriodName  ;
            public int PeriodNavOrderNum;
            public Guid DocID;
            public string DocFormNum;
            public string KND;
            public string DocName;
            public int InstanceNo;
            public int CorrectionNo;
            public string Okved;
            public int DocStatus;

            /// <summary>
            /// Copies only the stream and taxpayer columns and leaves period and document data to
            /// getDocFinZInfo. When several rows share an Id, the first row in sort order supplies
            /// the stream data.
            /// </summary>
            public ReportStreamFinZInfo getRSNfo()
            {
                ReportStreamFinZInfo rst = new ReportStreamFinZInfo();

                rst.LoadProperty(ReportStreamFinZInfo.IdProperty, Id);
                rst.LoadProperty(ReportStreamFinZInfo.propStreamName, StreamName);
                rst.LoadProperty(ReportStreamFinZInfo.propStreamKpp, StreamKPP);
                rst.LoadProperty(ReportStreamFinZInfo.TaxPayerInnProperty, INN);
                rst.LoadProperty(ReportStreamFinZInfo.TaxPayerKppProperty, KPP);
                rst.LoadProperty(ReportStreamFinZInfo.TaxPayerNameShortProperty, ShortName);
                rst.LoadProperty(ReportStreamFinZInfo.TaxPayerNameFullProperty, FullName);
                rst.LoadProperty(ReportStreamFinZInfo.OkvedProperty, Okved);

                return rst;
            }

            public DocFinZInfo getDocFinZInfo()
            {
                // The version is derived from the form number through getVersion rather than read
                // from the row.
                return DocFinZInfo.createDocFinZInfo(DocID, DocFormNum, getVersion(DocFormNum), KND, DocName, InstanceNo, CorrectionNo, PeriodIndex, PeriodName, PeriodNavOrderNum, DocStatus);
            }

            /// <summary>
            /// Maps known form numbers to a version string: "484" and "737" give "5.07", and "772"
            /// gives "5.08". Null, empty or any other value falls through to string.Empty.
            /// </summary>
            public static string getVersion(string formNo)
            {
                if (!string.IsNullOrEmpty(formNo))
                    switch (formNo)
                    {
                        case "484": return "5.07";
                        case "737": return "5.07";
                        case "772": return "5.08";
                        default: break;
                    }
                return string.Empty;
            }

        }
        public ReportStreamFinZInfoList Fetch(criteriaDocFinZInfoList criteria)
        {
            // The list is made writable so that streams can be added to it below.
            var result = new ReportStreamFinZInfoList(); SetIsReadOnly(result, false);
            using (var dbContextManager = Csla.Data.EF6.DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var db = dbContextManager.DbContext;
                // Concatenates one query per requested document kind into a single IQueryable.
                // With an empty docsToFind the seed stays null and no rows are fetched.
                var q = criteria.docsToFind.Aggregate<docToFind, IQueryable<Finz>>(null,
                   (IQueryable<Finz> current, docToFind dtf) => current == null
                       ? getQuery(db, dtf)
                       : current.Concat(getQuery(db, dtf)));
                // Sorting by ShortName and then StreamName keeps a stream's rows together, and the
                // descending period keys put later-sorting periods first in each Docs list. The
                // null check covers an empty docsToFind.
                var fzFin = q == null ? new System.Collections.Generic.List<Finz>() : q.OrderBy(o => o.ShortName).ThenBy(o => o.StreamName).ThenByDescending(o => o.PeriodName).ThenByDescending(o => o.PeriodNavOrderNum).ToList();
                foreach (var fz in fzFin)
                {
                    // Linear search over the streams built so far; a matching Id means this row
                    // only adds another document.
                    ReportStreamFinZInfo r = result.FirstOrDefault(res =>
                        res.Id == fz.Id);
                    if (null == r)  // не нашли такого потока
                    {
                        r = fz.getRSNfo();
                        result.Add(r);
                    }
                    r.Docs.Add(fz.getDocFinZInfo());
                }

                Func<docToFind, bool> atn = f => f.KND == kndNDFL2;
                // Only the first docToFind with the matching KND is used, even if several are
                // listed.
                var FNo1 /*2 НДФЛ*/ = criteria.docsToFind.FirstOrDefault(atn);
                if (null != FNo1)
                {
                    // Так как мы хотим возвращать инфо о документах, надо выполнить 2 запроса.
                    var rsQ = result.Select(s => s.Id);
                    // Skips the second query when the first one produced no streams, since there
                    // would be no Ids to restrict it to.
                    if (rsQ.Any())
                    {
                        // rsQ is a deferred projection of result's Ids and is passed to the query
                        // as the set of streams to match.
                        var f2 = getNDFL2Query(db, rsQ, FNo1).ToList();
                        f2.ForEach(fz =>
                        {
                            // Rows whose Id is not among the fetched streams are dropped. Matched
                            // rows are appended after the sorted documents, so they don't follow
                            // the earlier ordering.
                            var r = result.FirstOrDefault(res => res.Id == fz.Id);
                            if (null != r)
                                r.Docs.Add(fz.getDocFinZInfo());
                        });
                    }
                }
            }

            return result;
        }
    }
}
