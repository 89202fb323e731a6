/*
 * Declares the root record edited by the template box. It holds a SNILS, a correction type and a
 * correction year. Each value is registered as a typed property whose accessors go through
 * GetProperty and SetProperty. SNILS is bound to a cell rule. The correction type and year travel
 * through the express fields when the record is read from or written to storage. Report dates and
 * years are taken from the owning document when there is one.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.zTemplate {
	using System;

	using System.Collections.Generic;


	using DrasaVex.CoreLib;

	using DrasaVex.Client.Main.Pfr.SDCore;

	using DrasaVex.Domain.Enums;

	using DrasaVex.Domain.Interfaces;

	using DrasaVex.Domain.QueryRecords.Pfr;

	//**************************************************************************

	internal class RootRec : SDRootRecord<RootRec> {

		/// <summary>
		/// This is set only by the constructors; the parameterless one passes false.
		/// </summary>
		public bool IsOptions { get; protected set; }


		public RootRec() : this(false) { }

		public RootRec(bool aIsOptions) {
			IsOptions = aIsOptions;
		}


		/// <summary>
		/// СНИЛС
		/// </summary>

		private string fSnils;

		/// <summary>
		/// Each static OiPropertyInfo pairs a property with its caption, and the accessors hand it
		/// to GetProperty and SetProperty together with the backing field.
		/// </summary>
		public static OiPropertyInfo<string> PSnils = RegisterProperty((RootRec x) => x.Snils, "СНИЛС");

		/// <summary>
		/// СНИЛС
		/// </summary>

		public string Snils {

			get { return GetProperty(PSnils, ref fSnils); }

			set { SetProperty(PSnils, ref fSnils, value); }

		}


		/// <summary>
		/// Тип сведений
		/// </summary>

		private PfrCorrType fCorrType;

		public static OiPropertyInfo<PfrCorrType> PCorrType = RegisterProperty((RootRec x) => x.CorrType, "Тип сведений");

		/// <summary>
		/// Тип сведений
		/// </summary>

		public PfrCorrType CorrType {

			get { return GetProperty<PfrCorrType>(PCorrType, ref fCorrType); }

			set { SetProperty<PfrCorrType>(PCorrType, ref fCorrType, value); }

		}


		/// <summary>
		/// Год дополняющих сведений
		/// </summary>

		private int fCorrYear;

		public static OiPropertyInfo<int> PCorrYear = RegisterProperty((RootRec x) => x.CorrYear, "Дополняющая - за год");

		/// <summary>
		/// Год дополняющих сведений
		/// </summary>

		public int CorrYear {

			get { return GetProperty<int>(PCorrYear, ref fCorrYear); }

			set { SetProperty<int>(PCorrYear, ref fCorrYear, value); }

		}


		protected static List<PropertyToCellRule> GetCellRules() {
			var rules = new List<PropertyToCellRule>{
				Rule_String(PSnils, PfrKey.Snils),
			};
			return rules;
		}

		/// <summary>
		/// C# runs static field initializers such as PSnils before this body, so GetCellRules can
		/// already use them; only Snils receives a cell rule, mapped to PfrKey.Snils.
		/// </summary>
		static RootRec() {
			SDRecordBase<RootRec>.SetCellRules(GetCellRules());
		}


		protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields) {
			this.ReadFioFieldsFromStorage(aExFields);
			// The express fields keep CorrType as an int, so it is cast here and cast back on
			// write; CorrYear is stored as RepYear.
			this.CorrType = (PfrCorrType)aExFields.CorrType;
			this.CorrYear = aExFields.RepYear;
		}


		protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields) {
			this.WriteFioFieldsToStorage(aExFields);
			aExFields.CorrType = (int)this.CorrType;
			aExFields.RepYear = this.CorrYear;
		}


		public override void AssignFrom(RootRec aSrc) {
			base.AssignFrom(aSrc);
			// The backing fields are copied directly rather than through the property setters.
			this.fCorrType = aSrc.fCorrType;
			this.fCorrYear = aSrc.fCorrYear;
			this.fSnils = aSrc.fSnils;
		}


		public override String GetSnils() {
			return Snils;
		}

		public DateTime ReportBegDate {
			// Without a document the current date is used, and ReportYear below falls back the
			// same way to the current year.
			get { return Doc == null ? DateTime.Today : Doc.Period.BeginDate.Denull(); }
		}


		public int ReportYear {
			get { return Doc == null ? DateTime.Today.Year : Doc.Period.Year; }
		}


	}

}
