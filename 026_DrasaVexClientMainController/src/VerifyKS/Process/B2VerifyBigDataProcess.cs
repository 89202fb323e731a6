/*
 * Checks one big-data part of a document key by key. StartProcess creates a B2BDVerifyProcess for
 * the part and walks its iteration list. It splits each returned line into a B2BigDataError and,
 * outside group mode, marks the row in the part's grid. The constructor takes the part names and
 * the invoice-uniqueness flag from VerifyParams. B2VerifyProcess reuses one instance for every
 * part, and each call replaces the progress block and clears the result list. Error and non-error
 * counts limit how much is stored, and the stop button is polled as progress advances.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.BigData.Utils;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.BigData.Verify;
using System.Linq;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;
using DrasaVex.Client.Main.Controller.VerifyKS.AskParams;
using NLog;
using DrasaVex.Core;
using DrasaVex.Core.Utils;

namespace DrasaVex.Client.Main.Controller.VerifyKS.Process
{
    public class B2VerifyBigDataProcess
    {
        /// <summary>
        /// Caps stored non-error lines, and also the error count past which the loop stops.
        /// </summary>
        private const int MaxLogRow = 1000;

        private IProgressBlock _progress;

        private readonly ReportParams _rp;
       
        private readonly Dictionary<string, string> _parts;

        private readonly bool _isGroupVerify;

        private readonly bool _isVerifyUnique;

        public B2VerifyBigDataProcess(VerifyParams ver, ReportParams rp, bool isGroupVerify = false)
        {
            _rp = rp;
            _parts = ver.partList;
            _isGroupVerify = isGroupVerify;
            _isVerifyUnique = ver.IsCheckInvoice;
        }
        
        /// <summary>
        /// Returns false only when stop is pressed. An exception inside an iteration is logged and
        /// the loop goes on with the next key.
        /// </summary>
        public bool StartProcess(string partCode, List<B2BigDataError> rez, B2Calculate calc, IProgressBlock progressBlock)
        {
            rez.Clear();
            _progress = progressBlock;

            _progress.SetAppearance(true, 1, 1);
            _progress.Caption = TemplateUtils.IsProfitBigData(_rp.DocFormNum)
                ? "Проверка по контрольным соотношениям декларации по прибыли"
                : TemplateUtils.IsNdsBigData(_rp.DocFormNum) ? "Проверка по контрольным соотношениям декларации по НДC"
                : "Проверка по контрольным соотношениям декларации по расчётам с иностранными организациями";

            _progress.StopEnabled = true;
            B2ReportBinding binding = null;
            // The grid binding is looked up only outside group mode, because only then are failing
            // rows highlighted.
            if (!_isGroupVerify) binding = (B2ReportBinding) B2BindingContainer.Instance.GetReportBinding(_rp.ReportId);
            // The display name is looked up by part code plus a trailing space. An unknown code
            // gives a null name, so partName is just " ".
            var partName = _parts.FirstOrDefault(p => p.Key == partCode).Value + " ";
            if (_progress.IsStopPressed()) return false;
            B2BigGridBinding grid2 = null;
            if (!_isGroupVerify)
            {
                grid2 = binding.GetGrid(partCode);

                grid2.ClearErrRowId();
            }
             
                // The name given to the check has outer spaces and dashes trimmed.
                var proc = new B2BDVerifyProcess(partCode, partName.Trim(new [] { ' ', '-' }), null,_rp, calc, _isVerifyUnique);
                var verList = proc.GetIterationList();
                var i = 1;
                _progress.Position = 0;
                _progress.SubCaption = partName + ": " + verList.Count + " записей.";
                var st = new System.Diagnostics.Stopwatch();
                var sw = new System.Diagnostics.Stopwatch();
                st.Start();
                sw.Start();
                var errCount = 0;
                var logCount = 0;

                var maxU = 0;
                // The last iteration key, converted to int, is passed to every iteration as maxU.
                // An empty list leaves it at 0.
                if (verList.Count > 0) maxU = Convert.ToInt32(verList.LastOrDefault());

                foreach (string k in verList)
                {
                    List<string> ret = null;

                    try
                    {
                        ret = proc.ProcessIteration(k,
                            maxU,
                            GetVersionFormat.GetVersionBdFormat(_rp));

                        if (ret != null && ret.Count > 0)
                        {
                           

                            foreach (string t in ret)
                            {
                                // Each line is split on VerifyDocument._delimiter into fields: 0
                                // and 1 are texts, 2 is the part number, 3 an integer, 4 text, 5
                                // the level name and 6 the row ID.
                                var arr = t.Split(VerifyDocument._delimiter.ToCharArray());
                              
                                arr[0] = (arr[0] ?? "").Trim();
                                arr[1] = (arr[1] ?? "").Trim();

                                // A line counts as an error when its message is non-empty and
                                // lacks the substring "редупрежде". An empty message or a warning
                                // counts as a log line.
                                var typ = !string.IsNullOrEmpty(arr[1]) && !arr[1].Contains("редупрежде");
                                // A period is added when the message doesn't already end with one.
                                if (!string.IsNullOrEmpty(arr[1]) && arr[1].Length > 0 && arr[1].Substring(arr[1].Length - 1, 1) != ".")
                                {
                                    arr[1] = arr[1] + ".";
                                }
                                if (typ)
                                {
                                    errCount++;
                                }
                                else
                                {
                                    logCount++;
                                }
                                //Пишим в лог не более 1000 за раз
                                if (typ || logCount <= MaxLogRow) 
                                    rez.Add(new B2BigDataError(arr[0], arr[1], ConvertRazd(Convert.ToDecimal(arr[2])), Convert.ToInt32(arr[3]), arr[4], ConvertToEnum.FromString(arr[5])));

                                if (!_isGroupVerify)
                                {
                                    // Row IDs are marked in the grid even for log lines that were
                                    // not stored.
                                    grid2.AddErrRowId((Convert.ToInt64(arr[6])));
                                }
                            }

                            // The limit is checked only after a key's whole batch of lines, so the
                            // stored errors can exceed 1000 before the marker entry is added and
                            // the loop stops. The method still returns true.
                            if (errCount > MaxLogRow)
                            {
                                rez.Add(new B2BigDataError(" **** ", "Процесс проверки прерван: обнаружено слишком много ошибок",
                                                Convert.ToDecimal(partCode), 0, " **** ", ErrorLevelEnum.Unknown));
                                break;
                            }
                            
                        }
                       
                    }
                    catch (Exception e)
                    {
                        var logger = LogManager.GetCurrentClassLogger();
                        logger.Error(e, "Ошибка проверки раздела с большими данными: ");
                        if (ret != null)
                        {
                            if (ret.Count > 0)
                            {
                                foreach (string r in ret)
                                {
                                    logger.Error((r ?? " <null> "));
                                }
                            }
                        }
                    }
                    // Progress and the stop check update only after a gain of more than one
                    // percentage point. With 10,000 keys that is about every 101 keys.
                    var pos = (double)i / verList.Count;
                    if (pos - _progress.Position > 0.01)
                    {
                        _progress.Position = (double)i / verList.Count;
                        // For this one user name the sub-caption shows timings and an estimate, (1
                        // − position) / position × elapsed. At 0.25 after 30 s that gives 90 s.
                        if (Environment.UserName == "devuser")
                        {
                            _progress.SubCaption = partName + " - " + i + " из " + verList.Count + " Время: " + st.Elapsed.TotalSeconds + " Общее время (сек): " + sw.Elapsed.TotalSeconds + " Закончится через: " +
                                                   ((1 - _progress.Position) / _progress.Position * sw.Elapsed.TotalSeconds);
                        }
                        st.Restart();

                        if (_progress.IsStopPressed())
                        {
                            return false;
                        }
                    }
                    i++;
            }
            
            _progress.Position = 1;
            return true;
        }
                
        /// <summary>
        /// Maps part numbers 3 and 4 to 3.2, and 31 and 41 to 3.3, and leaves others unchanged. The
        /// int cast truncates first, so 3.5 also becomes 3.2.
        /// </summary>
        private decimal ConvertRazd(decimal d)
        {
            decimal r = d;

            switch ((int)d)
            {
                case 3:
                case 4:
                    r = 3.2m;
                    break;
                case 31:
                case 41:
                    r = 3.3m;
                    break;
            }
            return r;
        }
    }
}
