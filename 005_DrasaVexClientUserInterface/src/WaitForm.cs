/*
 * Declares the wait options and glyph enums, a DevExpress wait form that sizes itself to its text
 * and can show a cancel button, and WaitStateKeeper, whose Start pushes it onto IntWaitFormManager
 * and whose Dispose pops it again. The cancel state lives in
 * IntWaitFormManager.IntIsCancelPressed: a click on the form's button sets it, the
 * ResetIsCancelButtonPressed command clears it, and keepers read it through IsCancelPressed. The
 * form changes only through overridden SetCaption and SetDescription and through ProcessCommand,
 * which takes a WaitFormCommand value and, for SetCancelButtonProps, a CancelButtonProps argument.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.UserInterface
{
  /// <summary>
  /// Типы значков в списке OiList
  /// </summary>
  public enum OiListGlyph
  {
    None,
    Empty,
    OK,
    Warning,
    Error,
    Critical,
    Fatal,
    Link,
    Ok = OK,
    Bad = Error
  }

  /// <summary>
  /// Типы значков OiImage
  /// </summary>
  public enum EnImageSize
  {
    None = 0,
    x16 = 16,
    x24 = 24,
    x32 = 32,
    x48 = 48,
  }

  [Flags]
  public enum EnImageFlags
  {
    None = 0,
    /// <summary>
    /// стэп серой подложки под картинкой
    /// </summary>
    GrayBackground = 1,
    White = 2
  }

  [Flags]
  public enum EnWait
  {
    None = 0,
    UseFadeIn = 1,
    DontUseFadeIn = 2,
    ShowCancelBtn = 4,
    HideCancelBtn = 8,
    // names callers give a plain wait form
    PreWait1 = None, Ressource = None,
    Progress = 16, TopMost = 32,
  }

  namespace WaitFormInternal
  {
    internal class OiWaitForm : DevExpress.XtraWaitForm.WaitForm
    {
      public class CancelButtonProps
      {
        public bool Visible;

        public CancelButtonProps()
        {
        }
      }

      public enum WaitFormCommand
      {
        SetCancelButtonProps = 1,
        ResetIsCancelButtonPressed,
        BringTop
      }

      /// <summary>
      /// Pixel width at which the progress panel stops growing and its text starts wrapping
      /// instead.
      /// </summary>
      private const int cMaxWidth = 800;

      public OiWaitForm()
      {
        this.InitializeComponent();
        this.theProgressPanel.AutoHeight = true;
      }

      public override void SetCaption(string aValue)
      {
        // A null argument to ChangeText means "keep the current text", so each setter passes only
        // its own value and leaves the other line unchanged.
        this.ChangeText(Stuff.Denull(aValue), null);
        base.SetCaption(aValue);
      }

      public override void SetDescription(string aValue)
      {
        this.ChangeText(null, Stuff.Denull(aValue));
        base.SetDescription(aValue);
      }

      public override void ProcessCommand(Enum aCmd, object aArg)
      {
        // Only WaitFormCommand values are accepted here, because unboxing an enum of any other
        // type through object throws. The base class handles the command after this switch in
        // every case.
        switch ((WaitFormCommand)(object)aCmd)
        {
          case WaitFormCommand.SetCancelButtonProps:
          {
            // An argument that is not a CancelButtonProps makes this command do nothing.
            var _vlPt = aArg as CancelButtonProps;
            if (_vlPt != null)
              ChangeCancelButtonProps(_vlPt);
          }
            break;
          case WaitFormCommand.ResetIsCancelButtonPressed:
            ResetIsCancelButtonPressed();
            break;
          case WaitFormCommand.BringTop:
            if (Visible)
              BringMeTop();
            break;
        }
        base.ProcessCommand(aCmd, aArg);
      }

      /// <summary>
      /// Measures the wider of the two lines in the panel's own fonts and adds the fixed parts of
      /// the row to get the required width. With the designer values (offset 20, text gap 12,
      /// padding 30, margin 0) and a hidden cancel button, a 790-pixel caption already needs 852
      /// pixels before the ring is added, so the panel is held at 800 pixels and the text wraps.
      /// </summary>
      private void ChangeText(string aCaption, string aDescription)
      {
        var _vlCaption = aCaption ?? theProgressPanel.Caption;
        var _vlDescription = aDescription ?? theProgressPanel.Description;
        int _vlRequiredW = 0;
        using ( var _vlGr = this.CreateGraphics() )
        {
          var _vlSizeW1 = _vlGr.MeasureString(_vlCaption, theProgressPanel.AppearanceCaption.Font).Width;
          var _vlSizeW2 = _vlGr.MeasureString(_vlDescription, theProgressPanel.AppearanceDescription.Font).Width;
          var _vlSizeW = _vlSizeW1 > _vlSizeW2 ? _vlSizeW1 : _vlSizeW2; // textW = max  
          _vlRequiredW = theProgressPanel.ImageHorzOffset +                   // offsetX
            theProgressPanel.RingAnimationDiameter +         // animationDiameter
            theProgressPanel.AnimationToTextDistance +       // animationToText
            theProgressPanel.Padding.Horizontal +             // parent
            theProgressPanel.Margin.Horizontal +              // parent2
            (theCancel.Visible ? theCancel.Width + theCancel.Padding.Horizontal : 0) + // cancelW
            (int)_vlSizeW;                                  // textW
        }
        // Layout is suspended so that the new text, the size limits and the auto-width flag take
        // effect in a single relayout.
        SuspendLayout();
        try
        {
          if (_vlRequiredW >= OiWaitForm.cMaxWidth)
          {
            theProgressPanel.MinimumSize = new System.Drawing.Size(OiWaitForm.cMaxWidth, 0);
            theProgressPanel.AutoWidth = false;
            if (aCaption != null)
              theProgressPanel.Caption = aCaption;
            if (aDescription != null)
              theProgressPanel.Description = aDescription;
          }
          else
          {
            if (aCaption != null)
              theProgressPanel.Caption = aCaption;
            if (aDescription != null)
              theProgressPanel.Description = aDescription;
            theProgressPanel.MinimumSize = System.Drawing.Size.Empty;
            theProgressPanel.AutoWidth = true;
          }
        }
        catch
        {
        }
        ResumeLayout();
      }

      private void ChangeCancelButtonProps(CancelButtonProps aProps)
      {
        // The pressed state is refreshed only when the button becomes visible, so it shows a
        // cancel flag that may have changed while it was hidden.
        if (aProps.Visible != theCancel.Visible)
        {
          theCancel.Visible = aProps.Visible;
          if (theCancel.Visible)
            RefreshIsPressedState();
        }
      }

      private void ResetIsCancelButtonPressed()
      {
        IntWaitFormManager.IntIsCancelPressed = false;
        RefreshIsPressedState();
      }

      private void theCancel_Click(object sender, EventArgs e)
      {
        IntWaitFormManager.IntIsCancelPressed = true;
        RefreshIsPressedState();
      }

      private void RefreshIsPressedState()
      {
        // While cancellation is pending the button is disabled, so the flag cannot be set a second
        // time. Only ResetIsCancelButtonPressed turns the button back on.
        if (IntWaitFormManager.IntIsCancelPressed)
        {
          theCancel.Enabled = false;
          theCancel.Text = "Идёт отмена...";
        }
        else
        {
          theCancel.Enabled = true;
          theCancel.Text = "Отмена";
        }
      }

      public void BringMeTop()
      {
        Activate();
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }

        base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
        this.theProgressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.theCancel = new DevExpress.XtraEditors.SimpleButton();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // theProgressPanel
        // 
        this.theProgressPanel.AnimationToTextDistance = 12;
        this.theProgressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.theProgressPanel.Appearance.Options.UseBackColor = true;
        this.theProgressPanel.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
        this.theProgressPanel.AppearanceCaption.Options.UseFont = true;
        this.theProgressPanel.AppearanceCaption.Options.UseTextOptions = true;
        this.theProgressPanel.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.theProgressPanel.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this.theProgressPanel.AppearanceDescription.Options.UseFont = true;
        this.theProgressPanel.AppearanceDescription.Options.UseTextOptions = true;
        this.theProgressPanel.AppearanceDescription.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.theProgressPanel.AutoHeight = true;
        this.theProgressPanel.AutoWidth = true;
        this.theProgressPanel.BarAnimationElementThickness = 2;
        this.theProgressPanel.CaptionToDescriptionDistance = 5;
        this.theProgressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.theProgressPanel.ImageHorzOffset = 20;
        this.theProgressPanel.Location = new System.Drawing.Point(0, 19);
        this.theProgressPanel.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
        this.theProgressPanel.MaximumSize = new System.Drawing.Size(0, 350);
        this.theProgressPanel.Name = "theProgressPanel";
        this.theProgressPanel.Padding = new System.Windows.Forms.Padding(0, 0, 30, 0);
        this.theProgressPanel.Size = new System.Drawing.Size(180, 35);
        this.theProgressPanel.TabIndex = 0;
        this.theProgressPanel.Text = "theProgressPanel";
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.AutoSize = true;
        this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
        this.tableLayoutPanel1.ColumnCount = 2;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
        this.tableLayoutPanel1.Controls.Add(this.theProgressPanel, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.theCancel, 1, 0);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(246, 73);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 14, 0, 14);
        this.tableLayoutPanel1.RowCount = 1;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(400, 73);
        this.tableLayoutPanel1.TabIndex = 1;
        // 
        // theCancel
        // 
        this.theCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.theCancel.Location = new System.Drawing.Point(231, 25);
        this.theCancel.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
        this.theCancel.Name = "theCancel";
        this.theCancel.Size = new System.Drawing.Size(100, 23);
        this.theCancel.TabIndex = 1;
        this.theCancel.Text = "Отмена";
        this.theCancel.Visible = false;
        this.theCancel.Click += new System.EventHandler(this.theCancel_Click);
        // 
        // OiWaitForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.ClientSize = new System.Drawing.Size(400, 73);
        this.Controls.Add(this.tableLayoutPanel1);
        this.DoubleBuffered = true;
        this.Name = "OiWaitForm";
        this.ShowOnTopMode = DevExpress.XtraWaitForm.ShowFormOnTopMode.AboveAll;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.tableLayoutPanel1.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
      }

      #endregion

      private System.ComponentModel.IContainer components;
      private DevExpress.XtraWaitForm.ProgressPanel theProgressPanel;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private DevExpress.XtraEditors.SimpleButton theCancel;
    }

    public enum EnWaitType
    {
      None,
      Show,
      Hide,
    }

    public interface IWaitStateKeeper : IDisposable
    {
      /// <summary>
      /// Заголовок, выше полоски
      /// </summary>
      string Caption { get; set;  }
      /// <summary>
      /// Подзаголовок, ниже полоски
      /// </summary>
      string SubCaption { get; set; }
      bool IsCancelPressed { get; }
    }

    public class WaitStateKeeper : IWaitStateKeeper, IDisposable
    {
      /// <summary>
      /// fIsDisposed makes Dispose run Finish only once, and fIsOpen makes Start push only once and
      /// Finish pop only after a push.
      /// </summary>
      private bool fIsDisposed;
      private bool fIsOpen;
      private string fCaption;
      private string fSubCaption;

      public EnWaitType ActionType { get; private set; }
      public bool FadeOnStart { get; private set; }
      public bool FadeOnEnd { get; private set; }
      public bool IsCancelVisible { get; private set; }

      public WaitStateKeeper(EnWaitType aActionType, bool aFadeOnStart, bool aFadeOnEnd, string aCaption, string aSubCaption, bool aIsCancelVisible)
      {
        ActionType = aActionType;
        FadeOnStart = aFadeOnStart;
        FadeOnEnd = aFadeOnEnd;
        fCaption = aCaption;
        fSubCaption = aSubCaption;
        IsCancelVisible = aIsCancelVisible;
      }

      public void Dispose()
      {
        Dispose(true);
        GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(bool aDisposing)
      {
        if (aDisposing)
        {
          if (!fIsDisposed)
          {
            fIsDisposed = true;
            Finish();
          }
        }
      }

      public void Start()
      {
        if (!fIsOpen)
        {
          IntWaitFormManager.Push(this);
          fIsOpen = true;
          // Pushes this keeper's stored captions to the manager once this keeper has been pushed
          // on top of it.
          RefreshCaptions();
        }
      }

      private void Finish()
      {
        if (fIsOpen)
        {
          fIsOpen = false;
          IntWaitFormManager.Pop(this);
        }
      }

      public string Caption
      {
        get { return fCaption; }
        set
        {
          fCaption = value;
          // The value is both stored here and sent to the manager at once, so RefreshCaptions can
          // later show it again.
          IntWaitFormManager.Caption = value;
        }
      }

      public string SubCaption
      {
        get { return fSubCaption; }
        set
        {
          fSubCaption = value;
          IntWaitFormManager.SubCaption = value;
        }
      }

      public bool IsCancelPressed
      {
        get
        {
          return IntWaitFormManager.IntIsCancelPressed;
        }
      }

      public void RefreshCaptions()
      {
        IntWaitFormManager.Caption = fCaption;
        IntWaitFormManager.SubCaption = fSubCaption;
      }

      /// <summary>
      /// Show needs the form visible; Hide and None do not.
      /// </summary>
      public bool NeedsFormVisible()
      {
        switch (ActionType)
        {
          case EnWaitType.Show:
            return true;
          case EnWaitType.Hide:
            return false;
          default:
            return false;
        }
      }
    }
  }
}
