/*
 * Applies a VB-style number format, taken from the cell's format attribute or else its fifth
 * ancestor's, to a cell's numeric text after matching its decimal separator to the current
 * culture.
 */
using System;
using System.Windows.Forms;

using RENBERIO.SysLib;
using RENBERIO.Report;


using DrasaVex.Client.PrintDoc.PrnServices;
using DrasaVex.Domain;
using System.Xml;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraEditors.Repository;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class VPD
    {







       
        private string FormatNumberValue(string Text, System.Xml.XmlElement CellNode)
        {
            #region SetFormatType

            dynamic x;
            string Symbol;
            string tmp1;
            string tmp2;
            string Ret;
            int i;
            XmlElement p = default(XmlElement);

            Ret = "";
            Symbol = "";
            x = CellNode.GetAttribute("format");
            if (x != "")
            {
                Symbol = x;
            }
            else
            {
                p = CellNode;
                // The fallback pattern comes from the element exactly five levels above the cell;
                // if that is empty too, Symbol stays empty and Text is returned unchanged.
                for (i = 1; i <= 5; i++)
                {
                    p = (XmlElement)p.ParentNode;
                }
                x = p.GetAttribute("format");
                if (x != "")
                {
                    Symbol = x;
                }
            }
            if (Symbol != "")
            {
                // Converting 1.1 with the current culture yields "1.1" or "1,1", so the second
                // character is the culture's decimal separator.
                tmp1 = Strings.Mid(Convert.ToString(1.1), 2, 1);
                if (tmp1 == ".")        // Indon and euro
                {
                    tmp2 = Strings.Replace(Text, ",", tmp1, 1, -1, CompareMethod.Binary);
                }
                else
                {
                    tmp2 = Strings.Replace(Text, ".", tmp1, 1, -1, CompareMethod.Binary);
                }
                // Every comma in the formatted output, including any group separators, becomes a
                // period.
                Ret = Strings.Replace(Strings.Format(Convert.ToDouble(tmp2), Symbol), ",", ".", 1, -1, CompareMethod.Binary);
            }
            else
            {
                Ret = Text;
            }

            return Ret;
            #endregion SetFormatType
        }
    }
}
