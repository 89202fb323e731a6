/*
 * Imports the 2017 SZV-STAGE subdocument variants from XML data nodes into record objects.
 * ReadSubDocFromDataNode sends the regular and default variants to one reader, which differs only
 * by a flag. The third variant is handed to the base class as KPR cells. The reader either edits
 * the document's shared "static" default record or builds a new record for the person, then fills
 * header attributes, NonState periods and Stage periods with their Lhota entries. Change events
 * are suspended on each record while it is filled and resumed before it is attached to its parent.
 */
using System.Xml.Linq;
using DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017;
using DrasaVex.Client.Main.Pfr.Import.Common;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Util;
using PfrDomain = DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.SzvStage
{
	internal class RawImport_SzvStage_2017 : PfrRawImportBase
	{
		/// <summary>
		/// Only these three 2017 variants are accepted; every other subdoc type yields false.
		/// </summary>
		protected override bool CanReadSubDocType(EnB2WPfrSubDocType aSubDocType)
		{
			switch (aSubDocType)
			{
				case EnB2WPfrSubDocType.pstSzvStage2017:
				case EnB2WPfrSubDocType.pstSzvStage2017_Def:
				case EnB2WPfrSubDocType.pstSzvStageOdv1_2017:
					return true;

				default:
					return false;
			}
		}

		/// <summary>
		/// Types not listed here fall through and nothing is read. The Odv1 variant is not parsed
		/// into a RootRec; its whole node goes to LoadKprCellsFromPfrSubDocDataNode.
		/// </summary>
		protected override void ReadSubDocFromDataNode(EnB2WPfrSubDocType aSubDocType, XElement aDataNode, string aDataType, ImPfrPerson aImPerson)
		{
			switch (aSubDocType)
			{
				case EnB2WPfrSubDocType.pstSzvStage2017:
			
					Read_SzvStage2017(aDataNode, aDataType, aImPerson, false);
					break;

				case EnB2WPfrSubDocType.pstSzvStage2017_Def:
					Read_SzvStage2017(aDataNode, aDataType, aImPerson, true);
					break;

				case EnB2WPfrSubDocType.pstSzvStageOdv1_2017:
					LoadKprCellsFromPfrSubDocDataNode(aDataNode);
					break;
			}
		}

		/// <summary>
		/// aIsDef decides where the record comes from and where it goes. True edits and stores the
		/// document-wide "static" default record; false creates a new record and saves it for
		/// aImPerson.
		/// </summary>
		private void Read_SzvStage2017(XElement aDataNode, string aDataType, ImPfrPerson aImPerson, bool aIsDef)
		{
			RootRec rec = null;
			
			if (aIsDef)
			{
				// The default record is fetched, not created. Imported values overwrite its scalar
				// fields, and new NpfRecs and StageRecs are appended to whatever its lists already
				// hold.
				rec = GetSpecialSubdocForEditing("static", PfrDomain.PfrSubDocType.SzvStage2017_Def) as RootRec;
				rec.SuspendPropertyChangedEvents();
			}
			else
			{
				// A new record is bound to fDoc and starts with SubDocID 0, before it is saved.
				rec = new Concrete.SzvStage.SzvStage_2017.RootRec();
				rec.SuspendPropertyChangedEvents();

				rec.Doc = fDoc;
				rec.SubDocType = PfrDomain.PfrSubDocType.SzvStage2017;
				rec.SubDocID = 0;
			}

            // Name and SNILS are set only for a person's record; the default record keeps its own
            // values. The raw PfrNumber is passed through B2Validators.UnpackAndNormalizeSnils
            // before it is stored.
            if (!aIsDef)
            {
				rec.Surname = XmlTools.StringAttribute(aDataNode, "Surname");
				rec.Name = XmlTools.StringAttribute(aDataNode, "Name");
				rec.Patronymic = XmlTools.StringAttribute(aDataNode, "Patronymic");
				rec.Snils = B2Validators.UnpackAndNormalizeSnils(XmlTools.StringAttribute(aDataNode, "PfrNumber"));
			}

			// The raw DataType string is mapped by RawPfrDataTypeToCorrType, which is given
			// PfrCorrType.Source as its second argument.
			rec.CorrType = RawPfrDataTypeToCorrType(XmlTools.StringAttribute(aDataNode, "DataType"), PfrDomain.PfrCorrType.Source);
			rec.CorrYear = XmlTools.IntAttribute(aDataNode, "CorrYear");
			rec.IsDismiss1231 = XmlTools.BoolAttribute(aDataNode, "IsDismissal");
			rec.MakeupDate = XmlTools.DateAttribute(aDataNode, "MakeupDate");
			rec.PensionMainCharges = XmlTools.BoolAttribute(aDataNode, "PensionChargesMain");

			// The numeric code maps 0 to No, 1 to Yes and 2 to Absent. Any other value, for
			// example 5, also becomes No.
			int i = XmlTools.IntAttribute(aDataNode, "PensionChargesAdd");
			switch (i)
			{
				case 0: rec.PensionAddCharges = EnYesNoAbsent.No; break;
				case 1: rec.PensionAddCharges = EnYesNoAbsent.Yes; break;
				case 2: rec.PensionAddCharges = EnYesNoAbsent.Absent; break;
				default: rec.PensionAddCharges = EnYesNoAbsent.No; break;
			}
			
			// Each NonState child becomes one NpfRec, in document order.
			foreach (XElement n in aDataNode.Elements("NonState"))
			{
				NpfRec npf = new NpfRec();
				npf.SuspendPropertyChangedEvents();

				npf.BegDate = XmlTools.DateAttribute(n, "DateBeg");
				npf.EndDate = XmlTools.DateAttribute(n, "DateEnd");
				npf.IsPayed = XmlTools.BoolAttribute(n, "IsPayed");

				npf.ResumePropertyChangedEvents();

				rec.NpfRecs.Add(npf);
			}
			
			// Each Stage child becomes a StageRec, and each of its Lhota children becomes a
			// LhotaRec in that stage.
			foreach (XElement s in aDataNode.Elements("Stage"))
			{
				StageRec stage = new StageRec();
				stage.SuspendPropertyChangedEvents();

				stage.BegDate = XmlTools.DateAttribute(s, "BegDate");
				stage.EndDate = XmlTools.DateAttribute(s, "EndDate");

				foreach (XElement l in s.Elements("Lhota"))
				{
					LhotaRec lhota = new LhotaRec();
					lhota.SuspendPropertyChangedEvents();

					lhota.TerrCond = XmlTools.StringAttribute(l, "TerrCond");
					lhota.TerrFactor = XmlTools.NuDecimalAttribute(l, "TerrFactor");
					lhota.SpecCond = XmlTools.StringAttribute(l, "SpecCond");
					lhota.ListPos = XmlTools.StringAttribute(l, "ListPos");
					lhota.StageCond = XmlTools.StringAttribute(l, "StageCalc");
					lhota.StageAdd = XmlTools.StringAttribute(l, "StageAdd");
					lhota.StageMonths = XmlTools.NuIntAttribute(l, "StageCalcMonths");
					lhota.StageDays = XmlTools.NuIntAttribute(l, "StageCalcDays");
					lhota.StageHours = XmlTools.NuIntAttribute(l, "StageCalcHours");
					lhota.StageMins = XmlTools.NuIntAttribute(l, "StageCalcMins");
					lhota.EarlyCond = XmlTools.StringAttribute(l, "EarlyCond");
					lhota.EarlyRate = XmlTools.NuDecimalAttribute(l, "EarlyRate");
					lhota.EarlyJumps = XmlTools.NuIntAttribute(l, "EarlyJumps");
					// EarlyDescents is filled from the EarlyAscents attribute first. Only when
					// that is empty is the EarlyDescents attribute read, so if both are present,
					// EarlyAscents wins.
					lhota.EarlyDescents = XmlTools.NuIntAttribute(l, "EarlyAscents");
					if (Stuff.IsNullOrEmpty(lhota.EarlyDescents))
					{
						lhota.EarlyDescents = XmlTools.NuIntAttribute(l, "EarlyDescents");
					}
					lhota.EarlyMonths = XmlTools.NuIntAttribute(l, "EarlyMonths");
					lhota.EarlyDays = XmlTools.NuIntAttribute(l, "EarlyDays");
					lhota.EarlyHours = XmlTools.NuIntAttribute(l, "EarlyHours");
					lhota.EarlyMins = XmlTools.NuIntAttribute(l, "EarlyMins");

					// Each child's events are resumed before it is added to its parent's list.
					lhota.ResumePropertyChangedEvents();

					stage.LhotaRecs.Add(lhota);
				}

				stage.ResumePropertyChangedEvents();

				rec.StageRecs.Add(stage);
			}

			// The root's events stay suspended until every child list is filled.
			rec.ResumePropertyChangedEvents();
            // The default record is stored back under the same "static" key and type it was read
            // from. A person's record is saved as an imported subdoc in fMainVolumeID.
            if (aIsDef)
            {
	            SetSpecialSubdoc("static", PfrDomain.PfrSubDocType.SzvStage2017_Def, rec);
            }
            else
            {
	            SaveImportedSubdoc(PfrDomain.PfrSubDocType.SzvStage2017, rec, aImPerson, fMainVolumeID);
            }
		}
	}
}
