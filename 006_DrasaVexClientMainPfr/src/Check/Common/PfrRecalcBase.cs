/*
 * Runs a document recalculation inside the editor's calculation form wrapper, with subclasses
 * filling in the steps. RecalcDocumentInEditor stores the document, editor, PFR context and
 * progress block in fields and parses the editor's ReportID. It then calls the overridable
 * DoRecalc and always calls FinalizeRecalc. Subclasses build DoRecalc from the protected helpers,
 * which signal a stop by throwing UserBreakException and a fatal problem by throwing
 * CriticalErrorException; RecalcDocumentInEditor catches both. The manual-override check must run
 * before StdRecalcDocument, because it sets the flag that the recalculation reads.
 */
using System;
using System.Linq;
using DrasaVex.Client.Interface.Pfr;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.DocCalc;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Check.Common
  {
  /// <summary>
	/// Перерасчет документа.
  /// Базовый класс для перерасчета в обертке расчетной формы.
  /// </summary>
  internal class PfrRecalcBase : IPfrDocRecalcer
    {
    #region Internals

    /// <summary>
    /// Thrown by the helpers to unwind DoRecalc when the user stops or cancels;
    /// RecalcDocumentInEditor turns it into AbortedByUser.
    /// </summary>
    internal class UserBreakException : InvalidOperationException
      {
      public UserBreakException() : base()
        {
        }
      }

    /// <summary>
    /// Its message is copied into ErrorMessage by RecalcDocumentInEditor; subclasses build it with
    /// CriticalError and throw it.
    /// </summary>
    internal class CriticalErrorException : InvalidOperationException
      {
      public CriticalErrorException( string aMessage ) : base( aMessage )
        {
        }
      }

    #endregion

    #region const

    protected const string cStdTitle = "Расчет документа";

    #endregion

    #region Members

    protected DocSlot fDoc;
    protected PfrDocContext fDocContext;
    protected PfrEditorSide fEditor;
    protected IProgressBlock fProgress;
    protected Guid fReportID;
    protected EnRecalcAction fAction;
    protected bool fAbortedByUser;
    protected string fErrorMessage;
    /// <summary>
    /// Whether standard recalculation may overwrite cells entered by hand; the manual-override
    /// check sets it and StdRecalcDocument passes it to the calculation process.
    /// </summary>
    protected bool fOverrideManualStdCalcCells = true;
    /// <summary>
    /// Result of the last standard calculation run, written inside the invoked delegate so
    /// StdRecalcDocument can test it afterwards.
    /// </summary>
    private bool fStdRecalcResult;

    #endregion

    #region Properties

    public bool AbortedByUser
      {
      get { return fAbortedByUser; }
      }

    public string ErrorMessage
      {
      get { return fErrorMessage; }
      }

    #endregion

    /// <summary>
    /// Returns false when ReportID is not a valid Guid (ErrorMessage is set and DoRecalc never
    /// runs) or when the user aborted; after a critical error it still returns true, so callers
    /// must check ErrorMessage too.
    /// </summary>
    public bool RecalcDocumentInEditor( DocSlot aDoc, IPfrEditorSide aEditor, IProgressBlock aProgressBlock )
      {
      fAction = EnRecalcAction.Recalc;
      fDoc = aDoc;
      fEditor = (PfrEditorSide)aEditor;
      fDocContext = PfrDocContextProvider.GetDocContext( aDoc );
      fDocContext.InvalidateCache();

      // A missing progress block is replaced by a stub, so fProgress is never null for DoRecalc
      // and for helpers that use it without a check, such as CheckForUserBreak.
      if ( aProgressBlock == null )
        aProgressBlock = ProgressManager.CreateStubProgressBlock();
      fProgress = aProgressBlock;

      // Cleared so that values from an earlier call on this instance do not carry into this
      // result.
      fAbortedByUser = false;
      fErrorMessage = null;

      if ( !Guid.TryParse( fEditor.Editor.ReportID, out fReportID ) )
        {
        fErrorMessage = "Отсутствует или неверно указан ReportID.";
        return false;
        }

      fProgress.SetAppearance( true, 1, 0 );
      fProgress.Caption = cStdTitle;

      try
        {
        DoRecalc();
        }
      catch ( UserBreakException )
        {
        fAbortedByUser = true;
        }
      catch ( CriticalErrorException e )
        {
        fErrorMessage = e.Message;
        }
      finally
        {
        // Also runs when an exception not caught here escapes, which then still reaches the
        // caller.
        FinalizeRecalc();
        }

      return !fAbortedByUser;
      }

    protected virtual void DoRecalc()
      {
      }

    protected virtual void FinalizeRecalc()
      {
      }

    #region For ancestors, общие 

    protected static IB2DocumentManager GetB2DocumentManager()
      {
      return Services.GetB2DocumentManager();
      }

    #endregion

    #region For ancestors, СТАНДАРТНЫЙ ПЕРЕРАСЧЕТ

    protected void RefreshDataInDocument()
      {
      if ( fProgress != null )
        fProgress.InvokeInMainThread( () => GetB2DocumentManager().RefreshDocumentData( fReportID.ToString() ) );
      else
        GetB2DocumentManager().RefreshDocumentData( fReportID.ToString() );
      }

    /// <summary>
    /// Throws UserBreakException when the user picks Cancel in the dialog, which ends DoRecalc.
    /// </summary>
    protected void CheckForManualOverrideInStdRecalc()
      {
      bool lRes = false;
      if ( fProgress != null )
        fProgress.InvokeInMainThread( () => lRes = IntCheckForManualOverrideInStdRecalc() );
      else
        lRes = IntCheckForManualOverrideInStdRecalc();

      if ( !lRes )
        throw new UserBreakException();
      }

    private bool IntCheckForManualOverrideInStdRecalc()
      {
      // Проверим на ручные данные.
      IB2KeyBindingContainer lCheckBindingContainer = B2KeyBindingContainer.GetContainer( fEditor.Editor.ReportID, -1, null );

      // The user is asked only when some binding is marked as edited. Yes clears the edited marks
      // and allows overwriting, and No keeps the manual cells. With no edited bindings,
      // overwriting is allowed.
      if ( lCheckBindingContainer.GetAllBindings().Any( x => x.IsEdited ) )
        {
        switch ( OiDialogs.YesNoCancelMsgBox( "Данные, введенные вручную и которые могут быть рассчитаны, стирать и заменять расчетными?", cStdTitle, System.Windows.Forms.MessageBoxDefaultButton.Button1 ) )
          {
          case System.Windows.Forms.DialogResult.Yes:
            fOverrideManualStdCalcCells = true;
            lCheckBindingContainer.ClearIsEdited( false );
            break;
          case System.Windows.Forms.DialogResult.No:
            fOverrideManualStdCalcCells = false;
            break;
          case System.Windows.Forms.DialogResult.Cancel:
            return false;
          }
        }
      else
        {
        fOverrideManualStdCalcCells = true;
        }

      return true;
      }

    /// <summary>
    /// Sets fStdRecalcResult to true before the run; a false result from the calculation process is
    /// then treated as a user break.
    /// </summary>
    protected void StdRecalcDocument()
      {
      fStdRecalcResult = true;
      if ( fProgress != null )
        fProgress.InvokeInMainThread( () => IntStdRecalcDocument() );
      else
        IntStdRecalcDocument();

      if ( !fStdRecalcResult )
        throw new UserBreakException();
      }

    private void IntStdRecalcDocument()
      {
      B2ProcessCalculate lCalculate = new B2ProcessCalculate( fEditor.Editor.ReportID );
      bool lOverride = fOverrideManualStdCalcCells;
      fStdRecalcResult = lCalculate.Process( "algorithms", null, lOverride, true );
      }

    #endregion

    #region For ancestors, ПРОВЕРКИ

    /// <summary>
    /// Checks the progress block's stop request; call it between steps so that a stop ends
    /// DoRecalc.
    /// </summary>
    protected void CheckForUserBreak()
      {
      if ( fProgress.IsStopPressed( true ) )
        throw new UserBreakException();
      }

    /// <summary>
    /// Returns the exception instead of throwing it, so callers write throw CriticalError(...).
    /// </summary>
    protected CriticalErrorException CriticalError( string aMessage )
      {
      return new CriticalErrorException( aMessage );
      }

    #endregion

    }
  }
