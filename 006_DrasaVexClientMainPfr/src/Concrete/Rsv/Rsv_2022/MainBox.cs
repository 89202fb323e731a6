/*
 * A WinForms panel edits three months of amounts (fees, base, civil-law base and tax) bound to a
 * MainRec through two binding sources, one for the record and one for the panel's own read-only
 * state. When the record changes, the panel moves its PropertyChanged subscription from the old
 * root record to the new one and refreshes control states. With AutoCalc on and the panel
 * editable, edits to any of the three bases make the record recompute taxes. Two buttons copy
 * month-one fees into months two and three, and ask the root record to recompute bases and, with
 * AutoCalc on, taxes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
{
    internal class MainBox : MainBox_Base
    {
        /// <summary>
        /// Root of the current record, from GetRootRec; it is kept so its handler can be removed
        /// before a new root is taken, leaving no subscription on the old one.
        /// </summary>
        private RootRec RootRecord;
        /// <summary>
        /// When true, tax edits are read-only and base edits trigger RecalcTax.
        /// </summary>
        private bool fAutoCalc;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource theRecordBS;
        private System.Windows.Forms.BindingSource theControlBS;
        private SDTextEdit theMain1;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private SDTextEdit theBase1;
        private DevExpress.XtraEditors.SimpleButton theFeesCopy;
        private SDTextEdit theCivilBase1;
        private SDTextEdit theTax1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private SDTextEdit theTax2;
        private SDTextEdit theCivilBase2;
        private SDTextEdit theBase2;
        private SDTextEdit theMain2;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private SDTextEdit theTax3;
        private SDTextEdit theCivilBase3;
        private SDTextEdit theBase3;
        private SDTextEdit theMain3;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.SimpleButton theFeesScatter;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SeparatorControl separatorControl1;
        private DevExpress.XtraEditors.SeparatorControl separatorControl2;
        private DevExpress.XtraEditors.SeparatorControl separatorControl3;
        private DevExpress.XtraEditors.SeparatorControl separatorControl4;
        private DevExpress.XtraEditors.SeparatorControl separatorControl5;
        
        public MainBox()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because both binding sources are created there.
            RegisterBindSources(theControlBS, theRecordBS);
            NeedPropertyChangedEvent = true;
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        protected override void PrepareSelfControls()
        {
            RefreshControls();
        }

        // Changing Record
        protected override void OnRecordChanged(MainRec aValue)
        {
            // Отключаем рекорд уровнем выше
            if (RootRecord != null)
                RootRecord.PropertyChanged -= OnRootPropertyChanged;
            // A null record leaves RootRecord null and no subscription.
            if (aValue != null)
                RootRecord = aValue.GetRootRec();
            else
                RootRecord = null;
            // Подключаемся к рекорду уровнем выше
            if (RootRecord != null)
                RootRecord.PropertyChanged += OnRootPropertyChanged;
            // Обновляем
            RefreshControls();
            // Вызываем дальше
            base.OnRecordChanged(aValue);
        }

        /// <summary>
        /// Only Base1, Base2 and Base3 trigger a recalculation, and only when AutoCalc is on and
        /// the panel is editable; the record's ReportBegDate year is passed to RecalcTax.
        /// </summary>
        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            if (fAutoCalc && !IsReadOnly)
            {
                if ((e.PropertyName == MainRec.PBase1.Name)
                    || (e.PropertyName == MainRec.PBase2.Name)
                    || (e.PropertyName == MainRec.PBase3.Name))
                {
                    // Пересчитываем взносы
                    if (Record != null)
                        Record.RecalcTax(Record.ReportBegDate.Year);
                }
            }
            base.OnRecordPropertyChanged(e);
        }

        // Changing Root Record
        private void OnRootPropertyChanged(System.Object aSender, PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Setting the current value again does nothing; a new value only updates control states
        /// and does not recompute existing taxes.
        /// </summary>
        public bool AutoCalc
        {
            get { return fAutoCalc; }
            set
            {
                if (value != fAutoCalc)
                {
                    fAutoCalc = value;
                    RefreshControls();
                }
            }
        }

        /// <summary>
        /// Does nothing while no record is set. The tax edits have no ReadOnly binding, unlike the
        /// other amount edits, so their state is set here from both flags: for example IsReadOnly
        /// false with AutoCalc true still locks them.
        /// </summary>
        private void RefreshControls()
        {
            if (Record == null) { return; }
            theFeesCopy.Enabled = !IsReadOnly;
            theFeesScatter.Enabled = !IsReadOnly;
            // Поля зависят от авторасчета и редактируемости
            theTax1.ReadOnly = IsReadOnly || fAutoCalc;
            theTax2.ReadOnly = IsReadOnly || fAutoCalc;
            theTax3.ReadOnly = IsReadOnly || fAutoCalc;
        }

        private void theFeesCopy_Click(object sender, EventArgs e)
        {
            if (Record == null) { return; }
            // Confirmation is asked only when month two or three already holds a nonzero amount;
            // with both at 0 the copy happens silently. No read-only check is made here, so this
            // depends on RefreshControls disabling the button.
            if ((Record.Fees2 != 0) || (Record.Fees3 != 0))
            {
                if (!OiDialogs.YesNoMsgBox("Поставить суммы за 2-й и 3-й месяц по первому месяцу?",
                    "Копирование", MessageBoxDefaultButton.Button1))
                    return;
            }
            Record.Fees2 = Record.Fees1;
            Record.Fees3 = Record.Fees1;
        }

        private void theFeesScatter_Click(object sender, EventArgs e)
        {
            if (Record == null) { return; }
            if (IsReadOnly) return;
            // Works on the root record, not this record, so it covers every category the root
            // holds; taxes follow only when AutoCalc is on.
            Record.GetRootRec().RecalcMainBases();
            if (AutoCalc)
                Record.GetRootRec().RecalcTaxes();
        }

        /// <summary>
        /// Right-aligned numeric mask with group separators and two decimals, null input refused,
        /// so an edit always shows a number.
        /// </summary>
        private void SetupAmountEdit(SDTextEdit aEdit)
        {
            aEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            aEdit.Properties.Appearance.Options.UseTextOptions = true;
            aEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            aEdit.Properties.Mask.EditMask = "###,###,###,###,##0.00";
            aEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            aEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            // Size is fixed here, so the layout code sets Location before calling this and does
            // not set Size itself.
            aEdit.Size = new System.Drawing.Size(120, 20);
        }

        private void SetupMonthLabel(DevExpress.XtraEditors.LabelControl aLabel)
        {
            aLabel.Appearance.Options.UseTextOptions = true;
            aLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            aLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            aLabel.Size = new System.Drawing.Size(100, 13);
        }

        /// <summary>
        /// The caller sets Size, because auto-size is turned off so the text wraps inside a fixed
        /// box.
        /// </summary>
        private void SetupHeaderLabel(DevExpress.XtraEditors.LabelControl aLabel, DevExpress.Utils.VertAlignment aVAlignment)
        {
            aLabel.Appearance.Options.UseTextOptions = true;
            aLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            aLabel.Appearance.TextOptions.VAlignment = aVAlignment;
            aLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            aLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        }

        /// <summary>
        /// Separators never take focus when tabbing.
        /// </summary>
        private void SetupSeparator(DevExpress.XtraEditors.SeparatorControl aSeparator)
        {
            aSeparator.Padding = new System.Windows.Forms.Padding(0);
            aSeparator.TabStop = false;
        }

        /// <summary>
        /// Builds the grid. Each amount edit binds EditValue to a MainRec property, and all but the
        /// tax edits also bind ReadOnly to IsReadOnly. BeginInit/EndInit bracket the setup of the
        /// binding sources, editor properties and separators.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainBox));
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theMain1 = new SDTextEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theBase1 = new SDTextEdit();
            this.theFeesCopy = new DevExpress.XtraEditors.SimpleButton();
            this.theCivilBase1 = new SDTextEdit();
            this.theTax1 = new SDTextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.theTax2 = new SDTextEdit();
            this.theCivilBase2 = new SDTextEdit();
            this.theBase2 = new SDTextEdit();
            this.theMain2 = new SDTextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.theTax3 = new SDTextEdit();
            this.theCivilBase3 = new SDTextEdit();
            this.theBase3 = new SDTextEdit();
            this.theMain3 = new SDTextEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.theFeesScatter = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl1 = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl2 = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl3 = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl4 = new DevExpress.XtraEditors.SeparatorControl();
            this.separatorControl5 = new DevExpress.XtraEditors.SeparatorControl();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBase1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCivilBase1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCivilBase2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBase2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCivilBase3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBase3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl5)).BeginInit();
            this.SuspendLayout();
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(MainRec);
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(BindableRecordBoxBase);
            // 
            // theMain1
            // 
            this.theMain1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theMain1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Fees1", true));
            this.theMain1.Location = new System.Drawing.Point(106, 114);
            this.theMain1.Name = "theMain1";
            SetupAmountEdit(this.theMain1);
            this.theMain1.TabIndex = 0;
            // 
            // labelControl13
            // 
            SetupMonthLabel(this.labelControl13);
            this.labelControl13.Location = new System.Drawing.Point(0, 117);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.TabIndex = 72;
            this.labelControl13.Text = "1-й месяц:";
            // 
            // labelControl1
            // 
            SetupHeaderLabel(this.labelControl1, DevExpress.Utils.VertAlignment.Top);
            this.labelControl1.Location = new System.Drawing.Point(593, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(120, 84);
            this.labelControl1.TabIndex = 73;
            this.labelControl1.Text = "Сумма исчисленных страховых взносов с базы исчисления страховых взносов, не превышающих предельную величину";
            // 
            // labelControl2
            // 
            SetupHeaderLabel(this.labelControl2, DevExpress.Utils.VertAlignment.Top);
            this.labelControl2.Location = new System.Drawing.Point(106, 10);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(120, 38);
            this.labelControl2.TabIndex = 74;
            this.labelControl2.Text = "Сумма выплат и иных вознаграждений";
            // 
            // labelControl3
            // 
            SetupHeaderLabel(this.labelControl3, DevExpress.Utils.VertAlignment.Top);
            this.labelControl3.Location = new System.Drawing.Point(271, 0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(296, 31);
            this.labelControl3.TabIndex = 75;
            this.labelControl3.Text = "База для исчисления страховых взносов на ОПС в пределах предельной величины";
            // 
            // theBase1
            // 
            this.theBase1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBase1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Base1", true));
            this.theBase1.Location = new System.Drawing.Point(286, 114);
            this.theBase1.Name = "theBase1";
            SetupAmountEdit(this.theBase1);
            this.theBase1.TabIndex = 2;
            // 
            // theFeesCopy
            // 
            this.theFeesCopy.Image = ((System.Drawing.Image)(resources.GetObject("theFeesCopy.Image")));
            this.theFeesCopy.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.theFeesCopy.Location = new System.Drawing.Point(232, 114);
            this.theFeesCopy.Name = "theFeesCopy";
            this.theFeesCopy.Size = new System.Drawing.Size(34, 34);
            this.theFeesCopy.TabIndex = 1;
            this.theFeesCopy.ToolTip = "Скопировать сумму во 2-й и 3-й месяцы";
            this.theFeesCopy.Click += new System.EventHandler(this.theFeesCopy_Click);
            // 
            // theCivilBase1
            // 
            this.theCivilBase1.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCivilBase1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilBase1", true));
            this.theCivilBase1.Location = new System.Drawing.Point(433, 114);
            this.theCivilBase1.Name = "theCivilBase1";
            SetupAmountEdit(this.theCivilBase1);
            this.theCivilBase1.TabIndex = 3;
            // 
            // theTax1
            // 
            this.theTax1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax1", true));
            this.theTax1.Location = new System.Drawing.Point(593, 114);
            this.theTax1.Name = "theTax1";
            SetupAmountEdit(this.theTax1);
            this.theTax1.TabIndex = 4;
            // 
            // labelControl4
            // 
            SetupHeaderLabel(this.labelControl4, DevExpress.Utils.VertAlignment.Center);
            this.labelControl4.Location = new System.Drawing.Point(286, 33);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(120, 42);
            this.labelControl4.TabIndex = 80;
            this.labelControl4.Text = "всего";
            // 
            // labelControl5
            // 
            SetupHeaderLabel(this.labelControl5, DevExpress.Utils.VertAlignment.Center);
            this.labelControl5.Location = new System.Drawing.Point(423, 33);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(144, 42);
            this.labelControl5.TabIndex = 81;
            this.labelControl5.Text = "в т.ч. по гражданско-правовым договорам";
            // 
            // labelControl6
            // 
            SetupHeaderLabel(this.labelControl6, DevExpress.Utils.VertAlignment.Bottom);
            this.labelControl6.Location = new System.Drawing.Point(106, 92);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(120, 16);
            this.labelControl6.TabIndex = 82;
            this.labelControl6.Text = "140";
            // 
            // labelControl7
            // 
            SetupHeaderLabel(this.labelControl7, DevExpress.Utils.VertAlignment.Bottom);
            this.labelControl7.Location = new System.Drawing.Point(286, 92);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(120, 16);
            this.labelControl7.TabIndex = 83;
            this.labelControl7.Text = "150";
            // 
            // labelControl8
            // 
            SetupHeaderLabel(this.labelControl8, DevExpress.Utils.VertAlignment.Bottom);
            this.labelControl8.Location = new System.Drawing.Point(433, 92);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(120, 16);
            this.labelControl8.TabIndex = 84;
            this.labelControl8.Text = "160";
            // 
            // labelControl9
            // 
            SetupHeaderLabel(this.labelControl9, DevExpress.Utils.VertAlignment.Bottom);
            this.labelControl9.Location = new System.Drawing.Point(593, 92);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(120, 16);
            this.labelControl9.TabIndex = 85;
            this.labelControl9.Text = "170";
            // 
            // theTax2
            // 
            this.theTax2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax2", true));
            this.theTax2.Location = new System.Drawing.Point(593, 140);
            this.theTax2.Name = "theTax2";
            SetupAmountEdit(this.theTax2);
            this.theTax2.TabIndex = 9;
            // 
            // theCivilBase2
            // 
            this.theCivilBase2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCivilBase2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilBase2", true));
            this.theCivilBase2.Location = new System.Drawing.Point(433, 140);
            this.theCivilBase2.Name = "theCivilBase2";
            SetupAmountEdit(this.theCivilBase2);
            this.theCivilBase2.TabIndex = 8;
            // 
            // theBase2
            // 
            this.theBase2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBase2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Base2", true));
            this.theBase2.Location = new System.Drawing.Point(286, 140);
            this.theBase2.Name = "theBase2";
            SetupAmountEdit(this.theBase2);
            this.theBase2.TabIndex = 7;
            // 
            // theMain2
            // 
            this.theMain2.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theMain2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Fees2", true));
            this.theMain2.Location = new System.Drawing.Point(106, 140);
            this.theMain2.Name = "theMain2";
            SetupAmountEdit(this.theMain2);
            this.theMain2.TabIndex = 5;
            // 
            // labelControl10
            // 
            SetupMonthLabel(this.labelControl10);
            this.labelControl10.Location = new System.Drawing.Point(0, 143);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.TabIndex = 87;
            this.labelControl10.Text = "2-й месяц:";
            // 
            // theTax3
            // 
            this.theTax3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Tax3", true));
            this.theTax3.Location = new System.Drawing.Point(593, 166);
            this.theTax3.Name = "theTax3";
            SetupAmountEdit(this.theTax3);
            this.theTax3.TabIndex = 13;
            // 
            // theCivilBase3
            // 
            this.theCivilBase3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCivilBase3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CivilBase3", true));
            this.theCivilBase3.Location = new System.Drawing.Point(433, 166);
            this.theCivilBase3.Name = "theCivilBase3";
            SetupAmountEdit(this.theCivilBase3);
            this.theCivilBase3.TabIndex = 12;
            // 
            // theBase3
            // 
            this.theBase3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theBase3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Base3", true));
            this.theBase3.Location = new System.Drawing.Point(286, 166);
            this.theBase3.Name = "theBase3";
            SetupAmountEdit(this.theBase3);
            this.theBase3.TabIndex = 11;
            // 
            // theMain3
            // 
            this.theMain3.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theMain3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Fees3", true));
            this.theMain3.Location = new System.Drawing.Point(106, 166);
            this.theMain3.Name = "theMain3";
            SetupAmountEdit(this.theMain3);
            this.theMain3.TabIndex = 10;
            // 
            // labelControl11
            // 
            SetupMonthLabel(this.labelControl11);
            this.labelControl11.Location = new System.Drawing.Point(0, 169);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.TabIndex = 92;
            this.labelControl11.Text = "3-й месяц:";
            // 
            // theFeesScatter
            // 
            this.theFeesScatter.Image = ((System.Drawing.Image)(resources.GetObject("theFeesScatter.Image")));
            this.theFeesScatter.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.theFeesScatter.Location = new System.Drawing.Point(232, 154);
            this.theFeesScatter.Name = "theFeesScatter";
            this.theFeesScatter.Size = new System.Drawing.Size(34, 34);
            this.theFeesScatter.TabIndex = 6;
            this.theFeesScatter.ToolTip = "Рассчитать базу страховых взносов (сразу по всем категориям)";
            this.theFeesScatter.Click += new System.EventHandler(this.theFeesScatter_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Location = new System.Drawing.Point(233, 31);
            this.theBottomSeparator.Name = "theBottomSeparator";
            SetupSeparator(this.theBottomSeparator);
            this.theBottomSeparator.Size = new System.Drawing.Size(339, 2);
            this.theBottomSeparator.TabIndex = 107;
            // 
            // separatorControl1
            // 
            this.separatorControl1.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl1.Location = new System.Drawing.Point(232, 0);
            this.separatorControl1.Name = "separatorControl1";
            SetupSeparator(this.separatorControl1);
            this.separatorControl1.Size = new System.Drawing.Size(2, 110);
            this.separatorControl1.TabIndex = 108;
            // 
            // separatorControl2
            // 
            this.separatorControl2.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl2.Location = new System.Drawing.Point(573, -1);
            this.separatorControl2.Name = "separatorControl2";
            SetupSeparator(this.separatorControl2);
            this.separatorControl2.Size = new System.Drawing.Size(2, 110);
            this.separatorControl2.TabIndex = 109;
            // 
            // separatorControl3
            // 
            this.separatorControl3.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl3.Location = new System.Drawing.Point(415, 35);
            this.separatorControl3.Name = "separatorControl3";
            SetupSeparator(this.separatorControl3);
            this.separatorControl3.Size = new System.Drawing.Size(2, 75);
            this.separatorControl3.TabIndex = 110;
            // 
            // separatorControl4
            // 
            this.separatorControl4.LineOrientation = System.Windows.Forms.Orientation.Vertical;
            this.separatorControl4.Location = new System.Drawing.Point(98, 0);
            this.separatorControl4.Name = "separatorControl4";
            SetupSeparator(this.separatorControl4);
            this.separatorControl4.Size = new System.Drawing.Size(2, 110);
            this.separatorControl4.TabIndex = 111;
            // 
            // separatorControl5
            // 
            this.separatorControl5.Location = new System.Drawing.Point(0, 86);
            this.separatorControl5.Name = "separatorControl5";
            SetupSeparator(this.separatorControl5);
            this.separatorControl5.Size = new System.Drawing.Size(718, 2);
            this.separatorControl5.TabIndex = 112;
            // 
            // MainBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.separatorControl4);
            this.Controls.Add(this.separatorControl3);
            this.Controls.Add(this.separatorControl2);
            this.Controls.Add(this.separatorControl1);
            this.Controls.Add(this.theBottomSeparator);
            this.Controls.Add(this.theFeesScatter);
            this.Controls.Add(this.theTax3);
            this.Controls.Add(this.theCivilBase3);
            this.Controls.Add(this.theBase3);
            this.Controls.Add(this.theMain3);
            this.Controls.Add(this.labelControl11);
            this.Controls.Add(this.theTax2);
            this.Controls.Add(this.theCivilBase2);
            this.Controls.Add(this.theBase2);
            this.Controls.Add(this.theMain2);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.theTax1);
            this.Controls.Add(this.theCivilBase1);
            this.Controls.Add(this.theFeesCopy);
            this.Controls.Add(this.theBase1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.theMain1);
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.separatorControl5);
            this.Name = "MainBox";
            this.Size = new System.Drawing.Size(718, 195);
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBase1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCivilBase1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCivilBase2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBase2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTax3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCivilBase3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBase3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theMain3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorControl5)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
