/*
 * Builds a ReportStreamTypeInfo for each of two report stream types, giving each its enum value, a
 * display name and a short label through SetObject.
 */
using DrasaVex.Domain.Enums;

namespace DrasaVex.Domain.ReportStreamType.Info
{
	public class ReportStreamTypeInfoList_2
	{
		protected void DataPortal_Fetch()
		{
			var ips = new ReportStreamTypeInfo();
			ips.SetObject(Enums.ReportStreamType.Fns, "Отчетность в ФНС", "ИФНС");

            // The same variable is given a fresh instance for the second type rather than reusing
            // the first object.
            ips = new ReportStreamTypeInfo();
            ips.SetObject(Enums.ReportStreamType.FinMarket, "Отчетность организаций финансового рынка (ОФР)", "ОФР, ИФНС");

		}
	}
}
