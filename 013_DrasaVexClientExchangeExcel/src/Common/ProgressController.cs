/*
 * Drives a progress display while an ExcelExchange works through its records. The abstract base
 * counts Inc calls against the count given to setController and calls advanceProgress only when
 * the floored percent rises. ProgressBarController registers itself on the exchange and runs
 * exch.execute inside ProgressManager.Execute. It keeps the progress block supplied there and
 * moves it forward, never back. The block exists only after execExchange has started, so
 * setController affects the bar only when called during the exchange.
 */
using DrasaVex.Client.Interface;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Common;
using System.Drawing;

namespace DrasaVex.Client.Exchange.Excel.Common
{
    /// <summary>
    /// abstract обрабатывает цикл от первой до последней записи
    /// </summary>
    public abstract class ProgressController : System.IDisposable
    {
        protected int maxCount,        // количество вхождений
                      MaxPercent;
        protected float step;
        protected double increment;
        protected readonly ExcelExchange exch;
        protected string Message = null;
        private int counter;
        private int lastPercent;

        public abstract bool execExchange();

        public abstract void advanceProgress(int percent);

        public abstract void Dispose();

        public virtual void setController(int count, int maxPercent = 100)
        {
            maxCount = count;
            MaxPercent = maxPercent;
            // step is records per percent, so 500 records over 100 gives 5. When step is below 1,
            // increment is step itself; otherwise it is maxCount/step/maxPercent/100, here
            // 500/5/100/100 = 0.01.
            step = (float)maxCount / ((MaxPercent > 0) ? maxPercent : 100);
            increment = (step < 1) ? step : (maxCount / step / maxPercent / 100);
            counter = 0;
        }

        public ProgressController(ExcelExchange exch)
        {
            this.exch = exch;
            lastPercent = -1;
        }

        public void Inc()
        {
            // counter is incremented first, so of 200 calls the 1st gives 0 percent and the 2nd
            // gives 1. A repeated percent is skipped through lastPercent, and a count of 0 must
            // not reach this division.
            int percent = (int)(100 * ((float)++counter / (float)maxCount));
            if (percent > lastPercent)
            {
                advanceProgress(percent);
                lastPercent = percent;
            }
        }

    } // class ProgressController

    class ProgressBarController : ProgressController
    {
        private IProgressBlock progressBlock;
        public ProgressBarController(ExcelExchange exch)
            : base(exch)
        {
            if (null != this.exch)
            {
                // Registers this controller on the exchange and takes the exchange's message text
                // for the progress window.
                this.exch.progressController = this;
                Message = exch.messageLine;
            }
        }

        public override void setController(int count, int maxPercent = 100)
        {
            base.setController(count, maxPercent);
            if (null != progressBlock)
            {
                progressBlock.SetAppearance(true, 1, 0);
                progressBlock.IsProgressBarVisible = true;
                progressBlock.Position = 0;
            }
        }

        public override void advanceProgress(int percent)
        {
            if (null != progressBlock)
            {
                // The percent is scaled by 0.01 before it is compared with Position.
                double dProgress = 0.01 * percent;
                if (progressBlock.Position < dProgress) // не пускаем назад
                    progressBlock.Position = dProgress;
            }
        }

        public override void Dispose()
        {
            // Only drops the block reference; nothing is closed here.
            progressBlock = null;
        }

        public override bool execExchange()
        {
            bool xlCreated = false;
            // The callback stores the block before exch.execute runs, so progress calls made
            // during the exchange reach it. The method returns false unless execute has returned
            // true by the time Execute returns.
            ProgressManager.Execute((pb) => { progressBlock = pb; xlCreated = exch.execute(); }, Message, (Image)null, false);
            return xlCreated;
        }

    } // class ProgressBarController
}
