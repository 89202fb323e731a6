/*
 * Picks one of two page-array builders for a given section 3 index, based on a four-character code
 * taken from TemplateInfo.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.PrintDoc.Eval;
using RENBERIO.Report;
using RENBERIO.SysLib;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class B2PrnProviderPFR
    {
        ///<summary>
        ///  Начало блока кода для фрагментации документа на отдельные листы
        ///</summary>
        private int GenerateArrayСтраницРазделов3_РСВ(int iРаздела3_РСВ)
        {
            int tReturn;
            string tCode;
            // Mid counts from 1, so this takes characters 5 through 8 of TemplateInfo; a shorter
            // string yields fewer characters and cannot match either code.
            tCode = Strings.Mid(TemplateInfo, 5, 4);
            if (tCode == "1090" || tCode == "1035")
            {
                tReturn = GenerateArrayСтраницРазделов3_РСВ_1035(iРаздела3_РСВ);
            }
            else
            {
                // Any other code, including a truncated one, goes to the 780 builder.
                tReturn = GenerateArrayСтраницРазделов3_РСВ_780(iРаздела3_РСВ);
            }
            return tReturn;
        }
    }
}
