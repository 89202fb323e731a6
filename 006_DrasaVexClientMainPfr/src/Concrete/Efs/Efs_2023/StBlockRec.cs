/*
 * Describes one block of records with a reporting year, a correction type, a correction year and a
 * list of StageRec entries. Each value is registered as a labelled property and read and written
 * through GetProperty/SetProperty on its backing field. The static constructor installs cell rules
 * that tie each property to a PfrKey. The record can also copy itself from another record, feed
 * its values to a FieldsHasher, and format its values as display strings.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Crypto;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	using System.Collections.Generic;
	using DrasaVex.CoreLib;
	using DrasaVex.Domain.Enums;

	class StBlockRec : SDChildRecord<StBlockRec>, IFieldsHasheable
	{
		#region properties
		int fPeriodYear;
		/// <summary>
		/// The registered info object carries the label text; the accessors below pass it together
		/// with the backing field by reference.
		/// </summary>
		public static OiPropertyInfo<int> PPeriodYear = RegisterProperty<int>(x => x.PeriodYear, "Отчетный год");

		public int PeriodYear
		{
			get { return GetProperty(PPeriodYear, ref fPeriodYear); }
			set { SetProperty(PPeriodYear, ref fPeriodYear, value); }
		}

		PfrCorrType fCorrType;
		public static OiPropertyInfo<PfrCorrType> PCorrType = RegisterProperty<PfrCorrType>(x => x.CorrType, "Тип сведений");

		public PfrCorrType CorrType
		{
			get { return GetProperty(PCorrType, ref fCorrType); }
			set { SetProperty(PCorrType, ref fCorrType, value); }
		}

		int fCorrYear;
		public static OiPropertyInfo<int> PCorrYear = RegisterProperty<int>(x => x.CorrYear, "Корректировка за, год");

		public int CorrYear
		{
			get { return GetProperty(PCorrYear, ref fCorrYear); }
			set { SetProperty(PCorrYear, ref fCorrYear, value); }
		}

		SDList<StageRec> fStageRecs;
		/// <summary>
		/// Registered with RegisterList rather than RegisterProperty, and exposed read-only:
		/// callers change the list's contents, never the list reference.
		/// </summary>
		public static OiPropertyInfo<SDList<StageRec>> PStageRecs = RegisterList<SDList<StageRec>>(x => x.StageRecs, "Стажевые периоды");

		/// <summary>
		/// Стажевые периоды.
		/// </summary>
		public SDList<StageRec> StageRecs
		{
			get { return GetList<SDList<StageRec>>(PStageRecs, ref fStageRecs); }
		}


		#endregion

		/// <summary>
		/// Runs once per type before first use, so the rules are set before any instance is mapped
		/// to cells.
		/// </summary>
		static StBlockRec()
		{
			SetCellRules(GetCellRules());
		}

		/// <summary>
		/// The list rule is keyed to a count key and laid out by lines, unlike the three scalar
		/// rules.
		/// </summary>
		protected static List<PropertyToCellRule> GetCellRules()
		{
			return new List<PropertyToCellRule>()
			{
				Rule_Int(PPeriodYear, PfrKey.EfStBPeriodYear, CellRuleOptions.None),
				Rule_Enum(PCorrType, PfrKey.EfStBCorrType, CellRuleOptions.None),
				Rule_Int(PCorrYear, PfrKey.EfStBCorrYear, CellRuleOptions.None),
				Rule_List(PStageRecs, PfrKey.EfStBStageRecsCount, ListDimension.Lines),
			};
		}

		/// <summary>
		/// Assigns backing fields directly, bypassing SetProperty; the stage list is taken from
		/// Duplicate() on the source list rather than sharing the source's list reference.
		/// </summary>
		public override void AssignFrom(StBlockRec aSrc)
		{
			base.AssignFrom(aSrc);

			fPeriodYear = aSrc.fPeriodYear;
			fCorrType = aSrc.fCorrType;
			fCorrYear = aSrc.fCorrYear;
			fStageRecs = aSrc.fStageRecs.Duplicate();

		}

		/// <summary>
		/// Values are read through the public getters in a fixed order: period year, correction
		/// type, correction year, then the stage list.
		/// </summary>
		void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
		{
			aHasher.Add(PeriodYear);
			aHasher.AddEnum(CorrType);
			aHasher.Add(CorrYear);
			aHasher.Add(StageRecs);
		}

		/// <summary>
		/// Walks exactly two levels up; if the grandparent is a RootRec with a Doc, e.g. a period
		/// in 2023, it returns 2023, otherwise 0.
		/// </summary>
		public int DocReportYear()
		{
			if (Parent != null && Parent.Parent != null)
			{
				RootRec rootRec = Parent.Parent as RootRec;
				if ((rootRec != null)
					&& (rootRec.Doc != null))
				{
					return rootRec.Doc.Period.Year;
				}
			}
			return 0;
		}

		public string VReportPeriod
		{
			get
			{
				if (PeriodYear == 0)
					return "";
				return PeriodYear.ToString();
			}
		}

		public string VCorrType
		{
			get
			{
				switch (CorrType)
				{
					case PfrCorrType.Source: return "исходная";
					case PfrCorrType.Correcting: return "корр.";
					case PfrCorrType.Cancelling: return "отменяющая";
					case PfrCorrType.PensionSetting: return "назн. пенс.";
					case PfrCorrType.OssPayment: return "ОСС";
					case PfrCorrType.None: return "";
				}

				// Any value not listed above is shown with its number, e.g. an undefined value 7
				// gives "? (7)".
				return "? (" + ((int) CorrType).ToString() + ")";
			}
		}

		public string VCorrPeriod
		{
			get
			{
				// Only correcting and cancelling types show a year, and only when it is non-zero;
				// e.g. Source with CorrYear 2021 gives "".
				if ((CorrType == PfrCorrType.Correcting) || (CorrType == PfrCorrType.Cancelling))
				{
					if (CorrYear != 0)
						return CorrYear.ToString();
				}
				return "";
			}
		}
	}
}
