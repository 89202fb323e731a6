/*
 * Builds the list of report streams with their documents for the financial-result view. Fetch
 * builds one query per requested document through getQuery and joins them into a single sorted
 * query. It reads flat Finz rows and groups them by stream Id into ReportStreamFinZInfo objects,
 * each holding a Docs list. If the request includes the NDFL2 KND, a second query adds NDFL2
 * documents to the streams already found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla.Server;
using DrasaVex.Domain.ReportStreamFinZ.Info;
using DrasaVex.CoreLib;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamFinZ.Info
{
    /// <summary>
    /// Фабрика. Список "ПО". Для фин рез с полями для проведения
    /// </summary>
    [Serializable]
    public partial class ReportStreamFinZInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Fetch compares each docToFind's KND with this code; a match starts the extra
        /// getNDFL2Query pass.
        /// </summary>
        private readonly string kndNDFL2 = "1151078";
        private readonly int codePFR = 2;

        /// <summary>
        /// Класс-пустышка нужен для поднятия всех выборок "как есть" запросом без всякой группировки
        /// а если через group new использовать, то EF почему-то не может распарсить выражение
        /// и по ругательскому телеграфному посылу прочесть больше ничего сложно
        /// </summary>
        protected class Finz
        {
            /// <summary>
            /// Id is the report stream key, and Fetch merges rows that share it. The period, Doc*,
            /// InstanceNo, CorrectionNo and DocStatus fields describe the single document carried
            /// by each row.
            /// </summary>
            public Guid Id;
            public string StreamName;
            public string StreamKPP;
            public string ShortName;
            public string FullName;
            public string INN;
            public string KPP;
            public int PeriodIndex;
            public string PeriodName;
            public int PeriodNavOrderNum;
            public string DocFormNum;
            public string KND;
            public string DocName;
            public string Okved;
            public Guid? DocID;
            public int InstanceNo;
            public int CorrectionNo;
            public int DocStatus;

            /// <summary>
            /// Copies only the stream and taxpayer columns. The document and period columns go to
            /// getDocFinZInfo, so one row feeds both objects.
            /// </summary>
            public ReportStreamFinZInfo getRSNfo()
            {
                var result = new ReportStreamFinZInfo();

                result.LoadProperty(ReportStreamFinZInfo.IdProperty, Id);
                result.LoadProperty(ReportStreamFinZInfo.propStreamName, StreamName);
                result.LoadProperty(ReportStreamFinZInfo.propStreamKpp, StreamKPP);
                result.LoadProperty(ReportStreamFinZInfo.TaxPayerInnProperty, INN);
                result.LoadProperty(ReportStreamFinZInfo.TaxPayerKppProperty, KPP);
                result.LoadProperty(ReportStreamFinZInfo.TaxPayerNameShortProperty, ShortName);
                result.LoadProperty(ReportStreamFinZInfo.TaxPayerNameFullProperty, FullName);
                result.LoadProperty(ReportStreamFinZInfo.OkvedProperty, Okved);

                return result;
            }

            /// <summary>
            /// The version comes from getVersion(DocFormNum), so a form missing from that table
            /// gets an empty version string.
            /// </summary>
            public DocFinZInfo getDocFinZInfo()
            {
                return DocFinZInfo.createDocFinZInfo(DocID, DocFormNum, getVersion(DocFormNum), KND,
                    DocName, InstanceNo, CorrectionNo, PeriodIndex, PeriodName, PeriodNavOrderNum, DocStatus);
            }

            /// <summary>
            /// Возвращает версию формата по номеру формы
            /// </summary>
            /// <param name="formNo">принимаем строки "484"</param>
            /// <returns></returns>
            public static string getVersion(string formNo)
            {
                // For example, "484" and "737" give "5.07" and "772" gives "5.08". Null, empty or
                // any other value falls through to string.Empty.
                if (!string.IsNullOrEmpty(formNo))
                    switch (formNo)
                    {
                        case "484":
                            return "5.07";
                        case "737":
                            return "5.07";
                        case "772":
                            return "5.08";
                    }
                return string.Empty;
            }
        }

        /// <summary>
        /// Fetch builds every per-document query here; the call forwards to getQueryOld with the
        /// same arguments.
        /// </summary>
        private IQueryable<Finz> getQuery(B2SqlDbContext db, docToFind dtf)
        {
            return getQueryOld(db, dtf);
        }

        public ReportStreamFinZInfoList Fetch(criteriaDocFinZInfoList criteria)
        {
            var result = new ReportStreamFinZInfoList();
            // Unlocks the list so the Add calls below are allowed.
            SetIsReadOnly(result, false);
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var db = ctx.DbContext;
                IQueryable<Finz> rqsForDocsToFind = null;

                // The per-document queries are joined with Concat, so they run as one database
                // query. If docsToFind is empty, no query is built and no rows are fetched.
                foreach (var dtf in criteria.docsToFind)
                {
                    if (rqsForDocsToFind == null)
                        rqsForDocsToFind = getQuery(db, dtf);
                    else
                        rqsForDocsToFind = rqsForDocsToFind.Concat(getQuery(db, dtf));
                }

                // The combined query sorts by ShortName, then StreamName, then PeriodName and
                // PeriodNavOrderNum, both descending. An empty request skips the database and
                // yields an empty list.
                List<Finz> rawRes = rqsForDocsToFind == null ? new List<Finz>() : rqsForDocsToFind.OrderBy(o => o.ShortName).ThenBy(o => o.StreamName).
                        ThenByDescending(o => o.PeriodName).ThenByDescending(o => o.PeriodNavOrderNum).ToList();

                ReportStreamFinZInfo rsfz;
                foreach (var fz in rawRes)
                {
                    // Grouping matches on Id, not on row order, so a stream's rows need not be
                    // adjacent. For example, rows (A, doc1), (B, doc1), (A, doc2) give stream A
                    // with two docs and stream B with one.
                    rsfz = result.FirstOrDefault(r => r.Id == fz.Id);
                    if (rsfz == null)
                    {
                        rsfz = fz.getRSNfo();
                        result.Add(rsfz);
                    }

                    rsfz.Docs.Add(fz.getDocFinZInfo());
                }

                //теперь надо добавить в каждый филиал по доку нашего "ндфл2"
                //в запросе я получаю "сырой ндфл2"
                var ndfl2= criteria.docsToFind.FirstOrDefault(f=>f.KND==kndNDFL2);
                // Only the first docToFind with the NDFL2 KND is used; with none, this pass is
                // skipped.
                if(ndfl2!=null)
                {
                    // rsIds is a deferred projection over result; Any skips the query when the
                    // main pass found no streams.
                    var rsIds = result.Select(s => s.Id);
                    if (rsIds.Any())
                    {
                        // The NDFL2 query is limited to the stream ids already in result and is
                        // materialized before the ForEach.
                        var rawK = getNDFL2Query(db, rsIds, ndfl2).ToList();
                        rawK.ForEach(fz =>
                        {
                            // A returned row whose Id matches no stream is dropped; a matching row
                            // adds one more document to that stream.
                            var rsInfo = result.FirstOrDefault(res => res.Id == fz.Id);
                            if (rsInfo != null)
                            {
                                rsInfo.Docs.Add(fz.getDocFinZInfo());
                            }
                        });
                    }
                }
            }
            return result;
        }
    }
}
