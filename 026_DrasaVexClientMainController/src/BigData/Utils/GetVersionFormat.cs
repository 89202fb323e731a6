/*
 * Picks the report template from the report's form number, and uses the period end date to choose
 * between two templates for form 752.
 */
namespace DrasaVex.Client.Main.Controller.BigData.Utils
{
    using DrasaVex.Client.Main.Controller.BigData.Enums;
    using DrasaVex.Client.Main.Controller.StandardReport;

    public static class GetVersionFormat
    {
        /// <summary>
        /// Метод определения версии формата отчета
        /// </summary>
        /// <param name="rp"></param>
        /// <returns></returns>
        public static Templates GetVersionBdFormat(ReportParams rp)
        {
            Templates retVal;
            if (rp.DocFormNum != "752")
            {
                // If the form number is not a Templates name, TryParse fails and retVal keeps the
                // enum's default value.
                System.Enum.TryParse(rp.DocFormNum, out retVal);
            }

            else
                retVal = rp.PeriodEnd > new System.DateTime(2021, 6, 30) ? Templates.NDS_2021 : Templates.NDS_2019;
            return retVal;
        }
    }
}
