/*
 * Modal dialog that edits one deduction Record in place. A static entry point builds the form,
 * fills the code lookup from the year-deduction dictionary for the record's date, binds the record
 * through a BindingSource and shows the dialog. Because the editors are bound straight to the
 * caller's Record, input lands in that object rather than in a copy. Picking a code refreshes the
 * read-only description through a suspendable action. OK closes the dialog only after the bound
 * values pass validation, while Cancel returns false without any checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DevExpress.XtraEditors;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
  {
  internal class EditYDeductForm : XtraForm
    {
      private const string cFormName = "EditYDeductForm";

      private readonly SuspendableAction fRefreshing;

      /// <summary>
      /// DeductID and Sum are properties because WinForms binding finds members through property
      /// descriptors and skips public fields. Date, Rate and Residentship are fields, so no editor
      /// is bound to them. Date selects the dictionary rows, and AllItems and ThisItem feed the
      /// duplicate check.
      /// </summary>
      internal class Record
      {
        public DateTime Date;
        public decimal Rate;
        public PfrResidentStatus Residentship;

        public int DeductID { get; set; }
        public decimal Sum { get; set; }

        public IList<YDeductRec> AllItems { get; set; }
        public YDeductRec ThisItem { get; set; }
      }
      private Record fRecord;
      private bool fIsAddNew;
            
      private IContainer components = null;
      private SimpleButton theCancel;
      private SimpleButton theOK;
      private BindingSource theRecordBS;
      private TextEdit theDeductSum;
      private LabelControl labelControl2;
      private GridLookUpEdit theDeductCode;
      private DevExpress.XtraGrid.Views.Grid.GridView theDeductCodeView;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
      private LabelControl labelControl1;
      private MemoEdit theDescription;
      private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
      private DevExpress.XtraEditors.SeparatorControl separatorControl1;

      /// <summary>
      /// Both entry points return true only when the user pressed OK and validation passed; the
      /// form is disposed before returning.
      /// </summary>
      public static bool ExecuteAddNew(Record aRecord)
      {
        using (var wDialog = new EditYDeductForm())
          {
          return wDialog.IntExecute(aRecord, true);
          }
      }

      public static bool ExecuteEdit(Record aRecord)
      {
        using (var wDialog = new EditYDeductForm())
          {
          return wDialog.IntExecute(aRecord, false);
          }
      }

      /// <summary>
      /// PopulateControls runs before the BindingSource gets the record, so the lookup already
      /// holds the dictionary rows when DeductID is bound to it. fRecord is set before DataSource,
      /// so an EditValueChanged raised by binding finds the record in IntRefreshControls.
      /// </summary>
      private bool IntExecute(Record aRecord, bool aIsAddNew)
      {
        PopulateControls(aRecord.Date);

        fIsAddNew = aIsAddNew;
        fRecord = aRecord;
        theRecordBS.DataSource = aRecord;
        RefreshControls();
        DialogResult res = ShowDialog();
        if (res == DialogResult.OK)
        {
          AssembleValues();
          return true;
        }
        else
          return false;
      }

      /// <summary>
      /// Refreshing is suspended across InitializeComponent, which is where the lookup's
      /// EditValueChanged handler is attached.
      /// </summary>
      private EditYDeductForm()
      {
        fRefreshing = new SuspendableAction(IntRefreshControls);
        fRefreshing.Suspend();
        InitializeComponent();
        fRefreshing.Unsuspend();
      }

      private void PopulateControls(DateTime aDate)
      {
        // The rows depend on the record's date; the binding stores the row's ID in DeductID while
        // the box shows its Code.
        this.theDeductCode.Properties.DataSource = NdflDicts.GetYearDeductsDict(aDate, true);
        this.theDeductCode.Properties.ValueMember = "ID";
        this.theDeductCode.Properties.DisplayMember = "Code";
      }

        private void AssembleValues()
        {
      }

      private void RefreshControls()
      {
        fRefreshing.DoAction();
      }

      /// <summary>
      /// Reads the code from the editor rather than from fRecord, since the binding may not have
      /// pushed the new value when EditValueChanged fires. A code of 0, or one unknown for the
      /// date, leaves the description empty.
      /// </summary>
      private void IntRefreshControls()
      {
        string wDescr = null;
        if (fRecord != null)
          {
          int deductID = theDeductCode.EditValue_Int32(0);
          if (deductID != 0)
            {
            var wItem = NdflDicts.GetYearDeduct(deductID, fRecord.Date, true);
            if (wItem != null)
              {
              wDescr = wItem.ExplainedFullName;
              }
            }
          }
        theDescription.Text = wDescr;
      }

      #region Events ------------------------------

      /// <summary>
      /// OK carries no DialogResult of its own, so the dialog closes here only after validation;
      /// Enter reaches this handler too, because theOK is the AcceptButton.
      /// </summary>
      private void theOK_Click(object sender, EventArgs e)
      {
        if (ValidateForm())
          {
          this.DialogResult = DialogResult.OK;
          this.Close();
          }
      }

      /// <summary>
      /// Checks run on the bound Record in order (code, then sum, then uniqueness) and stop at the
      /// first failure with a message box. For example, code 5 with Sum 0 passes the first check
      /// and fails on the sum; only zero is rejected for the sum.
      /// </summary>
      private bool ValidateForm()
      {
        if (fRecord.DeductID == 0)
          {
          OiDialogs.ErrorMsgBox("Необходимо указать код вычета.", this.Text);
          return false;
          }
        if (fRecord.Sum == 0)
          {
          OiDialogs.ErrorMsgBox("Необходимо указать сумму вычета.", this.Text);
          return false;
          }
        // A duplicate is any other instance with the code (a new deduction has a null ThisItem,
        // so every match counts); a null AllItems throws.
        foreach (var wItem in fRecord.AllItems)
          {
          if (wItem.DeductID == fRecord.DeductID && !ReferenceEquals(fRecord.ThisItem, wItem))
            {
            OiDialogs.ErrorMsgBox("Вычет с таким кодом уже присутствует в списке вычетов.", this.Text);
            return false;
            }
          }
        return true;
      }


      private void theDeductCode_EditValueChanged(object sender, EventArgs e)
      {
        RefreshControls();
      }
      #endregion

      #region Infrastructure ----------------------

      protected override void Dispose(bool disposing)
      {
        if(disposing && (components != null))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }

      /// <summary>
      /// Binds the code lookup to DeductID and the sum editor to Sum. The lookup grid shows code,
      /// category and name and leaves the ID column hidden. Cancel carries DialogResult.Cancel, so
      /// it closes the dialog without validation.
      /// </summary>
      private void InitializeComponent()
      {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditYDeductForm));
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theOK = new DevExpress.XtraEditors.SimpleButton();
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theDeductSum = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.theDeductCode = new DevExpress.XtraEditors.GridLookUpEdit();
            this.theDeductCodeView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theDescription = new DevExpress.XtraEditors.MemoEdit();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductSum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductCodeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // theCancel
            // 
            this.theCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(151, 103);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(115, 32);
            this.theCancel.TabIndex = 3;
            this.theCancel.Text = "Отменить";
            // 
            // theOK
            // 
            this.theOK.Image = ((System.Drawing.Image)(resources.GetObject("theOK.Image")));
            this.theOK.Location = new System.Drawing.Point(21, 103);
            this.theOK.Name = "theOK";
            this.theOK.Size = new System.Drawing.Size(115, 32);
            this.theOK.TabIndex = 2;
            this.theOK.Text = "Сохранить";
            this.theOK.Click += new System.EventHandler(this.theOK_Click);
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(EditYDeductForm.Record);
            // 
            // theDeductSum
            // 
            this.theDeductSum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Sum", true));
            this.theDeductSum.Location = new System.Drawing.Point(126, 58);
            this.theDeductSum.Name = "theDeductSum";
            this.theDeductSum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.theDeductSum.Properties.Appearance.Options.UseTextOptions = true;
            this.theDeductSum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theDeductSum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            this.theDeductSum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.theDeductSum.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.theDeductSum.Size = new System.Drawing.Size(140, 20);
            this.theDeductSum.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl2.Location = new System.Drawing.Point(65, 61);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(55, 13);
            this.labelControl2.TabIndex = 56;
            this.labelControl2.Text = "Сумма:";
            // 
            // theDeductCode
            // 
            this.theDeductCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "DeductID", true));
            this.theDeductCode.Location = new System.Drawing.Point(126, 19);
            this.theDeductCode.Name = "theDeductCode";
            this.theDeductCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theDeductCode.Properties.NullText = "";
            this.theDeductCode.Properties.PopupFormSize = new System.Drawing.Size(700, 350);
            this.theDeductCode.Properties.View = this.theDeductCodeView;
            this.theDeductCode.Properties.ViewType = DevExpress.XtraEditors.Repository.GridLookUpViewType.Layout;
            this.theDeductCode.Size = new System.Drawing.Size(140, 20);
            this.theDeductCode.TabIndex = 0;
            this.theDeductCode.EditValueChanged += new System.EventHandler(this.theDeductCode_EditValueChanged);
            // 
            // theDeductCodeView
            // 
            this.theDeductCodeView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn7,
            this.gridColumn3,
            this.gridColumn1,
            this.gridColumn4});
            this.theDeductCodeView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.Row;
            this.theDeductCodeView.Name = "theDeductCodeView";
            this.theDeductCodeView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theDeductCodeView.OptionsView.ShowGroupPanel = false;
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
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Тип";
            this.gridColumn1.FieldName = "ShortCategoryName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.FixedWidth = true;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 70;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Наименование";
            this.gridColumn4.FieldName = "ExplainedShortName";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 2;
            this.gridColumn4.Width = 249;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Options.UseTextOptions = true;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelControl1.Location = new System.Drawing.Point(65, 22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(55, 13);
            this.labelControl1.TabIndex = 54;
            this.labelControl1.Text = "Код:";
            // 
            // theDescription
            // 
            this.theDescription.Location = new System.Drawing.Point(298, 20);
            this.theDescription.Name = "theDescription";
            this.theDescription.Properties.ReadOnly = true;
            this.theDescription.Size = new System.Drawing.Size(463, 115);
            this.theDescription.TabIndex = 4;
            // 
            // separatorControl1
            // 
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(272, 2);
            this.separatorControl1.Name = "separatorControl1";
            this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
            this.separatorControl1.Size = new System.Drawing.Size(20, 150);
            this.separatorControl1.TabIndex = 58;
            // 
            // EditYDeductForm
            // 
            this.AcceptButton = this.theOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.theCancel;
            this.ClientSize = new System.Drawing.Size(773, 151);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.theCancel);
            this.Controls.Add(this.theOK);
            this.Controls.Add(this.theDescription);
            this.Controls.Add(this.theDeductSum);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.theDeductCode);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Сведения о вычете";
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductSum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDeductCodeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            this.ResumeLayout(false);

      }
      #endregion
  }
  }
