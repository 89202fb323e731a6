using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.VisualBasic;

namespace RENBERIO.SysLib {
  /// <summary>
  /// Modal dialog asking for one value: a prompt, a text field with the default and a button.
  /// Returns the text entered, or an empty string when the dialog is closed without the button.
  /// </summary>
  public class InputDataXtra : XtraForm {
    private const int cFormMargin = 15;
    protected readonly LabelControl theCaption = new LabelControl { AutoSizeMode = LabelAutoSizeMode.Horizontal };
    protected readonly SimpleButton theButton = new SimpleButton();
    protected bool fConfirmed;

    public InputDataXtra() {
      FormBorderStyle = FormBorderStyle.FixedSingle;
      MaximizeBox = MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
      theButton.Click += (s, e) => { fConfirmed = true; Hide(); };
      Controls.Add(theCaption);
      Controls.Add(theButton);
    }

    internal string Execute(string aPrompt, string aTitle, string aDefault, string aButton, int aPromptSizeWidth, int aDataSizeWidth, bool aWithControlBox) {
      var vEdit = new TextEdit { Text = aDefault ?? "" };
      AddRow(aPrompt, aPromptSizeWidth, vEdit, aDataSizeWidth, cFormMargin);
      return ShowAndRead(aTitle, aButton, aWithControlBox, vEdit.Bottom) ? vEdit.Text : "";
    }

    /// <summary>A label and its field on one line at aY; widths of 0 or less keep the default sizes.</summary>
    protected void AddRow(string aLabel, int aLabelWidth, TextEdit aEdit, int aEditWidth, int aY) {
      var vLabel = new LabelControl { Text = aLabel ?? "", Location = new Point(cFormMargin, aY + 3) };
      if (aLabelWidth > 0) { vLabel.AutoSizeMode = LabelAutoSizeMode.None; vLabel.Width = aLabelWidth; }
      else vLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
      Controls.Add(vLabel);
      aEdit.Location = new Point(vLabel.Right + 5, aY);
      if (aEditWidth > 0) aEdit.Width = aEditWidth;
      Controls.Add(aEdit);
    }

    /// <summary>Lays out the button under aBottom, shows the dialog and tells whether the button closed it.</summary>
    protected bool ShowAndRead(string aTitle, string aButton, bool aWithControlBox, int aBottom) {
      Text = string.IsNullOrEmpty(aTitle) ? Application.ProductName : aTitle;
      theButton.Text = string.IsNullOrEmpty(aButton) ? "Продолжить" : aButton;
      int vWidth = 0;
      foreach (Control c in Controls) if (c != theButton) vWidth = Math.Max(vWidth, c.Right);
      theButton.Top = aBottom + cFormMargin;
      ClientSize = new Size(Math.Max(vWidth, theButton.Width) + cFormMargin, theButton.Bottom + cFormMargin);
      theButton.Left = (ClientSize.Width - theButton.Width) / 2;
      ControlBox = aWithControlBox;
      fConfirmed = false;
      if (Application.OpenForms.Count > 0) ShowDialog(Application.OpenForms[0]); else ShowDialog();
      return fConfirmed;
    }
  }

  /// <summary>
  /// Modal dialog with one labelled field per item of aLabels (items separated by aDelimiter; the
  /// defaults and the widths of labels and fields are lists in the same order). Returns the
  /// values joined by aDelimiter, or an empty string when closed without the button.
  /// </summary>
  public class InputDateFIOXtra : InputDataXtra {
    internal string Execute(string aTitle, string aCaption, string aDelimiter, string aLabels, string aValues,
        string aLabelsWidths, string aEditsWidths, string aButton, bool aWithControlBox) {
      theCaption.Location = new Point(15, 15);
      if (!string.IsNullOrEmpty(aCaption)) theCaption.Text = aCaption;
      string[] vLabels = Strings.Split(aLabels ?? "", aDelimiter);
      string[] vValues = Strings.Split(aValues ?? "", aDelimiter);
      string[] vLW = Strings.Split(aLabelsWidths ?? "", aDelimiter), vEW = Strings.Split(aEditsWidths ?? "", aDelimiter);
      var vEdits = new TextEdit[vLabels.Length];
      int vY = theCaption.Bottom + 10;
      for (int i = 0; i < vLabels.Length; i++) {
        vEdits[i] = new TextEdit { Text = i < vValues.Length ? vValues[i] : "" };
        AddRow(vLabels[i], Width(vLW, i), vEdits[i], Width(vEW, i), vY);
        vY = vEdits[i].Bottom + 5;
      }
      if (!ShowAndRead(aTitle, aButton, aWithControlBox, vY)) return "";
      return string.Join(aDelimiter, Array.ConvertAll(vEdits, e => e.Text));
    }

    private static int Width(string[] aWidths, int i) {
      int w;
      return i < aWidths.Length && int.TryParse(aWidths[i].Trim(), out w) ? w : 0;
    }
  }
}
