/*
 * A DevExpress user control for editing a record's fee amounts for three months, the tax amount
 * for each month, and read-only totals for past periods and the year so far. The fields are bound
 * through two BindingSources that are registered with the base class. The fee editors take their
 * ReadOnly state from the box's IsReadOnly binding. The tax editors are locked in code whenever
 * the box is read-only or AutoCalc is on. While AutoCalc is on and the box is editable, a change
 * to any fee makes the record recalculate its tax for the report's start year. A button copies the
 * first month's fees into months 2 and 3.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
    internal class AddBox : AddBox_Base
	{
        public AddBox()
		{
			InitializeComponent();
			// Must run after InitializeComponent, which creates both binding sources.
			RegisterBindSources(theControlBS, theRecordBS);
			base.NeedPropertyChangedEvent = true;
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}

		protected override void PrepareSelfControls()
		{
			RefreshControls();
		}

		protected override void OnRecordChanged(AddRec aValue)
		{
			// Detaches from the previous root record first, so an old root no longer calls into
			// this box after the record is replaced.
			if (RootRecord != null)
			{
				RootRecord.PropertyChanged -= new PropertyChangedEventHandler(OnRootPropertyChanged);
			}
			if (aValue != null)
			{
				RootRecord = aValue.GetRootRec();
			}
			else
			{
				RootRecord = null;
			}
			if (RootRecord != null)
			{
				RootRecord.PropertyChanged += new PropertyChangedEventHandler(OnRootPropertyChanged);
			}
			RefreshControls();
			base.OnRecordChanged(aValue);
		}

		protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
		{
			if ((fAutoCalc) && (!IsReadOnly))
			{
				// Only changes to the three fee properties trigger recalculation; changes to any
				// other property go straight to the base handler.
				if ((e.PropertyName == AddRec.PFees1.Name) || (e.PropertyName == AddRec.PFees2.Name)
					|| (e.PropertyName == AddRec.PFees3.Name))
				{
					if (Record != null)
					{
						Record.RecalcTax(Record.ReportBegDate.Year);
					}
				}
			}
			base.OnRecordPropertyChanged(e);
		}

		private void OnRootPropertyChanged(object aSender, PropertyChangedEventArgs e)
		{
		}

		private RootRec RootRecord;

		private bool fAutoCalc;
		public bool AutoCalc
		{
			get
			{
				return (fAutoCalc);
			}
			set
			{
				// Controls refresh only on an actual change of value.
				if (value != fAutoCalc)
				{
					fAutoCalc = value;
					RefreshControls();
				}
			}
		}

		private void RefreshControls()
		{
			// With no record loaded, the controls keep whatever enabled and read-only states they
			// had before.
			if (Record == null)
			{
				return;
			}
			theFeesCopy.Enabled = !IsReadOnly;
			// Tax editors accept input only when the box is writable and AutoCalc is off.
			theTax1.ReadOnly = IsReadOnly || fAutoCalc;
			theTax2.ReadOnly = IsReadOnly || fAutoCalc;
			theTax3.ReadOnly = IsReadOnly || fAutoCalc;
        }

		private void theFeesCopy_Click(object sender, EventArgs e)
		{
			if (Record == null)
			{
				return;
			}
			// Confirmation is asked only if month 2 or 3 already holds a value. For example,
			// Fees1=100 with Fees2=0 and Fees3=0 copies without asking, giving 100, 100, 100.
			if ((Record.Fees2 != 0) || (Record.Fees3 != 0))
			{
                if (!OiDialogs.YesNoMsgBox("Поставить суммы за 2-й и 3-й месяц по первому месяцу?", "Копирование", MessageBoxDefaultButton.Button1))
				{
					return;
				}
			}
			Record.Fees2 = Record.Fees1;
			Record.Fees3 = Record.Fees1;
		}

		private IContainer components;
		private BindingSource theRecordBS;
		private BindingSource theControlBS;
		private SeparatorControl separatorControl4;
		private SeparatorControl separatorControl2;
		private SeparatorControl separatorControl1;
		private SDTextEdit theTaxAccum;
		private LabelControl labelControl14;
		private SDTextEdit theFeesAccum;
		private SDTextEdit theTaxPast;
		private LabelControl labelControl12;
		private SDTextEdit theFeesPast;
		private SDTextEdit theTax3;
		private SDTextEdit theMain3;
		private LabelControl labelControl11;
		private SDTextEdit theTax2;
		private SDTextEdit theMain2;
		private LabelControl labelControl10;
		private SDTextEdit theTax1;
		private SimpleButton theFeesCopy;
		private LabelControl labelControl2;
		private LabelControl labelControl1;
		private SDTextEdit theMain1;
		private LabelControl labelControl13;
		private SeparatorControl separatorControl5;
		private LabelControl labelControl9;
		private LabelControl labelControl6;

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(AddBox));
			this.theRecordBS = new BindingSource(this.components);
			this.theControlBS = new BindingSource(this.components);
			this.separatorControl4 = new SeparatorControl();
			this.separatorControl2 = new SeparatorControl();
			this.separatorControl1 = new SeparatorControl();
			this.theTaxAccum = new SDTextEdit();
			this.labelControl14 = new LabelControl();
			this.theFeesAccum = new SDTextEdit();
			this.theTaxPast = new SDTextEdit();
			this.labelControl12 = new LabelControl();
			this.theFeesPast = new SDTextEdit();
			this.theTax3 = new SDTextEdit();
			this.theMain3 = new SDTextEdit();
			this.labelControl11 = new LabelControl();
			this.theTax2 = new SDTextEdit();
			this.theMain2 = new SDTextEdit();
			this.labelControl10 = new LabelControl();
			this.theTax1 = new SDTextEdit();
			this.theFeesCopy = new SimpleButton();
			this.labelControl2 = new LabelControl();
			this.labelControl1 = new LabelControl();
			this.theMain1 = new SDTextEdit();
			this.labelControl13 = new LabelControl();
			this.separatorControl5 = new SeparatorControl();
			this.labelControl9 = new LabelControl();
			this.labelControl6 = new LabelControl();
			((ISupportInitialize)(this.theRecordBS)).BeginInit();
			((ISupportInitialize)(this.theControlBS)).BeginInit();
			((ISupportInitialize)(this.separatorControl4)).BeginInit();
			((ISupportInitialize)(this.separatorControl2)).BeginInit();
			((ISupportInitialize)(this.separatorControl1)).BeginInit();
			((ISupportInitialize)(this.theTaxAccum.Properties)).BeginInit();
			((ISupportInitialize)(this.theFeesAccum.Properties)).BeginInit();
			((ISupportInitialize)(this.theTaxPast.Properties)).BeginInit();
			((ISupportInitialize)(this.theFeesPast.Properties)).BeginInit();
			((ISupportInitialize)(this.theTax3.Properties)).BeginInit();
			((ISupportInitialize)(this.theMain3.Properties)).BeginInit();
			((ISupportInitialize)(this.theTax2.Properties)).BeginInit();
			((ISupportInitialize)(this.theMain2.Properties)).BeginInit();
			((ISupportInitialize)(this.theTax1.Properties)).BeginInit();
			((ISupportInitialize)(this.theMain1.Properties)).BeginInit();
			((ISupportInitialize)(this.separatorControl5)).BeginInit();
			this.SuspendLayout();
			// 
			// theRecordBS
			// 
			this.theRecordBS.DataSource = typeof(AddRec);
			// 
			// theControlBS
			// 
			this.theControlBS.DataSource = typeof(BindableRecordBoxBase);
			// 
			// separatorControl4
			// 
			this.separatorControl4.LineOrientation = Orientation.Vertical;
			this.separatorControl4.Location = new System.Drawing.Point(98, 0);
			this.separatorControl4.Name = "separatorControl4";
			this.separatorControl4.Padding = new Padding(0);
			this.separatorControl4.Size = new System.Drawing.Size(2, 87);
			this.separatorControl4.TabIndex = 153;
			this.separatorControl4.TabStop = false;
			// 
			// separatorControl2
			// 
			this.separatorControl2.LineOrientation = Orientation.Vertical;
			this.separatorControl2.Location = new System.Drawing.Point(573, -1);
			this.separatorControl2.Name = "separatorControl2";
			this.separatorControl2.Padding = new Padding(0);
			this.separatorControl2.Size = new System.Drawing.Size(2, 87);
			this.separatorControl2.TabIndex = 151;
			this.separatorControl2.TabStop = false;
			// 
			// separatorControl1
			// 
			this.separatorControl1.LineOrientation = Orientation.Vertical;
			this.separatorControl1.Location = new System.Drawing.Point(232, 0);
			this.separatorControl1.Name = "separatorControl1";
			this.separatorControl1.Padding = new Padding(0);
			this.separatorControl1.Size = new System.Drawing.Size(2, 87);
			this.separatorControl1.TabIndex = 150;
			this.separatorControl1.TabStop = false;
			// 
			// theTaxAccum
			// 
			this.theTaxAccum.DataBindings.Add(new Binding("EditValue", this.theRecordBS, "AllYearTax", true));
			this.theTaxAccum.Location = new System.Drawing.Point(593, 236);
			this.theTaxAccum.Name = "theTaxAccum";
			this.theTaxAccum.Properties.AllowNullInput = DefaultBoolean.False;
			this.theTaxAccum.Properties.Appearance.Options.UseTextOptions = true;
			this.theTaxAccum.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.theTaxAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTaxAccum.Properties.DisplayFormat.FormatType = FormatType.Numeric;
			this.theTaxAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTaxAccum.Properties.Mask.MaskType = MaskType.Numeric;
			this.theTaxAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTaxAccum.Properties.ReadOnly = true;
			this.theTaxAccum.Size = new System.Drawing.Size(120, 20);
			this.theTaxAccum.TabIndex = 147;
			// 
			// labelControl14
			// 
			this.labelControl14.Appearance.Options.UseTextOptions = true;
			this.labelControl14.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.labelControl14.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.labelControl14.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl14.Location = new System.Drawing.Point(0, 220);
			this.labelControl14.Name = "labelControl14";
			this.labelControl14.Size = new System.Drawing.Size(100, 36);
			this.labelControl14.TabIndex = 144;
			this.labelControl14.Text = "всего с начала года:";
			// 
			// theFeesAccum
			// 
			this.theFeesAccum.DataBindings.Add(new Binding("EditValue", this.theRecordBS, "AllYearFees", true));
			this.theFeesAccum.Location = new System.Drawing.Point(106, 236);
			this.theFeesAccum.Name = "theFeesAccum";
			this.theFeesAccum.Properties.AllowNullInput = DefaultBoolean.False;
			this.theFeesAccum.Properties.Appearance.Options.UseTextOptions = true;
			this.theFeesAccum.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.theFeesAccum.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theFeesAccum.Properties.DisplayFormat.FormatType = FormatType.Numeric;
			this.theFeesAccum.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theFeesAccum.Properties.Mask.MaskType = MaskType.Numeric;
			this.theFeesAccum.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theFeesAccum.Properties.ReadOnly = true;
			this.theFeesAccum.Size = new System.Drawing.Size(120, 20);
			this.theFeesAccum.TabIndex = 143;
			// 
			// theTaxPast
			// 
			this.theTaxPast.DataBindings.Add(new Binding("EditValue", this.theRecordBS, "TaxPast", true));
			this.theTaxPast.Location = new System.Drawing.Point(593, 191);
			this.theTaxPast.Name = "theTaxPast";
			this.theTaxPast.Properties.AllowNullInput = DefaultBoolean.False;
			this.theTaxPast.Properties.Appearance.Options.UseTextOptions = true;
			this.theTaxPast.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.theTaxPast.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theTaxPast.Properties.DisplayFormat.FormatType = FormatType.Numeric;
			this.theTaxPast.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTaxPast.Properties.Mask.MaskType = MaskType.Numeric;
			this.theTaxPast.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTaxPast.Properties.ReadOnly = true;
			this.theTaxPast.Size = new System.Drawing.Size(120, 20);
			this.theTaxPast.TabIndex = 142;
			// 
			// labelControl12
			// 
			this.labelControl12.Appearance.Options.UseTextOptions = true;
			this.labelControl12.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.labelControl12.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.labelControl12.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl12.Location = new System.Drawing.Point(0, 175);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(100, 36);
			this.labelControl12.TabIndex = 139;
			this.labelControl12.Text = "всего за прошлые периоды:";
			// 
			// theFeesPast
			// 
			this.theFeesPast.DataBindings.Add(new Binding("EditValue", this.theRecordBS, "FeesPast", true));
			this.theFeesPast.Location = new System.Drawing.Point(106, 191);
			this.theFeesPast.Name = "theFeesPast";
			this.theFeesPast.Properties.AllowNullInput = DefaultBoolean.False;
			this.theFeesPast.Properties.Appearance.Options.UseTextOptions = true;
			this.theFeesPast.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.theFeesPast.Properties.DisplayFormat.FormatString = "###,###,###,###,##0.00";
			this.theFeesPast.Properties.DisplayFormat.FormatType = FormatType.Numeric;
			this.theFeesPast.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theFeesPast.Properties.Mask.MaskType = MaskType.Numeric;
			this.theFeesPast.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theFeesPast.Properties.ReadOnly = true;
			this.theFeesPast.Size = new System.Drawing.Size(120, 20);
			this.theFeesPast.TabIndex = 138;
			// 
			// theTax3
			// 
			this.theTax3.DataBindings.Add(new Binding("EditValue", this.theRecordBS, "Tax3", true));
			this.theTax3.Location = new System.Drawing.Point(593, 144);
			this.theTax3.Name = "theTax3";
			this.theTax3.Properties.AllowNullInput = DefaultBoolean.False;
			this.theTax3.Properties.Appearance.Options.UseTextOptions = true;
			this.theTax3.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.theTax3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTax3.Properties.Mask.MaskType = MaskType.Numeric;
			this.theTax3.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTax3.Size = new System.Drawing.Size(120, 20);
			this.theTax3.TabIndex = 137;
			// 
			// theMain3
			// 
			this.theMain3.DataBindings.Add(new Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theMain3.DataBindings.Add(new Binding("EditValue", this.theRecordBS, "Fees3", true));
			this.theMain3.Location = new System.Drawing.Point(106, 144);
			this.theMain3.Name = "theMain3";
			this.theMain3.Properties.AllowNullInput = DefaultBoolean.False;
			this.theMain3.Properties.Appearance.Options.UseTextOptions = true;
			this.theMain3.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.theMain3.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theMain3.Properties.Mask.MaskType = MaskType.Numeric;
			this.theMain3.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theMain3.Size = new System.Drawing.Size(120, 20);
			this.theMain3.TabIndex = 133;
			// 
			// labelControl11
			// 
			this.labelControl11.Appearance.Options.UseTextOptions = true;
			this.labelControl11.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.labelControl11.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl11.Location = new System.Drawing.Point(0, 147);
			this.labelControl11.Name = "labelControl11";
			this.labelControl11.Size = new System.Drawing.Size(100, 13);
			this.labelControl11.TabIndex = 134;
			this.labelControl11.Text = "3-й месяц:";
			// 
			// theTax2
			// 
			this.theTax2.DataBindings.Add(new Binding("EditValue", this.theRecordBS, "Tax2", true));
			this.theTax2.Location = new System.Drawing.Point(593, 118);
			this.theTax2.Name = "theTax2";
			this.theTax2.Properties.AllowNullInput = DefaultBoolean.False;
			this.theTax2.Properties.Appearance.Options.UseTextOptions = true;
			this.theTax2.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.theTax2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTax2.Properties.Mask.MaskType = MaskType.Numeric;
			this.theTax2.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTax2.Size = new System.Drawing.Size(120, 20);
			this.theTax2.TabIndex = 132;
			// 
			// theMain2
			// 
			this.theMain2.DataBindings.Add(new Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theMain2.DataBindings.Add(new Binding("EditValue", this.theRecordBS, "Fees2", true));
			this.theMain2.Location = new System.Drawing.Point(106, 118);
			this.theMain2.Name = "theMain2";
			this.theMain2.Properties.AllowNullInput = DefaultBoolean.False;
			this.theMain2.Properties.Appearance.Options.UseTextOptions = true;
			this.theMain2.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.theMain2.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theMain2.Properties.Mask.MaskType = MaskType.Numeric;
			this.theMain2.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theMain2.Size = new System.Drawing.Size(120, 20);
			this.theMain2.TabIndex = 128;
			// 
			// labelControl10
			// 
			this.labelControl10.Appearance.Options.UseTextOptions = true;
			this.labelControl10.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.labelControl10.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl10.Location = new System.Drawing.Point(0, 121);
			this.labelControl10.Name = "labelControl10";
			this.labelControl10.Size = new System.Drawing.Size(100, 13);
			this.labelControl10.TabIndex = 129;
			this.labelControl10.Text = "2-й месяц:";
			// 
			// theTax1
			// 
			this.theTax1.DataBindings.Add(new Binding("EditValue", this.theRecordBS, "Tax1", true));
			this.theTax1.Location = new System.Drawing.Point(593, 92);
			this.theTax1.Name = "theTax1";
			this.theTax1.Properties.AllowNullInput = DefaultBoolean.False;
			this.theTax1.Properties.Appearance.Options.UseTextOptions = true;
			this.theTax1.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.theTax1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theTax1.Properties.Mask.MaskType = MaskType.Numeric;
			this.theTax1.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theTax1.Size = new System.Drawing.Size(120, 20);
			this.theTax1.TabIndex = 121;
			// 
			// theFeesCopy
			// 
			this.theFeesCopy.Image = ((System.Drawing.Image)(resources.GetObject("theFeesCopy.Image")));
			this.theFeesCopy.ImageLocation = ImageLocation.MiddleCenter;
			this.theFeesCopy.Location = new System.Drawing.Point(232, 92);
			this.theFeesCopy.Name = "theFeesCopy";
			this.theFeesCopy.Size = new System.Drawing.Size(34, 34);
			this.theFeesCopy.TabIndex = 119;
			this.theFeesCopy.ToolTip = "Скопировать сумму во 2-й и 3-й месяцы";
			this.theFeesCopy.Click += new EventHandler(this.theFeesCopy_Click);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.labelControl2.Appearance.TextOptions.VAlignment = VertAlignment.Top;
			this.labelControl2.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.labelControl2.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl2.Location = new System.Drawing.Point(106, 2);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(120, 58);
			this.labelControl2.TabIndex = 116;
			this.labelControl2.Text = "Сумма выплат и иных вознаграждений, на которые начислены страховые взносы";
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.labelControl1.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			this.labelControl1.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.labelControl1.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(593, 0);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(120, 60);
			this.labelControl1.TabIndex = 115;
			this.labelControl1.Text = "Сумма исчисленных страховых взносов";
			// 
			// theMain1
			// 
			this.theMain1.DataBindings.Add(new Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theMain1.DataBindings.Add(new Binding("EditValue", this.theRecordBS, "Fees1", true));
			this.theMain1.Location = new System.Drawing.Point(106, 92);
			this.theMain1.Name = "theMain1";
			this.theMain1.Properties.AllowNullInput = DefaultBoolean.False;
			this.theMain1.Properties.Appearance.Options.UseTextOptions = true;
			this.theMain1.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.theMain1.Properties.Mask.EditMask = "###,###,###,###,##0.00";
			this.theMain1.Properties.Mask.MaskType = MaskType.Numeric;
			this.theMain1.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.theMain1.Size = new System.Drawing.Size(120, 20);
			this.theMain1.TabIndex = 113;
			// 
			// labelControl13
			// 
			this.labelControl13.Appearance.Options.UseTextOptions = true;
			this.labelControl13.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			this.labelControl13.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl13.Location = new System.Drawing.Point(0, 95);
			this.labelControl13.Name = "labelControl13";
			this.labelControl13.Size = new System.Drawing.Size(100, 13);
			this.labelControl13.TabIndex = 114;
			this.labelControl13.Text = "1-й месяц:";
			// 
			// separatorControl5
			// 
			this.separatorControl5.Location = new System.Drawing.Point(0, 64);
			this.separatorControl5.Name = "separatorControl5";
			this.separatorControl5.Padding = new Padding(0);
			this.separatorControl5.Size = new System.Drawing.Size(718, 2);
			this.separatorControl5.TabIndex = 154;
			this.separatorControl5.TabStop = false;
			// 
			// labelControl9
			// 
			this.labelControl9.Appearance.Options.UseTextOptions = true;
			this.labelControl9.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.labelControl9.Appearance.TextOptions.VAlignment = VertAlignment.Bottom;
			this.labelControl9.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.labelControl9.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl9.Location = new System.Drawing.Point(593, 71);
			this.labelControl9.Name = "labelControl9";
			this.labelControl9.Size = new System.Drawing.Size(120, 16);
			this.labelControl9.TabIndex = 158;
			this.labelControl9.Text = "290";
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.labelControl6.Appearance.TextOptions.VAlignment = VertAlignment.Bottom;
			this.labelControl6.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.labelControl6.AutoSizeMode = LabelAutoSizeMode.None;
			this.labelControl6.Location = new System.Drawing.Point(106, 71);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(120, 16);
			this.labelControl6.TabIndex = 155;
			this.labelControl6.Text = "280";
			// 
			// AddBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.labelControl9);
			this.Controls.Add(this.labelControl6);
			this.Controls.Add(this.separatorControl4);
			this.Controls.Add(this.separatorControl2);
			this.Controls.Add(this.separatorControl1);
			this.Controls.Add(this.theTaxAccum);
			this.Controls.Add(this.labelControl14);
			this.Controls.Add(this.theFeesAccum);
			this.Controls.Add(this.theTaxPast);
			this.Controls.Add(this.labelControl12);
			this.Controls.Add(this.theFeesPast);
			this.Controls.Add(this.theTax3);
			this.Controls.Add(this.theMain3);
			this.Controls.Add(this.labelControl11);
			this.Controls.Add(this.theTax2);
			this.Controls.Add(this.theMain2);
			this.Controls.Add(this.labelControl10);
			this.Controls.Add(this.theTax1);
			this.Controls.Add(this.theFeesCopy);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.theMain1);
			this.Controls.Add(this.labelControl13);
			this.Controls.Add(this.separatorControl5);
			this.Name = "AddBox";
			this.Size = new System.Drawing.Size(717, 262);
			((ISupportInitialize)(this.theRecordBS)).EndInit();
			((ISupportInitialize)(this.theControlBS)).EndInit();
			((ISupportInitialize)(this.separatorControl4)).EndInit();
			((ISupportInitialize)(this.separatorControl2)).EndInit();
			((ISupportInitialize)(this.separatorControl1)).EndInit();
			((ISupportInitialize)(this.theTaxAccum.Properties)).EndInit();
			((ISupportInitialize)(this.theFeesAccum.Properties)).EndInit();
			((ISupportInitialize)(this.theTaxPast.Properties)).EndInit();
			((ISupportInitialize)(this.theFeesPast.Properties)).EndInit();
			((ISupportInitialize)(this.theTax3.Properties)).EndInit();
			((ISupportInitialize)(this.theMain3.Properties)).EndInit();
			((ISupportInitialize)(this.theTax2.Properties)).EndInit();
			((ISupportInitialize)(this.theMain2.Properties)).EndInit();
			((ISupportInitialize)(this.theTax1.Properties)).EndInit();
			((ISupportInitialize)(this.theMain1.Properties)).EndInit();
			((ISupportInitialize)(this.separatorControl5)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
