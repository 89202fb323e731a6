/*
 * Exports SZV-M 2016 subdocuments through a sheaf. DoExport first loads the "main" SzvMData
 * subdocuments and the optional header options record, because GetSheaf passes that options record
 * to the sheaf. It then feeds each subdocument the solver allows to ExportSheet, and breaks the
 * export if stop was pressed.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.CoreLib.Xml;
using System.Collections.Generic;
using DC = DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2016;

namespace DrasaVex.Client.Main.Pfr.Export.SzvM
{
	internal class Master_SzvM_2016 : PfrExportMasterBase
	{
		public System.Collections.Generic.IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }

		public Concrete.SzvM.SzvMOpt_2016.RootRec OptionsRec { get; protected set; }

		protected override void DoExport()
		{
			EnsurePfrAttributesPresent();
			LoadSubDocsList();
			// Called before the loop, so a sheaf is requested even when no subdocument passes the
			// solver.
			GetSheaf();

			foreach (var lSubDoc in SolvTools.WhereAllowedBySolver(MainSubDocs, this, Doc))
			{
				// Only SzvMData subdocuments are exported; any other type is skipped.
				switch (lSubDoc.SubDocType)
				{
					case Domain.Enums.PfrSubDocType.SzvMData:
						Scatter_SzvM_2016(lSubDoc);
						break;
					default:
						break;
				}
			}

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
			var lMainSubDocs = DocContext.QuerySubdocs("main", new List<Domain.Enums.PfrSubDocType>() { Domain.Enums.PfrSubDocType.SzvMData }, true);
			MainSubDocs = lMainSubDocs;

			// Null when the header subdocument is missing or of another record type; it is then
			// passed on as null.
			OptionsRec = DocContext.GetSpecialSubdoc("static", Domain.Enums.PfrSubDocType.SzvMHeader, false) as Concrete.SzvM.SzvMOpt_2016.RootRec;
		}

		private void Scatter_SzvM_2016(SubDocBaseItem aSubDoc)
		{
			DC.RootRec lRec = DocContext.ReadSubDoc(aSubDoc.ID, false) as DC.RootRec;

			PfrExportSheafBase lSheaf = GetSheaf();

			lSheaf.ExportSheet(lRec, aSubDoc.ID, aSubDoc.SubDocType, aSubDoc.PersonID, null);
		}

		private PfrExportSheafBase GetSheaf()
		{
            return Sheafs.GetSheafForNewSheet(Domain.Enums.PfrEndFormType.SzvM, "", "Файл сведений СЗВ-М", null, OptionsRec);
		}
	}
}
