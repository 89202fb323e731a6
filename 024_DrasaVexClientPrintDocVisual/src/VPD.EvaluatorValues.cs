/*
 * Resolves operand names used by the print-document expression evaluator into values for the VPD
 * class. fEvaluator_GetValue tests the operand against fixed names and prefixes in a set order.
 * These cover template and row counters, the report page count, keyed lookups, and XML key, cell
 * and column references. Then come template names, emptiness tests and the context key, with a
 * generic attribute search as the final fallback. The XML branches read row and template state
 * held in shared fields (mRowNode, mRowsNode, mNodeAddAttr, fParameters), so their results depend
 * on where processing currently stands.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using RENBERIO.SysLib.Lib2;
using _Lib2 = RENBERIO.SysLib.Lib2._Lib2;
using RENBERIO.Report;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class VPD
    {

        /// <summary>
        /// Always returns true. For PageNo2 without a report, T: with an unknown template, and
        /// Context.Key without dynamic-list parameters, Result keeps whatever the caller passed in.
        /// Failed XML key, cell and column lookups store the string "Error" instead.
        /// </summary>
        private bool fEvaluator_GetValue(string Operand, ref object Result)
        {
            string LName;
            string lValue;
            string lKeyValue;
            XmlElement lNodeRows = null;
            dynamic lKey = null;
            dynamic lTmp;
            string lID;
            XmlElement lNode;
            XmlElement lNodeHeadMS = null;
            uint lCountT;
            uint lIndex;
            bool lIsFound;
            bool lIsKey = false;
            bool lIsCol = false;
            bool lIsCell = false;
            LName = Operand;
            // Pre-parses XML operands into one of three flags. An "XML:" operand that matches none
            // of them sets no flag and falls through to the generic attribute lookup at the end.
            if (Strings.Left(LName, 4) == "XML:")
            {
                if (Strings.Left(LName, 7) == "XML:Key")
                {
                    lIsKey = true;
                    // Strings.Mid is 1-based, so position 9 skips "XML:Key" plus one separator
                    // character: "XML:Key:ABC" yields "ABC".
                    lKey = Strings.Mid(LName, 9);
                }
                else if (Strings.Left(LName, 10) == "XML:Column")
                {
                    lIsCol = true;
                }
                else if (Strings.Left(LName, 8) == "XML:Cell")
                {
                    lIsCell = true;
                    // Position 10 skips "XML:Cell" and one separator.
                    lKey = Strings.Mid(LName, 10);
                }
            }

            if (LName == "IndexTemplate")
            {
                // Internal indices are zero-based, and operands expose them one-based.
                Result = mTemplIndex + 1u;
            }
            else if (LName == "IndexRow")
            {
                Result = mRowIndex + 1u;
            }
            else if (LName == "IndexRows")
            {
                // Gives the position within the current row range: mRowBegin 5 and mRowCur 7 give
                // 3.
                Result = mRowCur - mRowBegin + 1u;
            }
            else if (LName == "CountTemplate")
            {
                Result = mTemplCount;
            }
            else if (Strings.Left(LName, 13) == "DynamicCount:")
            {
                // Position 14 strips the 13-character "DynamicCount:" prefix, leaving the template
                // id.
                LName = Strings.Mid(LName, 14);
                Result = GetDynamicCountFT(LName);
            }
            else if (LName == "CountRow")
            {
                Result = mRowCount;
            }
            else if (LName == "PageNo2")
            {
                // Without a printer or a report, Result is left unchanged.
                if (fReportPrinter != null)
                {
                    if (fReportPrinter.GetReport() != null)
                    {
                        Result = fReportPrinter.GetReport().CountPageInReport();
                    }
                }
            }
            else if (Strings.Left(LName, 3) == "RS:" || Strings.Left(LName, 4) == "SRC:" || Strings.Left(LName, 4) == "PFR:")
            {
                // lNodeRows is still null here, so GetValueByKey receives no row context.
                lValue = GetValueByKey(LName, lNodeRows);
                Result = lValue;
            }
            else if (lIsKey || lIsCol || lIsCell)
            {
                lIsFound = false;
                // "Error" remains the value whenever no row or cell is found.
                lValue = "Error";
                if (lIsKey || lIsCell)
                {
                    // Key and Cell operands resolve in two steps: first the row owning the key,
                    // then the cell within that row.
                    lNodeHeadMS = GetNodeRowByKey(lKey);
                    if (lNodeHeadMS != null)
                    {
                        lNodeRows = GetNodeCellByKey(lKey, lNodeHeadMS);
                        if (lNodeRows == null)
                        {
                            lValue = "Error";
                        }
                        else
                        {
                            lIsFound = true;
                        }
                    }

                }
                else
                {
                    lIsCol = true;
                    // Position 12 skips "XML:Column" and a separator, leaving a one-based column
                    // number. For example, "XML:Column:3" reads child index 2 of the current row
                    // node.
                    lTmp = Strings.Mid(LName, 12);
                    if (mRowsNode != null && mRowNode != null)
                    {
                        lNodeHeadMS = mRowNode;
                        lNodeRows = (XmlElement)lNodeHeadMS.ChildNodes[Convert.ToInt32(lTmp) - 1];
                        if (lNodeRows != null)
                        {
                            lKey = lNodeRows.GetAttribute("key");
                            // A cell without a key attribute gets one built from the first 10
                            // characters of the row key, followed by the column number passed
                            // through IntToStrZero with 2.
                            if (_Lib2.vEmpty(lKey))
                            {
                                lID = Strings.Left(mRowNode.GetAttribute("key"), 10);
                                lKey = lID + _Lib2.IntToStrZero(Convert.ToInt32(lTmp), 2);
                            }

                            lIsFound = true;
                        }

                    }
                }

                if (lIsFound)
                {
                    // When mNodeAddAttr is set, PrintText overrides come from its Cells/Key_<key>
                    // element. If that element is missing, lNode is null and no override applies.
                    if (mNodeAddAttr == null)
                    {
                        lNode = lNodeRows;
                    }
                    else
                    {
                        lNode = (XmlElement)mNodeAddAttr.SelectSingleNode("./Cells/Key_" + lKey);
                    }

                    // The enable attribute defaults to "0". Such cells print their own text, then
                    // a non-empty PrintText, then an express formula if still empty. Any other
                    // enable value fetches the value by key instead.
                    lTmp = GetAttr(lNodeRows, "enable", "0");
                    if (lTmp == "0")
                    {
                        lValue = lNodeRows.InnerText;
                        if (lNode != null)
                        {
                            lTmp = lNode.GetAttribute("PrintText");
                            if (lTmp != "")
                            {
                                lValue = lTmp;
                            }

                        }

                        if (lValue == "")
                        {
                            lTmp = lNodeRows.GetAttribute("express");
                            if (lTmp != "")
                            {
                                // In vexKey mode the formula is not evaluated, and the cell key
                                // itself is printed.
                                if (CellExpressType == EnCellTextExpressType.vexKey)
                                {
                                    if (lKey != null)
                                    {
                                        lValue = (string)lKey;
                                    }

                                }
                                else
                                {
                                    lValue = CalculateExpressEx(lTmp, lKey, lNodeRows, lIsCol, lNodeHeadMS);
                                }

                            }

                        }

                    }
                    else
                    {
                        if (lKey != null)
                        {
                            lKeyValue = (string)lKey;
                            if (lIsCol)
                            {
                                // For columns of dynamic rows, the middle of the key is replaced
                                // by cSSS, keeping the first 7 and last 2 characters.
                                if ((string)GetAttr(lNodeHeadMS, "type", "") == cDynamic)
                                {
                                    lKeyValue = Strings.Left(lKey, 7) + cSSS + Strings.Right(lKey, 2);
                                }
                            }
                            else if (lIsCell && fParameters != null && fParameters.GetType() == typeof(DynamicListPrintParameters))
                            {
                                // For dynamic-list printing, the key's middle is replaced by a row
                                // offset derived from the sheet number. The GetType() equality
                                // test excludes subclasses of DynamicListPrintParameters.
                                lKeyValue = Strings.Left(lKey, 7) + KPR.NToOf((uint)((DynamicListPrintParameters)fParameters).SheetNumber, EnKprOffsetType.vdcRowOffset) + Strings.Right(lKey, 2);
                            }
                            lValue = GetValueByKey(lKeyValue, lNodeRows);
                            // An empty lookup falls back to the cell's stored text.
                            if (lValue == "")
                            {
                                lValue = lNodeRows.InnerText;

                            }
                        }
                    }
                }
                else
                {
                    // Reports the failed operand, yet "Error" is still returned as the value
                    // below.
                    DoError("Не удалось вычислить формулу:\r\n" + LName, "fEvaluator_GetValue()");
                }

                Result = lValue;
            }
            else if (Strings.Left(LName, 2) == "T:")
            {
                lID = _Lib2.Token(LName, ":", 2);
                // The template is matched by the second colon-separated token. Its name attribute
                // is returned, or the whole operand when that attribute is absent.
                lNode = (XmlElement)fDocTemplate.SelectSingleNode("package/templates/template[@key = \"" + lID + "\"]");
                if (lNode != null)
                {
                    Result = GetAttr(lNode, "name", LName);
                }

            }
            else if (Strings.Left(LName, 7) == "EmptyT:")
            {
                lID = _Lib2.Token(LName, ":", 2);
                // Checks only the current template instance, mTemplIndex.
                Result = IsEmptyTableFT(lID, mTemplIndex, CellExpressType);
            }
            else if (Strings.Left(LName, 10) == "EmptyAllT:")
            {
                lID = _Lib2.Token(LName, ":", 2);
                // Starts as true so that a count of zero yields true. The loop stops at the first
                // non-empty instance.
                Result = true;
                lCountT = GetDynamicCountFT(lID);
                for (lIndex = 0u; lIndex < lCountT; lIndex++)
                {
                    if (!IsEmptyTableFT(lID, lIndex, CellExpressType))
                    {
                        Result = false;
                        break;
                    }

                }

            }
            else if (Strings.Left(LName, 11) == "Context.Key")
            {
                // Only the exact DynamicListPrintParameters type supplies a template key;
                // otherwise Result is left untouched.
                if (fParameters != null && fParameters.GetType() == typeof(DynamicListPrintParameters))
                {
                    Result = ((DynamicListPrintParameters)fParameters).KeyTemplate;
                }
            }
            else
            {
                lTmp = null;
                if (fReportPrinter != null)
                {
                    // Attributes from the report printer take priority. GetAttributeFT is
                    // consulted when there is no printer or the printer returns null.
                    lTmp = fReportPrinter.FindAttributEx(Operand);
                    if (lTmp != null)
                    {
                        Result = lTmp;
                    }
                }

                if (lTmp == null)
                {
                    Result = GetAttributeFT(Operand);
                }
            }

            return true;
        }

    }

}
