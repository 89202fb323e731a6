/*
 * Drives band iteration for the report printer, which calls fReportPrinter_GetIteration for each
 * pass over a band and reads rCancel to decide whether that pass prints. Level 0 bands step
 * through template sheets by comparing mTemplIndex with mTemplCount. Deeper bands step through
 * rows, either counted rows for "RS:", "SRC:" and "PFR:" keys (mRowIndex against mRowCount) or
 * node rows walked from mRowCur to mRowEnd through SkipRow. InitLevel and InitLevelRS fill the
 * shared fields on a band's first pass, so Index 1 has to come before the later indices.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Csla;
using DevExpress.Data;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.VisualBasic;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DrasaVex.Client.PrintDoc.Eval;
using DrasaVex.Client.PrintDoc.PrnServices;
using RENBERIO.Report;
using RENBERIO.SysLib;
using RENBERIO.SysLib.Lib2;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
namespace DrasaVex.Client.PrintDoc.Visual
{
    /// <summary>
    /// Reports and print forms components.
    /// </summary>
    public partial class VPD
    {
        #region Общие процедуры

        private void fReportPrinter_GetIteration(ref RENBERIO.Report.OiXMLDoc.TBody aPartBody, ref bool rCancel)
        {
            // Once the progress callback has cancelled, every later pass is cancelled as well.
            if (mStepCancel) { rCancel = true; return; }

            // начало следующей части
            if (aPartBody.Level == 0 && aPartBody.Index == 1)
            {
                // Index 1 at level 0 starts a new part: the template state is reset and
                // fCurrentPart moves on, and a part whose CheckByUser is false is cancelled
                // entirely.
                mTemplNode = null;
                mTemplDynamic = false;
                mTemplCount = 0;
                mTemplIndex = 0;

                fCurrentPart++;
                rCancel = !(fParts.Parts(fCurrentPart).CheckByUser);
                mNodeAddAttr = (XmlElement)aPartBody.Node.SelectSingleNode("./AddAttributs");
            }

            dynamic keyByBand = GetAttr(aPartBody.Node, "Key", "");
            if (!_Lib2.vEmpty(keyByBand))
            {
                // These prefixed keys use counted rows, so the pass index maps straight to a
                // zero-based row: Index 3 gives mRowIndex 2, which is cancelled when mRowCount is
                // 2.
                if (Strings.Left(keyByBand, 3) == "RS:" || Strings.Left(keyByBand, 4) == "SRC:" || Strings.Left(keyByBand, 4) == "PFR:")
                {
                    if (aPartBody.Index == 1)
                    {
                        InitLevelRS(aPartBody, keyByBand);

                        if (aPartBody.Level == 0)
                            mTemplIndex = 0;
                        else
                        {
                            mRowIndex = 0;
                            // A data band with no rows is cancelled on its first pass.
                            rCancel = (mRowCount == 0);
                        }
                    }
                    else if (aPartBody.Level == 0)
                    {
                        mTemplIndex = aPartBody.Index - 1;
                        rCancel = (mTemplIndex >= mTemplCount);
                    }
                    else
                    {
                        mRowIndex = aPartBody.Index - 1;
                        rCancel = (mRowIndex >= mRowCount);
                    }
                }
                else
                {
                    //если это первый шаг - обработка шаблона
                    if (aPartBody.Index == 1)
                    {
                        InitLevel(aPartBody, keyByBand);
                        //если это формирование листа печатной формы
                        if (aPartBody.Level == 0)
                        {
                            mTemplIndex = 0;
                            //если это формирование листа печатной формы из списка шаблонов
                            if (fParameters != null && fParameters.GetType() == typeof(DynamicListPrintParameters))
                                mTemplIndex = (uint)((DynamicListPrintParameters)fParameters).SheetNumber;


                        }
                        else
                        {
                            mRowIndex = 0;
                            // On the first pass the current row may print as it is; otherwise rows
                            // are advanced until a printable one is found. When SkipRow finds no
                            // further row, mRowCur is pushed past mRowEnd, which ends the loop and
                            // cancels the band.
                            while (!(mRowCur > mRowEnd) && !IsRowPrintable(mRowNode))
                            {
                                if (!(SkipRow(aPartBody.Node)))
                                    mRowCur = mRowEnd + 1;
                            }

                            rCancel = (mRowCur > mRowEnd);
                        }
                    }
                    else if (aPartBody.Level == 0)
                    {
                        mTemplIndex = aPartBody.Index - 1;
                        rCancel = (mTemplIndex >= mTemplCount);
                    }
                    else
                    {
                        // Later passes always advance at least once before printability is tested,
                        // so the same row is never printed twice.
                        do
                        {
                            if (!(SkipRow(aPartBody.Node)))
                                mRowCur = mRowEnd + 1;
                        }
                        while (!(mRowCur > mRowEnd) && !IsRowPrintable(mRowNode));

                        rCancel = (mRowCur > mRowEnd);
                    }

                    if (!(rCancel) && mRowNodeAttr != null)
                    {
                        // A row's NewPage and WithNext attributes are passed together with the
                        // band's current value as the fallback.
                        aPartBody.NewPage = _Lib2.ToBoolean(GetAttributeWithNull(mRowNodeAttr, "NewPage"), aPartBody.NewPage);
                        aPartBody.WithNext = _Lib2.ToBoolean(GetAttributeWithNull(mRowNodeAttr, "WithNext"), aPartBody.WithNext);
                    }
                }
            }

            if (!(rCancel))
            {
                if (aPartBody.Level == 0)
                {
                    // Only level 0 passes count as steps, and they are reported to cc against
                    // mStepCount. If the callback cancels, mStepCancel stops all further
                    // iterations.
                    mStepNumber++;
                    CheckStepNumber();

                    if (cc != null)
                    {
                        cc(mStepCount, mStepNumber, ref rCancel);
                    }

                    if (rCancel)
                        mStepCancel = true;
                }

                // The band's own condition can still suppress a pass that survived the checks
                // above.
                if (!(rCancel))
                    rCancel = (!(CalcCondition(aPartBody.Node, 0)));

                // устанавливаю имя страницы
                if (!(rCancel) && !(aPartBody.NamePage == ""))
                {
                    // A "==" prefix escapes a literal, so "==Total" becomes "=Total". A single "="
                    // means the rest of the name is evaluated as an algorithm.
                    if (Strings.Left(aPartBody.NamePage, 2) == "==")
                        aPartBody.NamePage = Strings.Mid(aPartBody.NamePage, 2);
                    else if (Strings.Left(aPartBody.NamePage, 1) == "=")
                        aPartBody.NamePage = fEvaluator.ExecuteAlgoritm(Strings.Mid(aPartBody.NamePage, 2), Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, true);
                }
            }
        }

        private void CheckStepNumber()
        {
            // Only records, once, that more steps ran than mStepCount predicted.
            if (mStepNumber > mStepCount)
            {
                if (!mFlagMessageDisparity)
                {
                    mFlagMessageDisparity = true;
                }
            }
        }

        // переходит к следующей строке если она не динамическая
        private bool SkipRow(XmlElement Node)
        {
            bool res = false;
            bool moveNext;
            // A dynamic row repeats the same node until mRowIndex reaches mRowCount. With
            // mRowCount 3 and mRowIndex 0, two calls return true and the third moves on. Moving on
            // advances mRowCur, and the result of SetRowNode becomes the return value.
            if (mRowDynamic)
            {
                mRowIndex++;
                if (mRowIndex < mRowCount)
                {
                    moveNext = false;
                    res = true;
                }
                else
                    moveNext = true;
            }
            else
                moveNext = true;


            if (moveNext)
            {
                mRowCur++;
                res = SetRowNode(mRowCur, Node);
            }

            return res;
        }

        #endregion
    }
}
