/*
 * Declares the mass-edit contract. Options are asked for per volume code and chosen action. They
 * are then either applied to a whole list of subdocuments at once, or applied record by record,
 * where PrepareCachedData builds data once and ApplyToRecord reuses it for each record. Options
 * can load from and save to settings storage and report whether they would change anything.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.MassEdit
{
	internal enum MassEditAction
	{
		None,
		MassEdit,
		CopyFromAnotherDoc
	}

	internal interface IPfrMassEditor
	{
		IMassEditOptions AskForOptions(PfrDocContext aDocContext, string aVolumeCode, MassEditAction aAction);
		PfrMassEditResult MassEdit(PfrDocContext aDocContext, string aVolumeCode, List<SubDocBaseItem> aSubDocs, IMassEditOptions aOptions);
		IPfrMassEditCachedData PrepareCachedData(PfrDocContext aDocCondext, IMassEditOptions aOptions);
		void ApplyToRecord(PfrDocContext aDocContext, ISDRootRecord aRecord, IMassEditOptions aOptions, IPfrMassEditCachedData aCachedData);
	}

	internal interface IMassEditOptions
	{
		void LoadFromStorage(SettingsStorage aStorage, MassEditAction aDefaultAction);
		void SaveToStorage(SettingsStorage aStorage);
		bool HasAnythingForEdit();
	}
}
