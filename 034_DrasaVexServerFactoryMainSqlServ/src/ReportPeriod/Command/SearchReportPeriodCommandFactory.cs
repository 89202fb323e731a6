using System;
using System.Linq;
using DrasaVex.Domain.ReportPeriod.Command;
using Csla.Data.EF6;
using Csla.Core;
using System.Globalization;
using System.ComponentModel;
using System.Data.Entity;

using DrasaVex.Core;

namespace DrasaVex.Server.Factory.Main.SqlServer.ReportPeriod.Command
{
    public class SearchReportPeriodCommandFactory:Csla.Server.ObjectFactory
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Csla.RunLocal]
        public SearchReportPeriodCommand Execute(SearchReportPeriodCommand obj)
        {
            B2NReportPeriod _period;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var db = manager.DbContext;

                _period= db.B2NReportPeriod
                    .Include(p => p.B2NReportLevel)
                    .FirstOrDefault(p => p.Id == obj.ReportPeriodId);

                
            }
            // The period must exist and have an EndDate; otherwise this line throws.
            DateTime itogDate = _period.EndDate.Value;
            string periodType = _period.B2NReportLevel.LevelType;

            short btime = 0;
            short etime = 0;
            // Text that does not parse leaves the value at 0. A date such as 31.12.2020 fails as a
            // short, so Param1 is checked as a date whether or not it parses to a number.
            short.TryParse(obj.Param1, out btime);
            short.TryParse(obj.Param2, out etime);

            DateTime customDate;
            var isDate = DateTime.TryParseExact(obj.Param1, "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out customDate);
            if (btime != 0 || isDate)
            {
                if (isDate)
                {
                    itogDate = customDate;
                }
                else
                {
                    int monthCount = 0;
                    // Level types not listed leave monthCount at 0, so the month shift does
                    // nothing.
                    switch (periodType)
                    {
                        case "Year": monthCount = 12;
                            break;
                        case "Semester": monthCount = 6;
                            break;
                        case "Quarter": monthCount = 3;
                            break;
                        case "Month": monthCount = 1;
                            break;
                    }


                    if (btime < 0)
                    {


                        // A negative offset goes back that many periods. For a quarter ending
                        // 30.06.2021 and offset -1, the result is 31.03.2021: the shift runs from
                        // the next day and steps back one day, so it ends on a month's last day.
                        itogDate = itogDate.AddDays(1).AddMonths(monthCount * btime).AddDays(-1);
                    }
                    else
                    {
                        // A positive offset counts periods from 1 January. With btime 2 and
                        // quarters, this gives 30.06 of the same year; the year shift below is
                        // then applied.
                        itogDate = new DateTime(itogDate.Year, 1, 1).AddMonths(btime * monthCount).AddDays(-1);
                    }
                }
                
            }

            if (etime != 0)
            {
                // A year shift on 29 February lands on 28 February in a non-leap year.
                itogDate=itogDate.AddYears(etime);
                
            }

            B2NReportPeriod _endPeriod = null;
            using (var manager = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var db = manager.DbContext;

                // EndDate must equal itogDate exactly, including the time part.
                var result = db.B2NReportPeriod
                    .Include(p => p.B2NReportLevel)
                    .Where(p => p.EndDate == itogDate && p.B2NReportLevel.LevelType == periodType);

                if (result.Count() > 0)
                {
                    _endPeriod = result.FirstOrDefault();

                }
            }

            // When no period matches the computed date and level type, Result stays Guid.Empty.
            if (_endPeriod != null)
                obj.Result = _endPeriod.Id;


            return obj;
        }
    }
}
