/*
 * A DevExpress WinForms editor for one RootRec, with a person tab and a fees tab that holds two
 * lists of tariff records, MainRecs and AddRecs. In options mode the person frame is hidden and an
 * options frame is shown in its place. Focus changes in each grid set fCurrMainRec or fCurrAddRec,
 * point the child MainBox or AddBox at that record, refresh the rate labels and then call
 * RefreshControls. Add, edit and delete pick codes through RateSelectForm, passing the codes
 * already used. Toggling AutoCalc pushes the flag to both child boxes and recalculates taxes when
 * the box is editable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DrasaVex.Domain.Enums;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Common.Dicts;

using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using DevExpress.XtraBars.Navigation;


using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;


namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
    //-//////////////////////////////////////////////////////
    internal class RootBox : RootBox_Base 
    {
    //-//////////////////////////////////////////////////////
      protected bool       fIsOptions;

      // Текущий выбранный тариф
      // (устанавливается при выборе строки в таблице основных  тарифов) 
      protected MainRec    fCurrMainRec;

      // Текущий выбранный доп. тариф 
      // (устанавливается при выборе строки в таблице дополнительных тарифов) 
      protected AddRec     fCurrAddRec;  

	  /// <summary>
	  /// The parameterless form builds the ordinary person editor (options mode off).
	  /// </summary>
	  public RootBox()
        : this(false)
      {
      }

      /// <summary>
      /// aIsOptions chooses between the person frame and the options frame; it is read later by
      /// PrepareSelfControls.
      /// </summary>
      public RootBox(bool aIsOptions)
      {
        fIsOptions = aIsOptions;

        // The registrations below use the bind sources and child boxes created here, so they must
        // run after InitializeComponent.
        InitializeComponent();
        
        CorrectDataBindingMode();
        // theControlBS feeds the ReadOnly bindings of the editors and theRecordBS feeds their
        // EditValue bindings.
        RegisterBindSources(theControlBS, theRecordBS);
        RegisterChildBox(theMainBox, true);
        RegisterChildBox(theAddBox, true);

        // Lets OnRecordPropertyChanged react when the record's AutoCalc changes.
        NeedPropertyChangedEvent = true;
	  }


      protected override void Dispose(bool aDisposing)
      {
        if (aDisposing)
          if (components != null)
            components.Dispose();

        base.Dispose(aDisposing);
      }

      //-///////////////////////////////////
      protected override void PrepareSelfControls()
      {
        // The designer places the options frame to the right of the person frame; moving it to the
        // origin puts it where the person frame would be.
        theOptionsFrame.Location = new System.Drawing.Point(0, 0);
        thePersonFrame.Visible = !fIsOptions;
        theOptionsFrame.Visible = fIsOptions;
          
        PopulateCitizenship();
        PopulatePassportType();
        RefreshControls();
      }
      //-///////////////////////////////////
      protected override void OnRecordChanged(RootRec aValue)
      {
        // A new record hands its AutoCalc flag to both child boxes and its two lists to the grids.
        if ( aValue != null )
        { 
            theMainBox.AutoCalc = aValue.AutoCalc;
            theAddBox.AutoCalc = aValue.AutoCalc;
          //==============================================
          theMainRecs.DataSource = aValue.MainRecs;
          theAddRecs.DataSource = aValue.AddRecs;
        }
        else
        { 
          // Binding the grids to the element types instead of lists leaves them with no rows while
          // there is no record.
          theMainRecs.DataSource = typeof(MainRec);
          theAddRecs.DataSource = typeof(AddRec);
        }

        // The old selections point into the previous lists, so both are re-read from the grids
        // before the controls are refreshed.
        OnMainRatesSelectionChanged();
        OnAddRatesSelectionChanged();
        RefreshControls();

        base.OnRecordChanged(aValue);
      }

      protected override void OnIsReadOnlyChanged()
      {
          // The "Добавить" hint is appended only when the box is editable, because the add buttons
          // are disabled in read-only mode.
          theEmptyMainListInfo.Text = "Сведения о выплатах по основным тарифам отсутствуют." + (!IsReadOnly ? "\nНажмите \"Добавить\", чтобы ввести эти сведения." : "");
          theEmptyAddListInfo.Text = "Сведения о выплатах по дополнительным тарифам отсутствуют." + (!IsReadOnly ? "\nНажмите \"Добавить\", чтобы ввести эти сведения." : "");

          base.OnIsReadOnlyChanged();
      }

      private void PopulateCitizenship()
      {
        // Grid rows store the country's Id in CitizenshipID and show its ShortName.
        theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
        theCitizenship.Properties.ValueMember   = "Id";                              
        theCitizenship.Properties.DisplayMember = "ShortName";                              
      }

      private void PopulatePassportType()
      {
        // Same scheme as citizenship: Id goes into CertType and Name is displayed.
        theCertificateType.Properties.DataSource = PassportTypesDict.GetAllPassportTypes();
        theCertificateType.Properties.ValueMember   = "Id";                              
        theCertificateType.Properties.DisplayMember = "Name";                              
      }
      //-///////////////////////////////////
      protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
      {
        // Only the AutoCalc property gets extra handling here; every change is still passed to the
        // base.
        if ( e.PropertyName == RootRec.PAutoCalc.Name )
          OnAutoCalcChanged();

        base.OnRecordPropertyChanged(e);
      }
      //-///////////////////////////////////
      private void RefreshControls()
      {
        // Without a record there are no lists to count, so the control states are left as they
        // are.
        if ( Record == null )
            return;

        bool lIsCorr = IsCorrection();

        // The correction number and its label are shown only when the record's Doc is a
        // correction.
        theCorrNum.Visible = lIsCorr;
        theLCorrNum.Visible = lIsCorr;

        theAddMain.Enabled = !IsReadOnly;
        // Delete needs at least one record and an editable box.
        theDeleteMain.Enabled = !IsReadOnly && (Record.MainRecs.Count > 0);

        theMainRecs.Enabled = fCurrMainRec != null;
        theMainBox.Visible = fCurrMainRec != null;

        // The totals row and the empty-list hint depend on the same count, so exactly one of them
        // is shown.
        theMainTotalFrame.Visible = Record.MainRecs.Count > 0;

        theEmptyMainListInfo.Visible = Record.MainRecs.Count == 0;


        theAddAdd.Enabled = !IsReadOnly;
        theDeleteAdd.Enabled = !IsReadOnly && (Record.AddRecs.Count > 0);

        theAddRecs.Enabled = fCurrAddRec != null;
        theAddBox.Visible = fCurrAddRec != null;

        theAddTotalFrame.Visible = Record.AddRecs.Count > 0;

        theEmptyAddListInfo.Visible = Record.AddRecs.Count == 0;
      }

      private void OnMainRatesSelectionChanged()
      { 
        // A record counts as current only when exactly one row is selected; otherwise fCurrMainRec
        // is cleared and theMainBox keeps its old Record.
        if ( DxGridUtils.IsOneRowSelected(theMainRecsView)) 
        {
          MainRec curr = DxGridUtils.GetSelectedRowObject(theMainRecsView) as MainRec;

          theMainBox.Record = curr;
          fCurrMainRec = curr;
        }
        else
          fCurrMainRec = null;

        // The rate labels read fCurrMainRec, so they must be refreshed after it is updated.
        RefreshMainRateInfo();
        RefreshControls();
      }

      private void OnAddRatesSelectionChanged()
      {
        // Mirrors OnMainRatesSelectionChanged for the additional tariffs.
        if (DxGridUtils.IsOneRowSelected(theAddRecsView))
        {
          AddRec curr = DxGridUtils.GetSelectedRowObject(theAddRecsView) as AddRec;

          theAddBox.Record = curr;
          fCurrAddRec = curr;
        }
        else
          fCurrAddRec = null;

        RefreshAddRateInfo();
        RefreshControls();
      }
      //-///////////////////////////////////
      private void theMainRecsView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
      {
        OnMainRatesSelectionChanged();
      }

      private void theAddRecsView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
      {
        OnAddRatesSelectionChanged();     
      }

      private void theAddMain_Click(object sender, EventArgs e)
      {
        // The button is already disabled in read-only mode; this check repeats the rule for direct
        // calls.
        if (IsReadOnly) return;

        if (Record == null)
          return;

        // Codes already in the list are passed to the dialog along with ReportBegDate and no
        // current code.
        List<string> usedCodes = Record.MainRecs.Select(x => x.Code).ToList();

        string newCode = RateSelectForm.Execute(RateSelectForm.EnDict.Main, Record.ReportBegDate, null, usedCodes);

        // An empty result means nothing was chosen, so no record is added.
        if (Stuff.IsNullOrEmpty(newCode))
          return;

        MainRec rec = new MainRec();
        rec.Code = newCode;
        Record.MainRecs.Add(rec);

        // The new record was appended, so its index is Count - 1, and selecting it makes it the
        // current row.
        DxGridUtils.SetSelectedRowDataSourceIndex(theMainRecsView, Record.MainRecs.Count - 1);
      }

      private void theAddAdd_Click(object sender, EventArgs e)
      {
        if (IsReadOnly) return;

        if (Record == null)
          return;

        List<string> usedCodes = Record.AddRecs.Select(x => x.Code).ToList();

        string newCode = RateSelectForm.Execute(RateSelectForm.EnDict.Add, Record.ReportBegDate, null, usedCodes);

        if (Stuff.IsNullOrEmpty(newCode))
          return;

        AddRec rec = new AddRec();
        rec.Code = newCode;
        Record.AddRecs.Add(rec);

        // Selects the appended additional-tariff record, as on the main side.
        DxGridUtils.SetSelectedRowDataSourceIndex(theAddRecsView, Record.AddRecs.Count - 1);
      }

      private void theDeleteMain_Click(object sender, EventArgs e)
      {
        if (IsReadOnly) return;

        if (Record == null)
          return;

        // A negative index means no row is selected, so there is nothing to delete.
        int currRowNom = DxGridUtils.GetSelectedRowDataSourceIndex(theMainRecsView);

        if (currRowNom < 0) return;

        // The confirmation names the code of the record that is about to be removed.
        if (!OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по тарифу \"" + Record.MainRecs[currRowNom].Code + "\"?", "Удаление тарифа", MessageBoxDefaultButton.Button1)) return;

        Record.MainRecs.RemoveAt(currRowNom);

          // After removal the grid's selection may point to another row or none, so the current
          // record, labels and buttons are re-read.
          OnMainRatesSelectionChanged();
      }

      private void theDeleteAdd_Click(object sender, EventArgs e)
      {
        if (IsReadOnly) return;

        if (Record == null)
          return;

        int currRowNom = DxGridUtils.GetSelectedRowDataSourceIndex(theAddRecsView);

        if (currRowNom < 0) return;

        if (!OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по дополнительному тарифу \"" + Record.AddRecs[currRowNom].Code + "\"?", 
            "Удаление дополнительного тарифа", MessageBoxDefaultButton.Button1)) return;

        Record.AddRecs.RemoveAt(currRowNom);

        // Re-reads the selection after removal, as on the main side.
        OnAddRatesSelectionChanged();
      }

      private void theMainRecsView_RowClick(object sender, RowClickEventArgs e)
      {
        // Only double or multiple clicks open the code editor; a single click just moves the
        // focus.
        if (e.Clicks > 1 )
        { 
          EditCurrentMainTariffCode();
        }
      }

      private void theAddRecsView_RowClick(object sender, RowClickEventArgs e)
      {
        if (e.Clicks > 1)
        {
          EditCurrentAddTariffCode();
        }
      }

      private void EditCurrentMainTariffCode()
      { 
        if (IsReadOnly)
          return;

        if (Record == null)
          return;

        // A null cast result means no MainRec row is selected.
        MainRec currRow = (MainRec)DxGridUtils.GetSelectedRowObject(theMainRecsView);

        if (currRow == null)
          return;

        List<string> usedCodes = Record.MainRecs.Select(x => x.Code).ToList();
        // The record's own code is taken out of the used list so the dialog still accepts it.
        // Example: codes A, B, C, editing B leaves A and C as used.
        usedCodes.Remove(currRow.Code);

        string newCode = RateSelectForm.Execute(RateSelectForm.EnDict.Main, Record.ReportBegDate, currRow.Code, usedCodes);

        if (Stuff.IsNullOrEmpty(newCode))
          return;

        currRow.Code = newCode;

        // A changed code can change the rates, so the row's tax is recalculated for the report
        // year when AutoCalc is on.
        if (Record.AutoCalc)
          currRow.RecalcTax(Record.ReportBegDate.Year);

        // Refreshes the rate labels for the new code.
        OnMainRatesSelectionChanged();
      }

      private void EditCurrentAddTariffCode()
      {
        if (IsReadOnly)
          return;

        if (Record == null)
          return;

        AddRec currRow = (AddRec)DxGridUtils.GetSelectedRowObject(theAddRecsView);

        if (currRow == null)
          return;

        List<string> usedCodes = Record.AddRecs.Select(x => x.Code).ToList();
        // Excludes the edited row's own code, as in EditCurrentMainTariffCode.
        usedCodes.Remove(currRow.Code);

        string newCode = RateSelectForm.Execute(RateSelectForm.EnDict.Add, Record.ReportBegDate, currRow.Code, usedCodes);

        if (Stuff.IsNullOrEmpty(newCode))
          return;

        currRow.Code = newCode;

        // Recalculates for the report year under AutoCalc, as on the main side.
        if (Record.AutoCalc)
          currRow.RecalcTax(Record.ReportBegDate.Year);

        OnAddRatesSelectionChanged();
      }

      //-///////////////////////////////////
      private void RefreshMainRateInfo()
      { 
        if ( (Record != null) && (fCurrMainRec != null) )
        { 
          theMainRateName.Text = fCurrMainRec.Code;

          string rates = null;

          // The tariff is looked up by code and the year of ReportBegDate, so the same code can
          // show different rates in different years.
          PfrRatesDicts.MainTariffInfo curr = PfrRatesDicts.GetMainTariff(fCurrMainRec.Code, Record.ReportBegDate.Year);

          if ( curr != null )
          { 
            // If the tariff is not found or all four parts are zero, rates stays null and the
            // value label is cleared.
            if ( (curr.EnsurPart != 0) ||
                 (curr.CumulPart != 0) ||
                 (curr.OverEnsurPart != 0) ||
                 (curr.OverCumulPart != 0) )
            {
              // Fractions become percents. Example: EnsurPart 0.22, CumulPart 0, OverEnsurPart
              // 0.1, OverCumulPart 0 give 22 and 10, joined as "22 %, 10 %".
              rates = (100*(curr.EnsurPart+curr.CumulPart)).ToStringWithoutTrailingZeroes() + " %, " +
                      (100*(curr.OverEnsurPart+curr.OverCumulPart)).ToStringWithoutTrailingZeroes() + " %";
            }
          }

          theMainRateValue.Text = rates;
        }
        else
        { 
          theMainRateName.Text = null;
          theMainRateValue.Text = null;
        }
      }

      private void RefreshAddRateInfo()
      {
        if ((Record != null) && (fCurrAddRec != null))
        {
          theAddRateName.Text = fCurrAddRec.Code;

          string rates = null;

          // Looked up by code and report year, as for main tariffs.
          PfrRatesDicts.AddTariffInfo curr = PfrRatesDicts.GetAddTariff(fCurrAddRec.Code, Record.ReportBegDate.Year);

          if (curr != null)
          {
              // A rate of 0.15 gives 100 * 0.15 = 15 and the text "15 %"; a zero rate or a missing
              // tariff leaves the label empty.
              if (curr.Rate != 0)
              {
                  rates = (100 * curr.Rate).ToStringWithoutTrailingZeroes() + " %";
              }
          }

          theAddRateValue.Text = rates;
        }
        else
        {
          theAddRateName.Text = null;
          theAddRateValue.Text = null;
        }          
      }
      //-///////////////////////////////////
      private void OnAutoCalcChanged()
      { 
        if ( Record != null )
        { 
          // The child boxes copy the flag rather than reading the record, so it is pushed to them
          // on every change.
          theMainBox.AutoCalc = Record.AutoCalc;
            theAddBox.AutoCalc = Record.AutoCalc;
          //==============================================
          if ( !IsReadOnly && Record.AutoCalc )
            Record.RecalcTaxes();
        }
      }

      private bool IsCorrection()
      {
        // Each link is checked for null so a record without a Doc counts as not a correction.
        return (Record != null) && (Record.Doc != null) && Record.Doc.IsCorrection();
      }

      private void theCopyToDict_Click(object sender, EventArgs e)
      {
        if (Record == null)
          return;

        // Options records describe settings rather than a person, so nothing is copied from them.
        if (Record.IsOptions)
          return;

        // Copying requires the record to have a PfrPersonID.
        if (Stuff.IsEmpty(Record.PfrPersonID))
          return;

        PersonToDictCopier lCopier = new PersonToDictCopier();

        // If PreparePerson returns false the copy is abandoned before any field is passed.
        if (!lCopier.PreparePerson(Record)) return;

        // Each person field is handed to the copier; nothing is stored until AskAndSave runs.
        lCopier.DoFio(Record.Surname, Record.Name, Record.Patronymic);
        lCopier.DoInn(Record.Inn);
        lCopier.DoSnils(Record.Snils);
        lCopier.DoBirthDate(Record.BirthDate);
        lCopier.DoGender(Record.Gender);
        lCopier.DoCitizenshipID(Record.CitizenshipID);
        lCopier.DoPassport(Record.CertType, Record.SeriesNumber);

        lCopier.AskAndSave();
      }
	  //+++++++++++++++++++++++++++++++++++++++++++++++++++++
	  // Designer support
      //+++++++++++++++++++++++++++++++++++++++++++++++++++++
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Data source for every EditValue binding; its type is RootRec.
    /// </summary>
    private System.Windows.Forms.BindingSource theRecordBS;
    /// <summary>
    /// Its IsReadOnly property drives the ReadOnly binding of each editable field.
    /// </summary>
    private System.Windows.Forms.BindingSource theControlBS;
    private SDTextEdit theInn;
    private LabelControl labelControl6;
    private SDTextEdit thePatronymic;
    private SDTextEdit theName;
    private SDTextEdit theSurname;
    private LabelControl labelControl1;
    private SDSnilsEdit theSnils;
    private LabelControl labelControl5;
    private DrasaVex.Client.Main.Common.Controls.OiDateEdit theBirthDate;
    private LabelControl labelControl3;
    private LabelControl labelControl14;
    private SearchLookUpEdit theCitizenship;
    private GridView theViewOfCitizenship;
    private GridColumn theColOfCitizenship_Id;
    private GridColumn theColOfCitizenship_ShortName;
    private RadioGroup theGender;
    private LabelControl labelControl2;
    private SearchLookUpEdit theCertificateType;
    private GridView theViewOfCertificateType;
    private GridColumn theColOfCertificateType_Id;
    private GridColumn theColOfCertificateType_Name;
    private LabelControl labelControl4;
    private SDTextEdit thePassportSerieNumber;
    private LabelControl labelControl7;
    private SDTextEdit theCorrNum;
    private LabelControl theLCorrNum;
    private SDTextEdit theSheetNum;
    private LabelControl labelControl8;
    private GroupControl theOptionsFrame;
    private LabelControl labelControl9;
    private CheckEdit theExportAllMonths;
    private CheckEdit theCopyCorrOrigin;
    private GroupControl groupControl2;
    private CheckEdit theActiveOSS;
    private CheckEdit theActiveOMS;
    private CheckEdit theActiveOPS;
    private TabPane theTab;
    private TabNavigationPage theTabCommon;
    private TabNavigationPage theTabFees;
    private GroupControl groupControl3;
    private SimpleButton theDeleteMain;
    private SimpleButton theAddMain;
    private GridControl theMainRecs;
    private GridView theMainRecsView;
    private GridColumn theColMainCode;
    /// <summary>
    /// Child editor for fCurrMainRec; its Record is set on selection change and its AutoCalc
    /// follows the record.
    /// </summary>
    private MainBox theMainBox;
    private SeparatorControl theBottomSeparator;
    private SeparatorControl separatorControl4;
    private GroupControl theMainInfoFrame;
    private LabelControl theMainRateValue;
    private LabelControl theMainRateName;
    private SDTextEdit theMainTaxAccum;
    private SDTextEdit theMainCivilBaseAccum;
    private SDTextEdit theMainBaseAccum;
    private LabelControl labelControl10;
    private SDTextEdit theMainFeesAccum;
    private PanelControl theMainTotalFrame;
    private CheckEdit theAutoCalc;
    private LabelControl labelControl11;
    private LabelControl labelControl12;
    private LabelControl labelControl13;
    private LabelControl labelControl15;
    private GroupControl groupControl1;
    private SeparatorControl separatorControl1;
    private PanelControl theAddTotalFrame;
    private LabelControl labelControl16;
    private LabelControl labelControl19;
    private LabelControl labelControl20;
    private SDTextEdit theAddTaxAccum;
    private SDTextEdit theAddFeesAccum;
    private GroupControl theAddInfoFrame;
    private LabelControl theAddRateValue;
    private LabelControl theAddRateName;
    private SimpleButton theDeleteAdd;
    private SimpleButton theAddAdd;
    private GridControl theAddRecs;
    private GridView theAddRecsView;
    private GridColumn gridColumn1;
    /// <summary>
    /// Child editor for fCurrAddRec, handled in the same way as theMainBox.
    /// </summary>
    private AddBox theAddBox;
    private SeparatorControl separatorControl2;
    private LabelControl theEmptyAddListInfo;
    private LabelControl theEmptyMainListInfo;
    private PanelControl thePersonFrame;
    private SimpleButton theCopyToDict;

    /// <summary>
    /// Builds both tabs and wires their bindings and events. theInn, theName and thePatronymic
    /// write back to the record on each property change, while the other bound editors use the
    /// default update mode. The total fields are read-only and bound to the record's ThisPeriod
    /// totals. Both grids are non-editable and unsortable, so a row's data source index matches its
    /// position in the list.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RootBox));
      this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
      this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
      this.theInn = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
      this.thePatronymic = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theName = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theSurname = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.theSnils = new DrasaVex.Client.Main.Pfr.SDCore.SDSnilsEdit();
      this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
      this.theBirthDate = new DrasaVex.Client.Main.Common.Controls.OiDateEdit();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
      this.theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit();
      this.theViewOfCitizenship = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theGender = new DevExpress.XtraEditors.RadioGroup();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.theCertificateType = new DevExpress.XtraEditors.SearchLookUpEdit();
      this.theViewOfCertificateType = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.theColOfCertificateType_Id = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theColOfCertificateType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.thePassportSerieNumber = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
      this.theCorrNum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theLCorrNum = new DevExpress.XtraEditors.LabelControl();
      this.theSheetNum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
      this.theOptionsFrame = new DevExpress.XtraEditors.GroupControl();
      this.theExportAllMonths = new DevExpress.XtraEditors.CheckEdit();
      this.theCopyCorrOrigin = new DevExpress.XtraEditors.CheckEdit();
      this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.theActiveOSS = new DevExpress.XtraEditors.CheckEdit();
      this.theActiveOMS = new DevExpress.XtraEditors.CheckEdit();
      this.theActiveOPS = new DevExpress.XtraEditors.CheckEdit();
      this.theTab = new DevExpress.XtraBars.Navigation.TabPane();
      this.theTabCommon = new DevExpress.XtraBars.Navigation.TabNavigationPage();
      this.theCopyToDict = new DevExpress.XtraEditors.SimpleButton();
      this.thePersonFrame = new DevExpress.XtraEditors.PanelControl();
      this.theTabFees = new DevExpress.XtraBars.Navigation.TabNavigationPage();
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.theAddBox = new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017.AddBox();
      this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
      this.theAddTotalFrame = new DevExpress.XtraEditors.PanelControl();
      this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
      this.theAddTaxAccum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theAddFeesAccum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theAddInfoFrame = new DevExpress.XtraEditors.GroupControl();
      this.theAddRateValue = new DevExpress.XtraEditors.LabelControl();
      this.theAddRateName = new DevExpress.XtraEditors.LabelControl();
      this.theDeleteAdd = new DevExpress.XtraEditors.SimpleButton();
      this.theAddAdd = new DevExpress.XtraEditors.SimpleButton();
      this.theAddRecs = new DevExpress.XtraGrid.GridControl();
      this.theAddRecsView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.separatorControl2 = new DevExpress.XtraEditors.SeparatorControl();
      this.theEmptyAddListInfo = new DevExpress.XtraEditors.LabelControl();
      this.theAutoCalc = new DevExpress.XtraEditors.CheckEdit();
      this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
      this.theMainTotalFrame = new DevExpress.XtraEditors.PanelControl();
      this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
      this.theMainTaxAccum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theMainFeesAccum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theMainCivilBaseAccum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theMainBaseAccum = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
      this.theMainInfoFrame = new DevExpress.XtraEditors.GroupControl();
      this.theMainRateValue = new DevExpress.XtraEditors.LabelControl();
      this.theMainRateName = new DevExpress.XtraEditors.LabelControl();
      this.separatorControl4 = new DevExpress.XtraEditors.SeparatorControl();
      this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
      this.theMainBox = new DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017.MainBox();
      this.theDeleteMain = new DevExpress.XtraEditors.SimpleButton();
      this.theAddMain = new DevExpress.XtraEditors.SimpleButton();
      this.theMainRecs = new DevExpress.XtraGrid.GridControl();
      this.theMainRecsView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.theColMainCode = new DevExpress.XtraGrid.Columns.GridColumn();
      this.theEmptyMainListInfo = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSnils)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theGender.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCertificateType.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePassportSerieNumber.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCorrNum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSheetNum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theOptionsFrame)).BeginInit();
      this.theOptionsFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theExportAllMonths.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCopyCorrOrigin.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theActiveOSS.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theActiveOMS.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theActiveOPS.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTab)).BeginInit();
      this.theTab.SuspendLayout();
      this.theTabCommon.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.thePersonFrame)).BeginInit();
      this.thePersonFrame.SuspendLayout();
      this.theTabFees.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAddTotalFrame)).BeginInit();
      this.theAddTotalFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theAddTaxAccum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAddFeesAccum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAddInfoFrame)).BeginInit();
      this.theAddInfoFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theAddRecs)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAddRecsView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAutoCalc.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
      this.groupControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theMainTotalFrame)).BeginInit();
      this.theMainTotalFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.theMainTaxAccum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainFeesAccum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainCivilBaseAccum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainBaseAccum.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainInfoFrame)).BeginInit();
      this.theMainInfoFrame.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainRecs)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainRecsView)).BeginInit();
      this.SuspendLayout();
      // 
      // theRecordBS
      // 
      this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017.RootRec);
      // 
      // theControlBS
      // 
      this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
      // 
      // theInn
      // 
      this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Inn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theInn.Location = new System.Drawing.Point(170, 73);
      this.theInn.Name = "theInn";
      this.theInn.Size = new System.Drawing.Size(135, 20);
      this.theInn.TabIndex = 4;
      // 
      // labelControl6
      // 
      this.labelControl6.Appearance.Options.UseTextOptions = true;
      this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl6.Location = new System.Drawing.Point(3, 76);
      this.labelControl6.Name = "labelControl6";
      this.labelControl6.Size = new System.Drawing.Size(161, 13);
      this.labelControl6.TabIndex = 48;
      this.labelControl6.Text = "ИНН:";
      // 
      // thePatronymic
      // 
      this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Patronymic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.thePatronymic.Location = new System.Drawing.Point(452, 11);
      this.thePatronymic.Name = "thePatronymic";
      this.thePatronymic.Size = new System.Drawing.Size(135, 20);
      this.thePatronymic.TabIndex = 2;
      // 
      // theName
      // 
      this.theName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.theName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theName.Location = new System.Drawing.Point(311, 11);
      this.theName.Name = "theName";
      this.theName.Size = new System.Drawing.Size(135, 20);
      this.theName.TabIndex = 1;
      // 
      // theSurname
      // 
      this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Surname", true));
      this.theSurname.Location = new System.Drawing.Point(170, 11);
      this.theSurname.Name = "theSurname";
      this.theSurname.Size = new System.Drawing.Size(135, 20);
      this.theSurname.TabIndex = 0;
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.Options.UseTextOptions = true;
      this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl1.Location = new System.Drawing.Point(3, 14);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(161, 13);
      this.labelControl1.TabIndex = 45;
      this.labelControl1.Text = "Фамилия, имя, отчество:";
      // 
      // theSnils
      // 
      this.theSnils.CausesValidation = false;
      this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theSnils.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Snils", true));
      this.theSnils.Location = new System.Drawing.Point(170, 47);
      this.theSnils.Name = "theSnils";
      this.theSnils.Size = new System.Drawing.Size(135, 20);
      this.theSnils.TabIndex = 3;
      // 
      // labelControl5
      // 
      this.labelControl5.Appearance.Options.UseTextOptions = true;
      this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl5.Location = new System.Drawing.Point(3, 50);
      this.labelControl5.Name = "labelControl5";
      this.labelControl5.Size = new System.Drawing.Size(161, 13);
      this.labelControl5.TabIndex = 50;
      this.labelControl5.Text = "Страховой номер (СНИЛС):";
      // 
      // theBirthDate
      // 
      this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BirthDate", true));
      this.theBirthDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theBirthDate.EditValue = null;
      this.theBirthDate.Location = new System.Drawing.Point(170, 110);
      this.theBirthDate.Name = "theBirthDate";
      this.theBirthDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theBirthDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theBirthDate.Size = new System.Drawing.Size(135, 20);
      this.theBirthDate.TabIndex = 61;
      // 
      // labelControl3
      // 
      this.labelControl3.Appearance.Options.UseTextOptions = true;
      this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl3.Location = new System.Drawing.Point(28, 113);
      this.labelControl3.Name = "labelControl3";
      this.labelControl3.Size = new System.Drawing.Size(136, 13);
      this.labelControl3.TabIndex = 62;
      this.labelControl3.Text = "Дата рождения:";
      // 
      // labelControl14
      // 
      this.labelControl14.Appearance.Options.UseTextOptions = true;
      this.labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl14.Location = new System.Drawing.Point(3, 139);
      this.labelControl14.Name = "labelControl14";
      this.labelControl14.Size = new System.Drawing.Size(161, 13);
      this.labelControl14.TabIndex = 64;
      this.labelControl14.Text = "Гражданство:";
      // 
      // theCitizenship
      // 
      this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theCitizenship.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CitizenshipID", true));
      this.theCitizenship.Location = new System.Drawing.Point(170, 136);
      this.theCitizenship.Name = "theCitizenship";
      this.theCitizenship.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theCitizenship.Properties.NullText = "";
      this.theCitizenship.Properties.ShowClearButton = false;
      this.theCitizenship.Properties.ShowFooter = false;
      this.theCitizenship.Properties.View = this.theViewOfCitizenship;
      this.theCitizenship.Size = new System.Drawing.Size(276, 20);
      this.theCitizenship.TabIndex = 63;
      // 
      // theViewOfCitizenship
      // 
      this.theViewOfCitizenship.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCitizenship_Id,
            this.theColOfCitizenship_ShortName});
      this.theViewOfCitizenship.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.theViewOfCitizenship.Name = "theViewOfCitizenship";
      this.theViewOfCitizenship.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theViewOfCitizenship.OptionsView.ShowColumnHeaders = false;
      this.theViewOfCitizenship.OptionsView.ShowGroupPanel = false;
      this.theViewOfCitizenship.OptionsView.ShowIndicator = false;
      // 
      // theColOfCitizenship_Id
      // 
      this.theColOfCitizenship_Id.Caption = "Id";
      this.theColOfCitizenship_Id.FieldName = "Id";
      this.theColOfCitizenship_Id.Name = "theColOfCitizenship_Id";
      // 
      // theColOfCitizenship_ShortName
      // 
      this.theColOfCitizenship_ShortName.Caption = "ShortName";
      this.theColOfCitizenship_ShortName.FieldName = "ShortName";
      this.theColOfCitizenship_ShortName.Name = "theColOfCitizenship_ShortName";
      this.theColOfCitizenship_ShortName.Visible = true;
      this.theColOfCitizenship_ShortName.VisibleIndex = 0;
      // 
      // theGender
      // 
      this.theGender.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theGender.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Gender", true));
      this.theGender.Location = new System.Drawing.Point(170, 162);
      this.theGender.Name = "theGender";
      this.theGender.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.theGender.Properties.Appearance.Options.UseBackColor = true;
      this.theGender.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theGender.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Domain.Enums.BioGender.Male, "Мужской"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Domain.Enums.BioGender.Female, "Женский")});
      this.theGender.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
      this.theGender.Size = new System.Drawing.Size(223, 23);
      this.theGender.TabIndex = 65;
      // 
      // labelControl2
      // 
      this.labelControl2.Appearance.Options.UseTextOptions = true;
      this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl2.Location = new System.Drawing.Point(60, 167);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(104, 13);
      this.labelControl2.TabIndex = 66;
      this.labelControl2.Text = "Пол:";
      // 
      // theCertificateType
      // 
      this.theCertificateType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theCertificateType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CertType", true));
      this.theCertificateType.EditValue = "";
      this.theCertificateType.Location = new System.Drawing.Point(170, 205);
      this.theCertificateType.Name = "theCertificateType";
      this.theCertificateType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.theCertificateType.Properties.NullText = "";
      this.theCertificateType.Properties.ShowClearButton = false;
      this.theCertificateType.Properties.ShowFooter = false;
      this.theCertificateType.Properties.View = this.theViewOfCertificateType;
      this.theCertificateType.Size = new System.Drawing.Size(350, 20);
      this.theCertificateType.TabIndex = 67;
      // 
      // theViewOfCertificateType
      // 
      this.theViewOfCertificateType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCertificateType_Id,
            this.theColOfCertificateType_Name});
      this.theViewOfCertificateType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
      this.theViewOfCertificateType.Name = "theViewOfCertificateType";
      this.theViewOfCertificateType.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theViewOfCertificateType.OptionsView.ShowColumnHeaders = false;
      this.theViewOfCertificateType.OptionsView.ShowGroupPanel = false;
      this.theViewOfCertificateType.OptionsView.ShowIndicator = false;
      // 
      // theColOfCertificateType_Id
      // 
      this.theColOfCertificateType_Id.Caption = "gridColumn1";
      this.theColOfCertificateType_Id.FieldName = "Id";
      this.theColOfCertificateType_Id.Name = "theColOfCertificateType_Id";
      // 
      // theColOfCertificateType_Name
      // 
      this.theColOfCertificateType_Name.Caption = "gridColumn2";
      this.theColOfCertificateType_Name.FieldName = "Name";
      this.theColOfCertificateType_Name.Name = "theColOfCertificateType_Name";
      this.theColOfCertificateType_Name.Visible = true;
      this.theColOfCertificateType_Name.VisibleIndex = 0;
      // 
      // labelControl4
      // 
      this.labelControl4.Appearance.Options.UseTextOptions = true;
      this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl4.Location = new System.Drawing.Point(3, 208);
      this.labelControl4.Name = "labelControl4";
      this.labelControl4.Size = new System.Drawing.Size(161, 13);
      this.labelControl4.TabIndex = 68;
      this.labelControl4.Text = "Удостоверение личности:";
      // 
      // thePassportSerieNumber
      // 
      this.thePassportSerieNumber.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.thePassportSerieNumber.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "SeriesNumber", true));
      this.thePassportSerieNumber.Location = new System.Drawing.Point(170, 231);
      this.thePassportSerieNumber.Name = "thePassportSerieNumber";
      this.thePassportSerieNumber.Size = new System.Drawing.Size(135, 20);
      this.thePassportSerieNumber.TabIndex = 69;
      // 
      // labelControl7
      // 
      this.labelControl7.Appearance.Options.UseTextOptions = true;
      this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl7.Location = new System.Drawing.Point(3, 234);
      this.labelControl7.Name = "labelControl7";
      this.labelControl7.Size = new System.Drawing.Size(161, 13);
      this.labelControl7.TabIndex = 70;
      this.labelControl7.Text = "Серия, номер (через пробел):";
      // 
      // theCorrNum
      // 
      this.theCorrNum.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theCorrNum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CorrNum", true));
      this.theCorrNum.Location = new System.Drawing.Point(170, 292);
      this.theCorrNum.Name = "theCorrNum";
      this.theCorrNum.Size = new System.Drawing.Size(71, 20);
      this.theCorrNum.TabIndex = 73;
      // 
      // theLCorrNum
      // 
      this.theLCorrNum.Appearance.Options.UseTextOptions = true;
      this.theLCorrNum.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.theLCorrNum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.theLCorrNum.Location = new System.Drawing.Point(32, 295);
      this.theLCorrNum.Name = "theLCorrNum";
      this.theLCorrNum.Size = new System.Drawing.Size(132, 13);
      this.theLCorrNum.TabIndex = 74;
      this.theLCorrNum.Text = "Номер корректировки:";
      // 
      // theSheetNum
      // 
      this.theSheetNum.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theSheetNum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "SheetNum", true));
      this.theSheetNum.Location = new System.Drawing.Point(170, 266);
      this.theSheetNum.Name = "theSheetNum";
      this.theSheetNum.Size = new System.Drawing.Size(71, 20);
      this.theSheetNum.TabIndex = 71;
      // 
      // labelControl8
      // 
      this.labelControl8.Appearance.Options.UseTextOptions = true;
      this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
      this.labelControl8.Location = new System.Drawing.Point(32, 269);
      this.labelControl8.Name = "labelControl8";
      this.labelControl8.Size = new System.Drawing.Size(132, 13);
      this.labelControl8.TabIndex = 72;
      this.labelControl8.Text = "Номер сведения:";
      // 
      // theOptionsFrame
      // 
      this.theOptionsFrame.Controls.Add(this.theExportAllMonths);
      this.theOptionsFrame.Controls.Add(this.theCopyCorrOrigin);
      this.theOptionsFrame.Controls.Add(this.labelControl9);
      this.theOptionsFrame.Location = new System.Drawing.Point(628, 3);
      this.theOptionsFrame.Name = "theOptionsFrame";
      this.theOptionsFrame.ShowCaption = false;
      this.theOptionsFrame.Size = new System.Drawing.Size(608, 339);
      this.theOptionsFrame.TabIndex = 75;
      this.theOptionsFrame.Visible = false;
      // 
      // theExportAllMonths
      // 
      this.theExportAllMonths.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ExportAllMonths", true));
      this.theExportAllMonths.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theExportAllMonths.Location = new System.Drawing.Point(25, 219);
      this.theExportAllMonths.Name = "theExportAllMonths";
      this.theExportAllMonths.Properties.Appearance.Options.UseTextOptions = true;
      this.theExportAllMonths.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theExportAllMonths.Properties.Caption = "Выгружать сведения о выплатах по всем трем месяцам, даже если некоторые месяцы со" +
    "держат только нулевые суммы";
      this.theExportAllMonths.Size = new System.Drawing.Size(544, 30);
      this.theExportAllMonths.TabIndex = 2;
      // 
      // theCopyCorrOrigin
      // 
      this.theCopyCorrOrigin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CopyCorrOrigin", true));
      this.theCopyCorrOrigin.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theCopyCorrOrigin.Location = new System.Drawing.Point(25, 161);
      this.theCopyCorrOrigin.Name = "theCopyCorrOrigin";
      this.theCopyCorrOrigin.Properties.Appearance.Options.UseTextOptions = true;
      this.theCopyCorrOrigin.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theCopyCorrOrigin.Properties.Caption = "При добавлении корректирующих сведений по сотруднику заполнять их исходными (или" +
    " наиболее актуальными корректируемыми) сведениями по этому сотруднику";
      this.theCopyCorrOrigin.Size = new System.Drawing.Size(544, 30);
      this.theCopyCorrOrigin.TabIndex = 1;
      // 
      // labelControl9
      // 
      this.labelControl9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labelControl9.Appearance.ForeColor = System.Drawing.Color.Navy;
      this.labelControl9.Appearance.Options.UseFont = true;
      this.labelControl9.Appearance.Options.UseForeColor = true;
      this.labelControl9.Appearance.Options.UseTextOptions = true;
      this.labelControl9.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl9.Location = new System.Drawing.Point(16, 19);
      this.labelControl9.Name = "labelControl9";
      this.labelControl9.Size = new System.Drawing.Size(577, 115);
      this.labelControl9.TabIndex = 0;
      this.labelControl9.Text = resources.GetString("labelControl9.Text");
      // 
      // groupControl2
      // 
      this.groupControl2.Controls.Add(this.theActiveOSS);
      this.groupControl2.Controls.Add(this.theActiveOMS);
      this.groupControl2.Controls.Add(this.theActiveOPS);
      this.groupControl2.Location = new System.Drawing.Point(3, 362);
      this.groupControl2.Name = "groupControl2";
      this.groupControl2.Size = new System.Drawing.Size(595, 153);
      this.groupControl2.TabIndex = 76;
      this.groupControl2.Text = "Признак застрахованного лица в системе:";
      // 
      // theActiveOSS
      // 
      this.theActiveOSS.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theActiveOSS.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ActiveOSS", true));
      this.theActiveOSS.Location = new System.Drawing.Point(29, 111);
      this.theActiveOSS.Name = "theActiveOSS";
      this.theActiveOSS.Properties.Appearance.Options.UseTextOptions = true;
      this.theActiveOSS.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theActiveOSS.Properties.Caption = "Обязательного социального страхования";
      this.theActiveOSS.Size = new System.Drawing.Size(273, 19);
      this.theActiveOSS.TabIndex = 4;
      // 
      // theActiveOMS
      // 
      this.theActiveOMS.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theActiveOMS.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ActiveOMS", true));
      this.theActiveOMS.Location = new System.Drawing.Point(29, 74);
      this.theActiveOMS.Name = "theActiveOMS";
      this.theActiveOMS.Properties.Appearance.Options.UseTextOptions = true;
      this.theActiveOMS.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theActiveOMS.Properties.Caption = "Обязательного медицинского страхования";
      this.theActiveOMS.Size = new System.Drawing.Size(308, 19);
      this.theActiveOMS.TabIndex = 3;
      // 
      // theActiveOPS
      // 
      this.theActiveOPS.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theActiveOPS.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ActiveOPS", true));
      this.theActiveOPS.Location = new System.Drawing.Point(29, 38);
      this.theActiveOPS.Name = "theActiveOPS";
      this.theActiveOPS.Properties.Appearance.Options.UseTextOptions = true;
      this.theActiveOPS.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theActiveOPS.Properties.Caption = "Обязательного пенсионного страхования";
      this.theActiveOPS.Size = new System.Drawing.Size(308, 19);
      this.theActiveOPS.TabIndex = 2;
      // 
      // theTab
      // 
      this.theTab.Controls.Add(this.theTabCommon);
      this.theTab.Controls.Add(this.theTabFees);
      this.theTab.Dock = System.Windows.Forms.DockStyle.Fill;
      this.theTab.Location = new System.Drawing.Point(0, 0);
      this.theTab.Name = "theTab";
      this.theTab.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.theTabCommon,
            this.theTabFees});
      this.theTab.RegularSize = new System.Drawing.Size(907, 846);
      this.theTab.SelectedPage = this.theTabCommon;
      this.theTab.Size = new System.Drawing.Size(907, 846);
      this.theTab.TabIndex = 77;
      this.theTab.Text = "tabPane1";
      // 
      // theTabCommon
      // 
      this.theTabCommon.Caption = "Общие сведения";
      this.theTabCommon.Controls.Add(this.thePersonFrame);
      this.theTabCommon.Controls.Add(this.theOptionsFrame);
      this.theTabCommon.Controls.Add(this.groupControl2);
      this.theTabCommon.Name = "theTabCommon";
      this.theTabCommon.Size = new System.Drawing.Size(889, 801);
      // 
      // theCopyToDict
      // 
      this.theCopyToDict.Location = new System.Drawing.Point(414, 59);
      this.theCopyToDict.Name = "theCopyToDict";
      this.theCopyToDict.Size = new System.Drawing.Size(173, 30);
      this.theCopyToDict.TabIndex = 75;
      this.theCopyToDict.Text = "Перенести в справочник";
      this.theCopyToDict.ToolTip = "Перенести имеющиеся в документе сведения о сотруднике в справочник сотрудников";
      this.theCopyToDict.Click += new System.EventHandler(this.theCopyToDict_Click);
      // 
      // thePersonFrame
      // 
      this.thePersonFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.thePersonFrame.Controls.Add(this.theCopyToDict);
      this.thePersonFrame.Controls.Add(this.theSurname);
      this.thePersonFrame.Controls.Add(this.labelControl2);
      this.thePersonFrame.Controls.Add(this.labelControl14);
      this.thePersonFrame.Controls.Add(this.labelControl1);
      this.thePersonFrame.Controls.Add(this.theGender);
      this.thePersonFrame.Controls.Add(this.theCitizenship);
      this.thePersonFrame.Controls.Add(this.theName);
      this.thePersonFrame.Controls.Add(this.theCertificateType);
      this.thePersonFrame.Controls.Add(this.theCorrNum);
      this.thePersonFrame.Controls.Add(this.theBirthDate);
      this.thePersonFrame.Controls.Add(this.thePatronymic);
      this.thePersonFrame.Controls.Add(this.labelControl4);
      this.thePersonFrame.Controls.Add(this.theLCorrNum);
      this.thePersonFrame.Controls.Add(this.labelControl3);
      this.thePersonFrame.Controls.Add(this.labelControl6);
      this.thePersonFrame.Controls.Add(this.labelControl7);
      this.thePersonFrame.Controls.Add(this.theSheetNum);
      this.thePersonFrame.Controls.Add(this.theSnils);
      this.thePersonFrame.Controls.Add(this.theInn);
      this.thePersonFrame.Controls.Add(this.thePassportSerieNumber);
      this.thePersonFrame.Controls.Add(this.labelControl8);
      this.thePersonFrame.Controls.Add(this.labelControl5);
      this.thePersonFrame.Location = new System.Drawing.Point(0, 3);
      this.thePersonFrame.Margin = new System.Windows.Forms.Padding(0);
      this.thePersonFrame.Name = "thePersonFrame";
      this.thePersonFrame.Size = new System.Drawing.Size(598, 339);
      this.thePersonFrame.TabIndex = 77;
      // 
      // theTabFees
      // 
      this.theTabFees.Caption = "Начисления";
      this.theTabFees.Controls.Add(this.groupControl1);
      this.theTabFees.Controls.Add(this.theAutoCalc);
      this.theTabFees.Controls.Add(this.groupControl3);
      this.theTabFees.Name = "theTabFees";
      this.theTabFees.Size = new System.Drawing.Size(889, 801);
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.theAddBox);
      this.groupControl1.Controls.Add(this.separatorControl1);
      this.groupControl1.Controls.Add(this.theAddTotalFrame);
      this.groupControl1.Controls.Add(this.theAddInfoFrame);
      this.groupControl1.Controls.Add(this.theDeleteAdd);
      this.groupControl1.Controls.Add(this.theAddAdd);
      this.groupControl1.Controls.Add(this.theAddRecs);
      this.groupControl1.Controls.Add(this.separatorControl2);
      this.groupControl1.Controls.Add(this.theEmptyAddListInfo);
      this.groupControl1.Location = new System.Drawing.Point(3, 434);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(883, 360);
      this.groupControl1.TabIndex = 4;
      this.groupControl1.Text = "3.2.2. Сведения о сумме выплат по дополнительному тарифу";
      // 
      // theAddBox
      // 
      this.theAddBox.AutoCalc = false;
      this.theAddBox.IsReadOnly = false;
      this.theAddBox.Location = new System.Drawing.Point(146, 29);
      this.theAddBox.Name = "theAddBox";
      this.theAddBox.ReadOnly = false;
      this.theAddBox.Size = new System.Drawing.Size(716, 261);
      this.theAddBox.TabIndex = 126;
      // 
      // separatorControl1
      // 
      this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
      this.separatorControl1.Location = new System.Drawing.Point(138, 20);
      this.separatorControl1.Name = "separatorControl1";
      this.separatorControl1.Padding = new System.Windows.Forms.Padding(0);
      this.separatorControl1.Size = new System.Drawing.Size(10, 277);
      this.separatorControl1.TabIndex = 125;
      this.separatorControl1.TabStop = false;
      // 
      // theAddTotalFrame
      // 
      this.theAddTotalFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theAddTotalFrame.Controls.Add(this.labelControl16);
      this.theAddTotalFrame.Controls.Add(this.labelControl19);
      this.theAddTotalFrame.Controls.Add(this.labelControl20);
      this.theAddTotalFrame.Controls.Add(this.theAddTaxAccum);
      this.theAddTotalFrame.Controls.Add(this.theAddFeesAccum);
      this.theAddTotalFrame.Location = new System.Drawing.Point(13, 309);
      this.theAddTotalFrame.Margin = new System.Windows.Forms.Padding(0);
      this.theAddTotalFrame.Name = "theAddTotalFrame";
      this.theAddTotalFrame.Size = new System.Drawing.Size(857, 46);
      this.theAddTotalFrame.TabIndex = 124;
      // 
      // labelControl16
      // 
      this.labelControl16.Appearance.Options.UseTextOptions = true;
      this.labelControl16.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.labelControl16.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
      this.labelControl16.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl16.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl16.Location = new System.Drawing.Point(725, 3);
      this.labelControl16.Name = "labelControl16";
      this.labelControl16.Size = new System.Drawing.Size(120, 16);
      this.labelControl16.TabIndex = 122;
      this.labelControl16.Text = "300 гр.2";
      // 
      // labelControl19
      // 
      this.labelControl19.Appearance.Options.UseTextOptions = true;
      this.labelControl19.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.labelControl19.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
      this.labelControl19.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl19.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl19.Location = new System.Drawing.Point(238, 3);
      this.labelControl19.Name = "labelControl19";
      this.labelControl19.Size = new System.Drawing.Size(120, 16);
      this.labelControl19.TabIndex = 119;
      this.labelControl19.Text = "300 гр.1";
      // 
      // labelControl20
      // 
      this.labelControl20.Appearance.Options.UseTextOptions = true;
      this.labelControl20.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl20.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl20.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl20.Location = new System.Drawing.Point(3, 23);
      this.labelControl20.Name = "labelControl20";
      this.labelControl20.Size = new System.Drawing.Size(232, 17);
      this.labelControl20.TabIndex = 115;
      this.labelControl20.Text = "Всего за три месяца по всем тарифам:";
      // 
      // theAddTaxAccum
      // 
      this.theAddTaxAccum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ThisPeriodAddTaxTotal", true));
      this.theAddTaxAccum.Location = new System.Drawing.Point(725, 22);
      this.theAddTaxAccum.Name = "theAddTaxAccum";
      this.theAddTaxAccum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.theAddTaxAccum.Properties.Appearance.Options.UseTextOptions = true;
      this.theAddTaxAccum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.theAddTaxAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      this.theAddTaxAccum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.theAddTaxAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      this.theAddTaxAccum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.theAddTaxAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.theAddTaxAccum.Properties.ReadOnly = true;
      this.theAddTaxAccum.Size = new System.Drawing.Size(120, 20);
      this.theAddTaxAccum.TabIndex = 118;
      // 
      // theAddFeesAccum
      // 
      this.theAddFeesAccum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ThisPeriodAddFeesTotal", true));
      this.theAddFeesAccum.Location = new System.Drawing.Point(238, 22);
      this.theAddFeesAccum.Name = "theAddFeesAccum";
      this.theAddFeesAccum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.theAddFeesAccum.Properties.Appearance.Options.UseTextOptions = true;
      this.theAddFeesAccum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.theAddFeesAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      this.theAddFeesAccum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.theAddFeesAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      this.theAddFeesAccum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.theAddFeesAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.theAddFeesAccum.Properties.ReadOnly = true;
      this.theAddFeesAccum.Size = new System.Drawing.Size(120, 20);
      this.theAddFeesAccum.TabIndex = 114;
      // 
      // theAddInfoFrame
      // 
      this.theAddInfoFrame.Controls.Add(this.theAddRateValue);
      this.theAddInfoFrame.Controls.Add(this.theAddRateName);
      this.theAddInfoFrame.Location = new System.Drawing.Point(13, 29);
      this.theAddInfoFrame.Name = "theAddInfoFrame";
      this.theAddInfoFrame.ShowCaption = false;
      this.theAddInfoFrame.Size = new System.Drawing.Size(119, 73);
      this.theAddInfoFrame.TabIndex = 123;
      // 
      // theAddRateValue
      // 
      this.theAddRateValue.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theAddRateValue.Appearance.Options.UseFont = true;
      this.theAddRateValue.Appearance.Options.UseTextOptions = true;
      this.theAddRateValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.theAddRateValue.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.theAddRateValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theAddRateValue.Location = new System.Drawing.Point(5, 41);
      this.theAddRateValue.Name = "theAddRateValue";
      this.theAddRateValue.Size = new System.Drawing.Size(109, 24);
      this.theAddRateValue.TabIndex = 115;
      this.theAddRateValue.Text = "22 % : 10 %";
      // 
      // theAddRateName
      // 
      this.theAddRateName.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theAddRateName.Appearance.Options.UseFont = true;
      this.theAddRateName.Appearance.Options.UseTextOptions = true;
      this.theAddRateName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.theAddRateName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.theAddRateName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theAddRateName.Location = new System.Drawing.Point(5, 10);
      this.theAddRateName.Name = "theAddRateName";
      this.theAddRateName.Size = new System.Drawing.Size(109, 24);
      this.theAddRateName.TabIndex = 114;
      this.theAddRateName.Text = "ВЖНР";
      // 
      // theDeleteAdd
      // 
      this.theDeleteAdd.Location = new System.Drawing.Point(13, 266);
      this.theDeleteAdd.Name = "theDeleteAdd";
      this.theDeleteAdd.Size = new System.Drawing.Size(119, 31);
      this.theDeleteAdd.TabIndex = 122;
      this.theDeleteAdd.Text = "Удалить";
      this.theDeleteAdd.Click += new System.EventHandler(this.theDeleteAdd_Click);
      // 
      // theAddAdd
      // 
      this.theAddAdd.Location = new System.Drawing.Point(13, 229);
      this.theAddAdd.Name = "theAddAdd";
      this.theAddAdd.Size = new System.Drawing.Size(119, 31);
      this.theAddAdd.TabIndex = 121;
      this.theAddAdd.Text = "Добавить";
      this.theAddAdd.Click += new System.EventHandler(this.theAddAdd_Click);
      // 
      // theAddRecs
      // 
      this.theAddRecs.Location = new System.Drawing.Point(13, 120);
      this.theAddRecs.MainView = this.theAddRecsView;
      this.theAddRecs.Name = "theAddRecs";
      this.theAddRecs.Size = new System.Drawing.Size(119, 98);
      this.theAddRecs.TabIndex = 120;
      this.theAddRecs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theAddRecsView});
      // 
      // theAddRecsView
      // 
      this.theAddRecsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
      this.theAddRecsView.GridControl = this.theAddRecs;
      this.theAddRecsView.Name = "theAddRecsView";
      this.theAddRecsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.theAddRecsView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.theAddRecsView.OptionsBehavior.Editable = false;
      this.theAddRecsView.OptionsCustomization.AllowColumnMoving = false;
      this.theAddRecsView.OptionsCustomization.AllowFilter = false;
      this.theAddRecsView.OptionsCustomization.AllowGroup = false;
      this.theAddRecsView.OptionsCustomization.AllowQuickHideColumns = false;
      this.theAddRecsView.OptionsCustomization.AllowSort = false;
      this.theAddRecsView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theAddRecsView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.theAddRecsView.OptionsView.ShowDetailButtons = false;
      this.theAddRecsView.OptionsView.ShowGroupPanel = false;
      this.theAddRecsView.OptionsView.ShowIndicator = false;
      this.theAddRecsView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theAddRecsView_RowClick);
      this.theAddRecsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theAddRecsView_FocusedRowChanged);
      // 
      // gridColumn1
      // 
      this.gridColumn1.Caption = "Коды тарифов";
      this.gridColumn1.FieldName = "Code";
      this.gridColumn1.Name = "gridColumn1";
      this.gridColumn1.Visible = true;
      this.gridColumn1.VisibleIndex = 0;
      // 
      // separatorControl2
      // 
      this.separatorControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.separatorControl2.Location = new System.Drawing.Point(5, 302);
      this.separatorControl2.Name = "separatorControl2";
      this.separatorControl2.Padding = new System.Windows.Forms.Padding(0);
      this.separatorControl2.Size = new System.Drawing.Size(873, 10);
      this.separatorControl2.TabIndex = 127;
      this.separatorControl2.TabStop = false;
      // 
      // theEmptyAddListInfo
      // 
      this.theEmptyAddListInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theEmptyAddListInfo.Appearance.Options.UseFont = true;
      this.theEmptyAddListInfo.Appearance.Options.UseTextOptions = true;
      this.theEmptyAddListInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.theEmptyAddListInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theEmptyAddListInfo.Location = new System.Drawing.Point(180, 60);
      this.theEmptyAddListInfo.Name = "theEmptyAddListInfo";
      this.theEmptyAddListInfo.Size = new System.Drawing.Size(487, 61);
      this.theEmptyAddListInfo.TabIndex = 128;
      this.theEmptyAddListInfo.Text = "Сведения о выплатах по дополнительным тарифам отсутствуют.\r\nНажмите \"Добавить\", ч" +
    "тобы ввести эти сведения.";
      this.theEmptyAddListInfo.Visible = false;
      // 
      // theAutoCalc
      // 
      this.theAutoCalc.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
      this.theAutoCalc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "AutoCalc", true));
      this.theAutoCalc.Location = new System.Drawing.Point(21, 398);
      this.theAutoCalc.Name = "theAutoCalc";
      this.theAutoCalc.Properties.Appearance.Options.UseTextOptions = true;
      this.theAutoCalc.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.theAutoCalc.Properties.Caption = "Авторасчет сумм исчисленных взносов";
      this.theAutoCalc.Size = new System.Drawing.Size(308, 19);
      this.theAutoCalc.TabIndex = 3;
      // 
      // groupControl3
      // 
      this.groupControl3.Controls.Add(this.theMainTotalFrame);
      this.groupControl3.Controls.Add(this.theMainInfoFrame);
      this.groupControl3.Controls.Add(this.separatorControl4);
      this.groupControl3.Controls.Add(this.theBottomSeparator);
      this.groupControl3.Controls.Add(this.theMainBox);
      this.groupControl3.Controls.Add(this.theDeleteMain);
      this.groupControl3.Controls.Add(this.theAddMain);
      this.groupControl3.Controls.Add(this.theMainRecs);
      this.groupControl3.Controls.Add(this.theEmptyMainListInfo);
      this.groupControl3.Location = new System.Drawing.Point(3, 3);
      this.groupControl3.Name = "groupControl3";
      this.groupControl3.Size = new System.Drawing.Size(883, 376);
      this.groupControl3.TabIndex = 0;
      this.groupControl3.Text = " 3.2.1. Сведения о сумме выплат и иных вознаграждений, начисленных в пользу физич" +
    "еского лица ";
      // 
      // theMainTotalFrame
      // 
      this.theMainTotalFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.theMainTotalFrame.Controls.Add(this.labelControl11);
      this.theMainTotalFrame.Controls.Add(this.labelControl12);
      this.theMainTotalFrame.Controls.Add(this.labelControl13);
      this.theMainTotalFrame.Controls.Add(this.labelControl15);
      this.theMainTotalFrame.Controls.Add(this.labelControl10);
      this.theMainTotalFrame.Controls.Add(this.theMainTaxAccum);
      this.theMainTotalFrame.Controls.Add(this.theMainFeesAccum);
      this.theMainTotalFrame.Controls.Add(this.theMainCivilBaseAccum);
      this.theMainTotalFrame.Controls.Add(this.theMainBaseAccum);
      this.theMainTotalFrame.Location = new System.Drawing.Point(13, 325);
      this.theMainTotalFrame.Margin = new System.Windows.Forms.Padding(0);
      this.theMainTotalFrame.Name = "theMainTotalFrame";
      this.theMainTotalFrame.Size = new System.Drawing.Size(857, 46);
      this.theMainTotalFrame.TabIndex = 119;
      // 
      // labelControl11
      // 
      this.labelControl11.Appearance.Options.UseTextOptions = true;
      this.labelControl11.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.labelControl11.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
      this.labelControl11.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl11.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl11.Location = new System.Drawing.Point(725, 3);
      this.labelControl11.Name = "labelControl11";
      this.labelControl11.Size = new System.Drawing.Size(120, 16);
      this.labelControl11.TabIndex = 122;
      this.labelControl11.Text = "250 гр.4";
      // 
      // labelControl12
      // 
      this.labelControl12.Appearance.Options.UseTextOptions = true;
      this.labelControl12.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.labelControl12.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
      this.labelControl12.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl12.Location = new System.Drawing.Point(565, 3);
      this.labelControl12.Name = "labelControl12";
      this.labelControl12.Size = new System.Drawing.Size(120, 16);
      this.labelControl12.TabIndex = 121;
      this.labelControl12.Text = "250 гр.3";
      // 
      // labelControl13
      // 
      this.labelControl13.Appearance.Options.UseTextOptions = true;
      this.labelControl13.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.labelControl13.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
      this.labelControl13.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl13.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl13.Location = new System.Drawing.Point(418, 3);
      this.labelControl13.Name = "labelControl13";
      this.labelControl13.Size = new System.Drawing.Size(120, 16);
      this.labelControl13.TabIndex = 120;
      this.labelControl13.Text = "250 гр.2";
      // 
      // labelControl15
      // 
      this.labelControl15.Appearance.Options.UseTextOptions = true;
      this.labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.labelControl15.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
      this.labelControl15.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl15.Location = new System.Drawing.Point(238, 3);
      this.labelControl15.Name = "labelControl15";
      this.labelControl15.Size = new System.Drawing.Size(120, 16);
      this.labelControl15.TabIndex = 119;
      this.labelControl15.Text = "250 гр.1";
      // 
      // labelControl10
      // 
      this.labelControl10.Appearance.Options.UseTextOptions = true;
      this.labelControl10.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelControl10.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      this.labelControl10.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.labelControl10.Location = new System.Drawing.Point(3, 23);
      this.labelControl10.Name = "labelControl10";
      this.labelControl10.Size = new System.Drawing.Size(232, 17);
      this.labelControl10.TabIndex = 115;
      this.labelControl10.Text = "Всего за три месяца по всем категориям:";
      // 
      // theMainTaxAccum
      // 
      this.theMainTaxAccum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ThisPeriodMainTaxTotal", true));
      this.theMainTaxAccum.Location = new System.Drawing.Point(725, 22);
      this.theMainTaxAccum.Name = "theMainTaxAccum";
      this.theMainTaxAccum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.theMainTaxAccum.Properties.Appearance.Options.UseTextOptions = true;
      this.theMainTaxAccum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.theMainTaxAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      this.theMainTaxAccum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.theMainTaxAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      this.theMainTaxAccum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.theMainTaxAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.theMainTaxAccum.Properties.ReadOnly = true;
      this.theMainTaxAccum.Size = new System.Drawing.Size(120, 20);
      this.theMainTaxAccum.TabIndex = 118;
      // 
      // theMainFeesAccum
      // 
      this.theMainFeesAccum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ThisPeriodMainFeesTotal", true));
      this.theMainFeesAccum.Location = new System.Drawing.Point(238, 22);
      this.theMainFeesAccum.Name = "theMainFeesAccum";
      this.theMainFeesAccum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.theMainFeesAccum.Properties.Appearance.Options.UseTextOptions = true;
      this.theMainFeesAccum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.theMainFeesAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      this.theMainFeesAccum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.theMainFeesAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      this.theMainFeesAccum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.theMainFeesAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.theMainFeesAccum.Properties.ReadOnly = true;
      this.theMainFeesAccum.Size = new System.Drawing.Size(120, 20);
      this.theMainFeesAccum.TabIndex = 114;
      // 
      // theMainCivilBaseAccum
      // 
      this.theMainCivilBaseAccum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ThisPeriodMainCivilBaseTotal", true));
      this.theMainCivilBaseAccum.Location = new System.Drawing.Point(565, 22);
      this.theMainCivilBaseAccum.Name = "theMainCivilBaseAccum";
      this.theMainCivilBaseAccum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.theMainCivilBaseAccum.Properties.Appearance.Options.UseTextOptions = true;
      this.theMainCivilBaseAccum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.theMainCivilBaseAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      this.theMainCivilBaseAccum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.theMainCivilBaseAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      this.theMainCivilBaseAccum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.theMainCivilBaseAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.theMainCivilBaseAccum.Properties.ReadOnly = true;
      this.theMainCivilBaseAccum.Size = new System.Drawing.Size(120, 20);
      this.theMainCivilBaseAccum.TabIndex = 117;
      // 
      // theMainBaseAccum
      // 
      this.theMainBaseAccum.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "ThisPeriodMainBaseTotal", true));
      this.theMainBaseAccum.Location = new System.Drawing.Point(418, 22);
      this.theMainBaseAccum.Name = "theMainBaseAccum";
      this.theMainBaseAccum.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.theMainBaseAccum.Properties.Appearance.Options.UseTextOptions = true;
      this.theMainBaseAccum.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.theMainBaseAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
      this.theMainBaseAccum.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.theMainBaseAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      this.theMainBaseAccum.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      this.theMainBaseAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.theMainBaseAccum.Properties.ReadOnly = true;
      this.theMainBaseAccum.Size = new System.Drawing.Size(120, 20);
      this.theMainBaseAccum.TabIndex = 116;
      // 
      // theMainInfoFrame
      // 
      this.theMainInfoFrame.Controls.Add(this.theMainRateValue);
      this.theMainInfoFrame.Controls.Add(this.theMainRateName);
      this.theMainInfoFrame.Location = new System.Drawing.Point(13, 31);
      this.theMainInfoFrame.Name = "theMainInfoFrame";
      this.theMainInfoFrame.ShowCaption = false;
      this.theMainInfoFrame.Size = new System.Drawing.Size(119, 73);
      this.theMainInfoFrame.TabIndex = 113;
      // 
      // theMainRateValue
      // 
      this.theMainRateValue.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theMainRateValue.Appearance.Options.UseFont = true;
      this.theMainRateValue.Appearance.Options.UseTextOptions = true;
      this.theMainRateValue.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.theMainRateValue.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.theMainRateValue.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theMainRateValue.Location = new System.Drawing.Point(5, 41);
      this.theMainRateValue.Name = "theMainRateValue";
      this.theMainRateValue.Size = new System.Drawing.Size(109, 24);
      this.theMainRateValue.TabIndex = 115;
      this.theMainRateValue.Text = "22 % : 10 %";
      // 
      // theMainRateName
      // 
      this.theMainRateName.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theMainRateName.Appearance.Options.UseFont = true;
      this.theMainRateName.Appearance.Options.UseTextOptions = true;
      this.theMainRateName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.theMainRateName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
      this.theMainRateName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theMainRateName.Location = new System.Drawing.Point(5, 10);
      this.theMainRateName.Name = "theMainRateName";
      this.theMainRateName.Size = new System.Drawing.Size(109, 24);
      this.theMainRateName.TabIndex = 114;
      this.theMainRateName.Text = "ВЖНР";
      // 
      // separatorControl4
      // 
      this.separatorControl4.LineOrientation = System.Windows.Forms.Orientation.Vertical;
      this.separatorControl4.Location = new System.Drawing.Point(138, 25);
      this.separatorControl4.Name = "separatorControl4";
      this.separatorControl4.Padding = new System.Windows.Forms.Padding(0);
      this.separatorControl4.Size = new System.Drawing.Size(10, 291);
      this.separatorControl4.TabIndex = 112;
      this.separatorControl4.TabStop = false;
      // 
      // theBottomSeparator
      // 
      this.theBottomSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.theBottomSeparator.Location = new System.Drawing.Point(5, 318);
      this.theBottomSeparator.Name = "theBottomSeparator";
      this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
      this.theBottomSeparator.Size = new System.Drawing.Size(873, 10);
      this.theBottomSeparator.TabIndex = 7;
      this.theBottomSeparator.TabStop = false;
      // 
      // theMainBox
      // 
      this.theMainBox.AutoCalc = false;
      this.theMainBox.IsReadOnly = false;
      this.theMainBox.Location = new System.Drawing.Point(146, 29);
      this.theMainBox.Name = "theMainBox";
      this.theMainBox.ReadOnly = false;
      this.theMainBox.Size = new System.Drawing.Size(724, 283);
      this.theMainBox.TabIndex = 6;
      // 
      // theDeleteMain
      // 
      this.theDeleteMain.Location = new System.Drawing.Point(13, 281);
      this.theDeleteMain.Name = "theDeleteMain";
      this.theDeleteMain.Size = new System.Drawing.Size(119, 31);
      this.theDeleteMain.TabIndex = 5;
      this.theDeleteMain.Text = "Удалить";
      this.theDeleteMain.Click += new System.EventHandler(this.theDeleteMain_Click);
      // 
      // theAddMain
      // 
      this.theAddMain.Location = new System.Drawing.Point(13, 244);
      this.theAddMain.Name = "theAddMain";
      this.theAddMain.Size = new System.Drawing.Size(119, 31);
      this.theAddMain.TabIndex = 4;
      this.theAddMain.Text = "Добавить";
      this.theAddMain.Click += new System.EventHandler(this.theAddMain_Click);
      // 
      // theMainRecs
      // 
      this.theMainRecs.Location = new System.Drawing.Point(13, 129);
      this.theMainRecs.MainView = this.theMainRecsView;
      this.theMainRecs.Name = "theMainRecs";
      this.theMainRecs.Size = new System.Drawing.Size(119, 98);
      this.theMainRecs.TabIndex = 3;
      this.theMainRecs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theMainRecsView});
      // 
      // theMainRecsView
      // 
      this.theMainRecsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColMainCode});
      this.theMainRecsView.GridControl = this.theMainRecs;
      this.theMainRecsView.Name = "theMainRecsView";
      this.theMainRecsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      this.theMainRecsView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      this.theMainRecsView.OptionsBehavior.Editable = false;
      this.theMainRecsView.OptionsCustomization.AllowColumnMoving = false;
      this.theMainRecsView.OptionsCustomization.AllowFilter = false;
      this.theMainRecsView.OptionsCustomization.AllowGroup = false;
      this.theMainRecsView.OptionsCustomization.AllowQuickHideColumns = false;
      this.theMainRecsView.OptionsCustomization.AllowSort = false;
      this.theMainRecsView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.theMainRecsView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.theMainRecsView.OptionsView.ShowDetailButtons = false;
      this.theMainRecsView.OptionsView.ShowGroupPanel = false;
      this.theMainRecsView.OptionsView.ShowIndicator = false;
      this.theMainRecsView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theMainRecsView_RowClick);
      this.theMainRecsView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theMainRecsView_FocusedRowChanged);
      // 
      // theColMainCode
      // 
      this.theColMainCode.Caption = "Категории ЗЛ";
      this.theColMainCode.FieldName = "Code";
      this.theColMainCode.Name = "theColMainCode";
      this.theColMainCode.Visible = true;
      this.theColMainCode.VisibleIndex = 0;
      // 
      // theEmptyMainListInfo
      // 
      this.theEmptyMainListInfo.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.theEmptyMainListInfo.Appearance.Options.UseFont = true;
      this.theEmptyMainListInfo.Appearance.Options.UseTextOptions = true;
      this.theEmptyMainListInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.theEmptyMainListInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
      this.theEmptyMainListInfo.Location = new System.Drawing.Point(180, 60);
      this.theEmptyMainListInfo.Name = "theEmptyMainListInfo";
      this.theEmptyMainListInfo.Size = new System.Drawing.Size(487, 61);
      this.theEmptyMainListInfo.TabIndex = 129;
      this.theEmptyMainListInfo.Text = "Сведения о выплатах по основным тарифам отсутствуют.\r\nНажмите \"Добавить\", чтобы в" +
    "вести эти сведения.";
      this.theEmptyMainListInfo.Visible = false;
      // 
      // RootBox
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.theTab);
      this.Name = "RootBox";
      this.Size = new System.Drawing.Size(907, 846);
      ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSnils)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties.CalendarTimeProperties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBirthDate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCitizenship.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theViewOfCitizenship)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theGender.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCertificateType.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theViewOfCertificateType)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.thePassportSerieNumber.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCorrNum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theSheetNum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theOptionsFrame)).EndInit();
      this.theOptionsFrame.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theExportAllMonths.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theCopyCorrOrigin.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
      this.groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theActiveOSS.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theActiveOMS.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theActiveOPS.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theTab)).EndInit();
      this.theTab.ResumeLayout(false);
      this.theTabCommon.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.thePersonFrame)).EndInit();
      this.thePersonFrame.ResumeLayout(false);
      this.theTabFees.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAddTotalFrame)).EndInit();
      this.theAddTotalFrame.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theAddTaxAccum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAddFeesAccum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAddInfoFrame)).EndInit();
      this.theAddInfoFrame.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theAddRecs)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAddRecsView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theAutoCalc.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
      this.groupControl3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theMainTotalFrame)).EndInit();
      this.theMainTotalFrame.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.theMainTaxAccum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainFeesAccum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainCivilBaseAccum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainBaseAccum.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainInfoFrame)).EndInit();
      this.theMainInfoFrame.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainRecs)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.theMainRecsView)).EndInit();
      this.ResumeLayout(false);

    }




  }
}
