/*
 * Public contract for a record box: prepare and unprepare its controls, bind a record, unbind or
 * finish binding with a flag saying whether changes apply, and toggle read-only.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.RBox
{
	public interface ICslaRecordBoxBase
	{
		void PrepareControls();
		void UnprepareControls();

		void BindRecord(bool aIsRebinding);
		void UnbindRecord(bool aApplyChanges);
		void FinishBinding(bool aApplyChanges);

		bool IsReadOnly { get; set; }
	}
}
