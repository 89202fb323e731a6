/*
 * Overrides ExtraExport members for the calculation of regular subsoil use payments. The format
 * version and version period switch at the 2022 reporting year. It writes a reduced organisation
 * section and a leaders section. In the leaders section, each person without an INN gets phones,
 * identity document and addresses written in place of it. The head's name and INN are read from
 * form cells first and from the Boss record second. The period flag is fixed at "3".
 */
using System;
using System.IO;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export
{
    /// <summary>
    /// Расчет регулярных платежей за пользование недрами
    /// </summary>
    class Export174 : ExtraExport
    {
        override protected string getFotch()
        {
            // A period in 2021 gives "3.00003", and one in 2022 or later gives "3.00004";
            // getPeriodVerOtch follows the same year split.
            if (docSlot.Period.Year < 2022)
                return "3.00003";
            else
                return "3.00004";
        }

        override protected string getPeriodVerOtch()
        {
            if (docSlot.Period.Year < 2022)
                return "23.01.2014,20.04.2022";
            else
                return "20.04.2022,";
        }

        override protected string getNaimOtch()
        {
            return ("Расчет регулярных платежей за пользование недрами").ToUpper();
        }

        protected override void prnSect_OrgInfo(StreamWriter sw)
        {
            sw.WriteLine("НаимЮЛПол:" + NaimYLPol);
            sw.WriteLine("ИННЮЛ:" + INNYL);
            sw.WriteLine("КППЮЛ:" + KPPYL);
            sw.WriteLine("ОГРН:" + OGRNYL);
            sw.WriteLine("###");
        }

        override protected void prnSect_Leaders(StreamWriter sw)
        {
            // An individual taxpayer is listed by the organisation name and INN fields, and no
            // head, accountant or envoy lines are written.
            if (taxPayerIsIndividual)
            {
                sw.WriteLine("ФИО:" + NaimYLPol);
                sw.WriteLine("ИННФЛ:" + INNYL);
            }
            else
            {
                sw.WriteLine("ФИОРук:" + getBossFIO());
                sw.WriteLine("ИННРук:" + getBossInn());
                // The extended details are written only for a head who is present but has no INN,
                // so that identity data takes the place of the missing INN.
                if (!Boss.isEmpty && Boss.isINNEmpty())
                {
                    sw.WriteLine("ТелСлужРук:" + Boss.TelWork);
                    sw.WriteLine("ТелДомРук:" + Boss.TelHome);
                    sw.WriteLine("УдЛичнРук:" + Boss.Credent);
                    sw.WriteLine("ВыдУдЛичнРук:" + Boss.CredentOrgan);
                    sw.WriteLine("ДатаУдЛичнРук:" + Boss.CredentDate);
                    sw.WriteLine("АдрМЖРукРФ:" + Boss.AddrRF);
                    sw.WriteLine("АдрМЖРукРез:" + Boss.Addr2);
                }
                sw.WriteLine("ФИОБух:" + GenAcc.FIO);
                sw.WriteLine("ИННБух:" + GenAcc.INN12);
                // The same rule as for the head applies to the chief accountant: identity details
                // are written only when the INN is empty.
                if (!GenAcc.isEmpty && GenAcc.isINNEmpty())
                {
                    sw.WriteLine("ТелСлужБух:" + GenAcc.TelWork);
                    sw.WriteLine("ТелДомБух:" + GenAcc.TelHome);
                    sw.WriteLine("УдЛичнБух:" + GenAcc.Credent);
                    sw.WriteLine("ВыдУдЛичнБух:" + GenAcc.CredentOrgan);
                    sw.WriteLine("ДатаУдЛичнБух:" + GenAcc.CredentDate);
                    sw.WriteLine("АдрМЖБухРФ:" + GenAcc.AddrRF);
                    sw.WriteLine("АдрМЖБухРез:" + GenAcc.Addr2);
                }
                var e = this.Envoy;
                sw.WriteLine("ФИОУпПред:" + e.FIO);
                sw.WriteLine("ИННУпПред:" + EnvoyINN());
                // The envoy's INN line uses EnvoyINN(), but the choice to add the detail lines
                // depends on the envoy's own INN field.
                if (!e.isEmpty && e.isINNEmpty())
                {
                    sw.WriteLine("ТелСлужУпПред:" + e.TelWork);
                    sw.WriteLine("ТелДомУпПред:" + e.TelHome);
                    sw.WriteLine("УдЛичнУпПред:" + e.Credent);
                    sw.WriteLine("ВыдУдЛичнУпПред:" + e.CredentOrgan);
                    sw.WriteLine("ДатаУдЛичнУпПред:" + e.CredentDate);
                    sw.WriteLine("АдрМЖУпПредРФ:" + e.AddrRF);
                    sw.WriteLine("АдрМЖУпПредРез:" + e.Addr2);
                }
            }   
            sw.WriteLine("###");
        }


        private string getBossFIO()
        {
            // The name falls back from the form cell to Boss.FIO and then to human.emptyFIO, and
            // is uppercased.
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
            // Cell 600089000002 is used only when the name cell 600088000002 has a value;
            // otherwise Boss.INN12 is used.
            return string.IsNullOrEmpty(inn) ? this.Boss.INN12 : getCellValue("600089000002", 0, 0);
        }

        override protected string getPrizPeriodOtch(string lvlType, string lvlAlias)
        {
            // The period flag is "3" whatever level and alias are passed in.
            return "3";
        }

        override protected DictExpImp FillDict()
        { return new dictExpImp174(); }
    }
}
