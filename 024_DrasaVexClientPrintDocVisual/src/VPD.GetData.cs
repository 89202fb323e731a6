using System;
using System.Globalization;
using DrasaVex.Client.PrintDoc.Eval;
using RENBERIO.Report;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public partial class VPD
    {
        /// <summary>
        /// Fills a template cell: its expression is evaluated, the evaluator asking fEvaluator_GetValue
        /// for the keys in it. Dates print as dd.MM.yyyy (an unset one empty), numbers by the cell's
        /// "format"; an alignment starting with "=" is an expression too.
        /// </summary>
        private void fReportPrinter_GetData(object aIndex, ref OiXMLDoc.TItemCell ItemCell)
        {
            string text = "";
            if (!string.IsNullOrEmpty(ItemCell.Expr))
            {
                object value = fEvaluator.ExecuteAlgoritm(ItemCell.Expr, Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, false);
                if (value == null)
                    DoError("Не удалось вычислить: \"" + ItemCell.Expr + "\"");
                else if (value is DateTime date)
                    text = date == default(DateTime) ? "" : date.ToString("dd.MM.yyyy");
                else
                    text = Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            if (ItemCell.Node != null && text != "" && HasNumberFormat(ItemCell.Node) && double.TryParse(text.Replace(",", "."), NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                text = FormatNumberValue(text, ItemCell.Node);
            ItemCell.Text = text;
            if (ItemCell.Align != null && ItemCell.Align.StartsWith("="))
                ItemCell.Align = Convert.ToString(fEvaluator.ExecuteAlgoritm(ItemCell.Align.Substring(1), Evaluator.TTypeUser.tuBuhgalter, Evaluator.TModeEval.meCalculate, Evaluator.TModeCondition.mcForExecute, true));
        }

        /// <summary>A "format" on the cell or on its fifth ancestor, where FormatNumberValue looks.</summary>
        private static bool HasNumberFormat(System.Xml.XmlElement node)
        {
            if (node.HasAttribute("format"))
                return true;
            System.Xml.XmlNode p = node;
            for (int i = 1; i <= 5 && p != null; i++)
                p = p.ParentNode;
            return p is System.Xml.XmlElement e && e.HasAttribute("format");
        }
    }
}
