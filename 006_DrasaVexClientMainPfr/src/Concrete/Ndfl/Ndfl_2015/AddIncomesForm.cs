/*
 * Runs a modal dialog that adds one income entry, with its code, sum, deductions and months, to an
 * AddIncomesParams record. Execute creates the form. IntExecute fills the lookups from the record,
 * restores the last-used choices from dialog settings, and shows the form. On OK it writes the
 * values back to the record and saves the choices. While controls are being set up, a lock counter
 * turns RefreshControls into a no-op. Changing the income code rebuilds the list of allowed
 * deductions and removes any deduction rows that no longer fit it.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
  internal partial class AddIncomesForm : XtraForm
  {
    private const string cFormName = "AddIncomesForm";

    /// <summary>
    /// The using block disposes the form whether the dialog ends with OK or Cancel. The return
    /// value is true only when the user confirmed.
    /// </summary>
    public static bool Execute(AddIncomesParams aParams)
    {
      using (AddIncomesForm dialog = new AddIncomesForm())
      {
        return dialog.IntExecute(aParams);
      }
    }

    /// <summary>
    /// Order matters here. Lookups must have data sources before RestorePersistent sets the saved
    /// income code. RefreshControls runs once after RestorePersistent has released its lock. On OK,
    /// AssembleValues runs before StorePersistent. Deductions need no assembling, because the grid
    /// edits Record.Deducts directly.
    /// </summary>
    private bool IntExecute(AddIncomesParams aParams)
    {
      Record = aParams;
      
      PopulateLookups(aParams);
      RestorePersistent();
      RefreshControls();
      
      var dialogResult = ShowDialog();
      if (dialogResult == DialogResult.OK)
      {
        AssembleValues(aParams);
        StorePersistent();
        return true;
      }
      
      return false;
    }

    private enum EnMonthRangeType
    {
      None = 0,
      One = 1,
      Year = 2,
      Many = 3
    }

    /// <summary>
    /// Nesting depth of LockRefresh calls. RefreshControls does nothing while it is above zero.
    /// </summary>
    private int fRefreshLocksCount;
    private AddIncomesParams Record;
    /// <summary>
    /// Cached so that EnableDeducts calls RefreshControls only when the state actually flips.
    /// </summary>
    private bool fDeductsEnabled;
    /// <summary>
    /// Null when no income is chosen or the income allows no deductions; an empty list is turned
    /// into null too.
    /// </summary>
    private IReadOnlyList<NdflDicts.MDeductsDictItem> fDeductsDict;

    /// <summary>
    /// Maps a month number from 1 to 12 to its checkbox in the many-months panel. Any other number
    /// throws.
    /// </summary>
    private CheckEdit theManys(int i)
    {
      switch (i)
      {
        case 1: return theMany1;
        case 2: return theMany2;
        case 3: return theMany3;
        case 4: return theMany4;
        case 5: return theMany5;
        case 6: return theMany6;
        case 7: return theMany7;
        case 8: return theMany8;
        case 9: return theMany9;
        case 10: return theMany10;
        case 11: return theMany11;
        case 12: return theMany12;
        default:
          throw new IndexOutOfRangeException();
      }
    }

    /// <summary>
    /// Same mapping for the one-month radio buttons, which share RadioGroupIndex 2, so at most one
    /// is checked.
    /// </summary>
    private CheckEdit theOnes(int i)
    {
      switch (i)
      {
        case 1: return theOne1;
        case 2: return theOne2;
        case 3: return theOne3;
        case 4: return theOne4;
        case 5: return theOne5;
        case 6: return theOne6;
        case 7: return theOne7;
        case 8: return theOne8;
        case 9: return theOne9;
        case 10: return theOne10;
        case 11: return theOne11;
        case 12: return theOne12;
        default:
          throw new IndexOutOfRangeException();
      }
    }

    #region Конструктор

    private AddIncomesForm()
    {
      // The lock makes any RefreshControls reached while the designer builds controls return
      // early.
      fRefreshLocksCount++;

      InitializeComponent();
      fRefreshLocksCount--;
    }

    #endregion

    #region Загрузки/выгрузки состояния контролов

    /// <summary>
    /// The range type and the twelve month flags are stored under fixed keys. The income and
    /// deduction IDs are stored under keys prefixed by GetContextKey, so each residentship and rate
    /// pair keeps its own choice. Only deduction IDs are saved, not sums, joined with ';'.
    /// </summary>
    private void StorePersistent()
    {
      using (SettingsStorage storage = SettingsStorage.DialogSettings(cFormName))
      {
        storage.SetValue("MonthRangeType", (int) MonthRangeType);
        
        for (int i1 = 1; i1 <= 12; i1++)
          storage.SetValue("IsMonth" + i1, theManys(i1).Checked);

        storage.SetValue(GetContextKey() + "_IncomeID", theIncomeCode.EditValue_Int32(0));
        var lDeductIDs = Record.Deducts.Select(x => x.ID.StableToString()).ToList();
        storage.SetValue(GetContextKey() + "_DeductIDs", String.Join(";", lDeductIDs));
      }
    }

    private void RestorePersistent()
    {
      LockRefresh();
      
      using (SettingsStorage storage = SettingsStorage.DialogSettings(cFormName))
      {
        // With nothing stored, the dialog starts in single-month mode.
        MonthRangeType = (EnMonthRangeType) storage.GetInt("MonthRangeType", (int) EnMonthRangeType.One);

        for (int i1 = 1; i1 <= 12; i1++)
          theManys(i1).Checked = storage.GetBool("IsMonth" + i1, false);

        int lIncomeId = storage.GetInt(GetContextKey() + "_IncomeID", 0);
        // Setting EditValue raises EditValueChanged, which rebuilds the deducts dictionary and
        // prunes Record.Deducts; the saved deducts are loaded only after that, so they replace
        // whatever survived and are pruned by the call below.
        if (lIncomeId != 0)
          theIncomeCode.EditValue = lIncomeId;
        
        // Entries that parse to 0 are dropped, so an empty stored string restores no deductions.
        string[] deductIds = storage.GetString(GetContextKey() + "_DeductIDs", "").Split(';');
        var lDeductIDs = deductIds.Select(x => x.StableToInt(0)).Where(x => x != 0).ToList();
        Record.Deducts.Clear();
        foreach (int lDeductId in lDeductIDs)
          Record.Deducts.Add(new AddIncomesParams.TDeduct {ID = lDeductId});
      }
      // Prunes the restored IDs against the deductions allowed for the restored income.
      RefreshDeductsDict();
      
      UnlockRefresh();
    }

    /// <summary>
    /// Builds the settings key prefix. For residentship value 1 and a rate rendered as 13.5, the
    /// prefix is S1R13_5; the dot is replaced by an underscore.
    /// </summary>
    private string GetContextKey()
    {
      return "S" + ((int) Record.Residentship).StableToString()
          + "R" + Record.Rate.StableToString().Replace('.', '_');
    }

    #endregion

    #region Обработка состояния контролов

    private void PopulateLookups(AddIncomesParams aRecord)
    {
      LockRefresh();
      
      theStatusInfo.Text = "Статус: "
        + aRecord.Residentship.GetResidentStatusAbbreviatedName()
        + ", ставка " + aRecord.Rate + "%";

      theIncomeCode.Properties.DataSource = NdflDicts.GetIncomesDict(aRecord.Residentship, aRecord.Rate, aRecord.Date, true);
      theIncomeCode.Properties.ValueMember = "ID";
      theIncomeCode.Properties.DisplayMember = "Code";

      // Binding to the item type gives the cell lookup its columns with no rows until
      // RefreshDeductsDict supplies a list.
      theDeductsLookup.DataSource = typeof(NdflDicts.MDeductsDictItem);
      theDeductsLookup.ValueMember = "ID";
      theDeductsLookup.DisplayMember = "Code";

      // The grid binds straight to the record's list, so added, edited and deleted rows change
      // Record.Deducts in place.
      theDeductsList.DataSource = aRecord.Deducts;
      
      UnlockRefresh();
    }

    private void AssembleValues(AddIncomesParams aRecord)
    {
      if (aRecord == null)
        return;
      
      aRecord.IncomeID = theIncomeCode.EditValue_Int32(0);
      aRecord.IncomeSum = theIncomeSum.EditValue_Decimal(0);

      // Cleared first so the record holds only this dialog's months. For example, many-months mode
      // with March and July checked yields 3 and 7.
      aRecord.Months.Clear();
      
      switch (MonthRangeType)
      {
        case EnMonthRangeType.One:
          if (OneMonth != 0)
          aRecord.Months.Add(OneMonth);
          break;

        case EnMonthRangeType.Year:
          for (int i1 = 1; i1 <= 12; i1++)
            aRecord.Months.Add(i1);
          break;

        case EnMonthRangeType.Many:
          for (int i1 = 1; i1 <= 12; i1++)
            if (theManys(i1).Checked)
              aRecord.Months.Add(i1);
          break;

        // With no range radio checked, Months stays empty.
        default:
          return;
      }
    }

    /// <summary>
    /// Deduction controls follow fDeductsEnabled. Each month grid is enabled only while its range
    /// radio is checked.
    /// </summary>
    private void RefreshControls()
    {
      if (IsRefreshLocked())
        return;

      theDeductsList.Enabled = fDeductsEnabled;
      theAddDeduct.Enabled = fDeductsEnabled;
      theDeleteDeduct.Enabled = fDeductsEnabled;
      
      for (int i1 = 1; i1 <= 12; i1++)
      {
        theOnes(i1).Enabled = theOneMonth.Checked;
        theManys(i1).Enabled = theManyMonths.Checked;
      }

      theSelectAll.Enabled = theManyMonths.Checked;
      theClearSelection.Enabled = theManyMonths.Checked;
    }

    #endregion

    #region механизм блокировки перерисовки

    private void LockRefresh()
    {
      fRefreshLocksCount++;
    }

    private void UnlockRefresh()
    {
      fRefreshLocksCount--;
    }

    private bool IsRefreshLocked()
    {
      return fRefreshLocksCount > 0;
    }

    #endregion

    #region Обработчики событий контролов


    private void theOK_Click(object sender, EventArgs e)
    {
      if (!ValidateForm())
        return;

      // The OK button carries no DialogResult of its own, so a failed validation leaves the dialog
      // open.
      DialogResult = DialogResult.OK;
      Close();
    }


    /// <summary>
    /// Checks run in order and stop at the first failure: income code, income sum, then each
    /// deduction's ID and sum, then months. Whole-year and no-range modes pass without a month
    /// check.
    /// </summary>
    private bool ValidateForm()
    {
      if (theIncomeCode.EditValue_Int32(0) == 0)
      {
        OiDialogs.ErrorMsgBox("Необходимо указать код дохода.", Text);
        return false;
      }
      
      if (theIncomeSum.EditValue_Decimal(0M) == 0)
      {
        OiDialogs.ErrorMsgBox("Необходимо указать сумму дохода.", Text);
        return false;
      }
      
      foreach (var lDeduct in Record.Deducts)
      {
        if (lDeduct.ID == 0)
        {
          OiDialogs.ErrorMsgBox("Необходимо указать код вычета во всех добавляемых записях о вычетах.", Text);
          return false;
        }
        if (lDeduct.Sum == 0)
        {
          OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета во всех добавляемых записях о вычетах.", Text);
          return false;
        }
      }
      
      switch (MonthRangeType)
      {
        case EnMonthRangeType.One:
          if (OneMonth == 0)
          {
            OiDialogs.ErrorMsgBox("Не указан месяц, в который необходимо добавить сведения о доходе.", Text);
            return false;
          }
          break;

        case EnMonthRangeType.Many:
          bool lIsMonthChecked = false;
          for (int i1 = 1; i1 <= 12; i1++)
            if (theManys(i1).Checked)
            {
              lIsMonthChecked = true;
              break;
            }
          if (!lIsMonthChecked)
          {
            OiDialogs.ErrorMsgBox("Не указано ни одного месяца, куда необходимо добавить сведения о доходе.", Text);
            return false;
          }
          break;
      }

      return true;
    }


    /// <summary>
    /// Adds a grid row, moves to the first visible column (the deduction code lookup), opens its
    /// editor and drops down the popup so a code can be picked at once.
    /// </summary>
    private void theAddDeduct_Click(object sender, EventArgs e)
    {
      theDeductsView.AddNewRow();
      theDeductsView.FocusedColumn = theDeductsView.VisibleColumns[0];
      theDeductsView.ShowEditor();
      var editor = theDeductsView.ActiveEditor as GridLookUpEdit;
      editor.ShowPopup();
    }


    private void theDeleteDeduct_Click(object sender, EventArgs e)
    {
      theDeductsView.DeleteSelectedRows();
    }


    private void theIncomeCode_EditValueChanged(object sender, EventArgs e)
    {
      RefreshDeductsDict();
    }

    /// <summary>
    /// Calls RefreshControls only when the flag changes, avoiding redundant refreshes on every
    /// income change.
    /// </summary>
    private void EnableDeducts(bool aEnabled)
    {
      if (fDeductsEnabled != aEnabled)
      {
        fDeductsEnabled = aEnabled;
        RefreshControls();
      }
    }


    /// <summary>
    /// Returns 0 for an empty editor, which the rest of the class treats as no income chosen.
    /// </summary>
    private int GetIncomeID()
    {
      if (theIncomeCode.IsEmptyEditValue())
        return 0;
      else
        return CoreLib.Meta.CastTo<int>.From(theIncomeCode.EditValue);
    }

    private void RefreshDeductsDict()
    {
      int incomeID = GetIncomeID();
      fDeductsDict = null;
      if (incomeID != 0)
      {
        // An income with no allowed deductions counts the same as no income.
        fDeductsDict = NdflDicts.GetMonthDeductsDict(incomeID, Record.Date, true);
        if (fDeductsDict.Count == 0)
          fDeductsDict = null;
      }

      // BeginUpdate and EndUpdate in try and finally keep the grid from redrawing per removal and
      // guarantee it is released even if a dictionary call throws.
      theDeductsList.BeginUpdate();
      try
      {
        if (fDeductsDict != null)
        {
          theDeductsLookup.DataSource = fDeductsDict;
          EnableDeducts(true);

          // Walks backward so RemoveAt does not shift rows not yet visited.
          for (int i1 = Record.Deducts.Count - 1; i1 >= 0; i1--)
            if (!NdflDicts.IsMonthDeductAllowed(incomeID, Record.Deducts[i1].ID, Record.Date, true))
              Record.Deducts.RemoveAt(i1);
        }
        else
        {
          theDeductsLookup.DataSource = typeof(NdflDicts.MDeductsDictItem);
          EnableDeducts(false);
          Record.Deducts.Clear();
        }
      }
      finally
      {
        theDeductsList.EndUpdate();
      }
    }

    /// <summary>
    /// The getter checks One, then Year, then Many, and returns None when no range radio is
    /// checked.
    /// </summary>
    private EnMonthRangeType MonthRangeType
    {
      get
      {
        if (theOneMonth.Checked) return EnMonthRangeType.One;
        if (theAllYear.Checked) return EnMonthRangeType.Year;
        if (theManyMonths.Checked) return EnMonthRangeType.Many;
        return EnMonthRangeType.None;
      }
      set
      {
        // Skipping an unchanged value avoids toggling the radios and a needless refresh.
        if (value == MonthRangeType)
          return;
        
        theOneMonth.Checked = value == EnMonthRangeType.One;
        theAllYear.Checked = value == EnMonthRangeType.Year;
        theManyMonths.Checked = value == EnMonthRangeType.Many;
        
        RefreshControls();
      }
    }

    /// <summary>
    /// The getter returns the first checked month from 1 to 12, or 0 if none is checked. The setter
    /// checks only the matching button, so 0 clears all of them.
    /// </summary>
    int OneMonth
    {
      get
      {
        for (int i1 = 1; i1 <= 12; i1++)
          if (theOnes(i1).Checked)
            return i1;
        return 0;
      }
      set
      {
        for (int i1 = 1; i1 <= 12; i1++)
          theOnes(i1).Checked = value == i1;
      }
    }

    private void theOneMonth_CheckedChanged(object sender, EventArgs e)
    {
      // Checking one range radio unchecks another, which also raises this event. Acting only on
      // the newly checked one refreshes once per switch.
      if (theOneMonth.Checked)
        RefreshControls();
    }

    private void theAllYear_CheckedChanged(object sender, EventArgs e)
    {
      if (theAllYear.Checked)
        RefreshControls();
    }

    private void theManyMonths_CheckedChanged(object sender, EventArgs e)
    {
      if (theManyMonths.Checked)
        RefreshControls();
    }

    private void theSelectAll_Click(object sender, EventArgs e)
    {
      for (int i1 = 1; i1 <= 12; i1++)
        theManys(i1).Checked = true;
    }

    private void theClearSelection_Click(object sender, EventArgs e)
    {
      for (int i1 = 1; i1 <= 12; i1++)
        theManys(i1).Checked = false;
    }

    private void theClearDeducts_Click(object sender, EventArgs e)
    {
      Record.Deducts.Clear();
    }

    #endregion
  }
}
#pragma warning restore 1591
