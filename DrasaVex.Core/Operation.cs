namespace DrasaVex.Core
{
    /// <summary>The comparison marks of control ratios.</summary>
    public static class Operation
    {
        /// <summary>The words for a mark in "value must be ... the value": "=" gives "равно".</summary>
        public static string GetNameOp(string mark)
        {
            switch ((mark ?? "").Trim())
            {
                case "=": case "==": return "равно";
                case "<>": case "!=": return "не равно";
                case ">": return "больше";
                case "<": return "меньше";
                case ">=": return "больше или равно";
                case "<=": return "меньше или равно";
                default: return mark;
            }
        }
    }
}
