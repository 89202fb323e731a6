/*
 * Stands in as the checker for document types that have no check. The CheckDocument overload that
 * returns a result adds one error-level common error saying that checking is not provided. The
 * other two overloads do nothing.
 */
using System;
using DrasaVex.Client.Interface.Verify;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.UserInterface;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Check
  {
  /// <summary>
  /// Заглушка для проверки, как чекер.
  /// </summary>
  internal class StubChecker : IPfrDocChecker
    {
    /// <summary>
    /// One result object serves the checker's whole lifetime; CheckDocument adds its error to it on
    /// each call without clearing it first.
    /// </summary>
    private readonly PfrCheckResult fResult = new PfrCheckResult();

    #region Implement IPfrDocChecker

    public PfrCheckResult Result
      {
      get { return fResult; }
      }

    public PfrCheckResult CheckDocument( DocSlot aDoc )
      {
      fResult.CommonErrors.Add( new PfrError { Level = ErrorLevel.Error, Message = "Возможность проверки для документов этого типа не предусмотрена." } );
      return fResult;
      }

    public void CheckDocument( DocSlot aDoc, IB2VerifyProcessResult aResult, IProgressBlock aProgressBlock )
      {
      }

    public void CheckDocument( DocSlot aDoc, Guid aReportID, IB2VerifyProcessResult aResult, IProgressBlock aProgressBlock )
      {
      }

    #endregion

    }
  }
