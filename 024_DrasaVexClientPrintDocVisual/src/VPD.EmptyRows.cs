/*
 * Checks whether a template row has any non-empty enabled cell value, and sends count and
 * display-value lookups to one of four providers chosen by key prefix ("RS:", "SRC:", "PFR:" or
 * none). GetDynamicCountFT caches table counts per partition in two dictionaries: one holds the
 * raw count and one holds the count after an optional algorithm. It runs that algorithm by briefly
 * swapping the shared mTemplCount or mRowCount field around the evaluator call.
 * GetVisualValueByKeyFT uses the same prefix dispatch without caching.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;

using System.Xml;

using Microsoft.VisualBasic;

using System.Drawing.Printing;

using RENBERIO.SysLib;
using RENBERIO.SysLib.Lib2;

using DrasaVex.Client.Main;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;

using DrasaVex.Client.PrintDoc.Eval;
using DrasaVex.Client.PrintDoc.PrnServices;


namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class VPD
    {
        #region Отсеивание "пустых" строк

        /// <summary>
        /// Returns true only when no enabled cell with a non-empty key yields a non-empty value, so
        /// a row with no such cells counts as empty. While ForcePrintEmptyItems is set, every row
        /// is treated as non-empty.
        /// </summary>
        bool IsEmptyRow(XmlElement RowNode)
        {
            if (ForcePrintEmptyItems) return false;

            bool vEmptyRow = true; // все показатели пустые
            foreach (XmlElement vXmlNodeCell in RowNode.ChildNodes)
            {
                if (vXmlNodeCell.GetAttribute("enable") == "1" && vXmlNodeCell.GetAttribute("key") != "")
                {
                    dynamic vKey = vXmlNodeCell.GetAttribute("key");

                    // For rows of the cDynamic type, the key is rebuilt from its first 7
                    // characters, then cSSS, then its last 2 characters, before the value is
                    // looked up.
                    if (GetAttr(RowNode, "type", "") == cDynamic)
                    {
                        vKey = Strings.Left(vKey, 7) + cSSS + Strings.Right(vKey, 2);
                    }

                    if (!_Lib2.vEmpty(GetValueByKey(vKey, vXmlNodeCell)))
                    {
                        vEmptyRow = false;
                        break; // дальнейший перебор не нужен
                    }
                }
            }

            return vEmptyRow;
        }

        #endregion

        #region Методы с ТАО

        /// <summary>
        /// Returns the raw count from the provider or cache when aWithCalculate is false. Otherwise
        /// it returns the count produced by aAlgoritm, or the raw count if aAlgoritm is empty.
        /// </summary>
        uint GetDynamicCountFT(string aKey, EnDynamicCount aType = EnDynamicCount.dcTable, uint aIndexTable = 0, string aAlgoritm = "", bool aWithCalculate = true)
        {
            uint vRezCount = 0;
            uint vRezCount0 = 0;
            string vCkey = "";
            bool vFindP = false;
            bool vFindC = false;

            // Only dcTable counts are cached, and only once mCachCountsOfPartitions exists.
            if (aType == EnDynamicCount.dcTable && mCachCountsOfPartitions != null)
            {
                vFindP = true;

                vCkey = aKey;
                // Unprefixed keys share one cache entry per two-character partition. For example,
                // "0512345678901" becomes "050000000000", so every key starting with "05" reuses
                // the first count stored for it.
                if (Strings.Left(aKey, 3) != "RS:" && Strings.Left(aKey, 4) != "SRC:" && Strings.Left(aKey, 4) != "PFR:")
                {
                    vCkey = Strings.Left(aKey, 2) + "0000000000";
                }

                vFindC = mCachCountsOfPartitionsCalculated.TryGetValue(vCkey, out vRezCount0);
                // vFindC keeps only the result of this second lookup, so the raw-count dictionary
                // alone decides whether the providers are queried again.
                vFindC = mCachCountsOfPartitions.TryGetValue(vCkey, out vRezCount);
            }

            if (vFindC == false)
            {
                if (Strings.Left(aKey, 3) == "RS:")
                {
                    vRezCount = fProviderB.GetDynamicCount(aKey, aType);
                }
                else if (Strings.Left(aKey, 4) == "SRC:")
                {
                    vRezCount = fProviderA.GetDynamicCount(aKey, aType);
                }
                else if (Strings.Left(aKey, 4) == "PFR:")
                {
                    vRezCount = fProviderPFR.GetDynamicCount(aKey, aType);
                }
                else
                {
                    if (fParameters != null)
                    {
                        // This is an exact type check, so a subclass of DynamicListPrintParameters
                        // takes the plain fProvider path.
                        if (fParameters.GetType() == typeof(DynamicListPrintParameters))
                        {
                            // With DynamicListPrintParameters, a key equal to KeyTemplate counts
                            // as one item. Any other key gets a table count of zero, while other
                            // count types still go to fProvider.
                            if (((DynamicListPrintParameters)fParameters).KeyTemplate == aKey)
                            {
                                vRezCount = 1;
                            }
                            else
                            {
                                if (aType == EnDynamicCount.dcTable)
                                {
                                    vRezCount = 0;
                                }
                                else
                                {
                                    vRezCount = fProvider.GetDynamicCount(aKey, aType, (int)aIndexTable);
                                }
                            }

                        }
                        else
                        {
                            vRezCount = fProvider.GetDynamicCount(aKey, aType, (int)aIndexTable);
                        }
                    }
                    else
                    {
                        vRezCount = fProvider.GetDynamicCount(aKey, aType, (int)aIndexTable);
                    }
                }
            }

            if (aAlgoritm == "")
            {
                vRezCount0 = vRezCount;
            }
            else if (aWithCalculate)
            {
                if (aType == EnDynamicCount.dcTable)
                {
                    // The raw count sits in mTemplCount only for the algorithm run, and the
                    // previous value is restored afterwards. Convert.ToUInt32 throws if the
                    // evaluator returns a negative or non-numeric result.
                    var vT = mTemplCount;
                    mTemplCount = vRezCount;
                    vRezCount0 = Convert.ToUInt32(fEvaluator.ExecuteAlgoritm(aAlgoritm, Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, true));
                    mTemplCount = vT;
                }
                else
                {
                    // Non-table counts use the same swap, but through mRowCount.
                    var vT = mRowCount;
                    mRowCount = vRezCount;
                    vRezCount0 = Convert.ToUInt32(fEvaluator.ExecuteAlgoritm(aAlgoritm, Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, true));
                    mRowCount = vT;
                }
            }

            if (vFindC == false)
            {
                // Removing before adding keeps Add from throwing on a key that is already present.
                // The calculated dictionary can hold the key even when the raw one did not.
                if (vFindP)
                {
                    vFindC = mCachCountsOfPartitions.Remove(vCkey);
                    mCachCountsOfPartitions.Add(vCkey, vRezCount);
                    vFindC = mCachCountsOfPartitionsCalculated.Remove(vCkey);
                    mCachCountsOfPartitionsCalculated.Add(vCkey, vRezCount0);
                }
            }

            // When aAlgoritm is set but aWithCalculate is false, vRezCount0 was never computed
            // here, so the raw count is returned.
            if (aWithCalculate)
            {
                vRezCount = vRezCount0;
            }

            return vRezCount;
        }

        /// <summary>
        /// Uses the same prefix dispatch as GetDynamicCountFT. Only the unprefixed fProvider
        /// receives the cell expression type, the cell node and the table and row indexes, each
        /// cast to int.
        /// </summary>
        object GetVisualValueByKeyFT(string aKey, EnCellTextExpressType aCellKey, object aXmlNodeCell = null, uint aIndexTable = 0, uint aIndexRow = 0)
        {
            object vRezText = "";

            if (Strings.Left(aKey, 3) == "RS:")
            {
                vRezText = fProviderB.GetVisualValueByKey(aKey);
            }
            else if (Strings.Left(aKey, 4) == "SRC:")
            {
                vRezText = fProviderA.GetVisualValueByKey(aKey);
            }
            else if (Strings.Left(aKey, 4) == "PFR:")
            {
                vRezText = fProviderPFR.GetVisualValueByKey(aKey);
            }
            else
            {
                vRezText = fProvider.GetVisualValueByKey(aKey, (int)aCellKey, aXmlNodeCell, (int)aIndexTable, (int)aIndexRow);
            }

            return vRezText;
        }



        #endregion
    }
}
