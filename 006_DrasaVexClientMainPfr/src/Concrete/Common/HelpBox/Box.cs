/*
 * A read-only help panel for one document form. CreateBox constructs the control and calls
 * FillByDoc, which stores the form number in TemplateID and fills the memo with a placeholder
 * instruction text naming the form's NavigatorName. GetChachingKeySuffix returns that same form
 * number as a string, so docs of one form produce the same suffix.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.HelpBox
{
	internal class Box_Base : SDRootBox<Root> { }

	internal class Box : Box_Base
	{
		public int TemplateID;
		private System.ComponentModel.IContainer components = null;
		private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
		private DevExpress.XtraEditors.MemoEdit theText;

		public Box()
		{
			InitializeComponent();
		}

		public void FillByDoc(DocSlot aDoc)
		{
			this.TemplateID = aDoc.DocForm.FormNum;
			// This text replaces the memo's designer default; the memo itself is read-only, so the
			// user can only view it.
			this.theText.Text = $"\r\n   Текст Инструкции по заполнению для раздела персучета отчетной формы \"{aDoc.DocForm.NavigatorName}\".";
		}

		public static string GetChachingKeySuffix(DocSlot aDoc)
		{
			return aDoc.DocForm.FormNum.ToString();
		}
		public static Box CreateBox(DocSlot aDoc)
		{
			Box result = new Box();
			result.FillByDoc(aDoc);
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager(this.components);
			this.theText = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.theText.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// theText
			// 
			this.theText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.theText.EditValue = "\r\nИнструкция по заполнению";
			this.theText.Location = new System.Drawing.Point(0, 0);
			this.theText.Name = "theText";
			this.theText.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.theText.Properties.Appearance.Options.UseFont = true;
			this.theText.Properties.ReadOnly = true;
			this.theText.Size = new System.Drawing.Size(863, 687);
			this.theText.TabIndex = 1;
			// 
			// Box
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.theText);
			this.Name = "Box";
			this.Size = new System.Drawing.Size(863, 687);
			((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.theText.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
