/*
 * Shows a splash window while an exchange runs and forwards progress percentages and status text
 * to it as commands. The constructor registers the controller on the exchange, so the exchange can
 * report progress through it during execute.
 */
using DrasaVex.Client.Interface.MessageBox;
using System;

namespace DrasaVex.Client.Exchange.Excel.Common
{
    public class SplashController : ProgressController
    {
        protected readonly ISplashEnvelop splash;

        public SplashController(ExcelExchange exch,ISplashEnvelop splash):base(exch)
        {
            exch.progressController = this;
            this.splash = splash;
        }

        public override bool execExchange()
        {
            bool res = false;
            // The splash is started with empty title and text before the exchange call.
            splash.Run("","");
            res=exch.execute();
            return res;
        }

        public override void Dispose()
        {
            if(splash is IDisposable) (splash as IDisposable).Dispose();
        }

        public override void advanceProgress(int percent)
        {
            splash.SendCommand(CrsWaitFormCommands.advanceProgress, percent.ToString());
        }

        public void textMessage(string text)
        {
            splash.SendCommand(CrsWaitFormCommands.statusTextCaption, text);
        }
    }
}
