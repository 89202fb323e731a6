using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.WinApi;

namespace DrasaVex.Client.UserInterface.ProgressInternal {
  public partial class ProgressForm : DevExpress.XtraEditors.XtraForm {
    #region Поля и св-ва

    class TFormState {
      public Boolean IsStopEnabled;
    }

    // Число прогресс-блоков, которые могут одновременно (отображаться на форме) выделены.
    // Остальные выделения вернут прогресс блоки-заглушки.
    private const Int32 cMaxBlocks = 3;

    private const Int32 cOptimalWidth = 800;

    // Continue action. Gets custom progress implementor as argument.
    private Action<IProgressBlock> fContinueAction;

    // Image.
    private Image fImage;

    // All blocks as array.
    private ProgressBlockControl[] fBlocks;

    // Parent interfaces.
    private IProgressBlock [] fKeepers;

    // Form state on the moment of block allocation.
    private TFormState[] fStates;

    // Num of block allocated (may be one more than activated).
    private Int32 fAllocatedBlocksCount;

    // Num of actually activated blocks on form.
    private Int32 fActivatedBlocksCount;

    // Do we have 'Stop' button?
    private Boolean fStopVisible;

    // Is 'Stop' button enabled.
    private Boolean fStopEnabled;

    // Used for graceful exit.
    private IProgressBlock fFirstBlockKeeper;

    // Optimal form height.
    private Int32 fOptimalHeight;

    // Stop button is pressed. Action stops working.
    // Устанавливается из другого потока. Не использует Lock, т.к.
    // - это всегда запись true. Запись атомарная, чтение не опасное. 
    // - может быть do-events
    // - из соображений легкости и надежности
    private volatile Boolean fStopPressed;

    // Цикл запрашивается редко, чтобы разгрузить контроллер мыши.
    private UInt32 fLastIsStopPressedCheckTime;

    // Action is running.
    // Устанавливается из другого потока. Не использует Lock, т.к.
    // - это всегда запись true. Запись атомарная, чтение не опасное. 
    // - может быть do-events
    // - из соображений легкости и надежности
    private volatile Boolean fIsActionRunning;

    // Shutting down
    //Устанавливается из другого потока. Не использует Lock, т.к.
    //- это всегда запись true. Запись атомарная, чтение не опасное.
    //- может быть do-events
    //- из соображений легкости и надежности
    private volatile Boolean fIsShuttingDown;

    // MessageBox active.
    // Устанавливается из другого потока. Не использует Lock, т.к.
    // - это всегда запись true. Запись атомарная, чтение не опасное. 
    // - может быть do-events
    // - из соображений легкости и надежности
    private volatile Boolean fIsMessageBoxActive;

    // Action thread.
    private Thread fActionThread;

    // Action exception.
    private volatile Exception fActionException;

    // do-events count at the moment of start of action (operation).
    private Int32 fDoEventsCount;


    // Static field for access to the currently working form.
    private static ProgressForm fCurrentForm;
    #endregion

    #region Отображение

    public static ProgressForm CurrentForm {
      get {
        return fCurrentForm;
      }
    } // CurrentForm

    /// <summary>
    /// Only the outermost call creates and shows a form; nested calls while a form is current run
    /// inline on a child block of the deepest allocated one, up to cMaxBlocks deep.
    /// </summary>
    public static void StaticExecute(Action<IProgressBlock> aProgressAction, string aInitialCaption, Image aImage, bool aIsStopVisible) {
      // if no action - skip, do nothing
      if (aProgressAction == null) {
        return;
      } // if action

      // if form already exists - share
      ProgressForm vForm = fCurrentForm;
      if (vForm == null) {
        try {
          using (ProgressForm theProgressForm = new ProgressForm()) {
            fCurrentForm = theProgressForm;
            theProgressForm.Execute(aProgressAction, aInitialCaption, aImage, aIsStopVisible);
            fCurrentForm = null;
          } // using
        } finally {
          // Cleared again in finally so an exception rethrown from Execute never leaves a disposed
          // form as current.
          fCurrentForm = null;
        } // finally
      } else {
        // Create block inside.
        using (IProgressBlock aBlockKeeper = vForm.AllocateBlock(fCurrentForm.GetLastBlock())) {
          aProgressAction(aBlockKeeper);
        } // using
      } // else
    } // StaticExecute

    private ProgressForm() {
      // Initialize discingner design.
      this.InitializeComponent();

      // Prepare collections.
      fBlocks = new ProgressBlockControl[] { this.theBlock1, this.theBlock2, this.theBlock3 };
      // One slot more than cMaxBlocks so fStates[fAllocatedBlocksCount] stays valid when all three
      // blocks are allocated.
      fKeepers = new IProgressBlock[cMaxBlocks + 1];
      fStates = new TFormState[cMaxBlocks + 1];
      for (Int32 i = 0; i <= fStates.Length - 1; i++) {
        fStates[i] = new TFormState();
      } // for i
    } // ProgressForm

    /// <summary>
    /// Action.
    /// </summary>
    internal void Execute(Action<IProgressBlock> aContinueAction, string aInitialCaption, Image aImage, bool aIsStopVisible) {
      // Prepare props.
      fContinueAction = aContinueAction;
      fImage = aImage;
      this.theCaption.Text = aInitialCaption;
      fAllocatedBlocksCount = 0;
      fActivatedBlocksCount = 0;
      fStopVisible = aIsStopVisible;
      fStopEnabled = false;
      fStopPressed = false;
      fIsActionRunning = false;
      fIsShuttingDown = false;
      fIsMessageBoxActive = false;
      fActionException = null;
      fDoEventsCount = 0;
      this.Width = cOptimalWidth;

      // Preview layout.
      this.RebuildLayout(true);

      // Run actions.
      using (IProgressBlock fBlockKeeper = this.AllocateBlock(null)) {
        // The worker thread starts from theFirstTimer after ShowDialog begins its loop, and gets
        // this first block as its argument.
        fFirstBlockKeeper = fBlockKeeper;
        fBlockKeeper.SetAppearance(false, 1, 0);
        fBlockKeeper.Caption = aInitialCaption;

        // Perform actions
        this.theFirstTimer.Enabled = true;
        this.ShowDialog();
        this.theFirstTimer.Enabled = false;
        fFirstBlockKeeper = null;
      } // using

      fContinueAction = null;

      // Rethrow exception.
      if (fActionException != null) {
        // Capture(...).Throw() rethrows the worker's exception on the caller's thread with its
        // original stack trace kept, so callers of StaticExecute see the failure as if the action
        // had run inline.
        ExceptionDispatchInfo.Capture(fActionException).Throw();
      } // if action exception
    } // Execute

    protected override CreateParams CreateParams {
      get {
        // This class style removes the Close item from the window menu, so the user cannot dismiss
        // the dialog while work runs.
        const int CP_NOCLOSE_BUTTON = 0x200;
        CreateParams result = base.CreateParams;
        result.ClassStyle = result.ClassStyle | CP_NOCLOSE_BUTTON;
        return result;
      } // get
    } // CreateParams

    /// <summary>
    /// Do we have 'Stop' button.
    /// </summary>
    public Boolean IsStopVisible {
      get {
        return fStopVisible;
      }
    } // IsStopVisible

    /// <summary>
    /// Is 'Stop' button enabled.
    /// </summary>
    public Boolean IsStopEnabled {
      get {
        return fStopEnabled;
      }
      set {
        Stuff.InvokeIfRequired(this, () => TS_SetIsStopEnabled(value));
      }
    } // IsStopEnabled

    /// <summary>
    /// Resetting the check time forces the next stop-press poll to happen at once.
    /// </summary>
    private void TS_SetIsStopEnabled(Boolean value) {
      // Needs to poll stop button status.
      fLastIsStopPressedCheckTime = 0;

      // Store value.
      if (this.fStopEnabled != value) {
        fStopEnabled = value;
        this.RefreshStopButton();
      } // if value
    } // TS_SetIsStopEnabled

    #endregion

    #region События

    /// <summary>
    /// The action is started from a timer so the dialog is already shown and pumping messages
    /// before the worker begins invoking into it.
    /// </summary>
    private void theFirstTimer_Tick(object sender, EventArgs e) {
      // Disable timer, only once.
      this.theFirstTimer.Enabled = false;

      // Перезапуск.
      fActionException = null;
      fActionThread = new Thread(PerformActionInAnotherThread);
      // The worker copies the UI thread's culture so formatting inside the action matches the
      // caller.
      fActionThread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
      fIsActionRunning = true;
      fActionThread.Start();
    } // theFirstTimer_Tick

    /// <summary>
    /// Runs on the worker thread. fIsActionRunning is cleared in finally so the wait timer and Stop
    /// handler see completion even when the action throws; the exception is kept for Execute to
    /// rethrow after ShowDialog returns.
    /// </summary>
    private void PerformActionInAnotherThread() {
      try {
        try {
          // Perform.
          fContinueAction(fFirstBlockKeeper);

          // Stop polling status.
          fIsActionRunning = false;
        } catch (ThreadAbortException) {
          // Just skip.
        } catch (Exception eChild) {
          // Let parent form know.
          fActionException = eChild;
        } // catch eChild
      } finally {
        fIsActionRunning = false;
      } // finally

      // Post message to parent form.
      try {
        // The form may already be disposed by the time the worker ends, so ObjectDisposedException
        // from the marshalled call is swallowed rather than crashing the worker thread.
        Stuff.InvokeIfRequired(this, () => NotifyActionFinished());
      } catch (ObjectDisposedException) {
      } // catch eDisposed
    } // PerformActionInAnotherThread

    private void theWaitForCompleteTimer_Tick(object sender, EventArgs e) {
      // Not running - inform and close.
      if (!fIsActionRunning) {
        this.ShutdownForm();
      } // if fIsActionRunning
    } // theWaitForCompleteTimer_Tick

    /// <summary>
    /// Close is called at most once; later calls only stop the timer.
    /// </summary>
    private void ShutdownForm() {
      // Stop timer.
      this.theWaitForCompleteTimer.Enabled = false;

      // Stop thread.
      fActionThread = null;

      // Close form!
      if (!fIsShuttingDown) {
        this.Close();
      } // if !fIsShuttingDown

      fIsShuttingDown = true;
    } // ShutdownForm

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);
      // The form has no border, so a one-pixel grey frame is drawn by hand.
      Graphics aPainter = e.Graphics;
      using (Pen aPen = new Pen(Color.DarkGray)) {
        aPainter.DrawRectangle(aPen, 0, 0, this.Width - 1, this.Height - 1);
      } // using aPen
    } // OnPaint

    /// <summary>
    /// Lays out image, caption or active blocks top to bottom, then the Stop button, and sets the
    /// form height to the total. During rebuilds after start the form only grows, never shrinks, to
    /// avoid jitter.
    /// </summary>
    private void RebuildLayout(Boolean aIsInitialization = false) {
      const Int32 cCultureMargin = 20;

      // Display image.
      Int32 x, y;
      if(fImage != null) {
        // Изображение показывается.
        x = Math.Max(fImage.Width, 64);
        y = Math.Max(fImage.Height, 64);
        theImage.SetBounds(cCultureMargin, cCultureMargin + 5, x, y);
        theImage.Image = fImage;
        x = theImage.Right + 25;
        theImage.Visible = true;
      } else {
        // Изображения нет.
        theImage.Visible = false;
        x = 40;
      } // if vImage
      y = cCultureMargin;

      if (fActivatedBlocksCount == 0) {
        // Никаких блоков нет, надо показать только заголовок.
        foreach (ProgressBlockControl block in fBlocks) {
          block.Visible = false;
        } // foreach
        theCaption.SetBounds(x, cCultureMargin, this.Width - x - 40, 80);
        theCaption.Visible = true;
        y = theCaption.Bottom + cCultureMargin;
      } else {
        // На форме есть хоть один блок.
        theCaption.Visible = false;

        // Покажем блоки.
        for (Int32 i = 0; i < fActivatedBlocksCount; i++) {
          ProgressBlockControl aBlock = fBlocks[i];
          aBlock.SetBounds(x, y, this.Width - x - 40, aBlock.Height);
          y += aBlock.Height + 50;
          aBlock.Visible = true;
        } // for i

        // Остальные блоки спрячем.
        for (Int32 i = fActivatedBlocksCount; i < cMaxBlocks; i++) {
          fBlocks[i].Visible = false;
        } // for i
      } // if BlocksCount

      // Положение и ширина останавливающей кнопки.
      if (fStopVisible) {
        this.theStop.SetBounds(x + (this.Width - x - 40 - theStop.Width) / 2, y, 0, 0, BoundsSpecified.Location);
        y += theStop.Height + cCultureMargin;
        this.theStop.Enabled = fStopEnabled;
        this.theStop.Visible = true;
      } else {
        this.theStop.Visible = false;

        if (fActivatedBlocksCount > 0) {
          // Without a Stop button the trailing gap after the last block (50) is reduced by 30.
          y -= cCultureMargin + 10;
        } // if fActivatedBlocksCount
      } // if StopButton Visible

      // Установка параметров кнопки отмены операции.
      RefreshStopButton();

      // Высота вычислена
      this.fOptimalHeight = y;

      // Set optimal size.
      if (fOptimalHeight != this.Height) {
        if (fOptimalHeight > this.Height || aIsInitialization) {
          this.Height = fOptimalHeight;
          if (this.Visible) {
            var aScreen = Screen.FromControl(this);
            Rectangle aScreenBounds = aScreen.WorkingArea;
            // Re-centres vertically only when the form's half-height differs from the work area's
            // half-height by more than a tenth of the screen height.
            Int32 aLastCenter = (this.Bottom - this.Top) / 2;
            Int32 aNewCenter = (aScreenBounds.Bottom - aScreenBounds.Top) / 2;
            if (Math.Abs(aNewCenter - aLastCenter) > aScreenBounds.Height / 10) {
              this.Top = Math.Max(aScreenBounds.Top + (aScreenBounds.Bottom - aScreenBounds.Top - this.Height) / 2, aScreenBounds.Top);
            } // if Math.Abs
          } // if Visible
        } // if fOptimalHeight
      } // if Optimal

      if (fStopVisible) {
        this.theStop.Top = this.Height - cCultureMargin - theStop.Height;
      } // if fStopVisible

      this.Refresh();
    } // RebuildLayout

    private void RefreshStopButton() {
      this.theStop.Visible = fStopVisible;
      this.theStop.Enabled = fStopEnabled && !fStopPressed;
      this.theStop.Text = fStopPressed ? "Идет останов ..." : "Остановить";
      this.theStop.Refresh();
    } // RefreshStopButton

    /// <summary>
    /// Only cMaxBlocks levels get a real control; deeper nesting gets a StubProgressBlock so
    /// callers never need to check the depth. A new real block may be allocated only after the
    /// previous one was activated, so allocated equals activated here.
    /// </summary>
    internal IProgressBlock AllocateBlock(IProgressBlock aParent) {
      if (fAllocatedBlocksCount >= cMaxBlocks) {
        // Prevent some deep levels bug
        return new StubProgressBlock(aParent);
      } // if fAllocatedBlocksCount

      // Check that parent is activated
      if (fAllocatedBlocksCount != fActivatedBlocksCount) {
        throw new InvalidOperationException("Выделение прогресс-блока без активации родительского блока.");
      } // if allocated <> activated

      // Allocate block. Implementor which keeps this object to use.
      IProgressBlock aResult = null;
      Stuff.InvokeIfRequired(this, () => aResult = TS_AllocateBlock());

      // Result.
      return aResult;
    } // AllocateBlock

    private IProgressBlock TS_AllocateBlock() {
      // Save state.
      fStates[fAllocatedBlocksCount].IsStopEnabled = fStopEnabled;

      // New implementor.
      fAllocatedBlocksCount++;
      // Index is zero-based, one less than the new allocated count; e.g. the first allocation gets
      // Index 0 and fBlocks[0].
      var aBlockKeeper = new RegularBlockKeeper() { Index = fAllocatedBlocksCount - 1, Form = this, Block = fBlocks[fAllocatedBlocksCount - 1], };

      // First-level stop button is enabled immediately upon block-level allocation using actual Allocate,
      // it doesn't needs activation. This leads to effect, that the Stop button is displayed immediately
      // upon starting first-level block activity, due to 'Execute'
      if (fStopEnabled) {
        fStopEnabled = false;
        this.RefreshStopButton();
      } // if fStopEnabled

      // Store parentkeeper.
      fKeepers[fAllocatedBlocksCount - 1] = aBlockKeeper;

      fBlocks[fAllocatedBlocksCount - 1].InitAppearance();
      return aBlockKeeper;
    } // TS_AllocateBlock

    internal void ActivateBlock(Int32 aIndex) {
      Stuff.InvokeIfRequired(this, () => TS_ActivateBlock(aIndex));
    } // ActivateBlock

    /// <summary>
    /// Activation must follow allocation in order: only the most recently allocated block may be
    /// activated, and activating it twice is a no-op.
    /// </summary>
    private void TS_ActivateBlock(Int32 aIndex) {
      // Check that it's last allocated block.
      if (aIndex != fAllocatedBlocksCount - 1) {
        throw new InvalidOperationException("Invalid progress-block activation.");
      } // if aIndex 

      // Already activated. Skip processing.
      if (fActivatedBlocksCount == fAllocatedBlocksCount) {
        return;
      } // if fActivatedBlocksCount

      // Check that block not activated yet.
      if (fActivatedBlocksCount != fAllocatedBlocksCount - 1) {
        throw new InvalidOperationException("Invalid progress-block activation.");
      } // if fActivatedBlocksCount

      // Act.
      fActivatedBlocksCount = fAllocatedBlocksCount;

      // Rebuild and refresh layout.
      RebuildLayout(false);
    } // TS_ActivateBlock

    internal void DeallocateBlock(Int32 aIndex) {
      Stuff.InvokeIfRequired(this, () => TS_DeallocateBlock(aIndex));
    } // DeallocateBlock

    /// <summary>
    /// Deallocating index k drops that level and every deeper one, so counts both become k; e.g.
    /// with three blocks, deallocating index 1 leaves one block shown. Out-of-range indices are
    /// ignored.
    /// </summary>
    private void TS_DeallocateBlock(Int32 aIndex) {
      // Some times we can call deallocate by mistake - skip
      if (aIndex > fAllocatedBlocksCount - 1 || aIndex < 0) {
        return;
      } // if fAllocatedBlocksCount

      // Clear all parent keeper values up next level.
      for (Int32 i = fAllocatedBlocksCount - 1; i > aIndex; i--) {
        fKeepers[i] = null;
      } // for i

      // Modify allocated block count
      fAllocatedBlocksCount = aIndex;

      // If after deallocation activated more then allocated - fix
      fActivatedBlocksCount = aIndex;

      // Restore state.
      fStopEnabled = fStates[fAllocatedBlocksCount].IsStopEnabled;

      // Refresh layout.
      this.RebuildLayout(false);
    } // TS_DeallocateBlock

    // Get last allocated or activated block (if none allocated - return null).
    private IProgressBlock GetLastBlock() {
      if (fAllocatedBlocksCount > 0 && fAllocatedBlocksCount <= cMaxBlocks) {
        return fKeepers[fAllocatedBlocksCount - 1];
      } // if fAllocatedBlocksCount
      return null;
    } // GetLastBlock

    internal void InvokeInMainThread(Action aAction) {
      if (this.InvokeRequired) {
        this.Invoke(aAction);
      } else {
        aAction();
      } // if InvokeRequired
    } // InvokeInMainThread
    #endregion

    internal Boolean IsStopPressed() {
      // Stop pressed.
      return fStopPressed;
    } // IsStopPressed

    /// <summary>
    /// If the action has already finished, the button just closes the form; otherwise it only flags
    /// the request, and the action must poll IsStopPressed and return.
    /// </summary>
    private void theStop_Click(object sender, EventArgs e) {
      // Ignore when not active.
      if (!fIsActionRunning) {
        this.ShutdownForm();
        return;
      } // if !fIsActionRunning

      // Already pressed?
      if (fStopPressed)
        return;

      // Store.
      fStopPressed = true;

      // Commit.
      RefreshStopButton();

      // Execution completed completed?
      if (!fIsActionRunning) {
        this.ShutdownForm();
      }

    } // theStop_Click

    /// <summary>
    /// Any message box owned by this form must be closed first: a modal box would otherwise keep
    /// its own loop running and the form could not close underneath it.
    /// </summary>
    private void NotifyActionFinished() {
      // Close message box if any.
      if (fIsMessageBoxActive) {
        this.CloseMessageBox();
      } // if IsMessageBoxActive

      // Close after a while us to get all do.events. caused by app operation break.
      this.ShutdownForm();
      fIsActionRunning = false;
    } // NotifyActionFinished

    /// <summary>
    /// Walks windows of the UI thread owned by this form and closes standard dialog boxes of class
    /// "#32770". If the dialog has a button with id 7, a WM_COMMAND with that id is sent; otherwise
    /// WM_CLOSE.
    /// </summary>
    private void CloseMessageBox() {
      const UInt32 WM_COMMAND = 0x0111;
      const UInt32 WM_CLOSE = 0x0010;
      UInt32 aThreadId = WinUtils.GetCurrentThreadId();
      var aWindows = WinUtils.GetWindowsByThreadID(aThreadId);
      foreach (var aWnd in aWindows) {
        IntPtr aWindowOwner = WinUtils.GetWindowOwner(aWnd);
        if (aWindowOwner == this.Handle) {
          string vClassName = WinUtils.GetWindowClassName(aWnd);
          if (vClassName == "#32770") {
            // dialog box. Yes/No / OK/Cancel 
            IntPtr No = WinUtils.GetDlgItem(aWnd, 7);
            if (No != IntPtr.Zero) {
              WinUtils.SendMessage(aWnd, WM_COMMAND, new IntPtr(7), IntPtr.Zero);
              continue;
            } // if we have No button - press it
            // OK?
            WinUtils.SendMessage(aWnd, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
          } // if type is dialog
        } // if owner found
      } // foreach aWnd
    } // CloseMessageBox

    private void DoEvents() {
      fDoEventsCount++;
      Application.DoEvents();
    } // DoEvents

    private Boolean YesNoMsgBox(String aMessage, String aTitle, MessageBoxDefaultButton aDefaultButton) {
      DialogResult vResult = MessageBox.Show(this, aMessage, aTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, aDefaultButton);
      return vResult == DialogResult.Yes;
    } // YesNoMsgBox

    private void OnBlockLayoutHeightChanged() {
      this.RebuildLayout(false);
    } // OnBlockLayoutHeightChanged

    private void theBlock1_LayoutHeightChanged(object sender, EventArgs e) {
      OnBlockLayoutHeightChanged();
    }

    private void theBlock2_LayoutHeightChanged(object sender, EventArgs e) {
      OnBlockLayoutHeightChanged();
    }

    private void theBlock3_LayoutHeightChanged(object sender, EventArgs e) {
      OnBlockLayoutHeightChanged();
    }

    protected override void Dispose(bool disposing) {
      if(disposing && (components != null)) {
        components.Dispose();
      } // if
      base.Dispose(disposing);
    }
  } // ProgressForm
} // DrasaVex.Client.UserInterface.ProgressInternal
