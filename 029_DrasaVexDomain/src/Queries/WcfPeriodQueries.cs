/*
 * Period lookups made through WcfQuerier's static remote calls, each keyed by a QueryType. Two
 * overloads find a period by year and month: one takes the month as a raw int, the other as a
 * B2WMonth enum. Both return a nullable Guid, so callers must handle null.
 */
using System;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.GenericQueries;
using DrasaVex.Domain.WcfQueries.Base;

namespace DrasaVex.Domain.Queries
{
  public class WcfPeriodQueries : WcfShellBase
  {
    #region Constructors
    public WcfPeriodQueries()
    {
    }
    public WcfPeriodQueries(WcfQuerier aClientToShare)
      : base(aClientToShare)
    {
    }
    #endregion

    #region Static Functions
    /// <summary>
    ///(B2Next.Domain) Найти период по году и месяцу
    /// </summary>
    public static Guid? FindPeriodByYearAndB2WMonth_Solo(int aYear, int aB2WMonthID)
    {
      return WcfQuerier.StaticFunctionCall<Guid?>(QueryType.Period_FindPeriodByYearAndB2WMonth,
                                                         aYear,
                                                         aB2WMonthID);
    }

    /// <summary>
    ///(B2Next.Domain) Найти период по году и месяцу
    /// </summary>
    public static Guid? FindPeriodByYearAndB2WMonth_Solo(int aYear, B2WMonth aB2WMonthID)
    {
      // The enum is cast to its underlying int, so both overloads send identical arguments under
      // the same key.
      return WcfQuerier.StaticFunctionCall<Guid?>(QueryType.Period_FindPeriodByYearAndB2WMonth,
                                                         aYear,
                                                         (int)aB2WMonthID);
    }

    /// <summary>
    ///(B2Next.Domain) Получить список всех справочников
    /// </summary>
    public static OiDataTable GetAllPeriodsList()
    {
      // Takes no parameters, and the whole list comes back as one OiDataTable.
      return WcfQuerier.StaticFunctionCall<OiDataTable>(QueryType.Period_GetAllPeriodsList);
    }
    #endregion
  }
}
