/*
 * Implements the person sub-document of this form. The editor box is obtained through
 * SDBoxesCache, and records are created as RootRec. New sub-documents take their name fields, Inn
 * and Snils from the chosen person. For person linking, records are matched by Snils and Inn, read
 * back from ExData1 and ExData2, the slots RootRec writes. Raw export is limited to SzvMData
 * records in the volume "main" and is handed to Raw_SzvM.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Export.SzvM;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Interfaces;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;


namespace DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2016
{
	//========================================
	internal class ImplSubDoc : IPfrSubDocImplementer, IPfrSubDocPersonLinkingImplementer, IPfrRawSubDocExporter
	{
		//========================================
		// any SDBox creation should be done ONLY by GetBox(), NOWHERE else!
		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
		{
			// The cache key is the class name, "ImplSubDoc", so boxes are shared per implementer
			// class. The lambda gives the cache a way to build a RootBox.
			ISDRootBox box = aCache.GetOrCreateBox(
				GetType().Name, () => new RootBox()
			);

			return box;
		}

		//----------------------------------------
		public ISDRootRecord CreateRecord()
		{
			return new RootRec();
		}

		//----------------------------------------
		public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson,
		                              bool aBatchMode, ref object aBatchCache)
		{
			// aRecord must be a RootRec. For any other type rec is null, and the assignments below
			// throw once aPfrPerson is non-null.
			var rec = aRecord as RootRec;

			// A null person leaves the new record blank, and the batch parameters are not used.
			if (aPfrPerson != null)
			{
				rec.Surname = aPfrPerson.Surname;
				rec.Name = aPfrPerson.Name;
				rec.Patronymic = aPfrPerson.Patronymic;
				rec.Inn = aPfrPerson.Inn;
				rec.Snils = aPfrPerson.Snils;
			}
		}

		//----------------------------------------
		public bool IsSpecial()
		{
			return false;
		}

		//----------------------------------------
		public SubDocCaptionRule CaptionRule()
		{
			// With the Fio rule the caption comes from the name fields, which is why GetCaption
			// returns null.
			return SubDocCaptionRule.Fio;
		}

		//----------------------------------------
		public string GetCaption(ISubDocExItem aItem = null)
		{
			return null;
		}

		//----------------------------------------
		public int GetSortWeight()
		{
			return 0;
		}

		//----------------------------------------
		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
		{
			return false;
		}

		//========================================
		PersonLinkFieldSet IPfrSubDocPersonLinkingImplementer.GetFieldSet()
		{
			// The flags are combined, so linking may match on both Snils and Inn.
			return PersonLinkFieldSet.HasSnils | PersonLinkFieldSet.HasInn;
		}

		//----------------------------------------
		private static readonly List<PfrKey> cCellKeysForLoadPersonRecord = new List<PfrKey>();

		//----------------------------------------
		List<PfrKey> IPfrSubDocPersonLinkingImplementer.GetCellKeysForLoadRecord()
		{
			// The list is empty because every value this record needs lives in express fields
			// rather than cells.
			return cCellKeysForLoadPersonRecord;
		}

		//----------------------------------------
		void IPfrSubDocPersonLinkingImplementer.FillPerson(PfrSubDocExpressFields aExFields, LightCellsStorage aCells,
		                                                   FilePerson aResPerson)
		{
			aResPerson.Surname = aExFields.Surname;
			aResPerson.Name = aExFields.Name;
			aResPerson.Patronymic = aExFields.Patronymic;
			// This mirrors RootRec.WriteExpressFieldsToStorage, where ExData1 is Snils and ExData2
			// is Inn.
			aResPerson.Snils = aExFields.ExData1;
			aResPerson.Inn = aExFields.ExData2;
		}

		//========================================
		bool IPfrRawSubDocExporter.CanRawExportSubDoc(ISDRootRecord aRecord, string aVolumeCode)
		{
			// Both conditions must hold. For example, an SzvMData record in volume "main" is
			// exported, while the same record in any other volume, or an SzvMHeader record, is
			// skipped.
			return aRecord.SubDocType == PfrSubDocType.SzvMData &&
			       aVolumeCode == "main";
		}

		//========================================
		void IPfrRawSubDocExporter.RawExportSubDoc(XmlFormer aXml, ISDRootRecord aRecord)
		{
			Raw_SzvM.RawExportSubDoc_SzvM_2016(aXml, aRecord);
		}

		//========================================
	}
}
