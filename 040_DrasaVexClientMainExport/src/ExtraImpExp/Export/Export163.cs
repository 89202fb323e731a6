/*
 * Supplies the form-specific settings and output for a tax return on income a Russian organisation
 * receives from sources outside Russia, by overriding ExtraExport members. It fixes the format
 * version, version period and uppercase report name. It maps the period level to its period flag
 * and number codes. It writes the leaders section, where the head's name and INN come from form
 * cells first and from the Boss record second. FillDict returns this form's import/export
 * dictionary.
 */
using System;
using System.IO;
using Csla;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export
{
    //Налоговая декларация о доходах, полученных российской организацией от источников за пределами Российской Федерации
    class Export163 : ExtraExport
    {
        override protected string getFotch()
        {
            return "3.00004";
        }

        override protected string getPeriodVerOtch()
        {
            return "14.09.2012,";
        }

        override protected string getNaimOtch()
        {
            return "НАЛОГОВАЯ ДЕКЛАРАЦИЯ О ДОХОДАХ, ПОЛУЧЕННЫХ РОССИЙСКОЙ ОРГАНИЗАЦИЕЙ ОТ ИСТОЧНИКОВ ЗА ПРЕДЕЛАМИ РОССИЙСКОЙ ФЕДЕРАЦИИ";
        }

        override protected string getPrizPeriodOtch(string lvlType, string lvlAlias)
        {
            // "Month" gives "1", and quarters 1 to 4 give "3", "6", "9" and "0". Any other level,
            // or an unknown quarter alias (which breaks out of the inner switch), falls through to
            // "2".
            switch (lvlType)
            {
                case "Month": return "1";
                case "Quarter":
                    switch (lvlAlias)
                    {
                        case "Quarter1": return "3";
                        case "Quarter2": return "6";
                        case "Quarter3": return "9";
                        case "Quarter4": return "0";
                    }
                    break;
            }
            return "2";
        }

        override protected string getNomerPeriodOtch(string lvlType, DateTime fromDate)
        {
            if (lvlType.Equals("Month"))
                return fromDate.ToString("MM");
            // Every non-month level gets the quarter number as two digits. For example, a fromDate
            // in August gives 1 + (8 - 1) / 3 = 1 + 2 = 3, which becomes "03".
            return (1 + (fromDate.Month - 1) / 3).ToString("00");
        }

        override protected void prnSect_Leaders(StreamWriter sw)
        {
            // For an individual taxpayer only the "###" terminator is written.
            if (!taxPayerIsIndividual)
            {
                string fio = getBossFio();
                string inn = getBossInn();
                sw.WriteLine("ФИОРук:" + fio);
                if (!string.IsNullOrEmpty(inn))
                    sw.WriteLine("ИННРук:" + inn);
                sw.WriteLine("ФИОУпПред:" + Envoy.FIO);
                // The envoy's INN is written only when the envoy has both a name and an INN.
                if (!Envoy.isFIOEmpty() && !Envoy.isINNEmpty())
                {
                    sw.WriteLine("ИННУпПред:" + EnvoyINN());
                }
            }
            sw.WriteLine("###");
        }

        private string getBossFio()
        {
            // The name falls back from the form cell to Boss.FIO and then to human.emptyFIO, so
            // the result is never null or empty.
            string fio = getCellValue("600088000002", 0, 0);
            if (string.IsNullOrEmpty(fio))
                fio = this.Boss.FIO;
            if (string.IsNullOrEmpty(fio))
                fio = human.emptyFIO;
            return fio.ToUpper();
        }

        private string getBossInn()
        {
            string inn = getCellValue("600088000002", 0, 0);
            // The INN cell 600089000002 is read only when the name cell 600088000002 is filled;
            // otherwise the INN comes from Boss.INN12.
            return string.IsNullOrEmpty(inn) ? this.Boss.INN12 : getCellValue("600089000002", 0, 0);
        }

        override protected DictExpImp FillDict()
        { return new dictExpImp163(); }
    }
}
