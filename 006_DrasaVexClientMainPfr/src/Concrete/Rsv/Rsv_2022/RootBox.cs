/*
 * Builds the person editor as a two-column table of captioned editors. Each editor binds to a
 * RootRec member through theRecordBS, and its ReadOnly binds to IsReadOnly through theControlBS.
 * Two tariff panels each pair a grid of codes with a child box, and a focus change in a grid hands
 * the focused row to its box. When the record changes, the grids are rebound to its MainRecs and
 * AddRecs, the boxes get the focused rows, and AutoCalc is pushed to both boxes; later AutoCalc
 * edits are forwarded the same way. The Add and Delete buttons change those lists only when a
 * record is set and the box is not read-only.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
{
  /// <summary>
  /// Person's RSV 2022 section 3 box: personal data (or, for the options record, the export switches),
  /// the lists of main and additional tariffs and the boxes of the selected tariff's payments.
  /// </summary>
  internal class RootBox : RootBox_Base
  {
    private readonly bool fIsOptions;
    /// <summary>
    /// Feeds IsReadOnly to the ReadOnly binding of every editor made in Bound.
    /// </summary>
    private readonly BindingSource theControlBS = new BindingSource();
    /// <summary>
    /// Typed by RootRec so the bindings can resolve member names such as Snils before any record is
    /// assigned.
    /// </summary>
    private readonly BindingSource theRecordBS = new BindingSource { DataSource = typeof(RootRec) };
    private readonly GridControl theMainRecs = new GridControl { Dock = DockStyle.Fill };
    private readonly GridView theMainRecsView = new GridView();
    private readonly GridControl theAddRecs = new GridControl { Dock = DockStyle.Fill };
    private readonly GridView theAddRecsView = new GridView();
    private readonly MainBox theMainBox = new MainBox { Dock = DockStyle.Fill };
    private readonly AddBox theAddBox = new AddBox { Dock = DockStyle.Fill };

    public RootBox() : this(false) { }

    public RootBox(bool aIsOptions)
    {
      fIsOptions = aIsOptions;
      // The first column is fixed at 200 pixels for captions and the second takes the rest;
      // AutoScroll lets the rows grow taller than the box.
      var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true };
      table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200));
      table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
      // The options record shows only the two export switches in place of personal data; the rows
      // from AutoCalc on are common to both variants.
      if (aIsOptions)
      {
        AddRow(table, null, Bound(new CheckEdit { Text = "Копировать сведения исходного документа в корректирующий" }, "EditValue", "CopyCorrOrigin"));
        AddRow(table, null, Bound(new CheckEdit { Text = "Выгружать все месяцы квартала" }, "EditValue", "ExportAllMonths"));
      }
      else
      {
        AddRow(table, "СНИЛС", Bound(new SDTextEdit(), "EditValue", "Snils"));
        AddRow(table, "ИНН", Bound(new SDTextEdit(), "EditValue", "Inn"));
        AddRow(table, "Дата рождения", Bound(new SDDateEdit(), "EditValue", "BirthDate"));
        var citizenship = new LookUpEdit();
        // The lookup stores a country's Id and shows its ShortName, so CitizenshipID holds the
        // dictionary Id.
        citizenship.Properties.DataSource = CountriesDict.GetAllCountries();
        citizenship.Properties.ValueMember = "Id";
        citizenship.Properties.DisplayMember = "ShortName";
        AddRow(table, "Гражданство", Bound(citizenship, "EditValue", "CitizenshipID"));
        var certType = new LookUpEdit();
        certType.Properties.DataSource = PassportTypesDict.GetAllPassportTypes();
        certType.Properties.ValueMember = "Id";
        certType.Properties.DisplayMember = "Name";
        AddRow(table, "Вид документа", Bound(certType, "EditValue", "CertType"));
        AddRow(table, "Серия и номер", Bound(new SDTextEdit(), "EditValue", "SeriesNumber"));
        AddRow(table, null, Bound(new CheckEdit { Text = "Аннулирующие сведения" }, "EditValue", "IsCancelling"));
      }
      AddRow(table, null, Bound(new CheckEdit { Text = "Рассчитывать взносы автоматически" }, "EditValue", "AutoCalc"));
      AddRow(table, "Основные тарифы", RatesPanel(theMainRecs, theMainRecsView, theMainBox, OnMainAdd, OnMainDelete));
      AddRow(table, "Дополнительные тарифы", RatesPanel(theAddRecs, theAddRecsView, theAddBox, OnAddAdd, OnAddDelete));
      // A focus change hands the focused row to the child box; the cast gives null when no row is
      // focused.
      theMainRecsView.FocusedRowChanged += (s, e) => theMainBox.Record = DxGridUtils.GetSelectedRowObject(theMainRecsView) as MainRec;
      theAddRecsView.FocusedRowChanged += (s, e) => theAddBox.Record = DxGridUtils.GetSelectedRowObject(theAddRecsView) as AddRec;
      Controls.Add(table);
      // Both sources are handed to the base box; nothing in this class assigns them a record.
      RegisterBindSources(theControlBS, theRecordBS);
      RegisterChildBox(theMainBox, true);
      RegisterChildBox(theAddBox, true);
      NeedPropertyChangedEvent = true;
    }

    /// <summary>
    /// Binds aProperty of the editor to aMember of the record with formatting enabled, adds the
    /// ReadOnly binding and docks the editor to fill its cell. It returns the same control so the
    /// call can nest inside AddRow.
    /// </summary>
    private Control Bound(Control aEdit, string aProperty, string aMember)
    {
      aEdit.DataBindings.Add(new Binding(aProperty, theRecordBS, aMember, true));
      aEdit.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
      aEdit.Dock = DockStyle.Fill;
      return aEdit;
    }

    /// <summary>
    /// The table fills left to right, so with two columns each call puts the label in the first
    /// column and the control in the second. A null caption still adds an empty label to keep that
    /// pairing.
    /// </summary>
    private static void AddRow(TableLayoutPanel aTable, string aCaption, Control aControl)
    {
      aTable.Controls.Add(new LabelControl { Text = aCaption ?? "" });
      aTable.Controls.Add(aControl);
    }

    /// <summary>
    /// Wires the grid to its view, makes the view non-editable with a single Code column, puts the
    /// buttons above the grid, and puts the child box in the second split panel.
    /// </summary>
    private static Control RatesPanel(GridControl aGrid, GridView aView, Control aBox, Action aAdd, Action aDelete)
    {
      aGrid.MainView = aView;
      aView.GridControl = aGrid;
      aView.OptionsBehavior.Editable = false;
      aView.Columns.AddVisible("Code", "Код тарифа");
      var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
      var add = new SimpleButton { Text = "Добавить" };
      add.Click += (s, e) => aAdd();
      var del = new SimpleButton { Text = "Удалить" };
      del.Click += (s, e) => aDelete();
      buttons.Controls.Add(add);
      buttons.Controls.Add(del);
      var split = new SplitContainer { Dock = DockStyle.Fill, Height = 260 };
      split.Panel1.Controls.Add(aGrid);
      // WinForms docks the last added control first, so the button strip takes the top edge and
      // the grid fills what is left.
      split.Panel1.Controls.Add(buttons);
      split.Panel2.Controls.Add(aBox);
      return split;
    }

    /// <summary>
    /// With no record, the grids get the row type instead of a list, so the Code column stays with
    /// no rows, and both boxes are cleared. With a record, the boxes are given the focused rows
    /// directly rather than waiting for a focus change.
    /// </summary>
    protected override void OnRecordChanged(RootRec aValue)
    {
      // AutoCalc is false for a null record.
      theMainBox.AutoCalc = aValue != null && aValue.AutoCalc;
      theAddBox.AutoCalc = theMainBox.AutoCalc;
      theMainRecs.DataSource = aValue != null ? (object)aValue.MainRecs : typeof(MainRec);
      theAddRecs.DataSource = aValue != null ? (object)aValue.AddRecs : typeof(AddRec);
      theMainBox.Record = aValue != null ? DxGridUtils.GetSelectedRowObject(theMainRecsView) as MainRec : null;
      theAddBox.Record = aValue != null ? DxGridUtils.GetSelectedRowObject(theAddRecsView) as AddRec : null;
      base.OnRecordChanged(aValue);
    }

    protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
    {
      // Only AutoCalc is forwarded; other property changes pass straight to the base.
      if (Record != null && e.PropertyName == RootRec.PAutoCalc.Name)
        theMainBox.AutoCalc = theAddBox.AutoCalc = Record.AutoCalc;
      base.OnRecordPropertyChanged(e);
    }

    private void OnMainAdd()
    {
      if (Record == null || IsReadOnly) return;
      // The codes already in the list are passed along with the report start date; a null or empty
      // result, such as after cancelling, adds nothing.
      string code = RateSelectForm.Execute(RateSelectForm.EnDict.Main, Record.ReportBegDate, null, Record.MainRecs.Select(x => x.Code).ToList());
      // The new record carries only the chosen code.
      if (!code.IsNullOrEmpty()) Record.MainRecs.Add(new MainRec { Code = code });
    }

    private void OnAddAdd()
    {
      if (Record == null || IsReadOnly) return;
      string code = RateSelectForm.Execute(RateSelectForm.EnDict.Add, Record.ReportBegDate, null, Record.AddRecs.Select(x => x.Code).ToList());
      if (!code.IsNullOrEmpty()) Record.AddRecs.Add(new AddRec { Code = code });
    }

    private void OnMainDelete()
    {
      // The index is in the data source, so it addresses MainRecs directly. It is negative when no
      // row is selected, and then nothing happens.
      int i = DxGridUtils.GetSelectedRowDataSourceIndex(theMainRecsView);
      if (Record == null || IsReadOnly || i < 0) return;
      if (OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по тарифу \"" + Record.MainRecs[i].Code + "\"?", "Удаление тарифа", MessageBoxDefaultButton.Button1))
        Record.MainRecs.RemoveAt(i);
    }

    private void OnAddDelete()
    {
      int i = DxGridUtils.GetSelectedRowDataSourceIndex(theAddRecsView);
      // Same checks as the main-tariff delete, applied to AddRecs.
      if (Record == null || IsReadOnly || i < 0) return;
      if (OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по дополнительному тарифу \"" + Record.AddRecs[i].Code + "\"?", "Удаление дополнительного тарифа", MessageBoxDefaultButton.Button1))
        Record.AddRecs.RemoveAt(i);
    }
  }
}
