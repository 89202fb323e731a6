/*
 * Overrides ExtraExport members for the excise return on tobacco products. It fixes the version,
 * version period and name, reads the document kind from the same cell as Export223, and fixes the
 * period flag at "1". The organisation section adds КППОП only for two document kinds. The leaders
 * section writes the head and one representative, who is the envoy when one is recorded and
 * otherwise the chief accountant.
 */
using System;
using System.IO;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export
{
    //Налоговая декларация по Акцизам на табачные изделия
    class Export291 : ExtraExport
    {
        override protected string getFotch()
        {
            return "3.00007";
        }

        override protected string getPeriodVerOtch()
        {
            return "02.11.2015,";
        }

        override protected string getNaimOtch()
        {
            return "НАЛОГОВАЯ ДЕКЛАРАЦИЯ ПО АКЦИЗАМ НА ТАБАЧНЫЕ ИЗДЕЛИЯ";
        }

        override protected string docPredstCell
        {
            get
            {
                return "6000061000020000000000000000";
            }
        }

        protected override void prnSect_OrgInfo(StreamWriter sw)
        {
            if (!this.taxPayerIsIndividual)
            {
                sw.WriteLine("НаимЮЛПол:" + this.NaimYLPol);
                sw.WriteLine("ИННЮЛ:" + this.INNYL);
                sw.WriteLine("КППЮЛ:" + this.KPPYL);
                // КППОП is written only when DocPredst is "220" or "331".
                if (DocPredst.Equals("220") || DocPredst.Equals("331"))
                {
                    sw.WriteLine("КППОП:" + this.KPPOP);
                }
                sw.WriteLine("ТелНП:" + this.TelNP);
                sw.WriteLine("###");
            }
        }

        override protected void prnSect_Leaders(StreamWriter sw)
        {
            if (this.taxPayerIsIndividual)
            {
                sw.WriteLine("ФИО:" + this.NaimYLPol);
                sw.WriteLine("ИННФЛ:" + this.INNYL);
                sw.WriteLine("ТелНП:" + TelNP);
                sw.WriteLine("УпПред:" + Envoy.FIO);
                // For an individual, the envoy's document line is skipped only when the envoy's
                // name is the literal ",,".
                if (!Envoy.FIO.Equals(",,"))
                    sw.WriteLine("ДокУпПред:" + Envoy.docUpPred);

            }
            else
            {
                sw.WriteLine("ФИОРук:" + this.Boss.FIO);

                // A recorded envoy is preferred; otherwise GenAcc stands as the representative,
                // and its document line is written only if it is not empty.
                human person = !this.Envoy.isEmpty ? this.Envoy : this.GenAcc;
                sw.WriteLine("УпПред:" + person.FIO);
                if (!person.isEmpty)
                    sw.WriteLine("ДокУпПред:" + person.docUpPred);
            }
            sw.WriteLine("###");
        }

        override protected string getPrizPeriodOtch(string lvlType, string lvlAlias)
        {
            return "1";
        }

        override protected DictExpImp FillDict()
        { return new dictExpImp291(); }
    }
}
