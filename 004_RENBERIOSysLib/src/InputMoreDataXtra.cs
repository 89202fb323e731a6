/*
 * Builds a modal DevExpress dialog at run time from a control-description string, shows it over
 * the first open form, and returns the entered values joined by a delimiter. Execute splits
 * aControls into entries and reads each entry's type, width, caption, optional store name and
 * optional default. It stacks labels, text fields and check boxes below the caption, tracks the
 * widest one, and sizes the form around them. Fields with a store name take their default from
 * SettingsStorage under aStoreKey and write their value back there after the dialog closes.
 * Clicking the button hides the form, which ends ShowDialog, and Execute then reads the values
 * from the controls, which still exist.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib {
  public class InputMoreDataXtra : XtraForm {
    /// <summary>
    /// Margin between the form edge and the caption, the button and the widest control, and the gap
    /// between the last control and the button.
    /// </summary>
    private const int cFormMargin  = 15;
    /// <summary>
    /// Vertical gap above each label and check box; a text field sits only 5 pixels under its own
    /// label.
    /// </summary>
    private const int cOffset      = 10;

    private IContainer components;
    private LabelControl theCaption;
    private SimpleButton theButton;

    // Если Title не задан, то Text присваивается Application.ProductName

    // Если Caption не задан, то он остается по умолчанию

    internal string Execute(string aTitle, string aCaption, string aDelimiter,
        string aControls, string aStoreKey = "InputMoreDataXtra",
        string aButton = "Продолжить",
        bool aWithControlBox = false) {

      // An empty title falls back to the product name; a null title is not equal to "" and goes to
      // the else branch.
      if (aTitle == "") {
        this.Text = Application.ProductName;
      }
      else {
        this.Text = aTitle;
      }

      // An empty caption keeps the designer's caption text.
      if (aCaption != "") { theCaption.Text = aCaption; }
      
      theButton.Text = aButton;

      // установка начального положения для надписи заголовка
      theCaption.Location = new Point(cFormMargin, cFormMargin);

      // Задаем переменные
      string vResult;
      string vResultDelim;

      // Формируем массив из управляющих элементов
      string[] vSplitParts = Strings.Split(aControls, "}");

      // Each entry has the form {Type, Width, Caption, StoreName, Default} with aDelimiter between
      // the parts. For "{TextEdit;200;Name;user;guest}{CheckEdit;x;Remember;rem;Checked}" and ";",
      // the split on "}" gives two entries and a trailing empty string, which the loop skips.
      String vControlParams;
      string[] vControlParamsArr;

      string vControlTypeStr;
      string vRequestCaption;
      string vFieldType;
      string vStoreName;
      string vDefault;

      LabelControl theLabel;
      TextEdit theTextEdit;
      CheckEdit theCheckEdit;

      // Высота последнего созданного элемента
      int vHeight;
      // Позиция Y для следующего создаваемого элемента
      int vY        = theCaption.Top + theCaption.Height;
      // Позиция X для следующего создаваемого элемента
      int vX        = cFormMargin;
      // Ширина формы
      int vWidth    = theCaption.Width;

      // Перебираем элементы из управляющей строки
      for (int i = vSplitParts.GetLowerBound(0); i <= vSplitParts.GetUpperBound(0); i++) {
        vControlParams = vSplitParts[i].Trim();
        if (vControlParams != "") {
          // Если в начале осталась {, удаляем её
          if (vControlParams.Substring(0, 1) == "{") {
            vControlParams = vControlParams.Substring(1).Trim();
          }
          // Разделяем элемент на параметры
          vControlParamsArr = Strings.Split(vControlParams, aDelimiter);

          // Анализируем запрос на то, что именно нужно создать
          vControlTypeStr = vControlParamsArr[vControlParamsArr.GetLowerBound(0)].Trim();
          // The caption (index 2) is read unconditionally, so every entry needs at least three
          // parts or the indexing throws; store name and default are optional.
          vRequestCaption = vControlParamsArr[vControlParamsArr.GetLowerBound(0) + 2].Trim();
          // The second part is a width in pixels when numeric; any other text, such as "x", leaves
          // the control's automatic width.
          vFieldType = vControlParamsArr[vControlParamsArr.GetLowerBound(0) + 1].Trim();
          if ((vControlParamsArr.GetLowerBound(0) + 3) <= vControlParamsArr.GetUpperBound(0)) {
            vStoreName = vControlParamsArr[vControlParamsArr.GetLowerBound(0) + 3].Trim();
          }
          else {
            vStoreName = "";
          }
          // The stored value replaces the default only when the entry has both a store name and a
          // fifth part. With a store name but no default part, the field starts empty and settings
          // are not read.
          if ((vControlParamsArr.GetLowerBound(0) + 4) <= vControlParamsArr.GetUpperBound(0)) {
            vDefault = vControlParamsArr[vControlParamsArr.GetLowerBound(0) + 4].Trim();
            if (vStoreName != "") {
              // The store is opened and disposed for each field, so the settings file under
              // aStoreKey is read once per such entry.
              using (var vSettings = SettingsStorage.Settings(aStoreKey)) {
                vDefault = vSettings.GetString(vStoreName, vDefault);
              }
            }
          }
          else {
            vDefault = "";
          }


          // Создаем метку
          if (vControlTypeStr == "Label") {
            theLabel = new LabelControl();
            // Label names start with "theLabel", so the result loop after ShowDialog never picks
            // them up.
            theLabel.Name = "theLabel" + i.ToString();
            theLabel.Text = vRequestCaption;
            theLabel.Location = new Point(vX, vY + cOffset);


            if (Information.IsNumeric(vFieldType)) {
              theLabel.AutoSizeMode = LabelAutoSizeMode.None;
              theLabel.Width = Convert.ToInt32(vFieldType);
            }
            else {
              theLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            }

            // The next element starts below this label. With the caption at y 15 and height 13, vY
            // is 28, the label goes to y 38, and with height 13 vY becomes 51.
            vY = theLabel.Top + theLabel.Height;
            this.Controls.Add(theLabel);
            vWidth = Math.Max(theLabel.Width, vWidth);
          } // Создаем текстовое поле
          else if (vControlTypeStr == "TextEdit") {
            theTextEdit = new TextEdit();
            // The store name is kept in the control name after "theTextEdit_" so the loop after
            // ShowDialog can recover it; without one, the entry index keeps names distinct.
            if (vStoreName != "") {
              theTextEdit.Name = "theTextEdit_" + vStoreName;
            }
            else {
              theTextEdit.Name = "theTextEdit" + i.ToString();
            }

            // A non-empty caption gets its own auto-width label above the field.
            if (vRequestCaption != "") {
              theLabel = new LabelControl();
              theLabel.Name = "theLabel" + i.ToString();
              theLabel.Text = vRequestCaption;
              theLabel.Location = new Point(vX, vY + cOffset);

              theLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;

              vY = theLabel.Top + theLabel.Height;
              this.Controls.Add(theLabel);
              vWidth = Math.Max(theLabel.Width, vWidth);
            }

            theTextEdit.Text = vDefault;
            theTextEdit.Location = new Point(vX, vY + 5);
            if (Information.IsNumeric(vFieldType)) {
              theTextEdit.Width = Convert.ToInt32(vFieldType);
            }
            vY = theTextEdit.Top + theTextEdit.Height;
            this.Controls.Add(theTextEdit);

            vWidth = Math.Max(theTextEdit.Width, vWidth);
          }
          else if (vControlTypeStr == "CheckEdit") {
            theCheckEdit = new CheckEdit();
            if (vStoreName != "") {
              theCheckEdit.Name = "theCheckEdit_" + vStoreName;
            }
            else {
              theCheckEdit.Name = "theCheckEdit" + i.ToString();
            }

            theCheckEdit.Text = vRequestCaption;
            // Only the exact strings "Checked" and "Unchecked" set the state, matching what
            // CheckState.ToString() stores after the dialog; any other default keeps the control's
            // initial state.
            if (vDefault == "Checked") {
              theCheckEdit.CheckState = CheckState.Checked;
            }
            else if (vDefault == "Unchecked") {
              theCheckEdit.CheckState = CheckState.Unchecked;
            }
            theCheckEdit.Location = new Point(vX, vY + cOffset);

            if (Information.IsNumeric(vFieldType)) {
              theCheckEdit.Properties.AutoWidth = false;
              theCheckEdit.Width = Convert.ToInt32(vFieldType);
            }
            else {
              theCheckEdit.Properties.AutoWidth = true;
            }
            vY = theCheckEdit.Top + theCheckEdit.Height;
            this.Controls.Add(theCheckEdit);

            vWidth = Math.Max(theCheckEdit.Width, vWidth);
          }
        }
      }

      // Позиционируем кнопку
      theButton.Top = vY + cFormMargin;

      // Вычисляем пикселы для отображения текста на кнопке
      using (Graphics g = this.CreateGraphics()) {
        // The button width is the measured text width plus its left and right padding (5 and 3
        // from InitializeComponent). For example, 72.4 measured gives 72 + 8 = 80.
        var vBtnSize = g.MeasureString(theButton.Text, theButton.Font);
        theButton.Width = (int)vBtnSize.Width + theButton.Padding.Left + theButton.Padding.Right;
      }

      // Client height needed is the button's bottom plus the bottom margin.
      int vFormHeight = theButton.Top + theButton.Height + cFormMargin;
      // Client width is the wider of button and controls plus a margin on each side: a widest
      // control of 200 gives 230.
      vWidth = cFormMargin + Math.Max(theButton.Width, vWidth) + cFormMargin;

      // The outer height is the needed client height plus the border difference measured on the
      // current form.
      this.Height = (this.Height - this.ClientSize.Height) + vFormHeight;

      // Если кнопка за пределами формы
      if (this.ClientSize.Height < (theButton.Top + theButton.Height + cFormMargin)) {
        // то добавляем высоту
        this.Height = (this.Height - this.ClientSize.Height) + vFormHeight;
      }

      this.Width = (this.Width - this.ClientSize.Width) + vWidth;

      // Centres the button: a client width of 230 and a button width of 80 give left 75.
      theButton.Left = (int)Math.Truncate((vWidth - theButton.Width) / 2d);

      this.ControlBox = aWithControlBox;
      if (aWithControlBox) {
        // The icon and the owner passed to ShowDialog both come from Application.OpenForms[0], so
        // at least one form must already be open.
        this.Icon = Application.OpenForms[0].Icon;
      }
      // Blocks until the button hides the form; the form is not disposed, so its controls still
      // hold the entered values.
      this.ShowDialog(Application.OpenForms[0]);

      // Передаем результат---------------------------
      vResult = "";
      vResultDelim = "";

      // Values are collected in the order the controls were added, which follows the entries in
      // aControls; the caption, labels and button match neither name prefix.
      foreach (Control oneControl in this.Controls) {
        // The length check keeps Substring from throwing on shorter names such as "theButton".
        if ((oneControl.Name.Length >= 11) && (oneControl.Name.Substring(0, 11) == "theTextEdit")) {
          theTextEdit = (TextEdit)oneControl;
          vDefault = theTextEdit.Text;
          vResult = vResult + vResultDelim + vDefault;
          vResultDelim = aDelimiter;

          // A length of 13 or more means a non-empty store name follows "theTextEdit_", and the
          // entered text is saved under it.
          if ((oneControl.Name.Length >= 13) &&
              (oneControl.Name.Substring(0, 12) == "theTextEdit_")) {

            vStoreName = oneControl.Name.Substring(12);
            if (vStoreName != "") {
              using (var vSettings = SettingsStorage.Settings(aStoreKey)) {
                vSettings.SetValue(vStoreName, vDefault);
              }
            }
          }
        }

        if ((oneControl.Name.Length >= 12) && (oneControl.Name.Substring(0, 12) == "theCheckEdit")) {
          theCheckEdit = (CheckEdit)oneControl;
          // The text is "Checked", "Unchecked" or "Indeterminate", and it is both returned and
          // stored. For the sample above, the result could be "guest;Checked".
          vDefault = theCheckEdit.CheckState.ToString();
          vResult = vResult + vResultDelim + vDefault;
          vResultDelim = aDelimiter;

          if ((oneControl.Name.Length >= 14) &&
              (oneControl.Name.Substring(0, 13) == "theCheckEdit_")) {

            vStoreName = oneControl.Name.Substring(13);
            if (vStoreName != "") {
              using (var vSettings = SettingsStorage.Settings(aStoreKey)) {
                vSettings.SetValue(vStoreName, vDefault);
              }
            }
          }
        }
      }

      return vResult;
    }


    public InputMoreDataXtra() {
      InitializeComponent();
    }

    /// <summary>
    /// Hiding the form ends the modal ShowDialog call in Execute, which then reads the controls.
    /// </summary>
    private void theButton_Click(object sender, EventArgs e) {
      if (CheckValidate()) {
        this.Hide();
      }
    }

    private bool CheckValidate() {
      return true;
    }

    /// <summary>
    /// The controls added in Execute are children of the form and are disposed along with it by
    /// base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.theCaption = new LabelControl();
      this.theButton = new SimpleButton();
      this.SuspendLayout();
      // 
      // theCaption
      // 
      this.theCaption.Location = new Point(12, 12);
      this.theCaption.Name = "theCaption";
      this.theCaption.Size = new Size(96, 13);
      this.theCaption.TabIndex = 10;
      this.theCaption.Text = "Заголовок запроса";
      // 
      // theButton
      // 
      this.theButton.AutoSize = true;
      this.theButton.AutoWidthInLayoutControl = true;
      this.theButton.Location = new Point(212, 247);
      this.theButton.Name = "theButton";
      this.theButton.Padding = new Padding(5, 0, 3, 0);
      this.theButton.Size = new Size(100, 22);
      this.theButton.TabIndex = 13;
      this.theButton.Text = "Текст на кнопке";
      this.theButton.Click += new EventHandler(this.theButton_Click);
      // 
      // InputMoreDataXtra
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(568, 290);
      this.ControlBox = false;
      this.Controls.Add(this.theButton);
      this.Controls.Add(this.theCaption);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "InputMoreDataXtra";
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "InputMoreDataXtra";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
