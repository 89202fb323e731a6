/*
 * Overrides ExtraExport members for the excise return on mineral raw material (natural gas). It
 * fixes the version, version period and name, points docPredstCell at a specific form cell, and
 * fixes the period flag at "1". The leaders section lists the head and one accountant slot. The
 * envoy fills that slot whenever one is recorded, and any person without an INN gets identity
 * details written instead.
 */
using System;
using System.IO;

namespace DrasaVex.Client.Main.Export.ExtraImpExp.Export
{
    class Export223 : ExtraExport
    {
        override protected string getFotch()
        {
            return "3.00003";
        }

        override protected string getPeriodVerOtch()
        {
            return "29.04.2005,";
        }

        override protected string getNaimOtch()
        {
            return "Налоговая декларация по акцизу на подакцизное минеральное сырье (природный газ)".ToUpper();
        }

        override protected string docPredstCell
        {
            get
            {
                return "6000061000020000000000000000";
            }
        }

        override protected void prnSect_Leaders(StreamWriter sw)
        {
            // For an individual taxpayer nothing is written, not even the "###" terminator.
            if (!this.taxPayerIsIndividual)
            {
                sw.WriteLine("ФИОРук:" + this.Boss.FIO);
                sw.WriteLine("ИННРук:" + this.Boss.INN12);
                // The head's detail lines appear only when the INN is empty and the name is not
                // the literal ",,".
                if (string.Empty.Equals(this.Boss.INN12) && !this.Boss.FIO.Equals(",,"))
                {
                    sw.WriteLine("ТелСлужРук:" + this.Boss.TelWork);
                    sw.WriteLine("ТелДомРук:" + this.Boss.TelHome);
                    sw.WriteLine("УдЛичнРук:" + this.Boss.Credent);
                    sw.WriteLine("ВыдУдЛичнРук:" + this.Boss.CredentOrgan);
                    sw.WriteLine("ДатаУдЛичнРук:" + this.Boss.CredentDate);
                    sw.WriteLine("АдрМЖРукРФ:" + this.Boss.AddrRF);
                    sw.WriteLine("АдрМЖРукРез:" + this.Boss.Addr2);
                }
                human genAccOrEnvoy = this.GenAcc;
                // A non-empty envoy takes the accountant's place, even when a chief accountant is
                // recorded.
                if (!this.Envoy.isEmpty) {
                    genAccOrEnvoy = this.Envoy;
                }
                sw.WriteLine("ФИОБух:" + genAccOrEnvoy.FIO);
                // ReferenceEquals tells whether the envoy was chosen, so that the INN goes through
                // EnvoyINN() for the envoy and comes from INN12 for the accountant.
                sw.WriteLine("ИННБух:" + (ReferenceEquals(genAccOrEnvoy, this.Envoy) ? this.EnvoyINN() : genAccOrEnvoy.INN12));
                if (genAccOrEnvoy.INN12.Equals(string.Empty) && !genAccOrEnvoy.FIO.Equals(",,"))
                {
                    sw.WriteLine("ТелСлужБух:" + genAccOrEnvoy.TelWork);
                    sw.WriteLine("ТелДомБух:" + genAccOrEnvoy.TelHome);
                    sw.WriteLine("УдЛичнБух:" + genAccOrEnvoy.Credent);
                    sw.WriteLine("ВыдУдЛичнБух:" + genAccOrEnvoy.CredentOrgan);
                    sw.WriteLine("ДатаУдЛичнБух:" + genAccOrEnvoy.CredentDate);
                    sw.WriteLine("АдрМЖРБухРФ:" + genAccOrEnvoy.AddrRF);
                    sw.WriteLine("АдрМЖРБухРез:" + genAccOrEnvoy.Addr2);
                }
                sw.WriteLine("###");
            }
        }

        override protected string getPrizPeriodOtch(string lvlType, string lvlAlias)
        {
            // The period flag is "1" whatever arguments are passed in.
            return "1";
        }

        override protected DictExpImp FillDict()
        { return new dictExpImp223(); }
    }
}
