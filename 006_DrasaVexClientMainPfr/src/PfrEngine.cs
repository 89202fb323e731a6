/*
 * Routes PFR checks of stored documents to the implementer registered for each document's form
 * number, and answers whether a form has such an implementer and which errors tab it names. Each
 * check loads the document record, gets the implementer from ImplementersProvider by the record's
 * form number, and runs its checker only if the implementer exists, allows checking and returns a
 * checker. If any of these steps fails, the method returns silently and leaves the result object
 * untouched. The explicit interface overloads take the progress block as Object and cast it before
 * taking the same path.
 */
using System;

using DrasaVex.Client.Interface.Pfr;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Interface.Verify;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr
{
   public class PfrEngine : IPfrEngine
   {
      /// <summary>
      /// Метод для проверки на ПФР документа с указанным №
      /// </summary>
      /// <param name="aFormNum"></param>
      /// <returns></returns>
      public bool IsPfrDocForm(Int32 aFormNum)
      {
         // A form counts as PFR only when the provider holds an implementer for its number.
         return ImplementersProvider.HasDocImplementer(aFormNum) ;
      }
      public bool IsPfrDocForm(String aFormNum)
      {
         return IsPfrDocForm(aFormNum.StableToInt()) ;
      }
      void IPfrEngine.CheckDocument(Guid aDocID, IB2VerifyProcessResult aResult, Object aProgressBlock)
      {
         // An explicit cast lets null through but throws InvalidCastException for an object of any
         // other type.
         IProgressBlock progressBlock = (IProgressBlock)aProgressBlock ;
         IntCheckDocument(aDocID, aResult, progressBlock) ;
      }
      void IPfrEngine.CheckDocument(Guid aDocID, Guid aReportID, IB2VerifyProcessResult aResult, Object aProgressBlock)
      {
         IProgressBlock progressBlock = (IProgressBlock)aProgressBlock ;
         IntCheckDocument(aDocID, aReportID, aResult, progressBlock) ;
      }
      /// <summary>
      /// Метод проверки документа на ПФР
      /// </summary>
      /// <param name="aDocID"></param>
      /// <param name="aResult"></param>
      /// <param name="aProgressBlock"></param>
      public void CheckDocument(Guid aDocID, IB2VerifyProcessResult aResult, IProgressBlock aProgressBlock)
      {
         IntCheckDocument(aDocID, aResult, aProgressBlock) ;
      }
      public void CheckDocument(Guid aDocID, Guid aReportID, IB2VerifyProcessResult aResult, IProgressBlock aProgressBlock)
      {
         IntCheckDocument(aDocID, aReportID, aResult, aProgressBlock) ;
      }
      private void IntCheckDocument(Guid aDocID, IB2VerifyProcessResult aResult, IProgressBlock aProgressBlock)
      {
         // The form number is only known after the record loads, so loading must come before the
         // implementer lookup.
         Common.Records.DocSlot doc = Common.Records.DocSlot.LoadRecord(aDocID) ;

         IPfrDocImplementer Implementer = ImplementersProvider.GetDocImplementer(doc.DocForm.FormNum) ;
         // Forms without an implementer end the check here, adding nothing to aResult.
         if (Implementer == null)
         {
            return ;
         }
         // An implementer may exist yet refuse checks; that also ends the check quietly.
         if (!Implementer.CanCheck())
         {
            return;
         }
         IPfrDocChecker checker = Implementer.GetChecker() ;
         if (checker == null)
         {
            return ;
         }
         checker.CheckDocument(doc, aResult, aProgressBlock) ;
      }

      /// <summary>
      /// Follows the same three gates as the overload above, but hands the report ID on to the
      /// checker.
      /// </summary>
      private void IntCheckDocument(Guid aDocID, Guid aReportID, IB2VerifyProcessResult aResult, IProgressBlock aProgressBlock)
      {
         Common.Records.DocSlot doc = Common.Records.DocSlot.LoadRecord(aDocID);

         IPfrDocImplementer Implementer = ImplementersProvider.GetDocImplementer(doc.DocForm.FormNum);
         if (Implementer == null)
         {
            return;
         }
         if (!Implementer.CanCheck())
         {
            return;
         }
         IPfrDocChecker checker = Implementer.GetChecker();
        if (checker == null)
        {
           return ;
        }
        checker.CheckDocument(doc, aReportID, aResult, aProgressBlock) ;
      }

      /// <summary>
      /// Поулчить имя таба со списком ошибок для указанного документа
      /// </summary>
      /// <param name="aFormNum"></param>
      /// <returns></returns>
      public String GetPfrErrorsTabName(Int32 aFormNum)
      {
         // Returns null for forms with no implementer, so callers must handle a missing tab name.
         IPfrDocImplementer Implementer = ImplementersProvider.GetDocImplementer(aFormNum) ;
         if (Implementer == null)
         {
            return null ;
         }
         return Implementer.GetPfrErrorsTabName() ;
      }
      public String GetPfrErrorsTabName(String aFormNum)
      {
         return GetPfrErrorsTabName(aFormNum.StableToInt()) ;
      }
   }
}
