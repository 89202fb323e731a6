/*
 * Runs template control-ratio checks through VerifyDocument and turns each returned delimited
 * error line into a B2TemplateError appended to the caller's list. VerifyDocument supplies the
 * iteration list and processes one iteration id per call. The progress block reports the position
 * and lets the user stop, in which case StartProcess returns false.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS.AskParams;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.VerifyKS.Process
{
    public class B2VerifyTemplateProcess
    {
        private IProgressBlock _progress;
        private readonly ReportParams _rp;
        private bool _needClear;
        public B2VerifyTemplateProcess(bool isLoaded, ReportParams rp)
        {
            _rp = rp;
            if (!isLoaded) B2StandardReport.LoadReport(_rp.DocId, _rp.ReportId);
        }

        public bool StartProcess(VerifyParams verParams, List<B2TemplateError> rez, B2Calculate calc, IProgressBlock progressBlock)
        {
            _progress = progressBlock;
            _progress.SetAppearance(true);
            _progress.Caption = "Проверка по контрольным соотношениям";
            _progress.StopEnabled = true;
            var d = new VerifyDocument(_rp.ReportId, _rp, calc, verParams.IsGroupVerification);
            var list = d.GetIterationList();
            _progress.Position = 0;
            var i = 1;
            // Group number for errors; it continues after the highest Sign already in rez, so a
            // later run adds groups without reusing numbers.
            var count = 1;
            if (rez.Count > 0)
                count = rez.Max(m => m.Sign) + 1;
            // Last seen value of field 8, where a change starts a new group; as it starts empty,
            // the first error already bumps count, e.g. with rez empty count goes from 1 to 2.
            var flag = "";
            foreach (var iter in list)
            {
                _progress.SubCaption = $@"... Идет процесс проверки по контрольным соотношениям ... ";
                if (progressBlock.IsStopPressed(true)) return false;

                var errors = d.ProcessIteration(iter.Id);
                if (errors.Count>0)
                {
                    foreach (var s in errors)
                    {
                        // Fields 0 to 17 are read by position, so each line must split into at
                        // least 18 parts, and fields 12 and 13 must be integers.
                        var e = s.Split(VerifyDocument._delimiter.ToCharArray());
                        // Lines whose field 2 is "Создание переменных" are dropped before
                        // grouping, so they never change count or flag.
                        if (e[2].Trim()== "Создание переменных") continue;                        
                        if (flag != e[8])
                        {
                            flag = e[8];
                            count += 1;
                        }

                        rez.Add(new B2TemplateError(e[0], e[1], e[2], e[3], e[4], e[5], e[6], e[7], e[8], e[9], e[10], count, e[11], Convert.ToInt32(e[12]), Convert.ToInt32(e[13]), e[14], e[15], e[16], ConvertToEnum.FromString(e[17])));

                    }
                }
                
                // As in the CRS check, this condition holds on every iteration, so position and
                // stop are checked each time.
                if ((i / list.Count * 200) % 2 == 0)
                {
                    _progress.Position = (double)i / (double)list.Count;
                    if (_progress.IsStopPressed(true)) return false;
                }
                i++;

            }
            _progress.Position = 1;
            if (_needClear) B2StandardReport.ClearReport(_rp.ReportId);
            return true;
        }
    }
}
