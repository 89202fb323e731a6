/*
 * Runs control-ratio verification of one document and collects every finding in one
 * B2VerProcessResult. Process uses the caller's ReportParams or builds them from a document ID,
 * then decides which parts to check. It runs the PFR, template, CRS and big-data checks in that
 * fixed order, and they share one progress block, one B2Calculate and the result object. A step
 * that returns false or sees the stop button ends the run as Cancel with the findings gathered so
 * far. Otherwise the status becomes Success, Warning or Error from the error counts. In group mode
 * each step fills a projected slice of a single progress bar, and the report is cleared when the
 * run ends.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DrasaVex.Client.Interface.Verify;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS.AskParams;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.Controller.Utils;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.BigData.Verify;
using DrasaVex.Client.Main.Controller.VerifyKS.Process;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;
using DrasaVex.Client.UserInterface;
using NLog;
using DrasaVex.Core.Utils;




namespace DrasaVex.Client.Main.Controller.VerifyKS
{
    public class B2VerifyProcess
    {
        /// <summary>
        /// When rp is null, docId must have a value; docId.Value throws InvalidOperationException
        /// otherwise. crsAllAccount goes into VerifyAllAccount, and caption becomes the progress
        /// sub-caption.
        /// </summary>
        public B2VerProcessResult Process(bool isGroupVerification, Guid? docId = null, 
            ReportParams rp = null, IProgressBlock iBlock = null, bool crsAllAccount = true,string caption = null)
        {
            ReportParams _rp = null;

            var st = new Stopwatch();
            st.Start();

            try
            {
                var isLoaded = false;
                bool rez = true;
                // A stub block stands in when no progress UI is given, so the steps below need no
                // null checks.
                if (iBlock == null) iBlock = ProgressManager.CreateStubProgressBlock(null);

                iBlock.SetAppearance(true, 1, 1);
                iBlock.Caption = "Проверка документа";
                if (!string.IsNullOrWhiteSpace(caption))
                {
                    iBlock.SubCaption = caption;
                }
                iBlock.StopEnabled = true;
                // isLoaded records whether the caller supplied the report. It is passed to the
                // template and CRS steps and picks the PFR overload that takes a report ID.
                if (rp == null)
                {
                    _rp = new ReportParams(docId.Value.ToString(), null);
                    isLoaded = false;
                }
                else
                {
                    _rp = rp;
                    isLoaded = true;
                }

                var verParams = new VerifyParams {IsGroupVerification = isGroupVerification, VerifyAllAccount = crsAllAccount};
                var verResult = new B2VerProcessResult();
                // One calculation object serves both the template step and each big-data part.
                var calc = B2Calculate.GetNewItem(_rp.ReportId, _rp.DocId);


                // Documents with no big data, PFR or CRS take the plain branch below, which checks
                // only the template part "0".
                if (_rp.IncludeBigData || _rp.IncludePFR || _rp.CrsBigData)
                {
                    var posTotal = 0;
                    var posCur = 0;
                    Dictionary<string, string> part;
                    // The user is asked only in an interactive run with neither PFR nor CRS.
                    // Group, PFR and CRS runs take the full part list without a dialog.
                    if (!isGroupVerification && !_rp.IncludePFR && !_rp.CrsBigData)
                    {
                        if (!AskVertifyParams.AskFormCall(_rp, verParams))
                        {
                            verResult.Rez = B2VerifyProcessResultEnum.RcCancel;
                            return verResult;
                        }

                        part = verParams.partList;
                    }
                    else
                    {
                        if (isGroupVerification || _rp.IncludePFR || _rp.CrsBigData)
                        {
                            part = PartMultiSelect.GetListPart(_rp);
                        }
                        else
                        {
                            verResult.Rez = B2VerifyProcessResultEnum.RcCancel;
                            return verResult;
                        }
                    }

                    verParams.partList = part;

                    // Part keys are read as follows: "0" is the template part, "PFR" is the PFR
                    // part, and any key other than those and "CRS" is a big-data part. The CRS
                    // step depends on _rp.CrsBigData, not on a key.
                    var isTemplate = part.ContainsKey("0"); 
                    var isPfr = part.ContainsKey("PFR");
                    var isBd = part.Any(x => IsBigPart(x.Key));
                    var isCrs = _rp.CrsBigData;
                    // Weights for the progress slices are PFR 5, template 1, CRS 3 and each
                    // big-data part 2. For example, PFR plus template plus two big parts gives 10:
                    // PFR fills 0–0.5, template 0.5–0.6, and the parts 0.6–0.8 and 0.8–1.0.
                    posTotal = 0;

                    if (isPfr)
                    {
                        posTotal += 5;
                    }

                    if (isTemplate)
                    {
                        posTotal += 1;
                    }

                    if (isCrs)
                    {
                        posTotal += 3;
                    }

                    posTotal += part.Count(x => IsBigPart(x.Key)) * 2;
                    posCur = 0;
                   
                    #region ПФР
                    if (isPfr)
                    {
                        var verPfr = new B2VerifyPFRProcess();
                        if (isGroupVerification)
                        {
                            iBlock.ExecuteProjected(x =>
                            {
                                Guid guid;
                                // The report-ID overload is used only when the report was passed
                                // in and its ReportId parses as a Guid; otherwise only the
                                // document ID is sent.
                                if (isLoaded && Guid.TryParse(_rp.ReportId, out guid))
                                {
                                   rez = verPfr.CheckDocument(new Guid(_rp.DocId), guid, verResult, x);
                                }
                                else
                                {
                                    rez = verPfr.CheckDocument(new Guid(_rp.DocId), verResult, x);
                                }
                            }, (double) posCur/ (double) posTotal, (double)(posCur+5) / posTotal, ProjectedCaption.CaptionToSubCaption_IgnoreSubCaption);
                        }
                        else
                        {
                            Guid guid;
                            if (isLoaded && Guid.TryParse(_rp.ReportId, out guid))
                            {
                                rez = verPfr.CheckDocument(new Guid(_rp.DocId), guid, verResult, iBlock);
                            }
                            else
                            {
                                rez = verPfr.CheckDocument(new Guid(_rp.DocId), verResult, iBlock);
                            }
                        }

                        posCur += 5;

                        // The stop button is checked after each step, so a step that finishes
                        // normally still ends the run as Cancel if stop was pressed meanwhile.
                        if (rez == false || iBlock.IsStopPressed())
                        {
                            verResult.Rez = B2VerifyProcessResultEnum.RcCancel;
                            return verResult;
                        }
                    }
                    #endregion

                    #region Шаблонная часть
                    if (isTemplate)
                    {
                        var verT = new B2VerifyTemplateProcess(isLoaded, _rp);
                        if (isGroupVerification)
                        {
                            iBlock.ExecuteProjected(x =>
                            {
                                rez = verT.StartProcess(verParams, verResult.TemplateErrors, calc, x);
                            }, (double)posCur / (double)posTotal, ((double)(posCur + 1)) / posTotal, ProjectedCaption.CaptionPlusSubCaptionToSubCaption);
                            posCur += 1;
                        }
                        else
                        {
                            // Outside group mode each step gets the whole progress bar, so the
                            // position is reset to zero before it starts.
                            iBlock.Position = 0;
                            rez = verT.StartProcess(verParams, verResult.TemplateErrors, calc, iBlock);
                        }

                        if (rez == false || iBlock.IsStopPressed())
                        {
                            verResult.Rez = B2VerifyProcessResultEnum.RcCancel;
                            return verResult;
                        }
                    }
                    #endregion

                    #region КС
                    if (isCrs)
                    {
                        var verT = new B2VerifyCrsProcess(isLoaded, _rp);
                        if (isGroupVerification)
                        {
                            iBlock.ExecuteProjected(x =>
                            {
                                rez = verT.StartProcess(verParams, verResult.CrsErrors, x);
                            }, (double) posCur/ (double) posTotal, (double)(posCur + 3) / (double) posTotal, ProjectedCaption.CaptionPlusSubCaptionToSubCaption);
                            posCur += 3;
                        }
                        else
                        {
                            iBlock.Position = 0;
                            rez = verT.StartProcess(verParams, verResult.CrsErrors, iBlock);
                        }

                        if (rez == false || iBlock.IsStopPressed())
                        {
                            verResult.Rez = B2VerifyProcessResultEnum.RcCancel;
                            return verResult;
                        }
                    }
                    #endregion

                    #region ПБД
                    if (isBd)
                    {
                        var verBD = new B2VerifyBigDataProcess(verParams, _rp, isGroupVerification);
                        var rezBD = new List<B2BigDataError>();
                        // Each big part is checked separately with the same process object. rezBD
                        // is emptied before each part, and its entries are copied into
                        // BigDataErrors before the next clear.
                        foreach (var k in part.Where(k => IsBigPart(k.Key)))
                        {
                            
                            rezBD.Clear();
                            var kk = k;
                            if (isGroupVerification)
                            {
                                iBlock.ExecuteProjected(x =>
                                {
                                    rez = verBD.StartProcess(kk.Key, rezBD, calc, x);
                                }, (double)posCur / (double)posTotal, ((double)(posCur + 2)) / (double)posTotal, ProjectedCaption.CaptionPlusSubCaptionToSubCaption);
                                posCur += 2;
                            }
                            else
                            {
                                iBlock.Position = 0;
                                rez = verBD.StartProcess(kk.Key, rezBD, calc, iBlock);
                            }
                            // For forms other than those matched by IsInoBigDataPosle2024, every
                            // big-data finding is raised to Error. Warnings from these parts then
                            // count as errors in the final status.
                            if (!TemplateUtils.IsInoBigDataPosle2024(_rp.DocFormNum))
                            {
                                rezBD.ForEach(f => f.ErrorLevel = ErrorLevelEnum.Error);
                            }

                            verResult.BigDataErrors.AddRange(rezBD);

                            // Findings of the current part are already added before this check, so
                            // a cancelled run still reports them.
                            if (rez == false || iBlock.IsStopPressed())
                            {
                                verResult.Rez = B2VerifyProcessResultEnum.RcCancel;
                                return verResult;
                            }
                        }
                    }
                    #endregion
                    verResult.Rez = B2VerifyProcessResultEnum.RcSucces;
                }
                else
                {
                    // A plain document is checked as a single template part named "Основная
                    // часть".
                    verParams.partList = new Dictionary<string, string> {{"0", "Основная часть"}};
                    var verT = new B2VerifyTemplateProcess(isLoaded, _rp);
                    rez = verT.StartProcess(verParams, verResult.TemplateErrors, calc, iBlock);
                    if (rez == false)
                    {
                        verResult.Rez = B2VerifyProcessResultEnum.RcCancel;
                        return verResult;
                    }
                    verResult.Rez = B2VerifyProcessResultEnum.RcSucces;
                }

                // A successful run becomes Warning when it has warnings and no errors, and Error
                // when any error exists. The two checks can't both apply because the first
                // requires zero errors.
                if (verResult.Rez == B2VerifyProcessResultEnum.RcSucces && verResult.WarningCount > 0 && verResult.OnlyErrorCount == 0)
                {
                    verResult.Rez = B2VerifyProcessResultEnum.RcWarning;
                }

                if (verResult.Rez == B2VerifyProcessResultEnum.RcSucces && verResult.OnlyErrorCount > 0)
                {
                    verResult.Rez = B2VerifyProcessResultEnum.RcError;
                }

                st.Stop();

                // Logs the finish time and the stopwatch duration of the whole run.
                _logger.Info("Проверка по КС: " + System.DateTime.Now.ToString("dd.MM.yyyy.hh:mm:ss") + ", длительность: " + st.Elapsed);

                return verResult;
            }
            finally 
            {
                // The finally block runs on every exit, including cancels and exceptions. _rp is
                // still null only if an exception came before it was assigned, such as a null
                // docId.
                if (isGroupVerification && _rp != null)
                {
                    B2StandardReport.ClearReport(_rp.ReportId);
                }
            }
        }


        static bool IsTemplatePart(string key)
        {
            return key == "0";
        }

        static bool IsPfrPart(string key)
        {
            return key == "PFR";
        }

        /// <summary>
        /// Every key except "0", "PFR" and "CRS" counts as a big-data part, for example "3" or
        /// "31".
        /// </summary>
        static bool IsBigPart(string key)
        {
            return key != "0" && key != "PFR" && key != "CRS";
        }

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

    }
}
