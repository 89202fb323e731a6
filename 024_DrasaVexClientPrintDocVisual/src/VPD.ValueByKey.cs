/*
 * Turns a print-cell key into a lookup key for the current template and row, fetches the value
 * with GetVisualValueByKeyFT and formats it as print text. The method reads the shared fields
 * mTemplIndex, mRowIndex, mTemplDynamic, fParameters and mDecimalSeparator, so they must be set
 * for the cell being printed before the call.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using RENBERIO.SysLib;
using Lib2 = RENBERIO.SysLib.Lib2;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class VPD
    {
        private string GetValueByKey(dynamic Key, XmlElement CellNode = null)
        {
            string srPrintValue = "";
            dynamic oValue = null;
            string ssKey;

            uint uiTemplIndex = 0;
            uint uiRowIndex = 0;

            ssKey = (string)Key;

            if (Strings.Left(Key, 3) == "RS:" || (Strings.Left(Key, 4) == "SRC:"))
            {
                string[] srSplitKey = Strings.Split(Key, ":");
                ssKey = srSplitKey[0] + ":" + srSplitKey[1] + "(" + mTemplIndex + ")";
                // GetUpperBound(0) >= 3 means at least four segments, so "RS:A:B:C" becomes
                // "RS:A(t):B(r):C" and "RS:A:C" becomes "RS:A(t):C". For these keys uiTemplIndex
                // and uiRowIndex stay 0.
                if (srSplitKey.GetUpperBound(0) >= 3) ssKey += ":" + srSplitKey[2] + "(" + mRowIndex + ")";
                ssKey += ":" + srSplitKey[srSplitKey.GetUpperBound(0)];
            }
            else if (Strings.Left(Key, 4) == "PFR:")
            {
                string[] srSplitKey = Strings.Split(Key, ":");
                // PFR keys get the template index only when the template is dynamic. The row part
                // follows the same rule as RS and SRC keys.
                if (mTemplDynamic)
                    ssKey = srSplitKey[0] + ":" + srSplitKey[1] + "(" + mTemplIndex + ")";
                else
                    ssKey = srSplitKey[0] + ":" + srSplitKey[1];
                if (srSplitKey.GetUpperBound(0) >= 3) ssKey += ":" + srSplitKey[2] + "(" + mRowIndex + ")";
                ssKey += ":" + srSplitKey[srSplitKey.GetUpperBound(0)];
            }
            else //Originálny ključ
            {
                if (mTemplDynamic)
                {
                    // The template field is rewritten with the offset for mTemplIndex only when
                    // more than one table has this two-character prefix.
                    if (GetDynamicCountFT(Strings.Left(ssKey, 2) + "0000000000", EnDynamicCount.dcTable) > 1)
                    {
                        uiTemplIndex = mTemplIndex;
                        ssKey = Strings.Left(ssKey, 2) + KPR.NToOf(mTemplIndex, VPD.EnKprOffsetType.vdcTableOffset) + Strings.Right(ssKey, 8);
                    }
                    else
                    {
                        // Characters 3-4 must be digits or Convert throws. A dynamic list whose
                        // KeyTemplate has the same prefix overrides this value with its sheet
                        // number.
                        uiTemplIndex = Convert.ToUInt32(Strings.Mid(ssKey, 3, 2));
                        if (fParameters != null && fParameters.GetType() == typeof(DynamicListPrintParameters) &&
                            Strings.Left(ssKey, 2) == Strings.Left(((DynamicListPrintParameters)fParameters).KeyTemplate, 2))
                            uiTemplIndex = (uint)((DynamicListPrintParameters)fParameters).SheetNumber;
                    }
                }
                // When characters 8-10 equal cSSS, they are replaced by the offset for mRowIndex.
                // Otherwise they are parsed as the row index.
                if (Strings.Mid(ssKey, 8, 3) == VPD.cSSS)
                {
                    uiRowIndex = mRowIndex;
                    ssKey = Strings.Left(ssKey, 7) + KPR.NToOf(mRowIndex, EnKprOffsetType.vdcRowOffset) + Strings.Right(ssKey, 2);
                }
                else
                    uiRowIndex = Convert.ToUInt32(Strings.Mid(ssKey, 8, 3));
            }

            oValue = GetVisualValueByKeyFT(ssKey, CellExpressType, CellNode, uiTemplIndex, uiRowIndex);

            if (oValue == null)
                srPrintValue = "";
            else
                switch (Type.GetTypeCode(oValue.GetType()))
                {
                    case TypeCode.DateTime:
                        // An unset DateTime prints as empty text, not as 01.01.0001.
                        if (oValue == default(DateTime))
                            srPrintValue = "";
                        else
                            srPrintValue = oValue.ToString("dd.MM.yyyy");
                        break;
                    case TypeCode.Decimal:
                        srPrintValue = oValue.ToString();
                        // Trimming runs only when the separator is present, so an integral value
                        // such as 150 keeps its zeros.
                        if (srPrintValue.Contains(mDecimalSeparator))
                        {
                            srPrintValue = Lib2._Lib2.RemRight(srPrintValue, '0');
                            srPrintValue = Lib2._Lib2.RemRight(srPrintValue, mDecimalSeparator);
                        }
                        break;
                    default:
                        srPrintValue = oValue.ToString();
                        break;
                }

            return srPrintValue;
        }
    }
}
