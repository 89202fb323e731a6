/*
 * Finds the report period that lies at a given offset from a starting period and has the same
 * level type. Execute reads the starting period's end date and moves it by Param1, which is either
 * a period count or an explicit dd.MM.yyyy date. It then shifts the date by Param2 years, looks up
 * a period with exactly that end date, and writes its Id to Result.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Data.Entity;
using Csla;
using Csla.Data;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain.ReportPeriod.Command;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Validation;

namespace DrasaVex.Server.Factory.Main.PgSql.ReportPeriod.Command
{
  public class SearchReportPeriodCommandFactory : ObjectFactory
  {

    [EditorBrowsable(EditorBrowsableState.Never)]
    [RunLocal]
    public SearchReportPeriodCommand Execute(SearchReportPeriodCommand obj)
    {

      B2NReportPeriod reportPeriod = null;
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        reportPeriod = ctx.DbContext.B2NReportPeriod.Include(p => p.B2NReportLevel).FirstOrDefault(p => p.Id == obj.ReportPeriodId);
      } 

      DateTime itogDate = reportPeriod.EndDate.Value;


      string periodType = reportPeriod.B2NReportLevel.LevelType;
      short param1 = 0;
      short param2 = 0;

      // Text that cannot be parsed or is out of range leaves the value at 0, which means no shift.
      short.TryParse(obj.Param1, out param1);
      short.TryParse(obj.Param2, out param2);

      DateTime newItogDate;

      // A date in Param1 is tried whether or not Param1 also parses as a short.
      var succes = DateTime.TryParseExact(obj.Param1, "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out newItogDate);

      if (param1 != 0 || succes)
      {

        if (succes)
          itogDate = newItogDate;
        else
        {

          int conversion = 0;

          // This gives the number of months per period. A level type not listed here leaves 0, so
          // a positive Param1 then gives the last day of the previous year, and a negative Param1
          // changes nothing.
          switch (periodType)
          {
            case "Month":
              conversion = 1;
              break;
            case "Quarter":
              conversion = 3;
              break;
            case "Semester":
              conversion = 6;
              break;
            case "Year":
              conversion = 12;
              break;
          }


          // A negative count steps back from the current end. For a quarter ending 30 June and
          // Param1 = -1, 1 July minus 3 months is 1 April, and minus one day gives 31 March. Going
          // through the first day of the next month keeps month ends correct.
          if (param1 < 0)
            itogDate = itogDate.AddDays(1).AddMonths(conversion * param1).AddDays(-1);
          else
          {
            // A positive count is measured from the start of the year. For Quarter with Param1 =
            // 2, 1 January plus 6 months is 1 July, and minus one day gives 30 June.
            itogDate = new DateTime(itogDate.Year, 1, 1).AddMonths(param1 * conversion).AddDays(-1);
          }
        }
      }
      // Param2 shifts the date reached so far by whole years, forwards or back.
      if (param2 != 0)
        itogDate = itogDate.AddYears(param2);

      B2NReportPeriod itogDto = null;
      using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
      {
        // A match needs the exact end date and the same level type. With several matches the first
        // row returned is used, and with none Result keeps its earlier value.
        var reportPeriods = ctx.DbContext.B2NReportPeriod.Include(p => p.B2NReportLevel).Where(p => p.EndDate == itogDate && p.B2NReportLevel.LevelType == periodType);
        if (reportPeriods.Count() > 0)
          itogDto = reportPeriods.FirstOrDefault();
      }

      if (itogDto != null)
        obj.Result = itogDto.Id;

      return obj;
    }
  }
}
