using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;


namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2016
{
	//========================================
	// make form as < RootBox : RootBox_Base > to not be Designer-writable
	internal class RootBox_Base : SDRootBox<RootRec>
	{
	}

	//========================================
	internal partial class RootBox
	{
		#region TecRecDesigner code
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.BindingSource theRecordBS;
		private System.Windows.Forms.BindingSource theControlBS;
		private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theInn;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit thePatronymic;
		private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theName;
		private DrasaVex.Client.Main.Pfr.SDCore.SDTextEdit theSurname;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DrasaVex.Client.Main.Pfr.SDCore.SDSnilsEdit theSnils;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		#endregion
	}
}
