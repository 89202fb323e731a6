/*
 * Lets the user choose where a foreign residence address comes from: the employee reference data,
 * a country and free-text address typed in below, or no export at all. A radio group bound to the
 * record's SourceType picks which of two panels shows. RefreshControls switches them on every
 * record change and on matching property-change notifications. Separately, the host pushes loaded
 * employee data in through SetPersonInfo, which fills a read-only summary. The edit button opens
 * the employee editor and raises PersonEdited when that editor reports success.
 */
using System;
using System.Drawing;
using System.ComponentModel;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.Utils;

using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Client.Main.Common.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource
{
    /// <summary>
    /// Closes the generic binding box over Rec_Foreign, so the concrete box below derives from a
    /// non-generic class.
    /// </summary>
    internal class ForeignBox_Base : BindableRecordBox<Rec_Foreign>
    {
        public ForeignBox_Base() : base() { }
    }


    [ToolboxItem(true)]
    internal class Box_ForeignAddressSource : ForeignBox_Base
    {
        /// <summary>
        /// Employee last passed to SetPersonInfo; the edit button uses its Id, and does nothing
        /// while it is null.
        /// </summary>
        private PfrPersonEdit fPerson;

        public event EventHandler PersonEdited;

        public Box_ForeignAddressSource() : base()
        {
            InitializeComponent();
            // Hands both designer binding sources to the base, which later points theRecordBS at
            // the current record or back at the Rec_Foreign type.
            RegisterBindSources(this.theControlBS, this.theRecordBS);
            // Turns on record PropertyChanged forwarding so OnRecordPropertyChanged can react when
            // the radio group changes SourceType.
            NeedPropertyChangedEvent = true;
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        protected override void OnRecordChanged(Rec_Foreign aValue)
        {
            base.OnRecordChanged(aValue);

            RefreshControls();

            // A new record resets the summary to the Empty state until SetPersonInfo is called
            // again.
            RefreshDictPersonInfo(AsyncLoaderState.Empty, null);
        }

        protected override void PrepareSelfControls()
        {
            // Countries are loaded before the base preparation and before RefreshControls, so the
            // lookup has data when bindings are applied.
            Makeup();

            PopulateCountries();

            base.PrepareSelfControls();

            RefreshControls();
        }

        private void Makeup()
        {
        }

        private void PopulateCountries()
        {
            // The lookup stores the country Id in the record's CountryID and shows ShortName to
            // the user.
            theCountry.Properties.DataSource = CountriesDict.GetAllCountries();
            theCountry.Properties.ValueMember = "Id";
            theCountry.Properties.DisplayMember = "ShortName";
        }

        /// <summary>
        /// Both panels occupy the same area below the radio group and fill the rest of the box. For
        /// example, at 759x513 with the radio group at Y 0 and 31 high, each panel goes to (0,31)
        /// at 759x482. Only one is visible at a time.
        /// </summary>
        private void Box_ForeignAddressSource_Resize(object sender, EventArgs e)
        {
            this.thePanelPerson.Location = new Point(0, this.theSourceType.Location.Y + this.theSourceType.Size.Height);
            this.thePanelPerson.Size = new Size(this.Size.Width, this.Size.Height - this.theSourceType.Location.Y - this.theSourceType.Size.Height);

            this.thePanelAddress.Location = new Point(0, this.theSourceType.Location.Y + this.theSourceType.Size.Height);
            this.thePanelAddress.Size = new Size(this.Size.Width, this.Size.Height - this.theSourceType.Location.Y - this.theSourceType.Size.Height);
        }

        private void RefreshControls()
        {
            // With no record, the enum's default value is used, so which panel shows depends on
            // which member that default matches.
            var srcType = Record != null ? (AddrSource)Record.SourceType : default(AddrSource);
            this.thePanelPerson.Visible = (srcType == AddrSource.UsePersonDict);
            // Any other source type, such as DontExport, hides both panels.
            this.thePanelAddress.Visible = (srcType == AddrSource.Custom);
            this.theEditPerson.Enabled = !IsReadOnly;
        }

        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            // Panel visibility is refreshed only for the property whose name matches
            // Rec_Rus.PSourceType.Name, and this happens before the base handler runs.
            if (e.PropertyName == Rec_Rus.PSourceType.Name)
            {
                RefreshControls();
            }
            base.OnRecordPropertyChanged(e);
        }

        /// <summary>
        /// Called by the host as employee data loads; pass Loading first, then Loaded with the
        /// person, or Empty.
        /// </summary>
        public void SetPersonInfo(AsyncLoaderState aState, PfrPersonEdit aPerson)
        {
            fPerson = aPerson;
            RefreshDictPersonInfo(aState, aPerson);
        }

        private void RefreshDictPersonInfo(AsyncLoaderState aState, PfrPersonEdit aPerson)
        {
            string strPersonInfo;
            // Starts from the box's own text colour; only the warning and loading states override
            // it.
            Color foreColor = this.Appearance.ForeColor;
            if (aState == AsyncLoaderState.Loading)
            {
                strPersonInfo = "Загружаются сведения о сотруднике ...";
                foreColor = Color.Gray;
                this.theEditPerson.Enabled = false;
            }
            else if (aState == AsyncLoaderState.Empty || aPerson == null)
            {
                strPersonInfo = "Справочные сведения о сотруднике отсутствуют.";
                foreColor = Color.DarkRed;
                this.theEditPerson.Enabled = false;
            }
            else if (aState == AsyncLoaderState.Loaded && aPerson != null)
            {
                if (Stuff.NotNullOrEmpty(aPerson.ForeignAddress))
                {
                    // Shows "country, address", for example a ShortName of "X" and address "Y"
                    // give "X, Y".
                    strPersonInfo = Stuff.Combine(aPerson.ForeignCountry.ShortName, ", ", aPerson.ForeignAddress);
                }
                else
                {
                    strPersonInfo = "В сведениях о сотруднике адрес места жительства за рубежом отсутствует.";
                    foreColor = Color.DarkRed;
                }
                // The edit button is only enabled once a person is actually loaded, and then only
                // when the box is editable.
                this.theEditPerson.Enabled = !IsReadOnly;
            }
            else
            {
                // Reached only for a state other than Loading, Empty or Loaded; the summary is
                // cleared.
                strPersonInfo = null;
                this.theEditPerson.Enabled = false;
            }

            this.thePersonInfo.ForeColor = foreColor;
            this.thePersonInfo.Text = strPersonInfo;
        }

        private void theEditPerson_Click(object sender, EventArgs e)
        {
            if (!IsReadOnly && fPerson != null)
            {
                // PersonEdited fires only when the editor returns exactly true; cancel or any
                // other result raises nothing.
                if (PfrPersonEditForm.ExecuteEdit(this.fPerson.Id, (int)SourceMode.Normal) == true)
                {
                    OnPersonEdited();
                }
            }
        }

        protected virtual void OnPersonEdited()
        {
            this.PersonEdited?.Invoke(this, EventArgs.Empty);
        }

        #region designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource theControlBS;
        private System.Windows.Forms.BindingSource theRecordBS;
        private DevExpress.XtraEditors.RadioGroup theSourceType;
        private DevExpress.XtraEditors.PanelControl thePanelPerson;
        private DevExpress.XtraEditors.SimpleButton theEditPerson;
        private DevExpress.XtraEditors.MemoEdit thePersonInfo;
        private DevExpress.XtraEditors.PanelControl thePanelAddress;
        private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theNonStruct;
        private DevExpress.XtraEditors.LabelControl theLNonStruct;
        private DevExpress.XtraEditors.SearchLookUpEdit theCountry;
        private DevExpress.XtraGrid.Views.Grid.GridView theViewOfCountry;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCountry_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCountry_ShortName;
        private DevExpress.XtraEditors.LabelControl theLCountry;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
            this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
            this.theSourceType = new DevExpress.XtraEditors.RadioGroup();
            this.thePanelPerson = new DevExpress.XtraEditors.PanelControl();
            this.theEditPerson = new DevExpress.XtraEditors.SimpleButton();
            this.thePersonInfo = new DevExpress.XtraEditors.MemoEdit();
            this.thePanelAddress = new DevExpress.XtraEditors.PanelControl();
            this.theNonStruct = new DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit();
            this.theLNonStruct = new DevExpress.XtraEditors.LabelControl();
            this.theCountry = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.theViewOfCountry = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColOfCountry_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColOfCountry_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theLCountry = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSourceType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePanelPerson)).BeginInit();
            this.thePanelPerson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thePersonInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePanelAddress)).BeginInit();
            this.thePanelAddress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theNonStruct.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCountry)).BeginInit();
            this.SuspendLayout();
            // 
            // theControlBS
            // 
            this.theControlBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.SDCore.BindableRecordBoxBase);
            // 
            // theRecordBS
            // 
            this.theRecordBS.DataSource = typeof(DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource.Rec_Foreign);
            // 
            // theSourceType
            // 
            this.theSourceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theSourceType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theSourceType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "SourceType", true));
            this.theSourceType.Location = new System.Drawing.Point(0, 0);
            this.theSourceType.Name = "theSourceType";
            this.theSourceType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.theSourceType.Properties.Appearance.Options.UseBackColor = true;
            this.theSourceType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theSourceType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource.AddrSource.UsePersonDict, "Использовать адрес из справочных данных о сотруднике"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource.AddrSource.Custom, "Использовать адрес, указанный ниже"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource.AddrSource.DontExport, "Адрес не выгружать")});
            this.theSourceType.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
            this.theSourceType.Size = new System.Drawing.Size(759, 31);
            this.theSourceType.TabIndex = 5;
            // 
            // thePanelPerson
            // 
            this.thePanelPerson.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.thePanelPerson.Controls.Add(this.theEditPerson);
            this.thePanelPerson.Controls.Add(this.thePersonInfo);
            this.thePanelPerson.Location = new System.Drawing.Point(0, 37);
            this.thePanelPerson.Name = "thePanelPerson";
            this.thePanelPerson.Size = new System.Drawing.Size(759, 55);
            this.thePanelPerson.TabIndex = 6;
            this.thePanelPerson.Visible = false;
            // 
            // theEditPerson
            // 
            this.theEditPerson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.theEditPerson.Enabled = false;
            this.theEditPerson.Location = new System.Drawing.Point(616, 14);
            this.theEditPerson.Name = "theEditPerson";
            this.theEditPerson.Size = new System.Drawing.Size(131, 28);
            this.theEditPerson.TabIndex = 1;
            this.theEditPerson.Text = "Редактировать ...";
            this.theEditPerson.Click += new System.EventHandler(this.theEditPerson_Click);
            // 
            // thePersonInfo
            // 
            this.thePersonInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.thePersonInfo.EditValue = "";
            this.thePersonInfo.Location = new System.Drawing.Point(3, 3);
            this.thePersonInfo.Name = "thePersonInfo";
            this.thePersonInfo.Properties.ReadOnly = true;
            this.thePersonInfo.Size = new System.Drawing.Size(595, 49);
            this.thePersonInfo.TabIndex = 0;
            // 
            // thePanelAddress
            // 
            this.thePanelAddress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.thePanelAddress.Controls.Add(this.theNonStruct);
            this.thePanelAddress.Controls.Add(this.theLNonStruct);
            this.thePanelAddress.Controls.Add(this.theCountry);
            this.thePanelAddress.Controls.Add(this.theLCountry);
            this.thePanelAddress.Location = new System.Drawing.Point(0, 112);
            this.thePanelAddress.Name = "thePanelAddress";
            this.thePanelAddress.Size = new System.Drawing.Size(759, 55);
            this.thePanelAddress.TabIndex = 7;
            this.thePanelAddress.Visible = false;
            // 
            // theNonStruct
            // 
            this.theNonStruct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theNonStruct.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theNonStruct.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "NonStruct", true));
            this.theNonStruct.Location = new System.Drawing.Point(321, 19);
            this.theNonStruct.Name = "theNonStruct";
            this.theNonStruct.Size = new System.Drawing.Size(426, 20);
            this.theNonStruct.TabIndex = 51;
            // 
            // theLNonStruct
            // 
            this.theLNonStruct.Appearance.Options.UseTextOptions = true;
            this.theLNonStruct.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLNonStruct.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLNonStruct.Location = new System.Drawing.Point(245, 22);
            this.theLNonStruct.Name = "theLNonStruct";
            this.theLNonStruct.Size = new System.Drawing.Size(70, 13);
            this.theLNonStruct.TabIndex = 53;
            this.theLNonStruct.Text = "Адрес:";
            // 
            // theCountry
            // 
            this.theCountry.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
            this.theCountry.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "CountryID", true));
            this.theCountry.Location = new System.Drawing.Point(69, 19);
            this.theCountry.Name = "theCountry";
            this.theCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.theCountry.Properties.NullText = "";
            this.theCountry.Properties.ShowClearButton = false;
            this.theCountry.Properties.ShowFooter = false;
            this.theCountry.Properties.View = this.theViewOfCountry;
            this.theCountry.Size = new System.Drawing.Size(170, 20);
            this.theCountry.TabIndex = 50;
            // 
            // theViewOfCountry
            // 
            this.theViewOfCountry.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColOfCountry_Id,
            this.theColOfCountry_ShortName});
            this.theViewOfCountry.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.theViewOfCountry.Name = "theViewOfCountry";
            this.theViewOfCountry.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theViewOfCountry.OptionsView.ShowColumnHeaders = false;
            this.theViewOfCountry.OptionsView.ShowGroupPanel = false;
            this.theViewOfCountry.OptionsView.ShowIndicator = false;
            // 
            // theColOfCountry_Id
            // 
            this.theColOfCountry_Id.Caption = "Id";
            this.theColOfCountry_Id.FieldName = "Id";
            this.theColOfCountry_Id.Name = "theColOfCountry_Id";
            // 
            // theColOfCountry_ShortName
            // 
            this.theColOfCountry_ShortName.Caption = "ShortName";
            this.theColOfCountry_ShortName.FieldName = "ShortName";
            this.theColOfCountry_ShortName.Name = "theColOfCountry_ShortName";
            this.theColOfCountry_ShortName.Visible = true;
            this.theColOfCountry_ShortName.VisibleIndex = 0;
            // 
            // theLCountry
            // 
            this.theLCountry.Appearance.Options.UseTextOptions = true;
            this.theLCountry.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theLCountry.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.theLCountry.Location = new System.Drawing.Point(10, 22);
            this.theLCountry.Name = "theLCountry";
            this.theLCountry.Size = new System.Drawing.Size(53, 13);
            this.theLCountry.TabIndex = 52;
            this.theLCountry.Text = "Страна:";
            // 
            // Box_ForeignAddressSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.thePanelAddress);
            this.Controls.Add(this.thePanelPerson);
            this.Controls.Add(this.theSourceType);
            this.Name = "Box_ForeignAddressSource";
            this.Size = new System.Drawing.Size(759, 513);
            this.Resize += new System.EventHandler(this.Box_ForeignAddressSource_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSourceType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePanelPerson)).EndInit();
            this.thePanelPerson.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.thePersonInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thePanelAddress)).EndInit();
            this.thePanelAddress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theNonStruct.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theViewOfCountry)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion designer
    }
}
