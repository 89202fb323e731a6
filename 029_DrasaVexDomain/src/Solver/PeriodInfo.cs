using System;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.Solver
{
    /// <summary>
    /// Информация описывающая период времени за который формируется данных по расчету
    /// </summary>
    public class PeriodInfo
    {
        /// <summary>
        /// Идентификатор периода
        /// </summary>
        public Guid ID;
        /// <summary>
        /// Год периода
        /// </summary>
        public Int32 Year;
        /// <summary>
        /// Месяц периода
        /// </summary>
        public B2WMonth MonthID;
        /// <summary>
        /// Дата начала интервала
        /// </summary>
        public DateTime? BegDate;
        /// <summary>
        /// Дата окончания интервала
        /// </summary>
        public DateTime? EndDate;

        /// <summary>
        /// Определяет является ли период квартальным
        /// </summary>
        /// <returns></returns>
        public bool IsQuartal()
        {
            // Quarter and month values are disjoint, so IsQuartal and IsMonth are never both true.
            switch (MonthID)
            {
                case B2WMonth.Quartal1:
                case B2WMonth.Quartal2:
                case B2WMonth.Quartal3:
                case B2WMonth.Quartal4:
                    return true;
                // Any MonthID outside the four quarters, including one that IsMonth accepts, gives
                // false.
                default:
                    return false;
            }  
        }

        /// <summary>
        /// Определяет является ли период месячным
        /// </summary>
        /// <returns></returns>
        public bool IsMonth()
        {
            // Only the twelve monthly values count. A MonthID in neither list makes both checks
            // return false. BegDate and EndDate are not consulted.
            switch (MonthID)
            {
                case B2WMonth.Month01:
                case B2WMonth.Month02:
                case B2WMonth.Month03:
                case B2WMonth.Month04:
                case B2WMonth.Month05:
                case B2WMonth.Month06:
                case B2WMonth.Month07:
                case B2WMonth.Month08:
                case B2WMonth.Month09:
                case B2WMonth.Month10:
                case B2WMonth.Month11:
                case B2WMonth.Month12:
                    return true;
                default:
                    return false;
            }
        }

    }
}
