/*
 * Text editor that joins the shared document Copy and Paste composite commands while it has focus.
 * Entering registers its own lazily built commands, and leaving or disposing removes them. A flag
 * keeps it to a single registration at a time.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Prism.Commands;
using DrasaVex.Client.Main.Module.Interface.CompositeCommands;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
  /// <summary>
  /// TextEdit с поддержкой команды буфера обмена.
  /// </summary>
  /// <remarks>
  /// По идее все реализуется ни на уровне ui-control (этот), а на уровне логики.
  /// Но т.к. мы в вполне конкретной ситуации, решил сделать быстро...
  /// </remarks>
  [ToolboxItem(true)]
  public class SDTextEdit : TextEdit
  {
    private DelegateCommand fCopyCommand;
    private DelegateCommand fPasteCommand;
    /// <summary>
    /// True between RegisterCommands and UnregisterCommands, which stops the commands from being
    /// registered twice or removed when they were never added.
    /// </summary>
    private bool            fIsCommandsRegistered;

    #region ctor&dtor
    public SDTextEdit()
    {
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Removes the commands if the control is disposed while it still has focus and OnLeave
        // never ran.
        UnregisterCommands();
      }
      base.Dispose(disposing);
    }

    [SuppressMessage ( "Microsoft.StyleCop.CSharp.NamingRules" ,
                       "SA1300:ElementMustBeginWithUpperCaseLetter" ,
                       Justification = "Reviewed. Suppression is OK here."
                     )
    ]
    private void InitializeComponent()
    {
    }
    #endregion

    /// <summary>
    /// The override is empty and does not call the base, so spin input is ignored.
    /// </summary>
    protected override void OnSpin(SpinEventArgs e)
    {
    }

    public DelegateCommand CopyCommand
    {
      // The command is created once and cached, so UnregisterCommand receives the same instance
      // that was registered.
      get { return fCopyCommand ?? (fCopyCommand = new DelegateCommand(DoCopy, IsCopyAllowed)); }
    }
    
    public DelegateCommand PasteCommand
    {
      get { return fPasteCommand ?? (fPasteCommand = new DelegateCommand(DoPaste, IsPasteAllowed)); }
    }

    protected override void OnEnter(EventArgs e)
    {
      RegisterCommands();
      base.OnEnter(e);
    }

    protected override void OnLeave(EventArgs e)
    {
      UnregisterCommands();
      base.OnLeave(e);
    }

    protected void RegisterCommands()
    {
      if (!fIsCommandsRegistered)
      {
        fIsCommandsRegistered = true;
        DocumentCommands.CopyCommand.RegisterCommand(CopyCommand);
        DocumentCommands.PasteCommand.RegisterCommand(PasteCommand);
      }
    }
    
    protected void UnregisterCommands()
    {
      if (fIsCommandsRegistered)
      {
        fIsCommandsRegistered = false;
        DocumentCommands.CopyCommand.UnregisterCommand(CopyCommand);
        DocumentCommands.PasteCommand.UnregisterCommand(PasteCommand);
      }
    }

    private bool IsCopyAllowed()
    {
      return true;
    }

    private void DoCopy()
    {
      Copy();
    }

    private bool IsPasteAllowed()
    {
      // Paste is offered only while the editor is not read-only, whereas copy is always allowed.
      return !ReadOnly;
    }

    private void DoPaste()
    {
      Paste();
    }

  }
}
