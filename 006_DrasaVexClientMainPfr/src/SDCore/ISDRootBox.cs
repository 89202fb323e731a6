/*
 * Any box can commit edits and be set read-only. A root box is given a root record with its volume
 * context, released from it, and told when activated or deactivated.
 */
using System.ComponentModel;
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
	internal interface ISDBox
	{
		void CommitEditing();
		bool ReadOnly { get;set; }
	}

	internal interface ISDRootBox : ISDBox
	{
		void SetRecord(ISDRootRecord aRecord, Volume.IVolumeContext aVolume);
		void UnsetRecord();

		void Activated();
		void Deactivated();
	}
}
