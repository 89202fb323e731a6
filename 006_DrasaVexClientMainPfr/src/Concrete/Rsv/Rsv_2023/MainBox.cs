/*
 * Shows one record's payment sums, contribution bases, civil-contract bases and computed
 * contributions for three months as a grid of editors bound through two binding sources. The
 * constructor builds the layout first and then hands the sources to the base box. When the shown
 * record changes, the box moves its event subscription to the new record's root record and
 * refreshes which editors may be changed. While AutoCalc is on and the box is editable, edits to
 * the base properties recompute contributions and the contribution editors stay locked. Two
 * buttons either copy the first month's sum into the other months or recompute bases, and
 * optionally taxes, across the whole root record.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;

using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023
{
  /// <summary>Бокс строки с суммами выплат, базами и взносами по месяцам.</summary>
  /// <seealso cref="MainBox_Base" />
  internal class MainBox : MainBox_Base
  {
    /// <summary>Инициализирует новый экземпляр класса <see cref="MainBox" />.</summary>
    public MainBox()
    {
      InitializeComponent();
      // Must follow InitializeComponent, because both binding sources are created there and would
      // still be null before it.
      RegisterBindSources(theControlBS, theRecordBS);
      NeedPropertyChangedEvent = true;
    }

    /// <summary>
    /// Выполняет определяемые приложением задачи, связанные с удалением, высвобождением или сбросом неуправляемых ресурсов.
    /// </summary>
    /// <param name="aDisposing">true, чтобы освободить управляемые и неуправляемые ресурсы; false, чтобы освободить только неуправляемые ресурсы.</param>
    protected override void Dispose(bool aDisposing)
    {
      // The container owns both binding sources, because they were created with it, so disposing
      // it releases them too.
      if (aDisposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(aDisposing);
    }
    
    // --- MagicSDMark begin ---
    protected override void PrepareSelfControls()
    {
      // Editor states come only from RefreshControls, so preparation reuses it rather than setting
      // them separately.
      RefreshControls();
    }

  // --- MagicSDMark end ---
  /// <summary>Обрабатывает смену отображаемой записи.</summary>
  /// <param name="aValue">Кто показан.</param>
  protected override void OnRecordChanged(MainRec aValue)
    {
      if (RootRecord != null)
      {
        // Detach from the previous root before replacing it; otherwise the old root would keep
        // calling this box and keep it reachable.
        RootRecord.PropertyChanged -= OnRootPropertyChanged;
      }
      // A null record yields a null root, so no handler is attached until a record is shown.
      if (aValue != null) RootRecord = aValue.GetRootRec(); else RootRecord = null;

      if (RootRecord != null)
      {
        RootRecord.PropertyChanged += OnRootPropertyChanged;
      }
      
      RefreshControls();
      base.OnRecordChanged(aValue);
    }

    /// <summary>Вызывает событие <see cref="E:PropertyChanged" />.</summary>
    /// <param name="e">Аргументы события.</param>
    protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
    {
      // Contributions are recomputed only when auto-calculation is on and the box is editable;
      // otherwise base edits leave the Tax values as they are.
      if (fAutoCalc && !IsReadOnly)
      {
        // Matches the property names held by MainRec.PBase1 through PBase3; changes to any other
        // property skip the recalculation.
        if (e.PropertyName == MainRec.PBase1.Name || e.PropertyName == MainRec.PBase2.Name || e.PropertyName == MainRec.PBase3.Name)
        {
          if (Record != null)
          {
            // The year passed to the recalculation is taken from the record's report start date.
            Record.RecalcTax(Record.ReportBegDate.Year);
          }
        }
      }
      // Runs on every change, whether or not a recalculation happened.
      base.OnRecordPropertyChanged(e);
    }

    /// <summary>Обработчик изменения свойств <see cref="RootRecord" />.</summary>
    /// <param name="aSender">Источник события.</param>
    /// <param name="e">Аргументы события.</param>
    private void OnRootPropertyChanged(object aSender, PropertyChangedEventArgs e)
    {
    }

    /// <summary>Автоматический расчет базы для начисления страховых взносов.</summary>
    public bool AutoCalc
    {
      get { return fAutoCalc; }
      set
      {
        // Refreshes only on a real change, so setting the same value again does nothing.
        if (value != fAutoCalc)
        {
          fAutoCalc = value;
          RefreshControls();
        }
      }
    }
    
    /// <summary>Корневая запись, к которой относится текущая запись.</summary>
    private RootRec RootRecord;
    
    /// <summary>Автоматический расчет базы для начисления страховых взносов.</summary>
    private bool fAutoCalc;

    /// <summary>Обновляет состояние элементов управления.</summary>
    private void RefreshControls()
    {
      // With no record shown, the controls keep whatever state they last had.
      if (Record == null) return;

      theFeesCopy.Enabled = !IsReadOnly;
      theFeesScatter.Enabled = !IsReadOnly;

      // The Tax editors have no ReadOnly binding in InitializeComponent, so this is their only
      // source of state: editable with AutoCalc on gives ReadOnly true, and with AutoCalc off it
      // gives false.
      theTax1.ReadOnly = IsReadOnly || fAutoCalc;
      theTax2.ReadOnly = IsReadOnly || fAutoCalc;
      theTax3.ReadOnly = IsReadOnly || fAutoCalc;
    }

    /// <summary>Копирует сумму в остальные месяцы.</summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Аргументы события.</param>
    private void theFeesCopy_Click(object sender, EventArgs e)
    {
      if (Record == null) return;
      // Asks only when existing data would be overwritten; for example, Fees2 = 0 and Fees3 = 0
      // copy at once without a prompt.
      if (Record.Fees2 != 0 || Record.Fees3 != 0)
      {
        // The first button is the default, so pressing Enter confirms the copy.
        if (!OiDialogs.YesNoMsgBox("Поставить суммы за 2-й и 3-й месяц по первому месяцу?", "Копирование",
          System.Windows.Forms.MessageBoxDefaultButton.Button1))
          return;
      }

      // Copying assigns through the record's properties, so the bound month editors show the new
      // values.
      Record.Fees2 = Record.Fees1;
      Record.Fees3 = Record.Fees1;
    }

    /// <summary>Распределяет суммы по месяцам.</summary>
    /// <param name="sender">Источник события.</param>
    /// <param name="e">Аргументы события.</param>
    private void theFeesScatter_Click(object sender, EventArgs e)
    {
      if (Record == null) return;
      // The read-only guard is repeated here because the handler acts on the root record, beyond
      // the single row shown.
      if (IsReadOnly) return;
      // Bases are recomputed on the root record, which covers every category at once and not only
      // this row.
      Record.GetRootRec().RecalcMainBases();
      // Taxes are recomputed only after the bases, and only while auto-calculation is on.
      if (AutoCalc)
        Record.GetRootRec().RecalcTaxes();
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.BindingSource theRecordBS;
    private System.Windows.Forms.BindingSource theControlBS;
    private SDTextEdit theMain1;
    private LabelControl labelControl13;
    private LabelControl labelControl1;
    private LabelControl labelControl2;
    private LabelControl labelControl3;
    private SDTextEdit theBase1;
    private SimpleButton theFeesCopy;
    private SDTextEdit theCivilBase1;
    private SDTextEdit theTax1;
    private LabelControl labelControl4;
    private LabelControl labelControl5;
    private LabelControl labelControl6;
    private LabelControl labelControl7;
    private LabelControl labelControl8;
    private LabelControl labelControl9;
    private SDTextEdit theTax2;
    private SDTextEdit theCivilBase2;
    private SDTextEdit theBase2;
    private SDTextEdit theMain2;
    private LabelControl labelControl10;
    private SDTextEdit theTax3;
    private SDTextEdit theCivilBase3;
    private SDTextEdit theBase3;
    private SDTextEdit theMain3;
    private LabelControl labelControl11;
    private SimpleButton theFeesScatter;
    private SeparatorControl theBottomSeparator;
    private SeparatorControl separatorControl1;
    private SeparatorControl separatorControl2;
    private SeparatorControl separatorControl3;
    private SeparatorControl separatorControl4;
    private SeparatorControl separatorControl5;

    /// <summary>Настраивает поле ввода суммы.</summary>
    private static void SetupAmountEdit(SDTextEdit aEdit, string aName, int aX, int aY, int aTabIndex)
    {
      // Amount editors reject empty input, show right-aligned values grouped in thousands with two
      // decimals, and use the mask as the display format.
      aEdit.Location = new System.Drawing.Point(aX, aY);
      aEdit.Name = aName;
      aEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      aEdit.Properties.Appearance.Options.UseTextOptions = true;
      aEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      aEdit.Properties.Mask.EditMask = "###,###,###,###,##0.00";
      aEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
      aEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
      aEdit.Size = new System.Drawing.Size(120, 20);
      aEdit.TabIndex = aTabIndex;
    }

    /// <summary>Настраивает подпись строки месяца.</summary>
    private static void SetupMonthLabel(LabelControl aLabel, string aName, string aText, int aY, int aTabIndex)
    {
      aLabel.Appearance.Options.UseTextOptions = true;
      aLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      aLabel.AutoSizeMode = LabelAutoSizeMode.None;
      aLabel.Location = new System.Drawing.Point(0, aY);
      aLabel.Name = aName;
      aLabel.Size = new System.Drawing.Size(100, 13);
      aLabel.TabIndex = aTabIndex;
      aLabel.Text = aText;
    }

    /// <summary>Настраивает заголовок колонки.</summary>
    private static void SetupHeaderLabel(LabelControl aLabel, string aName, string aText, DevExpress.Utils.VertAlignment aVAlignment,
      int aX, int aY, int aWidth, int aHeight, int aTabIndex)
    {
      aLabel.Appearance.Options.UseTextOptions = true;
      aLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      aLabel.Appearance.TextOptions.VAlignment = aVAlignment;
      aLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      aLabel.AutoSizeMode = LabelAutoSizeMode.None;
      aLabel.Location = new System.Drawing.Point(aX, aY);
      aLabel.Name = aName;
      aLabel.Size = new System.Drawing.Size(aWidth, aHeight);
      aLabel.TabIndex = aTabIndex;
      aLabel.Text = aText;
    }

    /// <summary>Настраивает разделитель.</summary>
    private static void SetupSeparator(SeparatorControl aSeparator, string aName, bool aVertical,
      int aX, int aY, int aWidth, int aHeight, int aTabIndex)
    {
      // When aVertical is false, the orientation is left at the control's default.
      if (aVertical)
        aSeparator.LineOrientation = System.Windows.Forms.Orientation.Vertical;
      aSeparator.Location = new System.Drawing.Point(aX, aY);
      aSeparator.Name = aName;
      aSeparator.Padding = new System.Windows.Forms.Padding(0);
      aSeparator.Size = new System.Drawing.Size(aWidth, aHeight);
      aSeparator.TabIndex = aTabIndex;
      aSeparator.TabStop = false;
    }

    /// <summary>
    /// Creates every control, binds each amount editor's EditValue to the matching record property
    /// and places it on the grid. BeginInit/EndInit and SuspendLayout/ResumeLayout wrap all the
    /// configuration so that properties are applied together. Every editor except the Tax editors
    /// also binds ReadOnly to the box's IsReadOnly.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainBox));
      theRecordBS = new System.Windows.Forms.BindingSource(components);
      theControlBS = new System.Windows.Forms.BindingSource(components);
      theMain1 = new SDTextEdit();
      labelControl13 = new LabelControl();
      labelControl1 = new LabelControl();
      labelControl2 = new LabelControl();
      labelControl3 = new LabelControl();
      theBase1 = new SDTextEdit();
      theFeesCopy = new SimpleButton();
      theCivilBase1 = new SDTextEdit();
      theTax1 = new SDTextEdit();
      labelControl4 = new LabelControl();
      labelControl5 = new LabelControl();
      labelControl6 = new LabelControl();
      labelControl7 = new LabelControl();
      labelControl8 = new LabelControl();
      labelControl9 = new LabelControl();
      theTax2 = new SDTextEdit();
      theCivilBase2 = new SDTextEdit();
      theBase2 = new SDTextEdit();
      theMain2 = new SDTextEdit();
      labelControl10 = new LabelControl();
      theTax3 = new SDTextEdit();
      theCivilBase3 = new SDTextEdit();
      theBase3 = new SDTextEdit();
      theMain3 = new SDTextEdit();
      labelControl11 = new LabelControl();
      theFeesScatter = new SimpleButton();
      theBottomSeparator = new SeparatorControl();
      separatorControl1 = new SeparatorControl();
      separatorControl2 = new SeparatorControl();
      separatorControl3 = new SeparatorControl();
      separatorControl4 = new SeparatorControl();
      separatorControl5 = new SeparatorControl();
      ((ISupportInitialize)theRecordBS).BeginInit();
      ((ISupportInitialize)theControlBS).BeginInit();
      ((ISupportInitialize)theMain1.Properties).BeginInit();
      ((ISupportInitialize)theBase1.Properties).BeginInit();
      ((ISupportInitialize)theCivilBase1.Properties).BeginInit();
      ((ISupportInitialize)theTax1.Properties).BeginInit();
      ((ISupportInitialize)theTax2.Properties).BeginInit();
      ((ISupportInitialize)theCivilBase2.Properties).BeginInit();
      ((ISupportInitialize)theBase2.Properties).BeginInit();
      ((ISupportInitialize)theMain2.Properties).BeginInit();
      ((ISupportInitialize)theTax3.Properties).BeginInit();
      ((ISupportInitialize)theCivilBase3.Properties).BeginInit();
      ((ISupportInitialize)theBase3.Properties).BeginInit();
      ((ISupportInitialize)theMain3.Properties).BeginInit();
      ((ISupportInitialize)theBottomSeparator).BeginInit();
      ((ISupportInitialize)separatorControl1).BeginInit();
      ((ISupportInitialize)separatorControl2).BeginInit();
      ((ISupportInitialize)separatorControl3).BeginInit();
      ((ISupportInitialize)separatorControl4).BeginInit();
      ((ISupportInitialize)separatorControl5).BeginInit();
      SuspendLayout();
      // 
      // theRecordBS
      // 
      theRecordBS.DataSource = typeof(MainRec);
      // 
      // theControlBS
      // 
      theControlBS.DataSource = typeof(BindableRecordBoxBase);
      // 
      // theMain1
      // 
      theMain1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
      theMain1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "Fees1", true));
      SetupAmountEdit(theMain1, "theMain1", 106, 114, 0);
      // 
      // labelControl13
      // 
      SetupMonthLabel(labelControl13, "labelControl13", "1-й месяц:", 117, 72);
      // 
      // labelControl1
      // 
      SetupHeaderLabel(labelControl1, "labelControl1",
        "Сумма исчисленных страховых взносов с базы для исчисления страховых взносов, не превышающей единую предельную величину",
        DevExpress.Utils.VertAlignment.Top, 576, 0, 140, 84, 73);
      // 
      // labelControl2
      // 
      SetupHeaderLabel(labelControl2, "labelControl2", "Сумма выплат и иных вознаграждений",
        DevExpress.Utils.VertAlignment.Top, 106, 10, 120, 38, 74);
      // 
      // labelControl3
      // 
      SetupHeaderLabel(labelControl3, "labelControl3", "База для исчисления страховых взносов в пределах единой предельной величины",
        DevExpress.Utils.VertAlignment.Top, 271, 0, 296, 31, 75);
      // 
      // theBase1
      // 
      theBase1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
      theBase1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "Base1", true));
      SetupAmountEdit(theBase1, "theBase1", 286, 114, 2);
      // 
      // theFeesCopy
      // 
      theFeesCopy.Image = (System.Drawing.Image)resources.GetObject("theFeesCopy.Image");
      theFeesCopy.ImageLocation = ImageLocation.MiddleCenter;
      theFeesCopy.Location = new System.Drawing.Point(232, 114);
      theFeesCopy.Name = "theFeesCopy";
      theFeesCopy.Size = new System.Drawing.Size(34, 34);
      theFeesCopy.TabIndex = 1;
      theFeesCopy.ToolTip = "Скопировать сумму во 2-й и 3-й месяцы";
      theFeesCopy.Click += new EventHandler(theFeesCopy_Click);
      // 
      // theCivilBase1
      // 
      theCivilBase1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
      theCivilBase1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "CivilBase1", true));
      SetupAmountEdit(theCivilBase1, "theCivilBase1", 433, 114, 3);
      // 
      // theTax1
      // 
      theTax1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "Tax1", true));
      SetupAmountEdit(theTax1, "theTax1", 593, 114, 4);
      // 
      // labelControl4
      // 
      SetupHeaderLabel(labelControl4, "labelControl4", "всего",
        DevExpress.Utils.VertAlignment.Center, 286, 33, 120, 42, 80);
      // 
      // labelControl5
      // 
      SetupHeaderLabel(labelControl5, "labelControl5", "в т.ч. по гражданско-правовым договорам",
        DevExpress.Utils.VertAlignment.Center, 423, 33, 144, 42, 81);
      // 
      // labelControl6
      // 
      SetupHeaderLabel(labelControl6, "labelControl6", "140",
        DevExpress.Utils.VertAlignment.Bottom, 106, 92, 120, 16, 82);
      // 
      // labelControl7
      // 
      SetupHeaderLabel(labelControl7, "labelControl7", "150",
        DevExpress.Utils.VertAlignment.Bottom, 286, 92, 120, 16, 83);
      // 
      // labelControl8
      // 
      SetupHeaderLabel(labelControl8, "labelControl8", "160",
        DevExpress.Utils.VertAlignment.Bottom, 433, 92, 120, 16, 84);
      // 
      // labelControl9
      // 
      SetupHeaderLabel(labelControl9, "labelControl9", "170",
        DevExpress.Utils.VertAlignment.Bottom, 593, 92, 120, 16, 85);
      // 
      // theTax2
      // 
      theTax2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "Tax2", true));
      SetupAmountEdit(theTax2, "theTax2", 593, 140, 9);
      // 
      // theCivilBase2
      // 
      theCivilBase2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
      theCivilBase2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "CivilBase2", true));
      SetupAmountEdit(theCivilBase2, "theCivilBase2", 433, 140, 8);
      // 
      // theBase2
      // 
      theBase2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
      theBase2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "Base2", true));
      SetupAmountEdit(theBase2, "theBase2", 286, 140, 7);
      // 
      // theMain2
      // 
      theMain2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
      theMain2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "Fees2", true));
      SetupAmountEdit(theMain2, "theMain2", 106, 140, 5);
      // 
      // labelControl10
      // 
      SetupMonthLabel(labelControl10, "labelControl10", "2-й месяц:", 143, 87);
      // 
      // theTax3
      // 
      theTax3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "Tax3", true));
      SetupAmountEdit(theTax3, "theTax3", 593, 166, 13);
      // 
      // theCivilBase3
      // 
      theCivilBase3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
      theCivilBase3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "CivilBase3", true));
      SetupAmountEdit(theCivilBase3, "theCivilBase3", 433, 166, 12);
      // 
      // theBase3
      // 
      theBase3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
      theBase3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "Base3", true));
      SetupAmountEdit(theBase3, "theBase3", 286, 166, 11);
      // 
      // theMain3
      // 
      theMain3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", theControlBS, "IsReadOnly", true));
      theMain3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", theRecordBS, "Fees3", true));
      SetupAmountEdit(theMain3, "theMain3", 106, 166, 10);
      // 
      // labelControl11
      // 
      SetupMonthLabel(labelControl11, "labelControl11", "3-й месяц:", 169, 92);
      // 
      // theFeesScatter
      // 
      theFeesScatter.Image = (System.Drawing.Image)resources.GetObject("theFeesScatter.Image");
      theFeesScatter.ImageLocation = ImageLocation.MiddleCenter;
      theFeesScatter.Location = new System.Drawing.Point(232, 154);
      theFeesScatter.Name = "theFeesScatter";
      theFeesScatter.Size = new System.Drawing.Size(34, 34);
      theFeesScatter.TabIndex = 6;
      theFeesScatter.ToolTip = "Рассчитать базу страховых взносов (сразу по всем категориям)";
      theFeesScatter.Click += new EventHandler(theFeesScatter_Click);
      // 
      // separators
      // 
      SetupSeparator(theBottomSeparator, "theBottomSeparator", false, 233, 31, 339, 2, 107);
      SetupSeparator(separatorControl1, "separatorControl1", true, 232, 0, 2, 110, 108);
      SetupSeparator(separatorControl2, "separatorControl2", true, 573, -1, 2, 110, 109);
      SetupSeparator(separatorControl3, "separatorControl3", true, 415, 35, 2, 75, 110);
      SetupSeparator(separatorControl4, "separatorControl4", true, 98, 0, 2, 110, 111);
      SetupSeparator(separatorControl5, "separatorControl5", false, 0, 86, 718, 2, 112);
      // 
      // MainBox
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(separatorControl4);
      Controls.Add(separatorControl3);
      Controls.Add(separatorControl2);
      Controls.Add(separatorControl1);
      Controls.Add(theBottomSeparator);
      Controls.Add(theFeesScatter);
      Controls.Add(theTax3);
      Controls.Add(theCivilBase3);
      Controls.Add(theBase3);
      Controls.Add(theMain3);
      Controls.Add(labelControl11);
      Controls.Add(theTax2);
      Controls.Add(theCivilBase2);
      Controls.Add(theBase2);
      Controls.Add(theMain2);
      Controls.Add(labelControl10);
      Controls.Add(labelControl9);
      Controls.Add(labelControl8);
      Controls.Add(labelControl7);
      Controls.Add(labelControl6);
      Controls.Add(labelControl5);
      Controls.Add(labelControl4);
      Controls.Add(theTax1);
      Controls.Add(theCivilBase1);
      Controls.Add(theFeesCopy);
      Controls.Add(theBase1);
      Controls.Add(labelControl3);
      Controls.Add(labelControl2);
      Controls.Add(labelControl1);
      Controls.Add(theMain1);
      Controls.Add(labelControl13);
      Controls.Add(separatorControl5);
      Name = "MainBox";
      Size = new System.Drawing.Size(718, 195);
      ((ISupportInitialize)theRecordBS).EndInit();
      ((ISupportInitialize)theControlBS).EndInit();
      ((ISupportInitialize)theMain1.Properties).EndInit();
      ((ISupportInitialize)theBase1.Properties).EndInit();
      ((ISupportInitialize)theCivilBase1.Properties).EndInit();
      ((ISupportInitialize)theTax1.Properties).EndInit();
      ((ISupportInitialize)theTax2.Properties).EndInit();
      ((ISupportInitialize)theCivilBase2.Properties).EndInit();
      ((ISupportInitialize)theBase2.Properties).EndInit();
      ((ISupportInitialize)theMain2.Properties).EndInit();
      ((ISupportInitialize)theTax3.Properties).EndInit();
      ((ISupportInitialize)theCivilBase3.Properties).EndInit();
      ((ISupportInitialize)theBase3.Properties).EndInit();
      ((ISupportInitialize)theMain3.Properties).EndInit();
      ((ISupportInitialize)theBottomSeparator).EndInit();
      ((ISupportInitialize)separatorControl1).EndInit();
      ((ISupportInitialize)separatorControl2).EndInit();
      ((ISupportInitialize)separatorControl3).EndInit();
      ((ISupportInitialize)separatorControl4).EndInit();
      ((ISupportInitialize)separatorControl5).EndInit();
      ResumeLayout(false);
    }
  }
}
