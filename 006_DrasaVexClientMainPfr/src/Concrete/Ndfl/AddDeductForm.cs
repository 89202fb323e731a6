/*
 * Asks for one deduction code and a positive sum to attach to an income. Execute fills the code
 * lookup from the month-deductions dictionary for the caller's income ID and date, shows the form,
 * and on OK writes the chosen code and sum back into the params object. The OK button closes the
 * form only after ValidateForm passes, while Cancel closes it directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl
{
  /// <summary>Данные вычета, добавляемого к одному доходу; код дохода задает допустимые вычеты</summary>
  internal abstract class AddDeductParamsBase
  {
    public PfrResidentStatus Residentship;
    public DateTime Date;
    public decimal Rate;
    public int DeductID;
    public decimal DeductSum;
    /// <summary>
    /// Each form year's subclass supplies this from its own income record, and it decides which
    /// deduction codes the lookup offers.
    /// </summary>
    public abstract int IncomeID { get; }
  }

  /// <summary>Запрос кода и суммы вычета к доходу</summary>
  internal class AddDeductForm : XtraForm
  {
    private readonly LookUpEdit theDeductCode = new LookUpEdit();
    private readonly SpinEdit theDeductSum = new SpinEdit();

    public static bool Execute(AddDeductParamsBase aParams)
    {
      using (var form = new AddDeductForm())
      {
        form.theDeductCode.Properties.DataSource = NdflDicts.GetMonthDeductsDict(aParams.IncomeID, aParams.Date, true);
        if (form.ShowDialog() != DialogResult.OK)
          return false;
        // Values are written back only after OK, so on cancel the params keep their earlier
        // DeductID and DeductSum.
        aParams.DeductID = Convert.ToInt32(form.theDeductCode.EditValue);
        aParams.DeductSum = Convert.ToDecimal(form.theDeductSum.EditValue);
        return true;
      }
    }

    private AddDeductForm()
    {
      Text = "Добавление вычета";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      MinimizeBox = MaximizeBox = false;
      ClientSize = new Size(420, 120);
      theDeductCode.Properties.ValueMember = "ID";
      theDeductCode.Properties.DisplayMember = "Caption";
      theDeductCode.SetBounds(110, 12, 298, 20);
      theDeductSum.EditValue = 0M;
      theDeductSum.SetBounds(110, 44, 150, 20);
      var ok = new SimpleButton { Text = "OK" };
      ok.SetBounds(252, 84, 75, 24);
      // OK has no DialogResult of its own, so both Enter and a click go through validation, and an
      // invalid form stays open.
      ok.Click += (s, e) => { if (ValidateForm()) DialogResult = DialogResult.OK; };
      var cancel = new SimpleButton { Text = "Отмена", DialogResult = DialogResult.Cancel };
      cancel.SetBounds(333, 84, 75, 24);
      var codeLabel = new LabelControl { Text = "Код вычета" };
      codeLabel.SetBounds(12, 15, 90, 16);
      var sumLabel = new LabelControl { Text = "Сумма вычета" };
      sumLabel.SetBounds(12, 47, 90, 16);
      Controls.AddRange(new Control[] { codeLabel, theDeductCode, sumLabel, theDeductSum, ok, cancel });
      AcceptButton = ok;
      CancelButton = cancel;
    }

    private bool ValidateForm()
    {
      if (theDeductCode.EditValue == null)
      {
        OiDialogs.ErrorMsgBox("Не указан код вычета.", Text);
        return false;
      }
      // A cleared spin edit yields null, which is treated as 0 and rejected with the same message
      // as a zero or negative sum.
      if (Convert.ToDecimal(theDeductSum.EditValue ?? 0M) <= 0)
      {
        OiDialogs.ErrorMsgBox("Сумма вычета должна быть больше нуля.", Text);
        return false;
      }
      return true;
    }
  }
}
