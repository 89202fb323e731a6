/*
 * Overrides ExtraExport members for the report on wildlife use licences and the fees due and paid.
 * It fixes the version, version period and uppercase name. It writes an organisation section for
 * legal entities only, and a leaders section whose contents differ between individuals and
 * organisations. It also writes its own report-form description section, where the correction
 * number appears only for a corrective document.
 */
using System;
using System.IO;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export
{
    //Сведения о полученных лицензиях (разрешениях) на пользование объектами животного мира, суммах сбора за пользование объектами животного мира, подлежащих уплате, и суммах фактически уплаченного сбора
    class Export278 : ExtraExport
    {

        override protected string getFotch()
        {
            return "3.00002";
        }

        override protected string getPeriodVerOtch()
        {
            return "27.12.2013,";
        }

        override protected string getNaimOtch()
        {
            return ("Сведения о полученных лицензиях (разрешениях) на пользование объектами животного мира,"
                + " суммах сбора за пользование объектами животного мира, подлежащих уплате, и суммах фактически уплаченного сбора").ToUpper();
        }

        protected override void prnSect_OrgInfo(StreamWriter sw)
        {
            // For an individual taxpayer the organisation section is skipped entirely, including
            // its "###"; the individual's data goes into the leaders section instead.
            if (!taxPayerIsIndividual)
            {
                sw.WriteLine("НаимЮЛПол:" + NaimYLPol);
                sw.WriteLine("ИННЮЛ:" + INNYL);
                sw.WriteLine("КППЮЛ:" + KPPYL);
                sw.WriteLine("ОГРН:" + OGRNYL);
                sw.WriteLine("ТелНП:" + TelNP);
                sw.WriteLine("###");
            }
        }

        override protected void prnSect_Leaders(StreamWriter sw)
        {
            if(taxPayerIsIndividual)
            {
                // For an individual, the name, INN, OGRNIP and phone are taken from the
                // organisation fields.
                sw.WriteLine("ФИО:" + NaimYLPol);
                sw.WriteLine("ИННФЛ:" + INNYL);
                sw.WriteLine("ОГРНИП:" + OGRNYL);
                sw.WriteLine("ТелНП:" + TelNP);
            }
            else
            {
                sw.WriteLine("ФИОРук:" + Boss.FIO);
                sw.WriteLine("ИННРук:" + Boss.INN12);
                // The envoy replaces the accountant only when an envoy is recorded and no chief
                // accountant is; in every other case GenAcc is used, even if it is empty.
                human genAccOrEnvoy = !this.Envoy.isEmpty && this.GenAcc.isEmpty ? this.Envoy : this.GenAcc;
                sw.WriteLine("ФИОБух:" + genAccOrEnvoy.FIO);
                sw.WriteLine("ИННБух:" + genAccOrEnvoy.INN12);
            }
            sw.WriteLine("###");
        }

        override protected void prnSect_ReportFormDescription(StreamWriter sw)
        {
            sw.WriteLine("ПризФОтч:" + PrizFOtch);
            sw.WriteLine("КНД:" + KND);
            sw.WriteLine("ВерФОтч:" + VerFOtch);
            sw.WriteLine("ПериодВерОтч:" + PeriodVerOtch);
            sw.WriteLine("ПризВидДок:" + PrizVidDoc);
            // НомерКорр is written only when PrizVidDoc is "3"; for any other document kind the
            // line is left out.
            if(PrizVidDoc.Equals("3"))
            {
                sw.WriteLine("НомерКорр:" + NomerCorr);
            }
            sw.WriteLine("ГодПериодОтч:" + GodPeriodOtch);
            sw.WriteLine("НомерПор:" + NomerPor);
            sw.WriteLine("ОКЕИ:" + OKEI);
            sw.WriteLine("КолПокФОтч:" + KolPokFOtch);
            sw.WriteLine("###");
        }

        override protected DictExpImp FillDict()
        { return new DrasaVex.Client.Main.Export.ExtraImpExp.dictExpImp278();}
    }
}
