/*
 * Provides an editor control where the user picks where an address comes from: the employee's
 * reference data, a custom address edited in the embedded child box, or no export at all. The
 * radio group is data-bound to the record's SourceType, and a change to that property calls
 * RefreshControls, which shows only the panel that matches the choice. Employee data is pushed in
 * from outside through SetPersonInfo, which stores the person and renders a coloured status
 * message. The edit button opens the employee editor and raises PersonEdited when that editor
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.PfrPerson.Edit;
using DrasaVex.Client.Main.Pfr.PfrPersons;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Utils;
using DevExpress.XtraEditors;
using System.Drawing;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.AddressSource
{
	[System.ComponentModel.ToolboxItem(true)]
	internal class Box_RusAddressSource : RusBox_Base
	{
		#region Ctor, Dtor, Init

		public Box_RusAddressSource()
		{
			InitializeComponent();
			RegisterBindSources(theControlBS, theRecordBS);
			RegisterChildBox(theAddress, true);
			// OnRecordPropertyChanged below needs property change notifications so it can switch
			// panels while the user edits SourceType through the radio group.
			NeedPropertyChangedEvent = true;
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && (components != null))
				components.Dispose();
			base.Dispose(aDisposing);
		}
		#endregion

		#region OnRecordChanged, OnRecordPropertyChanged

		protected override void OnRecordChanged(Rec_Rus aValue)
		{
			// On a null record the child address box keeps whatever record it had before.
			if (aValue != null)
				theAddress.Record = aValue.CustomAddress;
			base.OnRecordChanged(aValue);
			RefreshControls();
			// Every record change resets the info text to the dark-red "no data" state and
			// disables the edit button until SetPersonInfo is called again.
			RefreshDictPersonInfo(AsyncLoaderState.Empty, null);
		}

		protected override void PrepareSelfControls()
		{
			Makeup();
			base.PrepareSelfControls();
			RefreshControls();
		}

		private void Makeup()
		{
		}

		/// <summary>
		/// With no record the state falls back to default(AddrSource). DontExport hides both panels
		/// because neither comparison matches it.
		/// </summary>
		void RefreshControls()
		{
			AddrSource state = Record != null ? Record.SourceType : default(AddrSource);
			thePanelPerson.Visible = state == AddrSource.UsePersonDict;
			thePanelAddress.Visible = state == AddrSource.Custom;
			// RefreshDictPersonInfo also sets this button, and the call that runs last wins. In
			// OnRecordChanged it runs after this one, so the button ends up disabled.
			theEditPerson.Enabled = !IsReadOnly;
		}
		#endregion

		#region OnRecordPropertyChanged

		protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == Rec_Rus.PSourceType.Name)
				RefreshControls();
			base.OnRecordPropertyChanged(e);
		}
		#endregion

		#region Events

		#region PersonEdited

		public event EventHandler PersonEdited;
		#endregion

		#region Box_RusAddressSource_Resize

		/// <summary>
		/// Both panels share one slot below the radio group and fill the rest of the control. For
		/// example, a 767x363 control with the group at Y=0 and height 31 places each panel at
		/// (0,31) with size 767x332.
		/// </summary>
		private void Box_RusAddressSource_Resize(object sender, EventArgs e)
		{
			thePanelPerson.Location = new System.Drawing.Point(0, theSourceType.Location.Y + theSourceType.Size.Height);
			thePanelPerson.Size = new System.Drawing.Size(Size.Width, Size.Height - theSourceType.Location.Y - theSourceType.Size.Height);
			thePanelAddress.Location = new System.Drawing.Point(0, theSourceType.Location.Y + theSourceType.Size.Height);
			thePanelAddress.Size = new System.Drawing.Size(Size.Width, Size.Height - theSourceType.Location.Y - theSourceType.Size.Height);
		}
		#endregion

		#endregion

		#region SetPersonInfo, RefreshDictPersonInfo

		/// <summary>
		/// This is the person last given to SetPersonInfo. The edit button reads it to know which
		/// employee to open.
		/// </summary>
		private PfrPersonEdit fPerson = null;

		public void SetPersonInfo(AsyncLoaderState aState, PfrPersonEdit aPerson)
		{
			fPerson = aPerson;
			RefreshDictPersonInfo(aState, aPerson);
		}

		/// <summary>
		/// Empty is tested before Loaded, so a Loaded state with a null person still shows the "no
		/// data" message. Any state other than Loading, Empty or Loaded clears the text.
		/// </summary>
		private void RefreshDictPersonInfo(AsyncLoaderState aState, PfrPersonEdit aPerson)
		{
			string result;
			// The control's own fore colour is kept only when a usable address was found.
			Color color = this.Appearance.ForeColor;
			if (aState == AsyncLoaderState.Loading)
			{
				result = "Загружаются сведения о сотруднике ...";
				color = Color.Gray;
				theEditPerson.Enabled = false;
			}
			else if (aState == AsyncLoaderState.Empty || aPerson == null)
			{
				result = "Справочные сведения о сотруднике отсутствуют.";
				color = Color.DarkRed;
				theEditPerson.Enabled = false;
			}
			else if (aState == AsyncLoaderState.Loaded && aPerson != null)
			{
				bool lAddressReady = false;
				// An address counts as ready only when it exists, has a non-empty Id and is of the
				// Kladr type. A None type or a missing address gives the "absent" message, and any
				// other type gives the "not entered via KLADR" message.
				if ((aPerson.RegAddress != null) && !aPerson.RegAddress.Id.IsEmpty())
				{
					if (aPerson.RegAddress.AddressType == Domain.Enums.PfrAddressType.Kladr)
					{
						lAddressReady = true;
						result = "Будет использован следующий адрес:\r\n" + aPerson.RegAddress.FineAddressString();
					}
					else if (aPerson.RegAddress.AddressType == Domain.Enums.PfrAddressType.None)
					{
						result = "В сведениях о сотруднике адрес отсутствует.";
					}
					else
					{
						result = "В сведениях о сотруднике адрес введен не по справочнику КЛАДР.";
					}
				}
				else
				{
					result = "В сведениях о сотруднике адрес отсутствует.";
				}
				// When the address is not ready, hints are appended that point to the edit button
				// and the custom-address option. The text is shown in dark red, yet the button
				// stays enabled unless the control is read-only.
				if (!lAddressReady)
				{
					result += "\r\n\r\nНажмите \"Редактировать\" справа от этого поля, чтобы исправить адрес в справочнике сотрудников.\r\nВыберите \"Использовать адрес, указанный ниже\", чтобы указать другой адрес только для данного документа.";
					color = Color.DarkRed;
				}
				theEditPerson.Enabled = !IsReadOnly;
			}
			else
			{
				result = null;
				theEditPerson.Enabled = false;
			}

			thePersonInfo.ForeColor = color;
			thePersonInfo.Text = result;
		}

		#endregion

		#region theEditPerson_Click

		private void theEditPerson_Click(object sender, EventArgs e)
		{
			// The click does nothing in read-only mode or before any person has been supplied.
			if (IsReadOnly || fPerson == null)
				return;
			if (PfrPersonEditForm.ExecuteEdit(fPerson.Id))
			{
				OnPersonEdited();
			}
		}

		/// <summary>
		/// PersonEdited goes to subscribers only after the editor reports success.
		/// </summary>
		protected virtual void OnPersonEdited()
		{
			if (PersonEdited != null)
				PersonEdited(this, EventArgs.Empty);
		}
		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource theControlBS;
		private System.Windows.Forms.BindingSource theRecordBS;
		private DevExpress.XtraEditors.RadioGroup theSourceType;
		private DevExpress.XtraEditors.PanelControl thePanelPerson;
		private DevExpress.XtraEditors.SimpleButton theEditPerson;
		private DevExpress.XtraEditors.MemoEdit thePersonInfo;
		private DevExpress.XtraEditors.PanelControl thePanelAddress;
		private DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress.Box_PfrAddress theAddress;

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
			this.theAddress = new DrasaVex.Client.Main.Pfr.Concrete.Common.PfrAddress.Box_PfrAddress();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theSourceType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thePanelPerson)).BeginInit();
			this.thePanelPerson.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.thePersonInfo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thePanelAddress)).BeginInit();
			this.thePanelAddress.SuspendLayout();
			this.SuspendLayout();
			// 
			// theControlBS
			// 
			this.theControlBS.DataSource = typeof(BindableRecordBoxBase);
			// 
			// theRecordBS
			// 
			this.theRecordBS.DataSource = typeof(Rec_Rus);
			// 
			// theSourceType
			// 
			this.theSourceType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.theSourceType.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theSourceType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "SourceType", true));
			this.theSourceType.Location = new System.Drawing.Point(0, 0);
			this.theSourceType.Name = "theSourceType";
			this.theSourceType.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.theSourceType.Properties.Appearance.Options.UseBackColor = true;
			this.theSourceType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.theSourceType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
				new DevExpress.XtraEditors.Controls.RadioGroupItem(AddrSource.UsePersonDict, "Использовать адрес из справочных данных о сотруднике"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(AddrSource.Custom, "Использовать адрес, указанный ниже"),
				new DevExpress.XtraEditors.Controls.RadioGroupItem(AddrSource.DontExport, "Адрес не выгружать")});
			this.theSourceType.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Flow;
			this.theSourceType.Size = new System.Drawing.Size(767, 31);
			this.theSourceType.TabIndex = 4;
			// 
			// thePanelPerson
			// 
			this.thePanelPerson.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.thePanelPerson.Controls.Add(this.theEditPerson);
			this.thePanelPerson.Controls.Add(this.thePersonInfo);
			this.thePanelPerson.Location = new System.Drawing.Point(20, 50);
			this.thePanelPerson.Name = "thePanelPerson";
			this.thePanelPerson.Size = new System.Drawing.Size(655, 104);
			this.thePanelPerson.TabIndex = 5;
			this.thePanelPerson.Visible = false;
			// 
			// theEditPerson
			// 
			this.theEditPerson.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.theEditPerson.Enabled = false;
			this.theEditPerson.Location = new System.Drawing.Point(512, 14);
			this.theEditPerson.Name = "theEditPerson";
			this.theEditPerson.Size = new System.Drawing.Size(131, 28);
			this.theEditPerson.TabIndex = 1;
			this.theEditPerson.Text = "Редактировать ...";
			this.theEditPerson.Click += new System.EventHandler(this.theEditPerson_Click);
			// 
			// thePersonInfo
			// 
			this.thePersonInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.thePersonInfo.EditValue = "";
			this.thePersonInfo.Location = new System.Drawing.Point(3, 3);
			this.thePersonInfo.Name = "thePersonInfo";
			this.thePersonInfo.Properties.ReadOnly = true;
			this.thePersonInfo.Size = new System.Drawing.Size(491, 98);
			this.thePersonInfo.TabIndex = 0;
			// 
			// thePanelAddress
			// 
			this.thePanelAddress.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.thePanelAddress.Controls.Add(this.theAddress);
			this.thePanelAddress.Location = new System.Drawing.Point(0, 170);
			this.thePanelAddress.Name = "thePanelAddress";
			this.thePanelAddress.Size = new System.Drawing.Size(767, 144);
			this.thePanelAddress.TabIndex = 6;
			this.thePanelAddress.Visible = false;
			// 
			// theAddress
			// 
			this.theAddress.AllowAddr_Kladr = true;
			this.theAddress.AllowAddr_Structured = true;
			this.theAddress.IsReadOnly = false;
			this.theAddress.Location = new System.Drawing.Point(3, 3);
			this.theAddress.Name = "theAddress";
			this.theAddress.Size = new System.Drawing.Size(587, 138);
			this.theAddress.TabIndex = 0;
			// 
			// Box_RusAddressSource
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.thePanelAddress);
			this.Controls.Add(this.thePanelPerson);
			this.Controls.Add(this.theSourceType);
			this.Name = "Box_RusAddressSource";
			this.Size = new System.Drawing.Size(767, 363);
			this.Resize += new System.EventHandler(this.Box_RusAddressSource_Resize);
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theSourceType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thePanelPerson)).EndInit();
			this.thePanelPerson.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.thePersonInfo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thePanelAddress)).EndInit();
			this.thePanelAddress.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
