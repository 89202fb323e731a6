/*
 * Edits one RootRec: the designer-built editors bind through theRecordBS to the name fields, Snils
 * and Inn, and through theControlBS to IsReadOnly. The constructor creates the binding sources
 * first, then hands them to the base class.
 */
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;


namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2016
{
	//========================================
	internal partial class RootBox : RootBox_Base
	{
		//========================================
		public RootBox()
		{
			InitializeComponent();
			// This runs after InitializeComponent, because the bindings it works on exist only
			// from that point.
			CorrectDataBindingMode();
			// Both binding sources must be registered before a record is assigned, or the editors
			// stay unbound.
			RegisterBindSources(theControlBS, theRecordBS);
		}

		//----------------------------------------
		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing && ( components != null ))
				components.Dispose();

			base.Dispose(aDisposing);
		}

		//----------------------------------------
		protected override void PrepareSelfControls()
		{
			RefreshControls();
		}

		//----------------------------------------
		protected override void OnRecordChanged(RootRec aValue)
		{
			// The controls are refreshed before the base handler, so they reflect the new record
			// before base processing runs.
			RefreshControls();

			base.OnRecordChanged(aValue);
		}

		//----------------------------------------
		protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnRecordPropertyChanged(e);
		}

		//========================================
		private void RefreshControls()
		{
			var rec = Record;
		}

		//========================================
		#region TecRecDesigner code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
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
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theSnils)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theRecordBS
			// 
			this.theRecordBS.DataSource = typeof(RootRec);
			// 
			// theControlBS
			// 
			this.theControlBS.DataSource = typeof(SDCore.BindableRecordBoxBase);
			// 
			// theInn
			// 
			this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Inn", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theInn.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theInn.Location = new System.Drawing.Point(181, 167);
			this.theInn.Name = "theInn";
			this.theInn.Size = new System.Drawing.Size(135, 20);
			this.theInn.TabIndex = 4;
			// 
			// labelControl6
			// 
			this.labelControl6.Appearance.Options.UseTextOptions = true;
			this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl6.Location = new System.Drawing.Point(14, 170);
			this.labelControl6.Name = "labelControl6";
			this.labelControl6.Size = new System.Drawing.Size(161, 13);
			this.labelControl6.TabIndex = 48;
			this.labelControl6.Text = "ИНН:";
			// 
			// thePatronymic
			// 
			this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Patronymic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.thePatronymic.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.thePatronymic.Location = new System.Drawing.Point(181, 100);
			this.thePatronymic.Name = "thePatronymic";
			this.thePatronymic.Size = new System.Drawing.Size(135, 20);
			this.thePatronymic.TabIndex = 2;
			// 
			// theName
			// 
			this.theName.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.theName.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theName.Location = new System.Drawing.Point(181, 74);
			this.theName.Name = "theName";
			this.theName.Size = new System.Drawing.Size(135, 20);
			this.theName.TabIndex = 1;
			// 
			// theSurname
			// 
			this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("ReadOnly", this.theControlBS, "IsReadOnly", true));
			this.theSurname.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.theRecordBS, "Surname", true));
			this.theSurname.Location = new System.Drawing.Point(181, 48);
			this.theSurname.Name = "theSurname";
			this.theSurname.Size = new System.Drawing.Size(135, 20);
			this.theSurname.TabIndex = 0;
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl1.Location = new System.Drawing.Point(14, 51);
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
			this.theSnils.Location = new System.Drawing.Point(181, 141);
			this.theSnils.Name = "theSnils";
			this.theSnils.Size = new System.Drawing.Size(135, 20);
			this.theSnils.TabIndex = 3;
			// 
			// labelControl5
			// 
			this.labelControl5.Appearance.Options.UseTextOptions = true;
			this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControl5.Location = new System.Drawing.Point(14, 144);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(161, 13);
			this.labelControl5.TabIndex = 50;
			this.labelControl5.Text = "Страховой номер (СНИЛС):";
			// 
			// RootBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.theSnils);
			this.Controls.Add(this.labelControl5);
			this.Controls.Add(this.theInn);
			this.Controls.Add(this.labelControl6);
			this.Controls.Add(this.thePatronymic);
			this.Controls.Add(this.theName);
			this.Controls.Add(this.theSurname);
			this.Controls.Add(this.labelControl1);
			this.Name = "RootBox";
			this.Size = new System.Drawing.Size(337, 207);
			((System.ComponentModel.ISupportInitialize)(this.theRecordBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theControlBS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theInn.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.thePatronymic.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theSurname.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theSnils.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theSnils)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
