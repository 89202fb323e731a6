/*
 * Copies EFS 2023 subdocuments in bulk from a chosen source document into the destination
 * document. AskForOptions runs up to three forms and returns null if any is cancelled or no source
 * document is chosen. Execute can first copy KPR cells, then indexes destination subdocs by person
 * and, for each selected source subdoc, either creates a new destination subdoc or overwrites one.
 * Along the way it strips unselected sections and remaps DSV order IDs. Execute sets the volume,
 * person index and orders fields that the private helpers read, so those helpers depend on state
 * from the current Execute call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Efs
{
	internal class EfsCfodExecutor : CfodExecutorBase
	{
		/// <summary>
		/// Per-subdoc decision in Execute: Copy creates a new destination subdoc, and Overwrite
		/// saves into the one matched by person.
		/// </summary>
		private enum EnCopyAction
		{
			Copy,
			Overwrite,
			Skip,
		}
		/// <summary>
		/// SubDocListColumns, AllowEmptySubDocsList and AllowDuplicateSubDocs are handed to
		/// SelectCfodSubDocsForm as its form options.
		/// </summary>
		public SubDocColumns SubDocListColumns;
		public bool AllowEmptySubDocsList;
		public bool AllowDuplicateSubDocs;
		public IPfrMassEditor MassEditor;

		/// <summary>
		/// Destination subdocs keyed by PersonID, rebuilt on each Execute call; subdocs with an
		/// empty PersonID are left out.
		/// </summary>
		private Dictionary<Guid, ISubDocBaseItem> fDestSubDocsByPerson;
		private int fDestVolumeID;
		private DsvOrdersRootRec fOrdersRec;
		/// <summary>
		/// fSrcOrdersRec and fOrdersRec are the source and destination order lists. fOrdersMap
		/// caches source OrderID to destination OrderID for one Execute run.
		/// </summary>
		private DsvOrdersRootRec fSrcOrdersRec;
		private Dictionary<string, string> fOrdersMap;
		/// <summary>
		/// Used both to locate the destination volume and to filter the subdoc list form.
		/// </summary>
		public string VolumeCode = "main";

		public override ICfodOptions AskForOptions(PfrDocContext aDocContext)
		{
			bool showDocLists = false;

			EfsCfodOptions opts = new EfsCfodOptions();
			opts.DestDocContext = aDocContext;

			if (!EfsCfodOptionsForm.Execute(opts))
				return null;

			// The subdoc list form is shown only when a section is selected or FilterEmpty is off.
			// For example, with only IsKpr chosen and FilterEmpty on, no lists are shown and no
			// subdocs are copied.
			showDocLists = opts.IsTd || opts.IsStage || opts.IsDsv || !opts.FilterEmpty;

			if (!SelectCfodDocForm.Execute(opts))
				return null;

			if (null == opts.SrcDoc)
				return null;

			// The source context's cache is invalidated before its subdocs are listed or read.
			opts.SrcDocContext = PfrDocContextProvider.GetDocContext(opts.SrcDoc);
			opts.SrcDocContext.InvalidateCache();

			if (showDocLists)
			{
				var formOptions = new SelectCfodSubDocsForm.FormOptions()
				{
					Columns = SubDocListColumns,
					VolumeCode = VolumeCode,
					AllowEmptySubDocsList = AllowEmptySubDocsList, 
					AllowSubDocsDuplication = AllowDuplicateSubDocs
				};

				if (!SelectCfodSubDocsForm.Execute(opts, formOptions))
					return null;
			}

			return opts;
		}

		public override PfrCfodExecutorResult Execute(PfrDocContext aDocContext, ICfodOptions aOptions)
		{
			bool showDocLists = false;

			PfrCfodExecutorResult result = new PfrCfodExecutorResult();

			EfsCfodOptions opts = aOptions as EfsCfodOptions;
			if (null == opts)
				return null;

			showDocLists = opts.IsTd || opts.IsStage || opts.IsDsv || !opts.FilterEmpty;

			// KPR cells are copied independently of the subdoc lists; a successful copy asks the
			// caller to reload the document.
			if (opts.IsKpr)
			{
				if (CopyKprPart(opts))
					result.NeedReloadDoc = true;
			}

			fDestVolumeID = aOptions.DestDocContext.FindVolumeByCode(VolumeCode);

			fDestSubDocsByPerson = new Dictionary<Guid, ISubDocBaseItem>();
			foreach (ISubDocBaseItem sdi in aOptions.DestSubDocs)
			{
				if (sdi.PersonID.NotEmpty())
					fDestSubDocsByPerson.Enrich(sdi.PersonID, sdi);
			}

			if (showDocLists)
			{
				fSrcOrdersRec = aOptions.SrcDocContext.GetSpecialSubdoc("static", PfrSubDocType.Efs2023_Orders, true) as DsvOrdersRootRec;
				fOrdersRec = aDocContext.GetSpecialSubdoc("static", PfrSubDocType.Efs2023_Orders, true) as DsvOrdersRootRec;

				fOrdersMap = new Dictionary<string, string>();

				foreach (ISubDocBaseItem sdi in aOptions.SrcSubDocs)
				{
					EnCopyAction action = EnCopyAction.Copy;

					// When the destination already has a subdoc for this person, AddDuplicate
					// clears destSdi so a new subdoc is created beside it, and Replace keeps
					// destSdi so it is overwritten.
					ISubDocBaseItem destSdi = fDestSubDocsByPerson.GetValueDef(sdi.PersonID);
					if(destSdi != null)
					{
						switch (aOptions.CollisionAction)
						{
							case CfodCollisionAction.AddDuplicate:
								action = EnCopyAction.Copy;
								destSdi = null;
								break;

							case CfodCollisionAction.Replace:
								action = EnCopyAction.Overwrite; 
								break;
						}
					}

					if (action != EnCopyAction.Skip)
					{
						// Only successful copies are counted; filtered-out or non-RootRec subdocs
						// return false.
						if (CopySubDocWithEditing(sdi, destSdi, opts))
							result.AffectedSubdocsCount++;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Reads the full source record, edits that in-memory instance and saves it into the
		/// destination. The source document is never written.
		/// </summary>
		private bool CopySubDocWithEditing(ISubDocBaseItem aSrcSubDoc, ISubDocBaseItem aDestSubDoc, EfsCfodOptions aOptions)
		{
			ISDRootRecord srcSubDoc = aOptions.SrcDocContext.ReadSubDoc(aSrcSubDoc.ID);
			RootRec rec = srcSubDoc as RootRec;
			if (null == rec)
				return false;

			// With FilterEmpty set, a subdoc passes only if it holds at least one selected
			// section. For example, if only IsStage is chosen and the record has only IsSzvTd, it
			// is skipped.
			if(aOptions.FilterEmpty)
			{
				bool filterPassed = (aOptions.IsTd && rec.IsSzvTd) || (aOptions.IsStage && rec.IsSzvStage) || (aOptions.IsDsv && rec.IsDsv);
				if (!filterPassed)
					return false;
			}

			// Sections the user did not select are switched off and cleared, so only selected
			// sections reach the destination.
			if(!aOptions.IsTd && rec.IsSzvTd)
			{
				rec.IsSzvTd = false;
				rec.ClearSzvTd();
			}

			if (!aOptions.IsStage && rec.IsSzvStage)
			{
				rec.IsSzvStage = false;
				rec.ClearSzvStages();
			}

			if (!aOptions.IsDsv && rec.IsDsv)
			{
				rec.IsDsv = false;
				rec.ClearDsv();
			}
			else if (aOptions.IsDsv && rec.IsDsv) // если и в исходном и в приемном док. выбраны корректир. дсв, то
			{	// проверяем записи дсв на предмет отсутствия приказа в целевом томе
				// если нету то добавляем при копировании
				CheckForNewDsvPayments(rec, aOptions);
			}

			// A destination subdoc with a nonzero ID is overwritten. Otherwise a new subdoc is
			// created in fDestVolumeID with the source's subdoc type and PersonID.
			if (null != aDestSubDoc && aDestSubDoc.ID != 0)
				aOptions.DestDocContext.SaveExistingSubDoc(aDestSubDoc.ID, rec);
			else
				aOptions.DestDocContext.SaveNewSubDoc_WithContent(fDestVolumeID, aSrcSubDoc.SubDocType, aSrcSubDoc.PersonID, rec);

			return true;
		}

		/// <summary>
		/// Loads the source document's cell storage and writes it into the destination using the
		/// destination's form number. The error message is discarded, and either failure returns
		/// false.
		/// </summary>
		private bool CopyKprPart(EfsCfodOptions aOptions)
		{
			var storage = ImpCellsStorage.CreateAndLoadExistingDoc(aOptions.SrcDoc.ID);
			if (null == storage)
				return false;

			string msg;
			if (!storage.SaveToExistingDoc(aOptions.DestDocContext.DocId, aOptions.DestDocContext.Doc.DocForm.FormNum, out msg))
				return false;

			return true;
		}

		/// <summary>
		/// Every DSV entry's OrderID is replaced by its destination equivalent. Entries whose order
		/// cannot be resolved get null.
		/// </summary>
		private void CheckForNewDsvPayments(RootRec aRec, EfsCfodOptions aOptions)
		{
			if(aRec.DsvEntries.IsNullOrEmpty()) 
				return;

			foreach(DsvEntryRec entry in aRec.DsvEntries)
			{
				string newOrderID = GetNewDsvEntryID(entry, aOptions);
				entry.OrderID = newOrderID;
			}
		}

		/// <summary>
		/// Example: source order "A" has date D, number 5 and registry R. If a destination order
		/// with the same three values exists, its ID is returned and A is mapped to it. Otherwise a
		/// new order copying date, number, registry, sum and period year is added, the destination
		/// orders subdoc is saved at once, and A is mapped to the new ID, so later entries with A
		/// reuse it without another save.
		/// </summary>
		private string GetNewDsvEntryID(DsvEntryRec aItem, EfsCfodOptions aOptions)
		{
			if(aItem.OrderID.IsNullOrEmpty()) 
				return null;

			// mapKey holds the already mapped destination ID, not a key.
			string mapKey = fOrdersMap.GetValueDef(aItem.OrderID);
			if (mapKey.NotNullOrEmpty())
				return mapKey;

			if (fOrdersRec == null)
				return null;

			if (fSrcOrdersRec == null || fSrcOrdersRec.Orders == null)
				return null;

			DsvOrderRec srcOrderRec = fSrcOrdersRec.Orders.FirstOrDefault(x => x.OrderID == aItem.OrderID);
			if (srcOrderRec == null)
				return null;

			// Destination orders with an empty ID are ignored, and the first order matching date,
			// number and registry number wins.
			foreach(DsvOrderRec rec in fOrdersRec.Orders)
			{
				if (rec.OrderID.NotNullOrEmpty())
				{
					if (rec.Date == srcOrderRec.Date && srcOrderRec.Number == rec.Number && srcOrderRec.ReestrNumber == rec.ReestrNumber)
					{
						fOrdersMap.Add(srcOrderRec.OrderID, rec.OrderID);
						return rec.OrderID;
					}
				}
			}

			DsvOrderRec newRec = new DsvOrderRec();
			newRec.OrderID = DsvOrderRec.CreateNewID();
			newRec.Date = srcOrderRec.Date;
			newRec.Number = srcOrderRec.Number;
			newRec.ReestrNumber = srcOrderRec.ReestrNumber;
			newRec.Sum = srcOrderRec.Sum;
			newRec.PeriodYear = srcOrderRec.PeriodYear;

			fOrdersRec.Orders.Add(newRec);

			aOptions.DestDocContext.SaveExistingSubDoc(fOrdersRec);

			fOrdersMap.Add(srcOrderRec.OrderID, newRec.OrderID);

			return newRec.OrderID;
		}
	}
}
