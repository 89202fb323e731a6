/*
 * A user control that edits a StageRec's begin and end dates with two date editors bound through
 * two BindingSources. theRecordBS feeds BegDate and EndDate, and theControlBS feeds the box's
 * IsReadOnly, so both editors turn read-only together. The constructor builds the controls, then
 * registers both binding sources with the SDBox base and sets NeedPropertyChangedEvent. When the
 * base reports a change to BegDate or EndDate, the box raises it again through
 * ListingPropertyChanged so a listing form can react. The event accessors use a compare-exchange
 * loop so that concurrent subscribe and unsubscribe calls do not lose handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using JetBrains.Annotations;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	[ToolboxItem(true)]
	internal class StageBox : StageBox_Base
	{
		/// <summary>
		/// Set only by the constructor; the parameterless constructor passes false.
		/// </summary>
		protected bool fIsOptions;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource theRecordBS;
		private System.Windows.Forms.BindingSource theControlBS;
		private OiDateEdit theBegDate;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private OiDateEdit theEndDate;
		private DevExpress.XtraEditors.LabelControl labelControl1;

		public StageBox() : this(false) { }

		public StageBox(bool aIsOptions)
		{
			fIsOptions = aIsOptions;
			InitializeComponent();
			// Runs after InitializeComponent, once the binding sources and the editor bindings
			// exist.
			CorrectDataBindingMode();
			RegisterBindSources(theControlBS, theRecordBS);
			NeedPropertyChangedEvent = true;
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(aDisposing);
		}

		protected override void PrepareSelfControls()
		{
			RefreshControls();
		}

		protected override void OnRecordChanged([CanBeNull] StageRec aValue)
		{
			RefreshControls();
			base.OnRecordChanged(aValue);
		}

		protected override void OnIsReadOnlyChanged()
		{
			base.OnIsReadOnlyChanged();
		}

		protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
		{
			// Only BegDate and EndDate changes are forwarded, and they are forwarded before the
			// base handler runs; other properties go only to the base.
			if (e.PropertyName == StageRec.PBegDate.Name) RaiseListingPropertyChanged(e);
			else
			if (e.PropertyName == StageRec.PEndDate.Name) RaiseListingPropertyChanged(e);

			base.OnRecordPropertyChanged(e);
		}

		private void RefreshControls()
		{
			var rec = Record;
		}

		#region ListingPropertyChanged

		private PropertyChangedEventHandler fListingPropertyChanged = null;

		/// <summary>
		/// Событие в котором обрабатывается обновление ограничений на изменение записей на форме списка записей.
		/// </summary>
		public event PropertyChangedEventHandler ListingPropertyChanged
		{
			add
			{
				// The handler is swapped in only if the field still holds cmp. If another thread
				// changed it first, CompareExchange returns the newer value and the loop retries
				// with it.
				PropertyChangedEventHandler cmp, tmp = fListingPropertyChanged;
				do
				{
					cmp = tmp;
					var nxt = (PropertyChangedEventHandler)Delegate.Combine(cmp, value);
					tmp = System.Threading.Interlocked.CompareExchange(ref fListingPropertyChanged, nxt, cmp);
				} while (tmp != cmp);
			}
			remove
			{
				PropertyChangedEventHandler cmp, tmp = fListingPropertyChanged;
				do
				{
					cmp = tmp;
					var nxt = (PropertyChangedEventHandler)Delegate.Remove(cmp, value);
					tmp = System.Threading.Interlocked.CompareExchange(ref fListingPropertyChanged, nxt, cmp);
				} while (tmp != cmp);
			}
		}

		private void RaiseListingPropertyChanged(PropertyChangedEventArgs aArgs)
		{
			// Copying to a local means an unsubscribe between the null check and the call cannot
			// lead to invoking null.
			var cur = fListingPropertyChanged;
			if (cur != null) cur(this, aArgs);
		}

		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.theRecordBS = new System.Windows.Forms.BindingSource(this.components);
			this.theControlBS = new System.Windows.Forms.BindingSource(this.components);
			this.theBegDate = new OiDateEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.theEndDate = new OiDateEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theRecordBS
			// 
			this.theRecordBS.DataSource = typeof(StageRec);
			// 
			// theControlBS
			// 
			this.theControlBS.DataSource = typeof(BindableRecordBoxBase);
			// 
			// theBegDate
			// 
			this.theBegDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theBegDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "BegDate", true));
			this.theBegDate.EditValue = null;
			this.theBegDate.Location = new System.Drawing.Point(81, 3);
			this.theBegDate.Name = "theBegDate";
			this.theBegDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theBegDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theBegDate.Size = new System.Drawing.Size(110, 20);
			this.theBegDate.TabIndex = 63;
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl3.Location = new System.Drawing.Point(2, 6);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(73, 13);
			this.labelControl3.TabIndex = 64;
			this.labelControl3.Text = "Период, с:";
			// 
			// theEndDate
			// 
			this.theEndDate.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theEndDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "EndDate", true));
			this.theEndDate.EditValue = null;
			this.theEndDate.Location = new System.Drawing.Point(253, 3);
			this.theEndDate.Name = "theEndDate";
			this.theEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.theEndDate.Size = new System.Drawing.Size(110, 20);
			this.theEndDate.TabIndex = 65;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(202, 6);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(45, 13);
			this.labelControl1.TabIndex = 66;
			this.labelControl1.Text = "по:";
			// 
			// StageBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.theEndDate);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.theBegDate);
			this.Controls.Add(this.labelControl3);
			this.Name = "StageBox";
			this.Size = new System.Drawing.Size(495, 33);
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theBegDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theEndDate.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
