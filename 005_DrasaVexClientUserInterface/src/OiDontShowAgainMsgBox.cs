/*
 * Shows a modal message box with a chosen set of buttons, an optional icon and an optional "do not
 * show again" check box whose checked state is saved in user settings under an ID. Execute creates
 * a fresh form and calls IntExecute. IntExecute first reads the stored setting and, when it is
 * set, returns a preset answer without showing anything. Otherwise it picks an owner window,
 * creates the buttons, computes every size and position into a TLayout, applies them and shows the
 * dialog. The dialog result is then mapped back onto the button set, and the check box state is
 * stored only after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Drawing.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Skins;
using DevExpress.Skins.XtraForm;
using DevExpress.LookAndFeel;
using DevExpress.LookAndFeel.Helpers;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.UserInterface {
  /// <summary>
  /// The constructor is private, so every instance comes from Execute, one per call. fParams and
  /// the button arrays therefore live only for that single call.
  /// </summary>
  public class OiDontShowAgainMsgBox : XtraForm {
    private const string cFormName = "OiDontShowAgainMsgBox";

    /// <summary>
    /// Field bag handed through Execute to IntExecute. IntExecute keeps a reference to the caller's
    /// instance and writes a default into Caption when it is empty, so the caller's object is
    /// changed.
    /// </summary>
    public class Params {
      public string                   Text;
      public string                   Caption;
      public MessageBoxButtons        ButtonsSet;
      public MessageBoxIcon           IconType                = MessageBoxIcon.Information;
      public MessageBoxDefaultButton  DefaultButton           = MessageBoxDefaultButton.Button1;
      /// <summary>
      /// When null or empty there is no stored-setting lookup and no check box; when set, the same
      /// ID both suppresses later calls and names the settings entry.
      /// </summary>
      public string                   DontShowAgainID;
      /// <summary>
      /// None means the suppressed answer is picked per button set by DontShowAgainAutoResult; any
      /// other value is returned as is on suppressed calls.
      /// </summary>
      public DialogResult             DontShowAgainResult     = DialogResult.None;
      public string                   DontShowText;
      public IWin32Window             Owner;
      /// <summary>
      /// Values of 0 or below fall back to DefaultMaxMessageWidth, and the result is always capped
      /// at MaxForcedWidth.
      /// </summary>
      public int                      MaxMessageWidth;
      /// <summary>
      /// Values of 0 or below fall back to two thirds of the working area height; RoundHeight then
      /// trims the limit down to whole text lines.
      /// </summary>
      public int                      MaxMessageHeight;
      // Правим высоту кнопок.
      public int                      ButtonsHeight;
      /// <summary>
      /// Used only when ButtonsHeight is not positive; the delta is added to both the height and
      /// the width of every button.
      /// </summary>
      public int                      ButtonsHeightDelta;
    }

    /// <summary>
    /// Runs the form through OiDialogs.ExecuteDialogSafe; the using block disposes the form once
    /// IntExecute returns, so nothing outlives the call.
    /// </summary>
    public static DialogResult Execute(Params aParams) {
      return OiDialogs.ExecuteDialogSafe<DialogResult>(delegate() {
        using (OiDontShowAgainMsgBox vBox = new OiDontShowAgainMsgBox()) {
          return vBox.IntExecute(aParams);
        }
      });
    }

    /// <summary>
    /// Read only in CreateButtons. Execute constructs and runs the form in one step, so on that
    /// path it keeps its default of true.
    /// </summary>
    public bool AssignButtonsFont = true;

    // DontShowAgainID - ID. Если не пусто, то при закрытии сообщения с флажком "Больше не выводить" будет сохранено
    //  состояние индикатора в настройки пользователя. При следующем вызове с таким же ID сообщение выводиться не будет.
    public static void InfoMsgBox(string aDontShowAgainID, string aMessage, string aTitle = null, string aDontShowAgainText = null) {
      // A null or empty title is replaced here, so GetDefaultCaption is not reached from this
      // helper.
      if (Stuff.IsNullOrEmpty(aTitle))
        aTitle = "Информация";
      // The returned result is discarded; with the OK set every path in IntExecute ends in
      // DialogResult.OK.
      OiDontShowAgainMsgBox.Execute(new OiDontShowAgainMsgBox.Params {
        Text              = aMessage,
        Caption           = aTitle,
        ButtonsSet        = MessageBoxButtons.OK,
        IconType          = MessageBoxIcon.Asterisk,
        DontShowAgainID   = aDontShowAgainID,
        DontShowText      = aDontShowAgainText
      } );
    }

    // DontShowAgainID - ID. Если не пусто, то при закрытии сообщения с флажком "Больше не выводить" будет сохранено
    //  состояние индикатора в настройки пользователя. При следующем вызове с таким же ID сообщение выводиться не будет.
    //
    // Возвращается флаг: сообщение выводилось вообще (если флажок не был проставлен ранее) и был нажат Y (true) или
    //  сообщение выводилось и был нажат N (false) или сообщение не выводилось
    public static bool YesNoMsgBox(string aDontShowAgainID, string aMessage, string aTitle = null, string aDontShowAgainText = null,
                                    // Если сообщение не выводилось (флажок был проставлен ранее), то ответом станет значение этого параметра
                                    bool aDefaultAnswer = true)
    {
      // A null or empty title is replaced before Params is built, for the same reason as in
      // InfoMsgBox.
      if (Stuff.IsNullOrEmpty(aTitle))
        aTitle = "Вопрос";
      var vResult = OiDontShowAgainMsgBox.Execute(new OiDontShowAgainMsgBox.Params {
        Text              = aMessage,
        Caption           = aTitle,
        ButtonsSet        = MessageBoxButtons.YesNo,
        IconType          = MessageBoxIcon.Question,
        DontShowAgainID   = aDontShowAgainID,
        DontShowText      = aDontShowAgainText,
        DontShowAgainResult = aDefaultAnswer ? DialogResult.Yes : DialogResult.No
      } );
      // Example: a suppressed call with aDefaultAnswer false sets DontShowAgainResult to No,
      // CheckAutoDontShowAgain returns No, and the method yields false without showing anything.
      return vResult == DialogResult.Yes;
    }



    // Параметры

    private OiDontShowAgainMsgBox.Params  fParams;
    /// <summary>
    /// Effective width limit for the message text, resolved in IntExecute before any measuring
    /// takes place.
    /// </summary>
    private int                           fMaxMessageWidth;
    /// <summary>
    /// Effective height limit for the message text; CalcMessageTextBounds rounds it to whole lines.
    /// </summary>
    private int                           fMaxMessageHeight;
    /// <summary>
    /// Buttons indexed in the order of fBResults, not in creation order; BuildLayout places them
    /// left to right and sets tab order in this array order.
    /// </summary>
    private SimpleButton[]                fButtons;
    /// <summary>
    /// Results allowed for this button set; IntExecute uses the array to check the value returned
    /// by ShowDialog.
    /// </summary>
    private DialogResult[]                fBResults;
    /// <summary>
    /// Read by the CreateParams override to remove the close box when the button set gives the
    /// close box no meaningful result.
    /// </summary>
    private bool                          fDisableCloseButton;

    /// <summary>
    /// All spacings go through DpiScale, which truncates: 12 at a scale factor of 1.25 gives 15,
    /// and at 1.75 gives 21.
    /// </summary>
    protected virtual int                 Spacing => DpiScale(12);
    protected virtual int                 LeftEdgeToIconSpacing => DpiScale(20);
    protected virtual int                 IconToTextSpacing => DpiScale(12);
    protected virtual int                 TextToRightEdgeSpacing => DpiScale(24);
    protected virtual int                 LeftEdgeToTextSpacing => DpiScale(24);
    protected virtual int                 LeftEdgeToButtonSpacing => DpiScale(24);
    protected virtual int                 TopEdgeToIconSpacing => DpiScale(24);
    protected virtual int                 TextToButtonSpacing => DpiScale(28);
    protected virtual int                 ButtonToBottomEdgeSpacing => DpiScale(12);
    protected virtual int                 ButtonToLeftRightEdgeSpacing => DpiScale(18);
    protected virtual int                 TextToCheckboxSpacing => DpiScale(18);
    protected virtual int                 CheckboxToButtonSpacing => DpiScale(24);
    /// <summary>
    /// At a factor of 1.0 this is 480 pixels; IntExecute then caps it at two thirds of the working
    /// area width.
    /// </summary>
    protected virtual int                 DefaultMaxMessageWidth => DpiScale(480);


    private OiDontShowAgainMsgBox() {
      InitializeComponent();
    }



    /// <summary>
    /// CS_NOCLOSE is OR'ed into the window class style only when the flag is set, which greys out
    /// the title bar close box and blocks Alt+F4.
    /// </summary>
    protected override CreateParams CreateParams {
      get {
        CreateParams result = base.CreateParams;
        if (fDisableCloseButton)
          result.ClassStyle |= CP_NOCLOSE_BUTTON;
        return result;
      }
    }


    /// <summary>
    /// Checks run in priority order: an active form implementing ISupportTopMost wins, then the
    /// form hosting the owner control, then the active form's own TopMost flag.
    /// </summary>
    protected static bool IsMessageBoxFormNeedTopMost(IWin32Window aOwner) {
      if (Form.ActiveForm != null && Form.ActiveForm is ISupportTopMost)
        return ((ISupportTopMost) Form.ActiveForm).IsTopMost;
      Control vControl = aOwner as Control;
      if (vControl != null) {
        Form vForm = vControl.FindForm();
        if (vForm != null)
          return vForm.TopMost;
      }
      var vActiveForm = Form.ActiveForm;
      // Returns false when the active form belongs to another thread, so its TopMost flag is never
      // read across threads.
      if (vActiveForm == null || vActiveForm.InvokeRequired)
        return false;
      return vActiveForm.TopMost;
    }

    /// <summary>
    /// The steps must run in this order: buttons must exist before BuildLayout measures them, and
    /// the check box text must be set before layout reads its size.
    /// </summary>
    private DialogResult IntExecute(Params aParams) {
      fParams = aParams;
      DialogResult vResult = DialogResult.None;
      // A stored "do not show again" flag ends the call here, before any owner, button or layout
      // work is done.
      if (CheckAutoDontShowAgain(ref vResult))
        return vResult;

      if (Stuff.IsNullOrEmpty(fParams.Caption))
        fParams.Caption = GetDefaultCaption(fParams);

      IWin32Window vOwnerWindow = PrepareOwner();
      String vDontShowText = fParams.DontShowText;
      if (Stuff.IsNullOrEmpty(vDontShowText))
        vDontShowText = "Больше не показывать";
      // Set before BuildLayout, because the check box is AutoWidth and its width feeds
      // CheckboxWidth during layout.
      theDontShowAgain.Text = vDontShowText;
      fMaxMessageWidth = fParams.MaxMessageWidth;
      if (fMaxMessageWidth <= 0)
        fMaxMessageWidth = DefaultMaxMessageWidth;
      // Example: on a 1920 wide working area MaxForcedWidth is 1920/3*2 = 1280, so a requested
      // width of 2000 becomes 1280.
      fMaxMessageWidth = Math.Min(fMaxMessageWidth, MaxForcedWidth());
      fMaxMessageHeight = fParams.MaxMessageHeight;
      if (fMaxMessageHeight <= 0)
        fMaxMessageHeight = SystemInformation.WorkingArea.Height / 3 * 2;
      theText.Properties.Appearance.BackColor = this.BackColor;
      theText.Properties.Appearance.Options.UseBackColor = true;
      CreateButtons();
      BuildLayout();
      // Sets fDisableCloseButton from the button set. YesNo and AbortRetryIgnore map to None, so
      // their close box is disabled.
      fDisableCloseButton = GetCloseButtonResult(fParams) == DialogResult.None;
      if (IsMessageBoxFormNeedTopMost(vOwnerWindow))
        TopMost = true;
      if (vOwnerWindow != null)
        vResult = ShowDialog(vOwnerWindow);
      else
        vResult = ShowDialog();
      // ShowDialog can return a value that matches no button, such as Cancel when the close box of
      // an OK box is used. That value is remapped to the close-button result, or to the first
      // result in the set when the set has none.
      if (Array.IndexOf(fBResults, vResult) == -1) {
        vResult = GetCloseButtonResult(fParams);
        if (vResult == DialogResult.None)
          vResult = fBResults[0];
      }
      // The flag is stored only when the check box was shown and ticked; the next call with the
      // same ID then returns early in CheckAutoDontShowAgain.
      if (HasCheckbox() && theDontShowAgain.Checked && Stuff.NotNullOrEmpty(fParams.DontShowAgainID)) {
        using (var vSettings = SettingsStorage.DontShowAgainSettings(fParams.DontShowAgainID)) 
          vSettings.SetValue("On", true);
      }
      return vResult;
    }

    // Безопасно для клиентских приложений получить родительское окно для окна описываемого класса.
    protected static Form GuessOwner() {
      // A form on another thread is not used as owner; null makes PrepareOwner centre the box on
      // screen.
      Form vcurrOwner = Form.ActiveForm;
      if (vcurrOwner == null || vcurrOwner.InvokeRequired)
        return null;
      // A splash form is skipped in favour of its owner.
      if (vcurrOwner is DevExpress.XtraSplashForm.SplashFormBase && vcurrOwner.Owner != null)
        return vcurrOwner.Owner;
      // Walks up through owned tool-like forms, those hidden from the taskbar and not topmost,
      // towards the form that owns them. The walk stops at an owner whose location is
      // ControlHelper.InvalidPoint.
      while (vcurrOwner != null && vcurrOwner.Owner != null && vcurrOwner.ShowInTaskbar == false 
              && vcurrOwner.TopMost == false && vcurrOwner.Owner.Location != ControlHelper.InvalidPoint)
        vcurrOwner = vcurrOwner.Owner;
      return vcurrOwner;
    }

    private IWin32Window PrepareOwner() {
      // An explicit Params.Owner takes precedence; GuessOwner is only consulted when it is null.
      IWin32Window rResult = fParams.Owner;
      if (rResult == null)
      rResult = GuessOwner();
      if (rResult != null) {
        Control vControl = rResult as Control;
        if (vControl != null) {
          // Hidden owner controls, hidden or minimized owner forms and forms at InvalidPoint are
          // all dropped, so the dialog is never centred on something the user cannot see.
          if (!vControl.Visible)
            rResult = null;
          else if (vControl.FindForm() is Form vControlForm) {
            if (!vControlForm.Visible || vControlForm.WindowState == FormWindowState.Minimized || vControlForm.Location == ControlHelper.InvalidPoint)
              rResult = null;
            if (rResult != null) {
              // Right-to-left settings are copied only from an owner that is actually kept.
              this.RightToLeft = vControlForm.RightToLeft;
              this.RightToLeftLayout = vControlForm.RightToLeftLayout;
            }
          }
        } 
      }
      // Without an owner the box gets its own taskbar button and centres on screen; with one it
      // centres on the owner and stays off the taskbar.
      if (rResult == null) {
        ShowInTaskbar = true;
        StartPosition = FormStartPosition.CenterScreen;
      } else {
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterParent;
      }
      return rResult;
    }

    private bool CheckAutoDontShowAgain(ref DialogResult rResult) {
      if (Stuff.IsNullOrEmpty(fParams.DontShowAgainID))
        return false;
      using (var vSettings = SettingsStorage.DontShowAgainSettings(fParams.DontShowAgainID)) {
        // Only the "On" value is read, the same key IntExecute writes after a ticked close; a
        // missing value counts as false.
        if (vSettings.GetBool("On", false)) {
          // An explicit DontShowAgainResult wins; otherwise the per-set default from
          // DontShowAgainAutoResult is used.
          if (fParams.DontShowAgainResult != DialogResult.None)
            rResult = fParams.DontShowAgainResult;
          else
          rResult = DontShowAgainAutoResult(fParams);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Array order sets both the left-to-right order of the buttons and the index that
    /// MessageBoxDefaultButton refers to. Any value not listed throws.
    /// </summary>
    static private DialogResult[] MessageBoxButtonsToDialogResults(MessageBoxButtons aValue) {
      switch (aValue) {
        case MessageBoxButtons.OK:
          return new DialogResult[] {DialogResult.OK};
        case MessageBoxButtons.OKCancel:
          return new DialogResult[] {DialogResult.OK, DialogResult.Cancel};
        case MessageBoxButtons.AbortRetryIgnore:
          return new DialogResult[] {DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore};
        case MessageBoxButtons.RetryCancel:
          return new DialogResult[] {DialogResult.Retry, DialogResult.Cancel};
        case MessageBoxButtons.YesNo:
          return new DialogResult[] {DialogResult.Yes, DialogResult.No};
        case MessageBoxButtons.YesNoCancel:
          return new DialogResult[] {DialogResult.Yes, DialogResult.No, DialogResult.Cancel};
        default:
          throw new ArgumentException("EnButtons");
      }
    }

    /// <summary>
    /// Gives a zero-based index into the results array; CreateButtons wraps it modulo the button
    /// count, so Button3 on a one-button set still selects index 0.
    /// </summary>
    static private int MessageBoxDefaultButtonToInt(MessageBoxDefaultButton aValue) {
      switch (aValue) {
        case MessageBoxDefaultButton.Button1:
          return 0;
        case MessageBoxDefaultButton.Button2:
          return 1;
        case MessageBoxDefaultButton.Button3:
          return 2;
        default:
          throw new ArgumentException("defaultButton");
      }
    }

    /// <summary>
    /// Answer used when a suppressed message has no explicit DontShowAgainResult; in every listed
    /// set the answer is one of that set's buttons.
    /// </summary>
    static private DialogResult DontShowAgainAutoResult(Params aParams) {
      if (aParams.DontShowAgainResult == DialogResult.None) {
        switch (aParams.ButtonsSet) {
          case MessageBoxButtons.OK:
            return DialogResult.OK;
          case MessageBoxButtons.OKCancel:
            return DialogResult.OK;
          case MessageBoxButtons.AbortRetryIgnore:
            return DialogResult.Abort;
          case MessageBoxButtons.RetryCancel:
            return DialogResult.Cancel;
          case MessageBoxButtons.YesNo:
            return DialogResult.Yes;
          case MessageBoxButtons.YesNoCancel:
            return DialogResult.Yes;
          default:
            return DialogResult.Cancel;
        }
      } 
      return aParams.DontShowAgainResult;
    }

    /// <summary>
    /// Result assumed for the title bar close box. None marks sets without a neutral button, for
    /// which IntExecute disables the close box.
    /// </summary>
    static private DialogResult GetCloseButtonResult(Params aParams) {
      switch (aParams.ButtonsSet) {
        case MessageBoxButtons.OK:
          return DialogResult.OK;
        case MessageBoxButtons.OKCancel:
          return DialogResult.Cancel;
        case MessageBoxButtons.AbortRetryIgnore:
          return DialogResult.None;
        case MessageBoxButtons.RetryCancel:
          return DialogResult.Cancel;
        case MessageBoxButtons.YesNo:
          return DialogResult.None;
        case MessageBoxButtons.YesNoCancel:
          return DialogResult.Cancel;
        default:
          return DialogResult.None;
      }
    }

    /// <summary>
    /// Values not listed fall back to the enum name.
    /// </summary>
    protected virtual String GetButtonText(DialogResult aDlgResult) {
      switch (aDlgResult) {
        case DialogResult.OK:
          return "OK";
        case DialogResult.Cancel:
          return "Отмена";
        case DialogResult.Abort:
          return "Прервать";
        case DialogResult.Retry:
          return "Повтор";
        case DialogResult.Ignore:
          return "Пропустить";
        case DialogResult.Yes:
          return "Да";
        case DialogResult.No:
          return "Нет";
        default:
          return aDlgResult.ToString();
      }
    }

    /// <summary>
    /// Hand and Exclamation share one caption. Asterisk and every unlisted icon share the plain
    /// message caption.
    /// </summary>
    protected virtual String GetDefaultCaption(Params aParams) {
      switch (fParams.IconType) {
        case MessageBoxIcon.Hand:
          return "Ошибка";
        case MessageBoxIcon.Question:
          return "Вопрос";
        case MessageBoxIcon.Exclamation:
          return "Ошибка";
        case MessageBoxIcon.Asterisk:
          return "Сообщение";
        default:
          return "Сообщение";
      }
    }

    /// <summary>
    /// On Vista or later the stock icon is passed through StockIconHelper.GetWindows8AssociatedIcon
    /// before it is shown.
    /// </summary>
    static private Icon MessageBoxIconToIcon(MessageBoxIcon aValue) {
      Icon icon = GetAssociatedIcon(aValue);
      if (NativeVista.IsVistaOrLater)
        return StockIconHelper.GetWindows8AssociatedIcon(icon);
      return icon;
    }

    /// <summary>
    /// Error, Stop, Warning and Information are aliases of Hand, Exclamation and Asterisk in
    /// MessageBoxIcon, so they take these same branches. BuildLayout calls this only when HasIcon
    /// is true, so None is not reached from there.
    /// </summary>
    static private Icon GetAssociatedIcon(MessageBoxIcon aValue) {
      switch (aValue) {
        case MessageBoxIcon.None:
          return null;
        case MessageBoxIcon.Hand:
          return SystemIcons.Error;
        case MessageBoxIcon.Exclamation:
          return SystemIcons.Exclamation;
        case MessageBoxIcon.Asterisk:
          return SystemIcons.Information;
        case MessageBoxIcon.Question:
          return SystemIcons.Question;
        default:
          throw new ArgumentException("icon");
      }
    }

    /// <summary>
    /// Hook for subclasses that runs after the padding and height adjustments and before the width
    /// is applied; the base version leaves the size unchanged.
    /// </summary>
    protected virtual void CorrectButtonSize(DialogResult aDlgResult, SimpleButton aButton, ref Size rSize) {
    }

    private void CreateButtons() {
      // Buttons are built once per form; a repeated call keeps the existing set.
      if (fButtons != null)
        return;
      int vButtonsMaxHeight = 0;
      fBResults = MessageBoxButtonsToDialogResults(fParams.ButtonsSet);
      int vButtonDef = MessageBoxDefaultButtonToInt(fParams.DefaultButton);
      float vScaleFactor = DpiProvider.Default.DpiScaleFactor;
      int vCount = fBResults.Length;
      fButtons = new SimpleButton[vCount];
      for (int I = 0; I < vCount; I++) {
        // Creation starts at the default button and wraps around. Example: YesNoCancel with
        // Button2 gives vKI = 1, 2, 0, so No is created first and becomes AcceptButton, while
        // fButtons keeps the order Yes, No, Cancel.
        int vKI = (vButtonDef + I) % vCount;
        SimpleButton vButton = new SimpleButton();
        vButton.Scale(new SizeF(vScaleFactor, vScaleFactor));
        if (AssignButtonsFont)
          vButton.Font = this.Font;
        vButton.LookAndFeel.Assign(this.LookAndFeel);
        fButtons[vKI] = vButton;
        vButton.DialogResult = fBResults[vKI];
        if (vButton.DialogResult == DialogResult.None)
          throw new ArgumentException("The 'DialogResult.None' button cannot be specified", "buttons");
        // Esc maps to the Cancel button whenever the set has one.
        if (vButton.DialogResult == DialogResult.Cancel)
          this.CancelButton = vButton;
        vButton.Text = GetButtonText(vButton.DialogResult);
        Size vButtonBestSize = vButton.CalcBestSize();
        //  Размер: ширина считается без учёта отступов
        //  кнопка выглядит "прижатой к тексту": в том числе возникает эстетически неудобная ситуация, когда
        //  акселератор в конце надписи, а рамка далеко за её концом. Выправим слегка.
        vButtonBestSize.Width += DpiScale(5);
        // The 5 pixels are DPI scaled and added to both dimensions before any caller-requested
        // height change.
        vButtonBestSize.Height += DpiScale(5);

        // Example: a best height of 28 with ButtonsHeight 34 gives a difference of 6, so the
        // button grows to 34 high and 6 wider. With ButtonsHeight 0 and ButtonsHeightDelta -4 it
        // shrinks by 4 in both dimensions.
        int vDifHeight = 0;
        if (fParams.ButtonsHeight > 0)
          vDifHeight = fParams.ButtonsHeight - vButtonBestSize.Height;
        else {
          if (fParams.ButtonsHeightDelta == 0)
            vDifHeight = 0;
          else vDifHeight = fParams.ButtonsHeightDelta;
        }
        if (vDifHeight != 0) {
          vButtonBestSize.Height += vDifHeight;
          vButtonBestSize.Width +=  vDifHeight;
        }

        //  Подогнать размер отличным от системного образом
        CorrectButtonSize(fBResults[vKI], vButton, ref vButtonBestSize);
        //  Размер: выбрать максимальный размер для устранения поломки
        //  раскладки на контроле с выбранным шрифтом
        if (vButtonBestSize.Width > vButton.Width)
          vButton.Width = vButtonBestSize.Width;
        // Tracks the tallest button so every button can be given one common height afterwards.
        if (vButtonBestSize.Height > vButtonsMaxHeight)
          vButtonsMaxHeight = vButtonBestSize.Height;
        Controls.Add(vButton);
        if (I == 0)
          this.AcceptButton = vButton;
      }
      if (vButtonsMaxHeight > 0) {
        //  Размер: выровнять размеры всех кнопок
        foreach (SimpleButton vButton in fButtons)
          vButton.Height = vButtonsMaxHeight;
      }
      foreach (SimpleButton vButton in fButtons)
        vButton.Height = vButtonsMaxHeight;
      // With a single button, Esc triggers it as well, so an OK box closes with OK.
      if (vCount == 1)
        CancelButton = fButtons[0];
    }

    private void BuildLayout() {
      // First computes every size and position into a TLayout, then applies them to the controls;
      // nothing on the form moves until the application part.
      TLayout vL = new TLayout();
      //  Рассчитать необходимый размер для заголовка: шапка внутри получившихся рамок
      vL.CaptionWidth = CalcCaptionWidth(fParams.Caption);

      //  Размеры текста: текст внутри рамок должен уложиться в пределах формы
      CalcMessageTextBounds(fParams.Text, 0, out vL.MessageSize, out vL.ShowMessageScrollbar);
      vL.ButtonsSize = CalcButtonsBlockSize();

      // Width of the icon and text row, including side spacing, for the message at its first
      // measured size.
      int vMessageLevelWidth = GetMessageLevelWidth(vL.MessageSize.Width);
      //  Контроль доступности галочки "Не выводить больше никогда"
      int vCheckboxLevelWidth = 0;
      // Нужно или нет показывать "Не выводить больше никогда"
      vL.ShowCheckbox = HasCheckbox();
      if (vL.ShowCheckbox) {
        vCheckboxLevelWidth = GetMessageLevelWidth(CheckboxWidth());
        vL.CheckboxSize.Width = CheckboxWidth();
        vL.CheckboxSize.Height = CheckboxHeight();
      }

      //  Размеры главной формы: расчёт размера исходя из внутреннего содержимого
      int vPreferedFormWidth = Stuff.Max(vL.CaptionWidth, vMessageLevelWidth, vCheckboxLevelWidth, vL.ButtonsSize.Width + 2 * ButtonToLeftRightEdgeSpacing);
      vPreferedFormWidth = Math.Min(vPreferedFormWidth, MaxForcedWidth());
      // When another row is wider, the text is measured again for the wider area so it can use the
      // extra room. Example at scale 1, no icon: message 200 gives a row of 248; a caption of 300
      // wins, and the text is measured again for 300 - 48 = 252.
      if (vPreferedFormWidth > vMessageLevelWidth) {
        //  Размеры главной формы: пересчёт размера с учётом новой ширины
        int vMessageWidth = GetMessageWidthFromClientWidth(vPreferedFormWidth);
        CalcMessageTextBounds(fParams.Text, vMessageWidth, out vL.MessageSize, out vL.ShowMessageScrollbar);
      }

      //  Позиционирование: координаты левого верхнего угла каждого блока классическим методом
      int vPosY = 0;
      Padding vFormContentMargins2 = GetFormContentMargins2();
      vPosY += TopEdgeToIconSpacing;

      vL.ShowIcon = HasIcon();
      int vIconWidth = IconWidth();
      int vIconHeight = IconHeight();
      if (vL.ShowIcon) {
        vL.IconPos.X = vFormContentMargins2.Left + LeftEdgeToIconSpacing;
        vL.IconPos.Y = vPosY;
        vL.MessagePos.X = vL.IconPos.X + vIconWidth + IconToTextSpacing;
        // Text shorter than the 32 pixel icon is centred against it: an 18 high text gets Y = 24 +
        // (32 - 18) / 2 = 31.
        if (vL.MessageSize.Height >= vIconHeight) {
          vL.MessagePos.Y = vL.IconPos.Y;
          vPosY += vL.MessageSize.Height;
        } else {
          vL.MessagePos.Y = vL.IconPos.Y + (vIconHeight - vL.MessageSize.Height) / 2;
          vPosY += vIconHeight;
        }
      } else {
        vL.MessagePos.X = vFormContentMargins2.Left + LeftEdgeToTextSpacing;
        vL.MessagePos.Y = vPosY;
        vPosY += vL.MessageSize.Height;
      }

      //  Позиционирование: если показываем флажок, то он под текстом
      if (vL.ShowCheckbox) {
        //  Позиционирование: флажок
        vPosY = (vL.MessagePos.Y + vL.MessageSize.Height) + TextToCheckboxSpacing;
        vL.CheckboxPos.X = vL.MessagePos.X;
        vL.CheckboxPos.Y = vPosY;
        //  Позиционирование: кнопки под флажком
        vPosY += vL.CheckboxSize.Height + CheckboxToButtonSpacing;
        //  Контроль высоты: если текст сообщения невысокий
        if (vL.MessageSize.Height < 32)
          vPosY -= DpiScale(2);
      } else {
        //  Позиционирование: кнопки под текст
        vPosY += TextToButtonSpacing;
      }

      int vButtonsWidth = vL.ButtonsSize.Width;
      int vButtonsHeight = vL.ButtonsSize.Height;

      // Buttons are centred horizontally; a negative X is possible only if the buttons are wider
      // than the width cap.
      vL.ButtonsPos.X = (vPreferedFormWidth - vButtonsWidth) / 2;
      vL.ButtonsPos.Y = vPosY;
      vPosY += vButtonsHeight;

      //  Позиционирование: конец раскладки
      vPosY += ButtonToBottomEdgeSpacing;

      //  Расчёт размера формы: внутренний прямоугольник "клиентской области"
      vL.FormClientSize.Width = vPreferedFormWidth;
      // Client height is the running total of all vertical blocks and spacings.
      vL.FormClientSize.Height = vPosY;

      //
      //=== Применение ============================================================================

      //  Форма: внутренний размер с учётом заголовка
      ClientSize = vL.FormClientSize;
      //  Форма: заголовок
      Text = fParams.Caption;
      //  Значок
      if (vL.ShowIcon) {
        //  Иконка
        theImage.Location = vL.IconPos;
        // This happens only when ShowIcon is true, so the None case of GetAssociatedIcon is not
        // reached here.
        theImage.Image = MessageBoxIconToIcon(fParams.IconType);
        //  Положение и видимость
        theImage.Visible = true;
      } else {
        //  Видимость: просто скрыть
        theImage.Visible = false;
      }

      //  Текст сообщения: положение
      theText.Properties.Appearance.BackColor = this.BackColor;
      theText.Properties.Appearance.Options.UseBackColor = true;

      theText.Location = vL.MessagePos;
      theText.Size = vL.MessageSize;
      //  Текст сообщения: прокрутка
      theText.Properties.ScrollBars = vL.ShowMessageScrollbar ? ScrollBars.Vertical : ScrollBars.None;
      //  Текст сообщения: текст
      theText.Text = fParams.Text;
      //  Флажок "Больше не выводить": видимость
      theDontShowAgain.Visible = vL.ShowCheckbox;
      //  Флажок "Больше не выводить": позиция
      theDontShowAgain.Location = vL.CheckboxPos;

      //
      //  Кнопки (основное)
      //
      int x_pos = vL.ButtonsPos.X;
      int index = 0;
      foreach (SimpleButton vB in fButtons) {
        // Кнопки: позиция
        vB.Location = new Point(x_pos, vL.ButtonsPos.Y);
        // Buttons are placed in fButtons order, each followed by Spacing, matching the total
        // computed in CalcButtonsBlockSize.
        x_pos += vB.Width + Spacing;
        // Кнопки: очерёдность переключения фокуса (tab)
        vB.TabIndex = index;
        index++;
        // Кнопки: отображение
        vB.Visible = true;
      }
    }

    /// <summary>
    /// A width of 0 or below means fMaxMessageWidth. The text is measured unwrapped first; only
    /// when that is too wide is it wrapped at the limit. Height beyond the line-rounded limit is
    /// clipped and a scrollbar is requested.
    /// </summary>
    private void CalcMessageTextBounds(string aText, int aMaxMessageWidth, out  Size rSize, out bool rScrollbar) {
      int vMaxHeight = 0;
      int vMinHeight = 0;
      if (aMaxMessageWidth <= 0)
        aMaxMessageWidth = fMaxMessageWidth;
      using (Graphics vGraphics = theText.CreateGraphics()) {
        MemoEditViewInfo vMemoEditViewInfo = theText.GetViewInfo() as MemoEditViewInfo;
        AppearanceObject vAppearance = vMemoEditViewInfo.PaintAppearance;
        // vMaxHeight is the largest whole-line height within the limit; vMinHeight, from a limit
        // of 1, is always exactly one line.
        vMaxHeight = RoundHeight(vGraphics, vAppearance, fMaxMessageHeight);
        vMinHeight = RoundHeight(vGraphics, vAppearance, 1);
        Size vTextSize = vAppearance.CalcTextSizeInt(vGraphics, aText, 0);
        if (vTextSize.Width <= aMaxMessageWidth) {
          rSize = vTextSize;
          if (vTextSize.Height <= vMaxHeight)
            rScrollbar = false;
          else {
            rSize.Height = vMaxHeight;
            rScrollbar = true;
          }
        } else {
          vTextSize = vAppearance.CalcTextSizeInt(vGraphics, aText, aMaxMessageWidth);
          if (vTextSize.Height <= vMaxHeight) {
            rSize = vTextSize;
            rScrollbar = false;
          } else {
            // The width is fixed to the limit here because wrapped text that overflows will scroll
            // inside that width.
            rSize = new Size(aMaxMessageWidth, vMaxHeight);
            rScrollbar = true;
          }
        }
        //  Ограничить минимальный размер
        rSize.Width = Math.Max(rSize.Width, 16);
        rSize.Height = Math.Max(rSize.Height, vMinHeight);
        //  Добавить обрамление
        rSize.Width += 2;
        rSize.Height += 2;
      }
    }

    /// <summary>
    /// Two thirds of the working area width after integer division; it caps the message width, the
    /// caption width and the form width.
    /// </summary>
    private int MaxForcedWidth() {
      return SystemInformation.WorkingArea.Width / 3 * 2;
    }

    private int CalcCaptionWidth(String aCaption) {
      int rResult = 0;
      //  Считать размер заголовка с учётом шрифта
      GraphicsInfo vGInfo = new GraphicsInfo();
      // The null graphics added here is released in the finally block, even when measuring throws.
      vGInfo.AddGraphics(null);
      try {
        using (StringFormat vStringFormat = TextOptions.DefaultStringFormat.Clone() as StringFormat) {
          vStringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
          using (Font vCaptionFont = GetCaptionFont()) {
            //  Ширина текста
            int wtext = DpiScale(10) + (int)Math.Ceiling(vGInfo.Cache.CalcTextSize(aCaption, vCaptionFont, vStringFormat, 0).Width);
            //  Ширина шапки
            int wcaption = wtext + GetFormCaptionContentMargins().Horizontal;
            //  Ширина крестика
            int wcbutton = wcaption + GetCloseButtonWidth();
            //  Требуемая ширина
            int maxforcesize = MaxForcedWidth();
            rResult = Math.Min(maxforcesize, wcbutton);
          }
        }
      } finally {
        vGInfo.ReleaseGraphics();
      }
      return rResult;
    }

    //  Рассчитать размер блока с кнопками
    private Size CalcButtonsBlockSize() {
      int vWidth = 0;
      int vHeight = 0;
      bool vFirst = true;
      foreach (SimpleButton vButton in fButtons) {
        if (vFirst)
          vFirst = false;
        else
          vWidth += Spacing;
        vWidth += vButton.Width;
        if (vButton.Height > vHeight)
          vHeight = vButton.Height;
      }
      return new Size(vWidth, vHeight);
    }

    //  Определить наличие значка
    private bool HasIcon() {
      switch (fParams.IconType) {
        case MessageBoxIcon.Hand:
        case MessageBoxIcon.Question:
        case MessageBoxIcon.Exclamation:
        case MessageBoxIcon.Asterisk:
          return true;
        default:
          return false;
      }
    }

    //  Ширина значка
    private int IconWidth() {
      return 32;
    }

    //  Высота значка
    private int IconHeight() {
      return 32;
    }

    //  Определяет, нужен ли checkbox (можно будет не выводить данное сообщение в дальнейшем).
    private bool HasCheckbox() {
      // The check box is shown exactly when an ID is given, the same condition under which the
      // state is saved.
      return Stuff.NotNullOrEmpty(fParams.DontShowAgainID);
    }

    //  Ширина checkbox
    private int CheckboxWidth() {
      return theDontShowAgain.Width;
    }

    //  Высота checkbox
    private int CheckboxHeight() {
      return theDontShowAgain.Height;
    }

    /// <summary>
    /// Inverse of GetMessageLevelWidth. With an icon at scale 1 the fixed parts are 20 + 32 + 12 +
    /// 24 = 88, so a client width of 400 leaves 312 for text.
    /// </summary>
    private int GetMessageWidthFromClientWidth(int aClientWidth) {
      //  Вычесть ограничительные белые отступы
      if (HasIcon())
        return aClientWidth - LeftEdgeToIconSpacing - IconWidth() - IconToTextSpacing - TextToRightEdgeSpacing - GetFormContentMargins2().Horizontal;
      return aClientWidth - LeftEdgeToTextSpacing - TextToRightEdgeSpacing - GetFormContentMargins2().Horizontal;
    }
    private int GetMessageLevelWidth(int aMessageWidth) {
      if (HasIcon())
        return LeftEdgeToIconSpacing + IconWidth() + IconToTextSpacing + aMessageWidth + TextToRightEdgeSpacing + GetFormContentMargins2().Horizontal;
      return LeftEdgeToTextSpacing + aMessageWidth + TextToRightEdgeSpacing + GetFormContentMargins2().Horizontal;
    }

    /// <summary>
    /// Skinned forms measure the skin's close button; other forms use the system caption button
    /// width.
    /// </summary>
    private int GetCloseButtonWidth() {
      if (IsCustomPainter == false)
        return SystemInformation.CaptionButtonSize.Width;
      FormCaptionButton vCaptionButton = new FormCaptionButton(FormCaptionButtonKind.Close);
      ObjectPainter vPainter = new FormCaptionButtonSkinPainter(FormPainter);
      return vPainter.CalcObjectMinBounds(vCaptionButton).Width;
    }

    /// <summary>
    /// Returns a fresh font in both branches; CalcCaptionWidth disposes it with using.
    /// </summary>
    private Font GetCaptionFont() {
      if (IsCustomPainter == false)
        return ControlUtils.GetCaptionFont();
      return (Font) new AppearanceObject(FormPainter.GetDefaultAppearance()).Font.Clone();
    }

    private Padding GetFormCaptionContentMargins() {
      if (IsCustomPainter == false)
        return Padding.Empty;
      return FormSkins.GetSkin(FormPainter.Provider)[FormSkins.SkinFormCaption].ContentMargins.ToPadding();
    }

    private Size GetBordersSizes() {
      if (IsCustomPainter) {
        SkinPaddingEdges borders = FormPainter.Margins;
        return new Size(borders.Left + borders.Right, borders.Top + borders.Bottom);
      }
      return new Size((SystemInformation.FixedFrameBorderSize.Width * 2), (SystemInformation.FixedFrameBorderSize.Height * 2) + SystemInformation.CaptionHeight);
    }

    private Padding GetFormContentMargins2() {
      // All sides are zero, so every Horizontal term built from this padding adds 0 and icon or
      // text positions start from the spacing constants alone.
      return new Padding(0);
    }

    /// <summary>
    /// Grows a sample by whole lines until it passes aHeight and returns the last height that fits,
    /// but never less than one line. Example with 16 pixel lines and aHeight 40: 16, 32, then 48
    /// &gt; 40 gives 32.
    /// </summary>
    private int RoundHeight(Graphics g, AppearanceObject aAppearance, int aHeight) {
      String vTestString = cTestString;
      // The 10000 width keeps the sample from wrapping, so height changes only with added lines.
      int vResult = aAppearance.CalcTextSizeInt(g, vTestString, 10000).Height;
      if (vResult >= aHeight)
        return vResult;
      int vPrevResult = vResult;
      while (true) {
        vTestString += cTestString2;
        vResult = aAppearance.CalcTextSizeInt(g, vTestString, 10000).Height;
        if (vResult > aHeight)
          return vPrevResult;
        if (vResult == aHeight)
          return aHeight;
        vPrevResult = vResult;
      }
    }

    private static int DpiScale(int aValue) {
      return(int)(aValue * DpiProvider.Default.DpiScaleFactor);
    }

    /// <summary>
    /// Filled in during the measuring part of BuildLayout and read only in its application part.
    /// </summary>
    private class TLayout {
      //  Размер заголовка
      public int CaptionWidth;

      //  Размер и позиция значка
      public bool ShowIcon;
      public Point IconPos;

      //  Размер и положение сообщения
      public Size MessageSize;
      public Point MessagePos;
      public bool ShowMessageScrollbar;
      //  Размер и положение флажка
      public bool ShowCheckbox;
      public Size CheckboxSize;
      public Point CheckboxPos;

      //  Размер и положение кнопок действий
      public Size ButtonsSize;
      public Point ButtonsPos;

      //  Размер клиента
      public Size FormClientSize;
    }

    //  Переопределение

    protected override bool ProcessCmdKey(ref Message aMsg, Keys aKeyData) {
      // The copy runs first and the key still goes to the base handler, so the shortcut is not
      // consumed.
      if (IsCopyShortcut((int)aKeyData))
        CopyContent();
      return base.ProcessCmdKey(ref aMsg, aKeyData);
    }

    /// <summary>
    /// The key data must match exactly with modifiers included, so Ctrl+Shift+C does not count.
    /// </summary>
    protected virtual bool IsCopyShortcut(int aValue) {
      if (aValue == (int) (Keys.Control | Keys.C))
        return true;
      if (aValue == (int) (Keys.Control | Keys.Insert))
        return true;
      return false;
    }

    protected virtual void CopyContent() {
      int lpdwProcessId;
      NativeMethods.GetWindowThreadProcessId(NativeMethods.GetOpenClipboardWindow(), out lpdwProcessId);
      if (lpdwProcessId != 0 && !object.Equals(Process.GetProcessById(lpdwProcessId), Process.GetCurrentProcess()))
        return;
      // Copies the form caption, a blank line and the message text; passing true keeps the data on
      // the clipboard after the application exits.
      Clipboard.SetDataObject(Text + Environment.NewLine + Environment.NewLine + fParams.Text, true);
    }

    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Read-only, borderless memo with no tab stop holding the message; CalcMessageTextBounds
    /// measures with its paint appearance.
    /// </summary>
    private DevExpress.XtraEditors.MemoEdit theText;
    private DevExpress.XtraEditors.CheckEdit theDontShowAgain;
    /// <summary>
    /// Icon box shown only when HasIcon is true; its location comes from TLayout.IconPos.
    /// </summary>
    private OiIconBox theImage;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Designer setup: the check box starts hidden with AutoWidth on, and BuildLayout later
    /// overrides every position and size set here.
    /// </summary>
    private void InitializeComponent() {
      this.theText = new DevExpress.XtraEditors.MemoEdit();
      this.theDontShowAgain = new DevExpress.XtraEditors.CheckEdit();
      this.theImage = new OiIconBox();
      ((System.ComponentModel.ISupportInitialize)(this.theText.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDontShowAgain.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // theText
      // 
      this.theText.Location = new System.Drawing.Point(77, 32);
      this.theText.Name = "theText";
      this.theText.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
      this.theText.Properties.Appearance.Options.UseTextOptions = true;
      this.theText.Properties.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
      this.theText.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
      this.theText.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theText.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theText.Properties.ReadOnly = true;
      this.theText.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
      this.theText.Size = new System.Drawing.Size(400, 200);
      this.theText.TabIndex = 4;
      this.theText.TabStop = false;
      // 
      // theDontShowAgain
      // 
      this.theDontShowAgain.Location = new System.Drawing.Point(77, 254);
      this.theDontShowAgain.Name = "theDontShowAgain";
      this.theDontShowAgain.Properties.AutoWidth = true;
      this.theDontShowAgain.Properties.Caption = "Больше не показывать";
      this.theDontShowAgain.Size = new System.Drawing.Size(139, 19);
      this.theDontShowAgain.TabIndex = 7;
      this.theDontShowAgain.Visible = false;
      // 
      // theImage
      // 
      this.theImage.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.theImage.Appearance.Options.UseBackColor = true;
      this.theImage.Location = new System.Drawing.Point(27, 32);
      this.theImage.Name = "theImage";
      this.theImage.Size = new System.Drawing.Size(32, 32);
      this.theImage.TabIndex = 8;
      this.theImage.TabStop = false;
      this.theImage.Visible = false;
      // 
      // OiDontShowAgainMsgBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(986, 562);
      this.Controls.Add(this.theImage);
      this.Controls.Add(this.theDontShowAgain);
      this.Controls.Add(this.theText);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = cFormName;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "(Название окна)";
      ((System.ComponentModel.ISupportInitialize)(this.theText.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDontShowAgain.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Class style flag added in the CreateParams override when fDisableCloseButton is set.
    /// </summary>
    private const int CP_NOCLOSE_BUTTON = 0x200;

    /// <summary>
    /// Sample measured by RoundHeight for one line; cTestString2 adds a line break before each
    /// further copy, so each append adds one line.
    /// </summary>
    const String cTestString = "Wgjyf|/\\ĔЇру";
    const String cTestString2 = "\r\nWgjyf|/\\ĔЇру";

  }
}
