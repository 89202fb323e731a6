/*
 * Turns a style string into a FontStyle and holds the static state shared by the class: a logger
 * and one list of report objects that all instances see.
 */
namespace DrasaVex.Client.Main.Controller.StandardReport
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using DrasaVex.Client.Main.Module.Interface;
    #endregion

    /// <summary>Отчёт оп умолчанию</summary>
    public partial class B2StandardReport : IB2StandardReport
    {
        /// <summary>
        /// Only the first character counts, and case is ignored, so "bold" and "b" both give Bold.
        /// Null, empty or any other letter gives Regular, and flags are never combined.
        /// </summary>
        private static FontStyle GetStyle(string styl )
        {
            string tmp=string.IsNullOrEmpty(styl) ? string.Empty : styl[0].ToString().ToUpper();
            switch (tmp)
            {
                case "B": return FontStyle.Bold;
                case "U": return FontStyle.Underline;
                case "I": return FontStyle.Italic;
                case "S": return FontStyle.Strikeout;
                default: return FontStyle.Regular;
            }
        }
               
        #region Static

        /// <summary>Logger</summary>
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>Получить лист</summary>
        public static readonly List<B2StandardReport> ListReport = new List<B2StandardReport>();
        #endregion
    }

}
