/*
 * Declares the exception types a PFR document check uses for critical errors, fatal errors and
 * user stops. It also declares a result holder that keeps per-element errors in an SDErrorStorage
 * and document-wide errors in a list. Clear empties both stores, while the critical-error helpers
 * look only at the document-wide list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Check
  {
  public class PfrCheckCriticalErrorException : InvalidOperationException
    {
    public PfrCheckCriticalErrorException( string aMessage ) : base( aMessage )
      {
      }

    public PfrCheckCriticalErrorException( string aMessage, Exception aInnerException ) : base( aMessage, aInnerException )
      {
      }
    }

  public class PfrCheckFatalErrorException : InvalidOperationException
    {
    public PfrCheckFatalErrorException( string aMessage ) : base( aMessage )
      {
      }

    public PfrCheckFatalErrorException( string aMessage, Exception aInnerException ) : base( aMessage, aInnerException )
      {
      }
    }

  public class PfrCheckUserBreakException : InvalidOperationException
    {
    public PfrCheckUserBreakException() : base()
      {
      }
    }

  /// <summary>
  /// Объект, отвечающий за хранение и компоновку результатов проверки документа ПФР
  /// </summary>
  internal class PfrCheckResult
    {
    public readonly SDErrorStorage Errors = new SDErrorStorage();
    public readonly List<PfrError> CommonErrors = new List<PfrError>();

    public void Clear()
      {
      Errors.Clear();
      CommonErrors.Clear();
      }

    public void AddCommonError( ErrorLevel aLevel, string aMessage )
      {
      CommonErrors.Add( new PfrError { Level = aLevel, Message = aMessage });
      }

    /// <summary>
    /// True if any common error has critical or worse level; errors held in Errors are not
    /// considered.
    /// </summary>
    public bool CommonErrors_HasCriticalErrors()
      {
      return CommonErrors.Any( x => x.IsCriticalOrWorse() );
      }

    public string CommonErrors_GetCriticalErrorText()
      {
      // Returns the message of the first such error in insertion order, or null when there is
      // none.
      PfrError lFirst = CommonErrors.FirstOrDefault( x => x.IsCriticalOrWorse() );
      return (lFirst != null) ? lFirst.Message : null;
      }

    }
  }
