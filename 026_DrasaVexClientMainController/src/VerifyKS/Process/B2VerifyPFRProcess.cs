/*
 * A thin wrapper that runs B2Factory.PfrEngine on one document and turns the result status it
 * leaves into a boolean.
 */
using System;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;


namespace DrasaVex.Client.Main.Controller.VerifyKS.Process
{
    class B2VerifyPFRProcess
    {
        /// <summary>
        /// Returns false only when the engine left aResult.Rez as RcCancel; any other status
        /// returns true.
        /// </summary>
        public bool CheckDocument(Guid aDocID, B2VerProcessResult aResult, IProgressBlock aProgressBlock)
        {
           B2Factory.PfrEngine.CheckDocument(aDocID, aResult, aProgressBlock);
           if (aResult.Rez == B2VerifyProcessResultEnum.RcCancel) return false;
           return true;
        }

        /// <summary>
        /// The same check with the report ID passed as well. B2VerifyProcess uses it when the
        /// caller supplied the report and its ID parses as a Guid.
        /// </summary>
        public bool CheckDocument(Guid aDocID, Guid aReportID, B2VerProcessResult aResult, IProgressBlock aProgressBlock)
        {
            B2Factory.PfrEngine.CheckDocument(aDocID, aReportID, aResult, aProgressBlock);
            if (aResult.Rez == B2VerifyProcessResultEnum.RcCancel) return false;
            return true;
        }

    }
}
