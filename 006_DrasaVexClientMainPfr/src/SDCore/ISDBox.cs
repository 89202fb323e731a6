/*
 * A read-only flag shared by boxes, extended by a box that prepares and unprepares controls, binds
 * or rebinds a record, unbinds or finishes binding with or without applying changes, and commits
 * pending edits.
 */
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal interface IBindableRecordBoxBase
	{
		bool IsReadOnly { get;set; }
	}

	internal interface IBindableRecordBox : IBindableRecordBoxBase
	{
		void PrepareControls();
		void UnprepareControls();

		void BindRecord(bool aIsRebinding);
		void UnbindRecord(bool aApplyChanges);
		void FinishBinding(bool aApplyChanges);

		void CommitEditing();
	}
}
