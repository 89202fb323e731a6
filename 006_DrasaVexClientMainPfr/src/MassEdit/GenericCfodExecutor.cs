/*
 * Copies subdocuments of one volume from a chosen source document into the current document.
 * AskForOptions runs the dialogs in turn: source document, subdocument list and collision action,
 * then optional mass-edit settings. Any cancellation there returns null. Execute indexes the
 * destination subdocuments by person and, for each selected source subdocument, either adds a new
 * one or writes into the matching one. The copy is either raw, or goes through read, mass edit and
 * save when there is anything to edit. The public fields must be set before AskForOptions, which
 * uses them to configure the dialogs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.MassEdit
{
	class GenericCfodExecutor : CfodExecutorBase
	{
		public SubDocColumns SubDocListColumns;
		public string VolumeCode = "main";
		public bool AllowEmptySubDocsList;
		public bool AllowDuplicateSubDocs;
		public IPfrMassEditor MassEditor;
		
		/// <summary>
		/// Rebuilt on every Execute call; it maps a person ID to a destination subdocument so that
		/// collisions can be detected.
		/// </summary>
		private Dictionary<Guid, ISubDocBaseItem> fDestSubDocsByPerson;
		private int fDestVolumeID;

		//////////////////////////////////////////////////////////////////////////

		public override ICfodOptions AskForOptions(PfrDocContext aDocContext)
		{
			GenericCfodOptions retval = new GenericCfodOptions();
			retval.DestDocContext = aDocContext;

			if (!SelectCfodDocForm.Execute(retval))
				return null;
			if (retval.SrcDoc == null)
				return null;

			retval.SrcDocContext = PfrDocContextProvider.GetDocContext(retval.SrcDoc);
			// The source context cache is invalidated before its subdocuments are listed.
			retval.SrcDocContext.InvalidateCache();

			SelectCfodSubDocsForm.FormOptions listOpt = new SelectCfodSubDocsForm.FormOptions
			{
				Columns = SubDocListColumns,
				VolumeCode = VolumeCode,
				AllowEmptySubDocsList = AllowEmptySubDocsList,
				AllowSubDocsDuplication = AllowDuplicateSubDocs,
			};
			if (!SelectCfodSubDocsForm.Execute(retval, listOpt))
				return null;

			if (MassEditor != null)
			{
				// Without a mass editor there is no edit step; cancelling the editor's options
				// aborts the whole operation.
				retval.MEOptions = MassEditor.AskForOptions(aDocContext, VolumeCode, MassEditAction.CopyFromAnotherDoc);
				if (retval.MEOptions == null)
					return null;
				retval.MassEditor = MassEditor;
			}

			return retval;
		}

		//////////////////////////////////////////////////////////////////////////

		public override PfrCfodExecutorResult Execute(PfrDocContext aDocContext, ICfodOptions aOptions)
		{
			PfrCfodExecutorResult retval = new PfrCfodExecutorResult();

			bool needEdit = false;
			IPfrMassEditCachedData meCached = null;

			fDestVolumeID = aOptions.DestDocContext.FindVolumeByCode(VolumeCode);

			fDestSubDocsByPerson = new Dictionary<Guid, ISubDocBaseItem>();
			foreach (var ss in aOptions.DestSubDocs)
				if (ss.PersonID.NotEmpty())
					fDestSubDocsByPerson.Enrich(ss.PersonID, ss);

			needEdit = false;
			// Editing runs only when an editor, its options, and at least one edit are all
			// present; otherwise the raw copy path is used.
			if (aOptions.MassEditor != null && aOptions.MEOptions != null && aOptions.MEOptions.HasAnythingForEdit())
				needEdit = true;

			if (needEdit)
				meCached = aOptions.MassEditor.PrepareCachedData(aOptions.DestDocContext, aOptions.MEOptions);

			EnCopyAction action;
			ISubDocBaseItem existingSubdoc;
			foreach (var srcSubs in aOptions.SrcSubDocs)
			{
				action = EnCopyAction.Copy;
				existingSubdoc = fDestSubDocsByPerson.GetValueDef(srcSubs.PersonID);
				if (existingSubdoc != null)
				{
					// AddDuplicate clears the match so a new subdocument is created, and Replace
					// writes over the match. Any other value keeps Copy but leaves existingSubdoc
					// set, so the copy methods write into it.
					switch (aOptions.CollisionAction)
					{
						case CfodCollisionAction.AddDuplicate:
							action = EnCopyAction.Copy;
							existingSubdoc = null;
							break;
						case CfodCollisionAction.Replace:
							action = EnCopyAction.Overwrite;
							break;
					}
				}

				if (action != EnCopyAction.Skip)
				{
					if (needEdit)
						CopySubDocWithEditing(srcSubs, existingSubdoc, aOptions, meCached);
					else
						CopySubDocWithoutEditing(srcSubs, existingSubdoc, aOptions);
					// Counts each subdocument written, whether new or overwritten.
					retval.AffectedSubdocsCount++;
				}
			}

			return retval;
		}

		//////////////////////////////////////////////////////////////////////////

		private enum EnCopyAction
		{
			Copy,
			Overwrite,
			Skip
		}

		//////////////////////////////////////////////////////////////////////////

		private void CopySubDocWithEditing(ISubDocBaseItem aSrcSubDoc, ISubDocBaseItem aDestSubDoc, ICfodOptions aOptions, IPfrMassEditCachedData aCachedData)
		{
			// The source record is read, edited in memory against the destination context, and
			// saved. A destination ID of 0 counts as having no existing subdocument.
			var srcRecord = aOptions.SrcDocContext.ReadSubDoc(aSrcSubDoc.ID, aIsUnleashed: false);
			aOptions.MassEditor.ApplyToRecord(aOptions.DestDocContext, srcRecord, aOptions.MEOptions, aCachedData);

			if (aDestSubDoc != null && aDestSubDoc.ID != 0)
			{
				// Заменяем одним документом другой
				aOptions.DestDocContext.SaveExistingSubDoc(aDestSubDoc.ID, srcRecord);
			}
			else
			{
				// Полное создание документа по новому
				aOptions.DestDocContext.SaveNewSubDoc_WithContent(fDestVolumeID, aSrcSubDoc.SubDocType, aSrcSubDoc.PersonID, srcRecord);
			}
		}

		//------------------------------------------------------------------------

		// Метод выполняет только побайтовое копирование подразделов с одного документа
		// в другой, без десериализации/сериализации. Применяется когда не
		// требуется никакое изменение реквизитов исходного подраздела при
		// перемещении в целевой документ.

		private void CopySubDocWithoutEditing(ISubDocBaseItem aSrcSubDoc, ISubDocBaseItem aDestSubDoc, ICfodOptions aOptions)
		{
			if (aDestSubDoc != null && aDestSubDoc.ID != 0)
			{
				// Заменяем одним документом другой
				aOptions.SrcDocContext.RawCopyToExistingSubDoc(aSrcSubDoc.ID, aOptions.DestDocContext, aDestSubDoc.ID);
			}
			else
			{
				// Старый документ не используем, создаем новый
				aOptions.SrcDocContext.RawCopyToNewSubDoc(aSrcSubDoc.ID, aOptions.DestDocContext, VolumeCode);
			}
		}
	}
}
