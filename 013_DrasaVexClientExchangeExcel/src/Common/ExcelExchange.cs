/*
 * Base for Excel exchange jobs: subclasses implement execute, and this class gives them a capped
 * list of cell errors, progress calls forwarded to an optional ProgressController, and an NLog
 * logger shared by all subclasses. The progress helpers do nothing while no controller is set.
 */
using DrasaVex.Client.Exchange.Excel.Books;
using DrasaVex.Client.Main.Module.Interface;

using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Exchange.Excel.Common
{
    public abstract class ExcelExchange
    {
        protected const string xlExt = "*.xlsx";
        private const int maxErrorsCount = 100;
        IList<string> _errors;
        private ProgressController _progress;

        protected static readonly NLog.Logger _logger;

        /// <summary>
        /// The logger is created once, on first use of the type, and named after ExcelExchange
        /// rather than each subclass.
        /// </summary>
        static ExcelExchange()
        {
            if (null == _logger)
                _logger = NLog.LogManager.GetCurrentClassLogger();
        }

        public ExcelExchange()
        {
            _errors = new List<string>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the error list exists in both cases.
        /// </summary>
        public ExcelExchange(ProgressController pc)
            :this()
        {
            _progress = pc;
        }

        public ProgressController progressController
        {
            get { return _progress; }
            set { _progress = value; }
        }

        public abstract bool execute();

        protected static void logInfo(string msg)
        {
            _logger.Info(msg);
        }

        protected static void errorToLogger(Exception ex, string note)
        {
            _logger.Error(ex, note);
        }

        public virtual string messageLine
        {
            get
            {
                return string.Empty;
            }
        }

        protected IList<string> Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// The check runs before adding, so the list can reach 101 entries: at Count 100 one more
        /// is added. Entries read as cell reference, space, text.
        /// </summary>
        protected void appendCellError(string cellRef, string text)
        {
            if (Errors.Count <= maxErrorsCount)
                Errors.Add(cellRef + ' ' + text);
        }
        protected void setProgressController(int maxCount, int maxPercent = 100)
        {
            // Zero or negative counts become 1 before reaching the controller.
            if (maxCount < 1)
                maxCount = 1;
            if (progressController != null)
                progressController.setController(maxCount, maxPercent);
        }
        protected void progressAdvance(int percent)
        {
            if (progressController != null)
                progressController.advanceProgress(percent);
        }

        protected void ProgressInc()
        {
            if (progressController != null)
                progressController.Inc();
        }
    }
}
