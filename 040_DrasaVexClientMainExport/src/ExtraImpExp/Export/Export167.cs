/*
 * Overrides ExtraExport members for a foreign organisation's profit tax return. It sets the
 * version, version period and uppercase name, and writes an organisation section that adds the
 * foreign organisation's name, country and country code to the usual legal entity fields. The
 * leaders section lists the head, the chief accountant and the envoy, and leaves out INN lines
 * that would be empty.
 */
using System;
using System.IO;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export
{
    //Налоговая декларация по налогу на прибыль иностранной организации
    class Export167 : ExtraExport
    {
        override protected string getFotch()
        {
            return "3.00004";
        }

        override protected string getPeriodVerOtch()
        {
            return "25.03.2014,";
        }

        override protected string getNaimOtch()
        {
            return "Налоговая декларация по налогу на прибыль иностранной организации".ToUpper();
        }

        protected override void prnSect_OrgInfo(StreamWriter sw)
        {
            sw.WriteLine("НаимИОПол:" + Naim_IO_Pol);
            sw.WriteLine("НаимЮЛПол:" + NaimYLPol);
            sw.WriteLine("ИННЮЛ:" + INNYL);
            sw.WriteLine("КППЮЛ:" + KPPYL);
            sw.WriteLine("ОГРН:" + OGRNYL);
            sw.WriteLine("СтрИО:" + strIO);
            sw.WriteLine("КодСтрИО:" + codeStrIO);
            sw.WriteLine("ТелИО:" + TelNP);
            sw.WriteLine("###");
        }

        override protected void prnSect_Leaders(StreamWriter sw)
        {
            if (!taxPayerIsIndividual)
            {
                sw.WriteLine("ФИОРук:" + Boss.FIO);
                if (!Boss.isINNEmpty())
                {
                    sw.WriteLine("ИННРук:" + Boss.INN12);
                }
                // The accountant's name and INN are written only when a chief accountant is
                // recorded.
                if(!GenAcc.isEmpty)
                {
                    sw.WriteLine("ФИОБух:" + GenAcc.FIO);
                    if (!GenAcc.isINNEmpty())
                    {
                       sw.WriteLine("ИННБух:" + GenAcc.INN12);
                    }
                }
                // The envoy's name line is written even when the envoy is empty, but the INN line
                // is written only when the envoy has an INN.
                sw.WriteLine("ФИОУпПред:" + Envoy.FIO);
                if (!Envoy.isINNEmpty())
                {
                    sw.WriteLine("ИННУпПред:" + EnvoyINN());
                }
            }
            sw.WriteLine("###");
        }

        override protected DictExpImp FillDict()
        { return new dictExpImp167(); }
    }
}
