/*
 * Runs a modal dialog that edits one income entry: its month, income code and sum, plus a list of
 * deducts bound straight to a grid. Execute builds the form, and IntExecute fills the lookups from
 * dictionaries chosen by the record's residentship, rate and date, copies the record into the
 * editors and shows the dialog. Editor values go back into the record only on OK. Picking an
 * income code reloads the allowed deduct codes, drops deducts no longer allowed and turns the
 * deduct controls on or off. A nesting counter holds back those enable/disable updates until every
 * locked step has finished.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using Meta = DrasaVex.CoreLib.Meta;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
  public class EditIncomeForm : XtraForm
  {
    private const string cFormName = "NdflEditIncomeForm";

    /// <summary>
    /// Nesting depth of refresh locks; RefreshControls does nothing while this is above zero.
    /// </summary>
    private int fRefreshLocksCount;

    /// <summary>
    /// Shared with the caller; Deducts is edited in place through the grid binding, the other
    /// fields only by AssembleValues.
    /// </summary>
    private EditIncomeParams Record;

    /// <summary>
    /// Starts false, so the deduct grid and its buttons stay disabled until an income code with a
    /// non-empty deduct dictionary is chosen.
    /// </summary>
    private Boolean fDeductsEnabled;

    /// <summary>
    /// Null when no income code is set or its dictionary has no entries; never left as an empty
    /// list.
    /// </summary>
    private IReadOnlyList<NdflDicts.MDeductsDictItem> fDeductsDict;

    /// <summary>
    /// Record.Month and Record.IncomeID as they were when the dialog opened.
    /// </summary>
    private int fOldMonth;
    private int fOldIncomeID;

    internal static Boolean Execute(EditIncomeParams aRecord)
    {
      // The using block disposes the form once IntExecute returns, whatever the dialog result.
      using (EditIncomeForm form = new EditIncomeForm())
        return form.IntExecute(aRecord);
    }

    private EditIncomeForm()
    {
      // Raises the counter directly instead of calling LockRefresh/UnlockRefresh, so dropping it
      // back to zero does not call RefreshControls while the controls are only half built.
      fRefreshLocksCount++;
      InitializeComponent();
      fRefreshLocksCount--;
    }

    private Boolean IntExecute(EditIncomeParams aRecord)
    {
      Record = aRecord;
      fOldMonth = aRecord.Month;
      fOldIncomeID = aRecord.IncomeID;

      // Lookups must be filled before DistributeValues so the editors can match the stored IDs to
      // rows of their data sources.
      PopulateLookups(aRecord);
      DistributeValues();
      RefreshControls();
      DialogResult lResult = ShowDialog();
      // On Cancel, Month, IncomeID and IncomeSum are left as passed in.
      if (lResult == DialogResult.OK)
      {
        AssembleValues();
        return true;
      }
      return false;
    }

    private void PopulateLookups(EditIncomeParams aRecord)
    {
      LockRefresh();
      theStatusInfo.Text =
        "Статус: "
        + NdflUtils.GetResidentStatusAbbreviatedName(aRecord.Residentship)
        + ", ставка " + aRecord.Rate.ToString() + "%";
      theIncomeCode.Properties.DataSource =
        NdflDicts.GetIncomesDict
        (
          aRecord.Residentship,
          aRecord.Rate,
          aRecord.Date,
          true
        );
      theIncomeCode.Properties.ValueMember = "ID";
      theIncomeCode.Properties.DisplayMember = "Code";

      // A type rather than a list gives the in-cell lookup its column layout with no rows until
      // RefreshDeductsDict assigns a real dictionary.
      theDeductsLookup.DataSource = typeof(NdflDicts.MDeductsDictItem);
      theDeductsLookup.ValueMember = "ID";
      theDeductsLookup.DisplayMember = "Code";

      theDeductsList.DataSource = aRecord.Deducts;

      theMonth.Properties.DataSource = NdflDicts.GetMonthsList();
      theMonth.Properties.ValueMember = "ID";
      theMonth.Properties.DisplayMember = "Name";
      UnlockRefresh();
    }

    #region ================================================= Сохранение/восстановление параметров формы по умолчанию

    private void StorePersistent()
    {
      using (SettingsStorage.DialogSettings(cFormName))
      {
      }
    }

    private void RestorePersistent()
    {
      LockRefresh();
      using (SettingsStorage.DialogSettings(cFormName))
      {
      }
      UnlockRefresh();
    }
    #endregion

    #region ================================================= Распределение значений по виджетам и наоборот
    private void DistributeValues()
    {
      LockRefresh();

      // Setting the income code below raises EditValueChanged when the value changes, which runs
      // RefreshDeductsDict and may remove entries from Record.Deducts; the lock keeps
      // RefreshControls from running until UnlockRefresh at the end.
      theMonth.EditValue = Record.Month;

      theIncomeCode.EditValue = Record.IncomeID;
      theIncomeSum.EditValue = Record.IncomeSum;
      theDeductsList.DataSource = Record.Deducts;

      UnlockRefresh();
    }

    private void AssembleValues()
    {
      // A month, code or sum left empty is stored as 0.
      Record.Month = theMonth.EditValue_Int32(0);

      Record.IncomeID = GetIncomeID();
      Record.IncomeSum = theIncomeSum.EditValue_Decimal(0);
    }
    #endregion

    #region ================================================= Синхронизация состояния виджетов
    private void RefreshControls()
    {
      // When locked, the skipped update is caught up by UnlockRefresh once the counter reaches
      // zero.
      if (!IsRefreshLocked())
      {
        theDeductsList.Enabled = fDeductsEnabled;
        theAddDeduct.Enabled = fDeductsEnabled;
        theDeleteDeduct.Enabled = fDeductsEnabled;
      }
    }

    private void LockRefresh()
    {
      fRefreshLocksCount++;
    }

    private void UnlockRefresh()
    {
      fRefreshLocksCount--;
      // With nested locks, e.g. depth 2, only the second unlock (2 to 1 to 0) triggers
      // RefreshControls.
      if (fRefreshLocksCount == 0)
      {
        RefreshControls();
      }
    }

    private Boolean IsRefreshLocked()
    {
      return fRefreshLocksCount > 0;
    }
    #endregion


    #region ================================================= Обработчики событий сверху

    private void theOK_Click(object sender, EventArgs e)
    {
      // Values are copied into Record only after they pass the check, which reads the editors.
      // Deduct rows are read straight from Record.Deducts, which the grid edits directly.
      if (ValidateForm())
      {
        AssembleValues();
        DialogResult = DialogResult.OK;
        Close();
      }
    }
    #endregion

    #region ================================================= Обработчики событий виджетов

    private Boolean ValidateForm()
    {
      // Checks run in this order and stop at the first failure, showing one message; only zero is
      // rejected, so a negative sum passes.
      if (theIncomeCode.EditValue_Int32(0) == 0)
      {
        OiDialogs.ErrorMsgBox("Необходимо указать код дохода.", Text);
        return false;
      }
      if (theIncomeSum.EditValue_Decimal(0) == 0)
      {
        OiDialogs.ErrorMsgBox("Необходимо указать сумму дохода.", Text);
        return false;
      }

      // Each deduct row needs a non-zero code and a non-zero sum.
      foreach (EditIncomeParams.TDeduct lDeduct in Record.Deducts)
      {
        if (lDeduct.ID == 0)
        {
          OiDialogs.ErrorMsgBox("Необходимо указать код вычета во всех записях о вычетах.", Text);
          return false;
        }
        if (lDeduct.Sum == 0)
        {
          OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета во всех записях о вычетах.", Text);
          return false;
        }
      }
      if (theMonth.EditValue_Int32(0) == 0)
      {
        OiDialogs.ErrorMsgBox("Не указан месяц, в котором необходимо изменить сведения о доходе.", Text);
        return false;
      }

      return true;
    }

    private void theAddDeduct_Click(object sender, EventArgs e)
    {
      // The new row is put into edit mode on the first visible column, the deduct code, and its
      // dropdown is opened at once so the user picks a code first.
      theDeductsView.AddNewRow();
      theDeductsView.FocusedColumn = theDeductsView.VisibleColumns[0];
      theDeductsView.ShowEditor();
      GridLookUpEdit lEditor = theDeductsView.ActiveEditor as GridLookUpEdit;
      lEditor.ShowPopup();
    }

    private void theDeleteDeduct_Click(object sender, EventArgs e)
    {
      // Removes rows from the grid's data source, which is Record.Deducts.
      theDeductsView.DeleteSelectedRows();
    }

    private void theIncomeCode_EditValueChanged(object sender, EventArgs e)
    {
      RefreshDeductsDict();
    }

    private void EnableDeducts(Boolean aEnabled)
    {
      // Skips RefreshControls when the state is unchanged.
      if (fDeductsEnabled != aEnabled)
      {
        fDeductsEnabled = aEnabled;
        RefreshControls();
      }
    }

    private int GetIncomeID()
    {
      if (theIncomeCode.IsEmptyEditValue())
        return 0;
      // Converts the lookup's selected value, the dictionary ID, to Int32.
      return Meta.CastTo<Int32>.From<object>(theIncomeCode.EditValue);
    }

    private void RefreshDeductsDict()
    {
      int lIncomeID = GetIncomeID();

      fDeductsDict = null;
      if (lIncomeID != 0)
      {
        fDeductsDict =
          NdflDicts.GetMonthDeductsDict
          (
            lIncomeID,
            Record.Date,
            true
          );
        // An empty dictionary is handled the same as no income code: deducts are disabled and
        // cleared.
        if (fDeductsDict.Count == 0)
          // empty list treated as if it does not exist at all
          fDeductsDict = null;
      }

      // BeginUpdate/EndUpdate hold off grid redraws while Record.Deducts is changed, and the
      // finally block ends the update even if a dictionary call throws.
      theDeductsList.BeginUpdate();
      try
      {
        if (fDeductsDict != null)
        {
          theDeductsLookup.DataSource = fDeductsDict;
          EnableDeducts(true);
          // Walks backwards so RemoveAt does not shift rows not yet checked; with Count 3 the
          // indexes visited are 2, 1, 0.
          for (int i = Record.Deducts.Count - 1; i >= 0; i--)
          {
            if (
              !NdflDicts.IsMonthDeductAllowed
              (
                lIncomeID,
                Record.Deducts[i].ID,
                Record.Date,
                true
              ))
              Record.Deducts.RemoveAt(i);
          }
        }
        else
        {
          theDeductsLookup.DataSource = typeof(NdflDicts.MDeductsDictItem);
          EnableDeducts(false);
          // With no allowed deduct codes every existing deduct row is discarded.
          Record.Deducts.Clear();
        }
      }
      finally
      {
        theDeductsList.EndUpdate();
      }
    }

    #endregion
    #region ================================================= Закрытие формы и работа в фоне
    protected override void Dispose(bool disposing)
    {
      // components is disposed only on an explicit Dispose call, not from the finalizer path.
      if (disposing && (components != null))
      {
          components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region ================================================= Windows Form Designer generated code

    /// <summary>
    /// Builds the controls; theOK is the AcceptButton and has no DialogResult of its own, so Enter
    /// and clicks go through theOK_Click validation, while theCancel closes the dialog with Cancel
    /// directly.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditIncomeForm));
      this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
      this.theCancel = new DevExpress.XtraEditors.SimpleButton();
      this.theOK = new DevExpress.XtraEditors.SimpleButton();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.thePanelDeduct = new DevExpress.XtraEditors.GroupControl();
      this.theDeleteDeduct = new DevExpress.XtraEditors.SimpleButton();
      this.theAddDeduct = new DevExpress.XtraEditors.SimpleButton();
      this.theDeductsList = new DevExpress.XtraGrid.GridControl();
      this.theDeductsView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theDeductsLookup = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
      this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theRepoMoneyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
      this.thePanelIncome = new DevExpress.XtraEditors.GroupControl();
      this.theIncomeSum = new DevExpress.XtraEditors.TextEdit();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.theIncomeCode = new DevExpress.XtraEditors.GridLookUpEdit();
      this.theIncomeCodeView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.theStatusInfo = new DevExpress.XtraEditors.LabelControl();
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.theMonth = new DevExpress.XtraEditors.GridLookUpEdit();
      this.theMonthView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
      this.theBottomPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePanelDeduct)).BeginInit();
      this.thePanelDeduct.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theDeductsList)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDeductsView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDeductsLookup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theRepoMoneyEdit)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePanelIncome)).BeginInit();
      this.thePanelIncome.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theIncomeSum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncomeCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncomeCodeView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theMonth.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMonthView)).BeginInit();
      this.SuspendLayout();
      // 
      // theBottomPanel
      // 
      this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theBottomPanel.Controls.Add(this.theCancel);
      this.theBottomPanel.Controls.Add(this.theOK);
      this.theBottomPanel.Controls.Add(this.theBottomSeparator);
      this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.theBottomPanel.Location = new System.Drawing.Point(0, 328);
      this.theBottomPanel.Name = "theBottomPanel";
      this.theBottomPanel.Size = new System.Drawing.Size(693, 59);
      this.theBottomPanel.TabIndex = 2;
      // 
      // theCancel
      // 
      this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
      this.theCancel.Location = new System.Drawing.Point(566, 15);
      this.theCancel.Name = "theCancel";
      this.theCancel.Size = new System.Drawing.Size(115, 32);
      this.theCancel.TabIndex = 1;
      this.theCancel.Text = "Отменить";
      // 
      // theOK
      // 
      this.theOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
      this.theOK.Location = new System.Drawing.Point(436, 15);
      this.theOK.Name = "theOK";
      this.theOK.Size = new System.Drawing.Size(115, 32);
      this.theOK.TabIndex = 0;
      this.theOK.Text = "Сохранить";
      this.theOK.Click += new System.EventHandler(this.theOK_Click);
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
      this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(693, 10);
      this.theBottomSeparator.TabIndex = 3;
      this.theBottomSeparator.TabStop = false;
      // 
      // thePanelDeduct
      // 
      this.thePanelDeduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.thePanelDeduct.Controls.Add(this.theDeleteDeduct);
      this.thePanelDeduct.Controls.Add(this.theAddDeduct);
      this.thePanelDeduct.Controls.Add(this.theDeductsList);
      this.thePanelDeduct.Location = new System.Drawing.Point(283, 75);
      this.thePanelDeduct.Name = "thePanelDeduct";
      this.thePanelDeduct.Size = new System.Drawing.Size(398, 154);
      this.thePanelDeduct.TabIndex = 8;
      this.thePanelDeduct.Text = "Вычеты";
      // 
      // theDeleteDeduct
      // 
      this.theDeleteDeduct.Location = new System.Drawing.Point(279, 106);
      this.theDeleteDeduct.Name = "theDeleteDeduct";
      this.theDeleteDeduct.Size = new System.Drawing.Size(101, 30);
      this.theDeleteDeduct.TabIndex = 4;
      this.theDeleteDeduct.Text = "Удалить";
      this.theDeleteDeduct.Click += new System.EventHandler(this.theDeleteDeduct_Click);
      // 
      // theAddDeduct
      // 
      this.theAddDeduct.Location = new System.Drawing.Point(279, 32);
      this.theAddDeduct.Name = "theAddDeduct";
      this.theAddDeduct.Size = new System.Drawing.Size(101, 30);
      this.theAddDeduct.TabIndex = 3;
      this.theAddDeduct.Text = "Добавить...";
      this.theAddDeduct.Click += new System.EventHandler(this.theAddDeduct_Click);
      // 
      // theDeductsList
      // 
      this.theDeductsList.Location = new System.Drawing.Point(13, 29);
      this.theDeductsList.MainView = this.theDeductsView;
      this.theDeductsList.Name = "theDeductsList";
      this.theDeductsList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.theDeductsLookup,
            this.theRepoMoneyEdit});
      this.theDeductsList.Size = new System.Drawing.Size(255, 112);
      this.theDeductsList.TabIndex = 2;
      this.theDeductsList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theDeductsView});
      // 
      // theDeductsView
      // 
      this.theDeductsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
      this.theDeductsView.GridControl = this.theDeductsList;
      this.theDeductsView.Name = "theDeductsView";
      this.theDeductsView.OptionsCustomization.AllowColumnMoving = false;
      this.theDeductsView.OptionsCustomization.AllowFilter = false;
      this.theDeductsView.OptionsCustomization.AllowGroup = false;
      this.theDeductsView.OptionsCustomization.AllowQuickHideColumns = false;
      this.theDeductsView.OptionsCustomization.AllowSort = false;
      this.theDeductsView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theDeductsView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.theDeductsView.OptionsView.ShowGroupPanel = false;
      // 
      // gridColumn1
      // 
      this.gridColumn1.Caption = "Код";
      this.gridColumn1.ColumnEdit = this.theDeductsLookup;
      this.gridColumn1.FieldName = "ID";
      this.gridColumn1.Name = "gridColumn1";
      this.gridColumn1.Visible = true;
      this.gridColumn1.VisibleIndex = 0;
      // 
      // theDeductsLookup
      // 
      this.theDeductsLookup.AutoHeight = false;
      this.theDeductsLookup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theDeductsLookup.Name = "theDeductsLookup";
      this.theDeductsLookup.NullText = "";
      this.theDeductsLookup.PopupFormSize = new System.Drawing.Size(700, 350);
      this.theDeductsLookup.View = this.gridView1;
      // 
      // gridView1
      // 
      this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn8,
            this.gridColumn5,
            this.gridColumn6});
      this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.gridView1.Name = "gridView1";
      this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView1.OptionsView.ShowGroupPanel = false;
      // 
      // gridColumn8
      // 
      this.gridColumn8.Caption = "ID";
      this.gridColumn8.FieldName = "ID";
      this.gridColumn8.Name = "gridColumn8";
      // 
      // gridColumn5
      // 
      this.gridColumn5.Caption = "Код";
      this.gridColumn5.FieldName = "Code";
      this.gridColumn5.Name = "gridColumn5";
      this.gridColumn5.OptionsColumn.FixedWidth = true;
      this.gridColumn5.Visible = true;
      this.gridColumn5.VisibleIndex = 0;
      this.gridColumn5.Width = 60;
      // 
      // gridColumn6
      // 
      this.gridColumn6.Caption = "Наименование";
      this.gridColumn6.FieldName = "ShortName";
      this.gridColumn6.Name = "gridColumn6";
      this.gridColumn6.Visible = true;
      this.gridColumn6.VisibleIndex = 1;
      this.gridColumn6.Width = 600;
      // 
      // gridColumn2
      // 
      this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
      this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.gridColumn2.Caption = "Сумма";
      this.gridColumn2.ColumnEdit = this.theRepoMoneyEdit;
      this.gridColumn2.FieldName = "Sum";
      this.gridColumn2.GroupInterval = DevExpress.XtraGrid.ColumnGroupInterval.DateMonth;
      this.gridColumn2.Name = "gridColumn2";
      this.gridColumn2.Visible = true;
      this.gridColumn2.VisibleIndex = 1;
      // 
      // theRepoMoneyEdit
      // 
      this.theRepoMoneyEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.theRepoMoneyEdit.Appearance.Options.UseTextOptions = true;
      this.theRepoMoneyEdit.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.theRepoMoneyEdit.AutoHeight = false;
      this.theRepoMoneyEdit.Mask.EditMask = "###,###,###,###,##0.00";
      this.theRepoMoneyEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.theRepoMoneyEdit.Mask.UseMaskAsDisplayFormat = true;
      this.theRepoMoneyEdit.Name = "theRepoMoneyEdit";
      // 
      // thePanelIncome
      // 
      this.thePanelIncome.Controls.Add(this.theIncomeSum);
      this.thePanelIncome.Controls.Add(this.labelControl2);
      this.thePanelIncome.Controls.Add(this.theIncomeCode);
      this.thePanelIncome.Controls.Add(this.labelControl1);
      this.thePanelIncome.Location = new System.Drawing.Point(12, 75);
      this.thePanelIncome.Name = "thePanelIncome";
      this.thePanelIncome.Size = new System.Drawing.Size(265, 154);
      this.thePanelIncome.TabIndex = 7;
      this.thePanelIncome.Text = "Доход";
      // 
      // theIncomeSum
      // 
      this.theIncomeSum.Location = new System.Drawing.Point(75, 69);
      this.theIncomeSum.Name = "theIncomeSum";
      this.theIncomeSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.theIncomeSum.Properties.Appearance.Options.UseTextOptions = true;
      this.theIncomeSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.theIncomeSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      this.theIncomeSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.theIncomeSum.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.theIncomeSum.Size = new System.Drawing.Size(140, 20);
      this.theIncomeSum.TabIndex = 1;
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Options.UseTextOptions = true;
      this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl2.Location = new System.Drawing.Point(14, 72);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(55, 13);
      this.labelControl2.TabIndex = 48;
      this.labelControl2.Text = "Сумма:";
      // 
      // theIncomeCode
      // 
      this.theIncomeCode.Location = new System.Drawing.Point(75, 30);
      this.theIncomeCode.Name = "theIncomeCode";
      this.theIncomeCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theIncomeCode.Properties.NullText = "";
      this.theIncomeCode.Properties.PopupFormSize = new System.Drawing.Size(700, 350);
      this.theIncomeCode.Properties.View = this.theIncomeCodeView;
      this.theIncomeCode.Properties.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
      this.theIncomeCode.Size = new System.Drawing.Size(140, 20);
      this.theIncomeCode.TabIndex = 0;
      this.theIncomeCode.EditValueChanged += new System.EventHandler(this.theIncomeCode_EditValueChanged);
      // 
      // theIncomeCodeView
      // 
      this.theIncomeCodeView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn3,
            this.gridColumn4});
      this.theIncomeCodeView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.theIncomeCodeView.Name = "theIncomeCodeView";
      this.theIncomeCodeView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theIncomeCodeView.OptionsView.ShowGroupPanel = false;
      // 
      // gridColumn7
      // 
      this.gridColumn7.Caption = "ID";
      this.gridColumn7.FieldName = "ID";
      this.gridColumn7.Name = "gridColumn7";
      // 
      // gridColumn3
      // 
      this.gridColumn3.Caption = "Код";
      this.gridColumn3.FieldName = "Code";
      this.gridColumn3.Name = "gridColumn3";
      this.gridColumn3.OptionsColumn.FixedWidth = true;
      this.gridColumn3.Visible = true;
      this.gridColumn3.VisibleIndex = 0;
      this.gridColumn3.Width = 60;
      // 
      // gridColumn4
      // 
      this.gridColumn4.Caption = "Наименование";
      this.gridColumn4.FieldName = "Name";
      this.gridColumn4.Name = "gridColumn4";
      this.gridColumn4.Visible = true;
      this.gridColumn4.VisibleIndex = 1;
      this.gridColumn4.Width = 600;
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Options.UseTextOptions = true;
      this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl1.Location = new System.Drawing.Point(14, 33);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(55, 13);
      this.labelControl1.TabIndex = 0;
      this.labelControl1.Text = "Код:";
      // 
      // groupControl1
      // 
      this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControl1.Controls.Add(this.theStatusInfo);
      this.groupControl1.Location = new System.Drawing.Point(12, 12);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(669, 57);
      this.groupControl1.TabIndex = 6;
      this.groupControl1.Text = "Статус";
      // 
      // theStatusInfo
      // 
      this.theStatusInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theStatusInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
      this.theStatusInfo.Appearance.Options.UseFont = true;
      this.theStatusInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theStatusInfo.Location = new System.Drawing.Point(23, 28);
      this.theStatusInfo.Name = "theStatusInfo";
      this.theStatusInfo.Size = new System.Drawing.Size(629, 13);
      this.theStatusInfo.TabIndex = 0;
      this.theStatusInfo.Text = "(Информация о статусе)";
      // 
      // groupControl2
      // 
      this.groupControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupControl2.Controls.Add(this.theMonth);
      this.groupControl2.Controls.Add(this.labelControl3);
      this.groupControl2.Location = new System.Drawing.Point(12, 235);
      this.groupControl2.Name = "groupControl2";
      this.groupControl2.Size = new System.Drawing.Size(669, 85);
      this.groupControl2.TabIndex = 9;
      this.groupControl2.Text = "Период";
      // 
      // theMonth
      // 
      this.theMonth.Location = new System.Drawing.Point(75, 38);
      this.theMonth.Name = "theMonth";
      this.theMonth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theMonth.Properties.NullText = "";
      this.theMonth.Properties.PopupFormSize = new System.Drawing.Size(700, 350);
      this.theMonth.Properties.View = this.theMonthView;
      this.theMonth.Properties.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.GridView;
      this.theMonth.Size = new System.Drawing.Size(140, 20);
      this.theMonth.TabIndex = 1;
      // 
      // theMonthView
      // 
      this.theMonthView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn11});
      this.theMonthView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.theMonthView.Name = "theMonthView";
      this.theMonthView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theMonthView.OptionsView.ShowGroupPanel = false;
      // 
      // gridColumn9
      // 
      this.gridColumn9.Caption = "ID";
      this.gridColumn9.FieldName = "ID";
      this.gridColumn9.Name = "gridColumn9";
      // 
      // gridColumn11
      // 
      this.gridColumn11.Caption = "Наименование";
      this.gridColumn11.FieldName = "Name";
      this.gridColumn11.Name = "gridColumn11";
      this.gridColumn11.Visible = true;
      this.gridColumn11.VisibleIndex = 0;
      this.gridColumn11.Width = 600;
      // 
      // labelControl3
      // 
      this.labelControl3.Appearance.Options.UseTextOptions = true;
      this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl3.Location = new System.Drawing.Point(14, 41);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(55, 13);
      this.labelControl3.TabIndex = 2;
      this.labelControl3.Text = "Месяц:";
      // 
      // EditIncomeForm
      // 
      this.AcceptButton = this.theOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.theCancel;
      this.ClientSize = new System.Drawing.Size(693, 387);
      this.Controls.Add(this.groupControl2);
      this.Controls.Add(this.thePanelDeduct);
      this.Controls.Add(this.thePanelIncome);
      this.Controls.Add(this.groupControl1);
      this.Controls.Add(this.theBottomPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "EditIncomeForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Сведения о доходе и вычетах";
      ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
      this.theBottomPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePanelDeduct)).EndInit();
      this.thePanelDeduct.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theDeductsList)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDeductsView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theDeductsLookup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theRepoMoneyEdit)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePanelIncome)).EndInit();
      this.thePanelIncome.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theIncomeSum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncomeCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theIncomeCodeView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
      this.groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theMonth.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMonthView)).EndInit();
      this.ResumeLayout(false);

    }

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.PanelControl theBottomPanel;
    private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
    private DevExpress.XtraEditors.SimpleButton theCancel;
    private DevExpress.XtraEditors.SimpleButton theOK;
    private DevExpress.XtraEditors.GroupControl thePanelDeduct;
    private DevExpress.XtraEditors.SimpleButton theDeleteDeduct;
    private DevExpress.XtraEditors.SimpleButton theAddDeduct;
    private DevExpress.XtraGrid.GridControl theDeductsList;
    private DevExpress.XtraGrid.Views.Grid.GridView theDeductsView;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    /// <summary>
    /// In-cell editor shared by the deduct code column, which is bound to the row's ID field;
    /// RefreshDeductsDict swaps its DataSource.
    /// </summary>
    private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit theDeductsLookup;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
    private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit theRepoMoneyEdit;
    private DevExpress.XtraEditors.GroupControl thePanelIncome;
    private DevExpress.XtraEditors.TextEdit theIncomeSum;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.GridLookUpEdit theIncomeCode;
    private DevExpress.XtraGrid.Views.Grid.GridView theIncomeCodeView;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.LabelControl theStatusInfo;
    private DevExpress.XtraEditors.GroupControl groupControl2;
    private DevExpress.XtraEditors.GridLookUpEdit theMonth;
    private DevExpress.XtraGrid.Views.Grid.GridView theMonthView;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
    private DevExpress.XtraEditors.LabelControl labelControl3;

    #endregion
  }
}
