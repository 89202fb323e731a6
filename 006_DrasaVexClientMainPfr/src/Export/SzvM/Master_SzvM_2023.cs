/*
 * Exports SZV-M 2023 subdocuments: it loads the "main" SzvMData2023 list, makes sure the cell
 * storage is loaded, then passes each solver-allowed subdocument to the sheaf's ExportSheet.
 * Unlike the 2016 master, it passes no options record to the sheaf.
 */
using DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.Export.SzvM
{
	internal class Master_SzvM_2023 : PfrExportMasterBase
	{
		public System.Collections.Generic.IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }

		protected override void DoExport()
		{
			LoadSubDocsList();
			EnsureKprCellsLoaded();

			// Requested before the loop, so a sheaf exists even when the list is empty.
			GetSheaf();

			// Iteration advances the progress bar across the 0.1 to 0.9 share of its range, one
			// step per subdocument, before solver filtering.
			foreach (var lSubDoc in SolvTools.WhereAllowedBySolver(ProgressManager.IterateWithProgressInRange(MainSubDocs, fProgressBlock, 0.1, 0.9), this, Doc))
			{
				if(lSubDoc.SubDocType == PfrSubDocType.SzvMData2023)
				{
					Scatter_SzvM_2023(lSubDoc);
				}
			}

			// The stop check runs only after the loop, so every allowed subdocument is already
			// written when BreakExport is called.
			if (fProgressBlock.IsStopPressed(true))
			{
				BreakExport();
			}
		}

		protected override void InitializeProgressBlock()
		{
			fProgressBlock.IsProgressBarVisible = true;
		}

		private void LoadSubDocsList()
		{
			var lMainSubDocs = DocContext.QuerySubdocs("main", new List<PfrSubDocType>() { PfrSubDocType.SzvMData2023 }, true);
			MainSubDocs = lMainSubDocs;
		}

		private void Scatter_SzvM_2023(SubDocBaseItem aSubDoc)
		{
			RootRec lRec = DocContext.ReadSubDoc(aSubDoc.ID, false) as RootRec;

			PfrExportSheafBase lSheaf = GetSheaf();

			lSheaf.ExportSheet(lRec, aSubDoc.ID, aSubDoc.SubDocType, aSubDoc.PersonID, null);
		}

		private PfrExportSheafBase GetSheaf()
		{
			return Sheafs.GetSheafForNewSheet(PfrEndFormType.SzvM_2023, "", "Файл сведений 1151162", null, null);
		}
	}
}
