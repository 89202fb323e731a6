/*
 * Launches an external statistics-reporting application through COM, optionally preset with a
 * report year and period code and with a taxpayer identifier. The period and taxpayer are fetched
 * through the CSLA DataPortal before the COM object is created, and those fetches sit outside the
 * try, so their exceptions reach the caller. Failures while creating or starting the COM object
 * are logged. The user is then offered a download page or shown an error.
 */
using System.Diagnostics;
using System.Windows.Forms;
using DrasaVex.Client.UserInterface;
using Csla;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.TaxPayer.Info;
using NLog;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.ExternalComm.RosStat
{
     public static class RosStat
    {
        public static void OpenRosStat(System.Guid? periodId, System.Guid? taxPayerId)
        {
            // Zero and "" mean "not set". A month of 0 means neither year nor period is passed on,
            // and an empty innkpp means no identifier is passed.
            int year = 0;
            int month = 0;
            string innkpp = "";

            
            if (periodId != null)
            {
                var period = DataPortal.Fetch<ReportPeriodInfo>(new Domain.ReportPeriod.Criteria.ReportPeriodByID(periodId.Value));
                // The year is sent only when this month code is non-zero, so a zero code from
                // Utils.GetMonthId drops the year too.
                month = Utils.GetMonthId(period.ReportLevelAlias);
                year = period.BeginDate.Value.Year;
            }
            if (taxPayerId != null)
            {
                var taxPayer = DataPortal.Fetch<TaxPayerInfo>(taxPayerId.Value);
                // For example, INN "1234567890" with KPP "123456789" gives "1234567890*123456789".
                // A blank KPP gives the INN alone.
                innkpp = taxPayer.Inn + (string.IsNullOrWhiteSpace(taxPayer.Kpp) ? "" : "*"+taxPayer.Kpp);
            }

            
            try
            {
                // Because throwOnError is true, an unregistered ProgID throws here into the outer
                // catch instead of returning null.
                var type = System.Type.GetTypeFromProgID("FRS_Execution.frsRun", true);
                // The object is dynamic, so the property names below are resolved by late binding
                // at run time.
                dynamic z = System.Activator.CreateInstance(type);

                try
                {
                    if (z != null)
                    {
                        if (month != 0)
                        {
                            z.TheYear = year;
                            z.PeriodCode = month;
                        }
                        if (innkpp != "")
                            z.INN_KPP = innkpp;
                        
                        z.Start();
                    }
                }
                finally
                {
                    try
                    {
                        // Runs in the finally so the COM reference is released even if Start
                        // throws. A failure to release is swallowed.
                        if (z != null)
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(z);
                    }
                    catch
                    {
                        z = null;
                    }
                }

            }
            catch (System.Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e);
                // Only an exception whose message starts with this localized text leads to the
                // offer to open the download page. Any other exception shows the not-installed
                // message.
                if(e.Message.StartsWith("Недопустимая строка с указанием класса"))
                {
                    if (OiDialogs.YesNoMsgBox("В программе Баланс-2Н реализован ограниченный состав наиболее востребованных отчетных форм в Росстат." + System.Environment.NewLine
                            + "Для обеспечения возможности подготовки более широкого состава актуальных отчетных форм воспользуйтесь программой "
                            + System.Environment.NewLine + @"""Баланс-2:Отчетность в Росстат""" + System.Environment.NewLine + System.Environment.NewLine + "Открыть Интернет-страницу с дистрибутивом этой программы?",
                            "Отчетность в Росстат", MessageBoxDefaultButton.Button1))
                        Process.Start("https://www.vendor.example/ru/b2_frs/download/");
                }
                else
                    OiDialogs.ErrorMsgBox("Приложение \"Баланс-2: Отчетность в Росстат\" не установлено или установлено неправильно.", "Отчетность в Росстат");
            }
        }
            
    }
}
