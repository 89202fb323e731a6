using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Domain.ReportStreamFinZ.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportStreamFinZ.Info
{
    // The two queries the list is built from: the documents of one kind (KND, years, period levels) with their streams and tax payers,
    // and the NDFL documents a tax payer files in its SFR stream (stream type code codePFR), shown under each of its streams found.
    public partial class ReportStreamFinZInfoListFactory
    {
        private IQueryable<Finz> getQueryOld(B2SqlDbContext db, docToFind dtf)
        {
            // the NDFL documents are added per stream afterwards (getNDFL2Query)
            var knd = dtf.KND;
            bool skip = knd == kndNDFL2;
            return Docs(db, dtf).Where(x => !skip && x.d.B2NDocType.Knd == knd && x.s.B2NReportStreamType.Code != codePFR)
                .Select(x => new Finz
                {
                    Id = x.s.Id, StreamName = x.s.Name, StreamKPP = x.s.Kpp, ShortName = x.t.B2NSubject.ShortName, FullName = x.t.B2NSubject.FullName,
                    INN = x.t.B2NSubject.Inn, KPP = x.t.B2NSubject.Kpp, PeriodIndex = x.p.PeriodIndex ?? 0, PeriodName = x.p.B2NReportLevel.Name,
                    PeriodNavOrderNum = x.p.B2NReportLevel.NavOrderNum ?? 0, DocFormNum = x.d.B2NDocForm.DocFormNum, KND = x.d.B2NDocType.Knd,
                    DocName = x.d.B2NDocType.TypeName, Okved = db.B2NLegalPerson.Where(l => l.SubjectId == x.t.SubjectId).Select(l => l.OkvedCode).FirstOrDefault(),
                    DocID = x.d.Id, InstanceNo = x.d.InstanceNumber, CorrectionNo = x.d.CorrectionNumber, DocStatus = x.d.Status,
                });
        }

        private IQueryable<Finz> getNDFL2Query(B2SqlDbContext db, IEnumerable<Guid> rsIds, docToFind dtf)
        {
            var ids = rsIds.ToList();
            return from x in Docs(db, dtf)
                   where x.d.B2NDocType.Knd == kndNDFL2 && x.s.B2NReportStreamType.Code == codePFR
                   from main in db.B2NReportStream
                   where ids.Contains(main.Id) && main.SenderId == x.s.SenderId
                   select new Finz
                   {
                       Id = main.Id, StreamName = main.Name, StreamKPP = main.Kpp, ShortName = x.t.B2NSubject.ShortName, FullName = x.t.B2NSubject.FullName,
                       INN = x.t.B2NSubject.Inn, KPP = x.t.B2NSubject.Kpp, PeriodIndex = x.p.PeriodIndex ?? 0, PeriodName = x.p.B2NReportLevel.Name,
                       PeriodNavOrderNum = x.p.B2NReportLevel.NavOrderNum ?? 0, DocFormNum = x.d.B2NDocForm.DocFormNum, KND = x.d.B2NDocType.Knd,
                       DocName = x.d.B2NDocType.TypeName, Okved = null, DocID = x.d.Id, InstanceNo = x.d.InstanceNumber,
                       CorrectionNo = x.d.CorrectionNumber, DocStatus = x.d.Status,
                   };
        }

        private class DocRow { public B2NDocument d; public B2NReportStream s; public B2NTaxPayer t; public B2NReportPeriod p; }

        /// <summary> The documents in the years and period levels asked for (any, when none are given), with stream, tax payer and period. </summary>
        private static IQueryable<DocRow> Docs(B2SqlDbContext db, docToFind dtf)
        {
            var years = dtf.Years.Select(y => (short?)y).ToList();
            var levels = dtf.reportLevels.ToList();
            bool anyYear = years.Count == 0, anyLevel = levels.Count == 0;
            return from d in db.B2NDocument
                   let p = d.B2NReportPeriod
                   where (anyYear || years.Contains(p.PeriodIndex)) && (anyLevel || levels.Contains(p.B2NReportLevel.LevelType))
                   select new DocRow { d = d, s = d.B2NReportStream, t = d.B2NReportStream.B2NTaxPayer, p = p };
        }
    }
}
