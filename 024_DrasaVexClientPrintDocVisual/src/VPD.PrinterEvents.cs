/*
 * Handles report printer callbacks and prepares template and row state before parts of a document
 * are printed. Attribute values are evaluated as expressions, and page and progress events are
 * passed on to the optional ce and cd handlers. A latched mStepCancel flag keeps printing
 * cancelled once any page was cancelled. InitLevel and InitLevelRS fill the shared template, row
 * and count fields that later printing reads; on a missing template or row block, InitLevel
 * reports through DoError and stops early.
 */
namespace DrasaVex.Client.PrintDoc.Visual
{
    using DrasaVex.Client.Main.Module.Interface.PrintDoc;
    using DrasaVex.Client.PrintDoc.Eval;
    using RENBERIO.Report;
    using static RENBERIO.Report.OiXMLDoc;
    using RENBERIO.SysLib.Lib2;
    using System;
    using System.Xml;

    public partial class VPD
    {
        /// <summary>
        /// Builds a yyyyMMdd string by zero-padding month and day, e.g. 5 March 2021 gives "2021" +
        /// "03" + "05" = "20210305"; the year is written unpadded.
        /// </summary>
        private string vDtoS(object W)
        {
            DateTime date = _Lib2.SmToDate((dynamic)W);
            string result;
            int year = date.Year;
            result = year.ToString();
            if (date.Month < 10) result += "0";
            result += date.Month.ToString();
            if (date.Day < 10) result += "0";
            result += date.Day.ToString();
            return result;
        }

        private void fReportPrinter_BeforePushPageBackground(ref TBand aPageBackground)
        {
        }

        private void fReportPrinter_EvalAttr(string aName, ref object InOutValue, XmlElement aXmlNodeElement)
        {
            object value;
            // The incoming value is taken as expression text, and the evaluator's result replaces
            // it, so the printer receives the computed value instead of the text.
            string expression = (dynamic)InOutValue;
            value = fEvaluator.ExecuteAlgoritm(expression, Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, true);
            InOutValue = value;
        }

        private void fReportPrinter_OnAddedNewPage(Report aReport, ref bool rCancel)
        {
            // Starting from mStepCancel means that once a cancel was recorded, every later page is
            // cancelled too, whatever ce decides.
            bool cancel = mStepCancel;
            if (ce != null)
            {
                ce(aReport, ref cancel);
            }
            // rCancel is only ever set to true here, never reset to false.
            if (cancel)
            {
                rCancel = true;
                mStepCancel = true;
            }
        }

        private void fReportPrinter_OnEndProgress(Report aReport)
        {
            if (cd != null)
            {
                cd(aReport);
            }
        }

        /// <summary>
        /// Only a condition that evaluates to false suppresses a part: CountPart above 1, an empty
        /// Condition attribute or a null result all give true.
        /// </summary>
        private bool CalcCondition(XmlElement PartBody, int CountPart = 0)
        {
            bool result;
            if (CountPart > 1)
            {
                result = true;
            }
            else
            {
                dynamic value;
                dynamic condition = GetAttr(PartBody, "Condition", "");
                if (_Lib2.vEmpty(condition))
                {
                    result = true;
                }
                else
                {
                    value = fEvaluator.ExecuteAlgoritm(condition);
                    if (value == null)
                    {
                        result = true;
                    }
                    else
                    {
                        result = _Lib2.ToBoolean(value);
                    }
                }
            }
            return result;
        }

        private void InitLevelRS(TBody PartBody, string Key)
        {
            mTemplNode = null;
            // At level 0 the whole key sizes a dynamic table; deeper levels size dynamic rows
            // instead.
            if (PartBody.Level == 0)
            {
                mTemplDynamic = true;
                mTemplCount = GetDynamicCountFT(Key, EnDynamicCount.dcTable, 0, GetAttr(PartBody.Node, "Count", ""), true);
            }
            else
            {
                mRowDynamic = true;
                string rowKey;
                string[] parts = Microsoft.VisualBasic.Strings.Split(Key, ":");
                // Inserts the current table index into the key, e.g. "a:b:c" with mTemplIndex 2
                // becomes "a:b(2):c"; a key with fewer than three colon-separated parts makes the
                // index access throw.
                rowKey = parts[0] + ":" + parts[1] + "(" + mTemplIndex.ToString() + "):" + parts[2];
                mRowCount = GetDynamicCountFT(rowKey, EnDynamicCount.dcRow, 0, GetAttr(PartBody.Node, "Count", ""), true);
            }
            mRowsNode = null;
        }

        private void InitLevel(TBody PartBody, string Key)
        {
            dynamic token;
            string templKey = _Lib2.Token(Key, ":", 1);
            mTemplNode = (XmlElement)fDocTemplate.SelectSingleNode("package/templates/template[@key = \"" + templKey + "\"]");
            if (mTemplNode == null)
            {
                DoError("В основном XML-шаблоне не найден Template с Key=\"" + templKey + "\"", "");
                return;
            }
            if (PartBody.Level == 0)
            {
                // The template counts as dynamic only when its type attribute equals cDynamic;
                // otherwise mTemplCount keeps its previous value.
                mTemplDynamic = (GetAttr(mTemplNode, "type", "") == cDynamic);
                if (mTemplDynamic)
                {
                    mTemplCount = GetDynamicCountFT(templKey, EnDynamicCount.dcTable, 0, GetAttr(PartBody.Node, "Count", ""), true);
                }
            }
            mRowsNode = (XmlElement)mTemplNode.SelectSingleNode("rows");
            if (mRowsNode == null)
            {
                DoError("Не найден блок строк для Template с Key = \"" + templKey + "\"", "");
                return;
            }
            // Key tokens 2 and 3 give the first and last row; empty tokens default to 1 and to the
            // number of child nodes under rows, and non-numeric text makes Convert.ToUInt32 throw.
            token = _Lib2.Token(Key, ":", 2);
            mRowBegin = Convert.ToUInt32(Microsoft.VisualBasic.Interaction.IIf(token == "", "1", token));
            token = _Lib2.Token(Key, ":", 3);
            mRowEnd = Convert.ToUInt32(Microsoft.VisualBasic.Interaction.IIf(token == "", mRowsNode.ChildNodes.Count.ToString(), token));
            if (!SetRowNode(mRowBegin, PartBody.Node))
            {
                // Clearing mRowsNode leaves later code with no row block when the range could not
                // be positioned.
                mRowsNode = null;
                DoError("Не найден диапазон строк для Template с Key = \"" + templKey + "\" (" + Key + ")", "");
            }
        }

        private string GetAttr(XmlElement Node, string NameAtr, string Default = "")
        {
            string result;
            // XmlElement.GetAttribute returns an empty string for a missing attribute, so missing
            // and empty attributes both fall back to Default.
            dynamic value = Node.GetAttribute(NameAtr);
            if (value == "")
            {
                result = Default;
            }
            else
            {
                result = value;
            }
            return result;
        }
    }
}
