/*
 * A DevExpress WinForms panel for editing the root record of an income tax report: whether the
 * organization is being reorganized, with the details of that reorganization, and default flags
 * for newly added entries. Editors bind their values to the record through theRecordBS. Their
 * ReadOnly state comes from the box's IsReadOnly through theControlBS. The list of reorganization
 * forms is rebuilt whenever the record is set, and it gains an extra entry from 2018 on. The
 * reorganization panel shows or hides with IsReorg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017
{
	internal class RootBox : RootBox_Base
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Typed to RootRec; each editor's EditValue binds to a same-named record property.
		/// </summary>
		private System.Windows.Forms.BindingSource theRecordBS;
		/// <summary>
		/// Typed to BindableRecordBoxBase; every editor binds its ReadOnly to IsReadOnly here.
		/// </summary>
		private System.Windows.Forms.BindingSource theControlBS;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit theIsReorg;
		private DevExpress.XtraEditors.PanelControl theReorgFrame;
		private DevExpress.XtraEditors.LabelControl labelControl15;
		private DevExpress.XtraEditors.GridLookUpEdit theReorgType;
		private DevExpress.XtraGrid.Views.Grid.GridView theViewOfReorgType;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Key;
		private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Value;
		private SDTextEdit theReorgOktmo;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private SDTextEdit theReorgKpp;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private SDTextEdit theReorgInn;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private SDTextEdit theReorgName;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.CheckEdit theTransferredTaxSameAsTaken;
		private DevExpress.XtraEditors.CheckEdit theTakenTaxSameAsCalc;
		private DevExpress.XtraEditors.CheckEdit theAutoCalc;
		private DevExpress.XtraEditors.CheckEdit theAddOneRate;

		#region Constructors & dispose	

		public RootBox()
		{
			InitializeComponent();

			CorrectDataBindingMode();
			// Must follow InitializeComponent, which creates both binding sources; before it both
			// fields are null.
			RegisterBindSources(theControlBS, theRecordBS);
			NeedPropertyChangedEvent = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(aDisposing);
		}

		#endregion

		#region Overridden members
				      
		protected override void PrepareSelfControls()
		{
			// Runs at load, which can come after the record is set; without a record the list is
			// built for the current calendar year.
			PopulateReorgType(Record);
			RefreshControls();
		}

		protected override void OnRecordChanged(RootRec aValue)
		{
			// The list is rebuilt before the base handler runs, so the reorganization form's value
			// has its matching entry for the new record's year.
			PopulateReorgType(aValue);
			RefreshControls();
			base.OnRecordChanged(aValue);
		}

		#endregion

		#region Private methods

		private void PopulateReorgType(RootRec aRecord)
		{
			// Falls back to today's year when there is no record, no document or a zero period
			// year. For example, a period year of 2017 gives six entries and 2018 gives seven.
			int year = DateTime.Today.Year;
			if (aRecord != null &&
				aRecord.Doc != null &&
				aRecord.Doc.Period.Year > 0)
				year = aRecord.Doc.Period.Year;

			var source = new List<KeyValuePair<EnReorgType, string>>
							{
								new KeyValuePair<EnReorgType, string>(EnReorgType.Liquidation, "0 - ликвидация"),
								new KeyValuePair<EnReorgType, string>(EnReorgType.Reform, "1 - преобразование"),
								new KeyValuePair<EnReorgType, string>(EnReorgType.Merger, "2 - слияние"),
								new KeyValuePair<EnReorgType, string>(EnReorgType.Separation, "3 - разделение"),
								new KeyValuePair<EnReorgType, string>(EnReorgType.Join, "5 - присоединение"),
								new KeyValuePair<EnReorgType, string>(EnReorgType.SeparationAndJoin, "6 - разделение с одновременным присоединением")
						};

			if (year >= 2018)
				source.Add(new KeyValuePair<EnReorgType, string>(
															EnReorgType.AuthorityDeprivation,
															"9 - лишение полномочий (закрытие) обособленного подразделения"));

			//Устанавливаем тип формы реорганизации
			theReorgType.Properties.DataSource = source;
			// Makes the editor's EditValue the EnReorgType key, which the ReorgType binding writes
			// to the record; the text is only shown.
			theReorgType.Properties.ValueMember = "Key";
			theReorgType.Properties.DisplayMember = "Value";
		}

		#endregion

		#region Overridden properties

		protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
		{
			// Only IsReorg affects visibility, so other property changes skip the refresh.
			if (e.PropertyName == RootRec.PIsReorg.Name)
				RefreshControls();

			base.OnRecordPropertyChanged(e);
		}

		#endregion

		#region Заполнения контролов

		private void RefreshControls()
		{
			// With no record, the panel keeps its last visibility.
			if (Record == null)
				return;
			theReorgFrame.Visible = Record.IsReorg;
		}

		#endregion
		/// <summary>
		/// Only the Value column of the lookup view is visible, so the popup shows the text of each
		/// form and keeps its key hidden.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			theRecordBS = new System.Windows.Forms.BindingSource(components);
			theControlBS = new System.Windows.Forms.BindingSource(components);
			groupControl1 = new DevExpress.XtraEditors.GroupControl();
			theReorgFrame = new DevExpress.XtraEditors.PanelControl();
			theReorgOktmo = new SDTextEdit();
			labelControl3 = new DevExpress.XtraEditors.LabelControl();
			theReorgKpp = new SDTextEdit();
			labelControl2 = new DevExpress.XtraEditors.LabelControl();
			theReorgInn = new SDTextEdit();
			labelControl6 = new DevExpress.XtraEditors.LabelControl();
			theReorgName = new SDTextEdit();
			labelControl1 = new DevExpress.XtraEditors.LabelControl();
			labelControl15 = new DevExpress.XtraEditors.LabelControl();
			theReorgType = new DevExpress.XtraEditors.GridLookUpEdit();
			theViewOfReorgType = new DevExpress.XtraGrid.Views.Grid.GridView();
			theColOfResidentStatus_Key = new DevExpress.XtraGrid.Columns.GridColumn();
			theColOfResidentStatus_Value = new DevExpress.XtraGrid.Columns.GridColumn();
			theIsReorg = new DevExpress.XtraEditors.CheckEdit();
			groupControl2 = new DevExpress.XtraEditors.GroupControl();
			theAddOneRate = new DevExpress.XtraEditors.CheckEdit();
			theTransferredTaxSameAsTaken = new DevExpress.XtraEditors.CheckEdit();
			theTakenTaxSameAsCalc = new DevExpress.XtraEditors.CheckEdit();
			theAutoCalc = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)theRecordBS).BeginInit();
			((System.ComponentModel.ISupportInitialize)theControlBS).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
			groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)theReorgFrame).BeginInit();
			theReorgFrame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)theReorgOktmo.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)theReorgKpp.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)theReorgInn.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)theReorgName.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)theReorgType.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)theViewOfReorgType).BeginInit();
			((System.ComponentModel.ISupportInitialize)theIsReorg.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)groupControl2).BeginInit();
			groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)theAddOneRate.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)theTransferredTaxSameAsTaken.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)theTakenTaxSameAsCalc.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)theAutoCalc.Properties).BeginInit();
			SuspendLayout();
			// 
			// theRecordBS
			// 
			theRecordBS.DataSource = typeof(RootRec);
			// 
			// theControlBS
			// 
			theControlBS.DataSource = typeof(BindableRecordBoxBase);
			// 
			// groupControl1
			// 
			groupControl1.Controls.Add(theReorgFrame);
			groupControl1.Controls.Add(theIsReorg);
			groupControl1.Location = new System.Drawing.Point(20, 21);
			groupControl1.Name = "groupControl1";
			groupControl1.Size = new System.Drawing.Size(696, 229);
			groupControl1.TabIndex = 0;
			groupControl1.Text = "Из титульного листа";
			// 
			// theReorgFrame
			// 
			theReorgFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			theReorgFrame.Controls.Add(theReorgOktmo);
			theReorgFrame.Controls.Add(labelControl3);
			theReorgFrame.Controls.Add(theReorgKpp);
			theReorgFrame.Controls.Add(labelControl2);
			theReorgFrame.Controls.Add(theReorgInn);
			theReorgFrame.Controls.Add(labelControl6);
			theReorgFrame.Controls.Add(theReorgName);
			theReorgFrame.Controls.Add(labelControl1);
			theReorgFrame.Controls.Add(labelControl15);
			theReorgFrame.Controls.Add(theReorgType);
			theReorgFrame.Location = new System.Drawing.Point(23, 69);
			theReorgFrame.Margin = new System.Windows.Forms.Padding(0);
			theReorgFrame.Name = "theReorgFrame";
			theReorgFrame.Size = new System.Drawing.Size(657, 150);
			theReorgFrame.TabIndex = 4;
			// 
			// theReorgOktmo
			// 
			theReorgOktmo.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
			theReorgOktmo.DataBindings.Add(new Binding("EditValue", theRecordBS, "ReorgOktmo", true));
			theReorgOktmo.Location = new System.Drawing.Point(268, 117);
			theReorgOktmo.Name = "theReorgOktmo";
			theReorgOktmo.Size = new System.Drawing.Size(135, 20);
			theReorgOktmo.TabIndex = 5;
			// 
			// labelControl3
			// 
			labelControl3.Appearance.Options.UseTextOptions = true;
			labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			labelControl3.Location = new System.Drawing.Point(3, 120);
			labelControl3.Name = "labelControl3";
			labelControl3.Size = new System.Drawing.Size(259, 13);
			labelControl3.TabIndex = 57;
			labelControl3.Text = "ОКТМО реорганизованной организации:";
			// 
			// theReorgKpp
			// 
			theReorgKpp.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
			theReorgKpp.DataBindings.Add(new Binding("EditValue", theRecordBS, "ReorgKpp", true));
			theReorgKpp.Location = new System.Drawing.Point(268, 91);
			theReorgKpp.Name = "theReorgKpp";
			theReorgKpp.Size = new System.Drawing.Size(135, 20);
			theReorgKpp.TabIndex = 4;
			// 
			// labelControl2
			// 
			labelControl2.Appearance.Options.UseTextOptions = true;
			labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			labelControl2.Location = new System.Drawing.Point(3, 94);
			labelControl2.Name = "labelControl2";
			labelControl2.Size = new System.Drawing.Size(259, 13);
			labelControl2.TabIndex = 55;
			labelControl2.Text = "КПП реорганизованной организации:";
			// 
			// theReorgInn
			// 
			theReorgInn.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
			theReorgInn.DataBindings.Add(new Binding("EditValue", theRecordBS, "ReorgInn", true));
			theReorgInn.Location = new System.Drawing.Point(268, 65);
			theReorgInn.Name = "theReorgInn";
			theReorgInn.Size = new System.Drawing.Size(135, 20);
			theReorgInn.TabIndex = 3;
			// 
			// labelControl6
			// 
			labelControl6.Appearance.Options.UseTextOptions = true;
			labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			labelControl6.Location = new System.Drawing.Point(3, 68);
			labelControl6.Name = "labelControl6";
			labelControl6.Size = new System.Drawing.Size(259, 13);
			labelControl6.TabIndex = 53;
			labelControl6.Text = "ИНН реорганизованной организации:";
			// 
			// theReorgName
			// 
			theReorgName.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
			theReorgName.DataBindings.Add(new Binding("EditValue", theRecordBS, "ReorgName", true));
			theReorgName.Location = new System.Drawing.Point(268, 39);
			theReorgName.Name = "theReorgName";
			theReorgName.Size = new System.Drawing.Size(374, 20);
			theReorgName.TabIndex = 2;
			// 
			// labelControl1
			// 
			labelControl1.Appearance.Options.UseTextOptions = true;
			labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			labelControl1.Location = new System.Drawing.Point(3, 42);
			labelControl1.Name = "labelControl1";
			labelControl1.Size = new System.Drawing.Size(259, 13);
			labelControl1.TabIndex = 51;
			labelControl1.Text = "Наименование реорганизованной организации:";
			// 
			// labelControl15
			// 
			labelControl15.Appearance.Options.UseTextOptions = true;
			labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			labelControl15.Location = new System.Drawing.Point(121, 6);
			labelControl15.Name = "labelControl15";
			labelControl15.Size = new System.Drawing.Size(141, 13);
			labelControl15.TabIndex = 49;
			labelControl15.Text = "Форма реорганизации:";
			// 
			// theReorgType
			// 
			theReorgType.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
			theReorgType.DataBindings.Add(new Binding("EditValue", theRecordBS, "ReorgType", true));
			theReorgType.Location = new System.Drawing.Point(268, 3);
			theReorgType.Name = "theReorgType";
			theReorgType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
			theReorgType.Properties.NullText = "";
			theReorgType.Properties.PopupFormSize = new System.Drawing.Size(400, 150);
			theReorgType.Properties.View = theViewOfReorgType;
			theReorgType.Size = new System.Drawing.Size(374, 20);
			theReorgType.TabIndex = 1;
			// 
			// theViewOfReorgType
			// 
			theViewOfReorgType.Columns.AddRange(new GridColumn[] { theColOfResidentStatus_Key, theColOfResidentStatus_Value });
			theViewOfReorgType.DetailHeight = 200;
			theViewOfReorgType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			theViewOfReorgType.Name = "theViewOfReorgType";
			theViewOfReorgType.OptionsSelection.EnableAppearanceFocusedCell = false;
			theViewOfReorgType.OptionsView.ShowColumnHeaders = false;
			theViewOfReorgType.OptionsView.ShowGroupPanel = false;
			theViewOfReorgType.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			theViewOfReorgType.OptionsView.ShowIndicator = false;
			// 
			// theColOfResidentStatus_Key
			// 
			theColOfResidentStatus_Key.Caption = "ID";
			theColOfResidentStatus_Key.FieldName = "Key";
			theColOfResidentStatus_Key.Name = "theColOfResidentStatus_Key";
			// 
			// theColOfResidentStatus_Value
			// 
			theColOfResidentStatus_Value.Caption = "Наименование";
			theColOfResidentStatus_Value.FieldName = "Value";
			theColOfResidentStatus_Value.Name = "theColOfResidentStatus_Value";
			theColOfResidentStatus_Value.Visible = true;
			theColOfResidentStatus_Value.VisibleIndex = 0;
			// 
			// theIsReorg
			// 
			theIsReorg.DataBindings.Add(new Binding("EditValue", theRecordBS, "IsReorg", true));
			theIsReorg.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
			theIsReorg.Location = new System.Drawing.Point(23, 34);
			theIsReorg.Name = "theIsReorg";
			theIsReorg.Properties.Caption = "Организация реорганизуется (ликвидируется)";
			theIsReorg.Size = new System.Drawing.Size(482, 19);
			theIsReorg.TabIndex = 0;
			// 
			// groupControl2
			// 
			groupControl2.Controls.Add(theAddOneRate);
			groupControl2.Controls.Add(theTransferredTaxSameAsTaken);
			groupControl2.Controls.Add(theTakenTaxSameAsCalc);
			groupControl2.Controls.Add(theAutoCalc);
			groupControl2.Location = new System.Drawing.Point(20, 267);
			groupControl2.Name = "groupControl2";
			groupControl2.Size = new System.Drawing.Size(696, 185);
			groupControl2.TabIndex = 1;
			groupControl2.Text = "В добавляемых сведениях по умолчанию устанавливать следующие значения:";
			// 
			// theAddOneRate
			// 
			theAddOneRate.DataBindings.Add(new Binding("EditValue", theRecordBS, "AddOneRate", true));
			theAddOneRate.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
			theAddOneRate.Location = new System.Drawing.Point(23, 143);
			theAddOneRate.Name = "theAddOneRate";
			theAddOneRate.Properties.Caption = "Добавлять одну, наиболее распространенную ставку";
			theAddOneRate.Size = new System.Drawing.Size(482, 19);
			theAddOneRate.TabIndex = 4;
			// 
			// theTransferredTaxSameAsTaken
			// 
			theTransferredTaxSameAsTaken.DataBindings.Add(new Binding("EditValue", theRecordBS, "TransferredTaxSameAsTaken", true));
			theTransferredTaxSameAsTaken.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
			theTransferredTaxSameAsTaken.Location = new System.Drawing.Point(23, 106);
			theTransferredTaxSameAsTaken.Name = "theTransferredTaxSameAsTaken";
			theTransferredTaxSameAsTaken.Properties.Caption = "\"Перечислено налога\" такое же, как \"Удержано налога\"";
			theTransferredTaxSameAsTaken.Size = new System.Drawing.Size(482, 19);
			theTransferredTaxSameAsTaken.TabIndex = 3;
			// 
			// theTakenTaxSameAsCalc
			// 
			theTakenTaxSameAsCalc.DataBindings.Add(new Binding("EditValue", theRecordBS, "TakenTaxSameAsCalc", true));
			theTakenTaxSameAsCalc.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
			theTakenTaxSameAsCalc.Location = new System.Drawing.Point(23, 72);
			theTakenTaxSameAsCalc.Name = "theTakenTaxSameAsCalc";
			theTakenTaxSameAsCalc.Properties.Caption = "\"Удержано налога\" такое же, как \"Исчислено налога\"";
			theTakenTaxSameAsCalc.Size = new System.Drawing.Size(482, 19);
			theTakenTaxSameAsCalc.TabIndex = 2;
			// 
			// theAutoCalc
			// 
			theAutoCalc.DataBindings.Add(new Binding("EditValue", theRecordBS, "AutoCalcTax", true));
			theAutoCalc.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
			theAutoCalc.Location = new System.Drawing.Point(23, 37);
			theAutoCalc.Name = "theAutoCalc";
			theAutoCalc.Properties.Caption = "Авторасчет сумм налога";
			theAutoCalc.Size = new System.Drawing.Size(482, 19);
			theAutoCalc.TabIndex = 1;
			// 
			// RootBox
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(groupControl2);
			Controls.Add(groupControl1);
			Name = "RootBox";
			Size = new System.Drawing.Size(735, 473);
			((System.ComponentModel.ISupportInitialize)theRecordBS).EndInit();
			((System.ComponentModel.ISupportInitialize)theControlBS).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
			groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)theReorgFrame).EndInit();
			theReorgFrame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)theReorgOktmo.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)theReorgKpp.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)theReorgInn.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)theReorgName.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)theReorgType.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)theViewOfReorgType).EndInit();
			((System.ComponentModel.ISupportInitialize)theIsReorg.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
			groupControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)theAddOneRate.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)theTransferredTaxSameAsTaken.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)theTakenTaxSameAsCalc.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)theAutoCalc.Properties).EndInit();
			ResumeLayout(false);
		}
	}
}
