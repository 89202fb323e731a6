/*
 * Carries one solver request: the document, account stream, period, template and cell coordinates
 * that a solver call works on. When a document ID is present, the stream, period and template IDs
 * come from the server's document info rather than from the caller. Template and template-type
 * objects are resolved from the cached dictionaries once their IDs are set. Year and month are
 * filled lazily from PeriodID on first use.
 */
using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Domain.Enums;
using DrasaVex.Solver.LicsCommon;

namespace DrasaVex.Server.Solver.Gears {

	/// <summary>
	/// Внутренний класс для запроса к солверу
	/// </summary>
	class SolvRequestData {
		public Guid DocID;
		internal SolvAccStream AccStream;

		public Guid AccStreamID {
			get;
			private set;
		}

		public Guid PeriodID {
			get;
			private set;
		}

		public int PeriodYear {
			get {
				EnsurePeriodCalculated();
				return fPeriodYear;
			}
		}

		public B2WMonth PeriodMonthID {
			get {
				EnsurePeriodCalculated();
				return fPeriodMonthID;
			}
		}

		/// <summary>
		/// True once fPeriodYear and fPeriodMonthID hold final values; while false, they are
		/// derived from PeriodID on the first read.
		/// </summary>
		bool fIsPeriodCalculated;
		int fPeriodYear;
		B2WMonth fPeriodMonthID;

		public Guid TemplateID;
		public Guid TemplTypeID;


		public Server.CachedDbDicts.TemplType TemplType;
		public Server.CachedDbDicts.Template Template;

		/// <summary>
		/// Both timer overloads resolve the period first, so they also work for requests built from
		/// a PeriodID alone.
		/// </summary>
		public int PeriodTimer() {
			EnsurePeriodCalculated();
			return SolvUtils.YearAndMonthToTimer_Special(fPeriodYear, fPeriodMonthID);
		}
		public int PeriodTimer(bool aStart) {
			EnsurePeriodCalculated();
			return SolvUtils.YearAndMonthToTimer(fPeriodYear, fPeriodMonthID, aStart);
		}

		public string UToken;
		public Domain.Enums.SolvOperation Operation;
		public int Sheet;
		public int Row;
		public int Col;

		/// <summary>
		/// A non-empty DocID wins, and the record's stream, period and template fields are then
		/// ignored. A zero year together with mvNone counts as "no period given", which leaves year
		/// and month to be looked up from PeriodID. CalcTemplateInfo runs last because it needs the
		/// template IDs set above.
		/// </summary>
		public SolvRequestData(TrSolvRequestData aSrc) {
			DocID = aSrc.DocID;
			if (DocID.NotEmpty()) {
				CalcByDocInfo();
			} else {
				AccStreamID = aSrc.AccStreamID;
				PeriodID = aSrc.PeriodID;
				if (aSrc.PeriodYear != 0 || aSrc.PeriodMonthID != B2WMonth.mvNone) {
					fPeriodYear = aSrc.PeriodYear;
					fPeriodMonthID = aSrc.PeriodMonthID;
					fIsPeriodCalculated = true;
				} else {
					fIsPeriodCalculated = false;
				}
				TemplateID = aSrc.TemplateID;
				TemplTypeID = aSrc.TemplTypeID;
			}
			UToken = aSrc.UToken;
			Operation = aSrc.Operation;
			Sheet = aSrc.Sheet;
			Row = aSrc.Row;
			Col = aSrc.Col;
			CalcTemplateInfo();
		}

		internal SolvRequestData(Guid aAccStreamID, Guid aPeriodID) {
			AccStreamID = aAccStreamID;
			PeriodID = aPeriodID;
			fIsPeriodCalculated = false;
		}

		internal SolvRequestData(Guid aAccStreamID, int aYear, B2WMonth aMonthID) {
			AccStreamID = aAccStreamID;
			fPeriodYear = aYear;
			fPeriodMonthID = aMonthID;
			fIsPeriodCalculated = true;
			PeriodID = Server.CachedDbDicts.GetPeriod(aYear, aMonthID).ID;

		}

		internal SolvRequestData(Guid aAccStreamID, Guid aPeriodID, Guid aTemplateID) {
			AccStreamID = aAccStreamID;
			PeriodID = aPeriodID;
			fIsPeriodCalculated = false;
			TemplateID = aTemplateID;
			CalcTemplateInfo();
		}

		internal SolvRequestData(Guid aAccStreamID, int aYear, B2WMonth aMonthID, Guid aTemplateID) {
			AccStreamID = aAccStreamID;
			fPeriodYear = aYear;
			fPeriodMonthID = aMonthID;
			fIsPeriodCalculated = true;
			PeriodID = Server.CachedDbDicts.GetPeriod(aYear, aMonthID).ID;
			TemplateID = aTemplateID;
			CalcTemplateInfo();
		}

		/// <summary>
		/// Only the document info is loaded here; this constructor does not resolve Template or
		/// TemplType.
		/// </summary>
		internal SolvRequestData(Guid aDocID) {
			DocID = aDocID;
			CalcByDocInfo();
		}

		void CalcByDocInfo() {
			Server.SolverToServerPortal.Server.GetDocInfo(DocID, out Guid xAccStreamID, out Guid xPeriodID, out int xPeriodYear, out B2WMonth xPeriodMonthID,
															out Guid xTemplateID, out Guid xTemplTypeID);
			AccStreamID = xAccStreamID;
			PeriodID = xPeriodID;
			fPeriodYear = xPeriodYear;
			fPeriodMonthID = xPeriodMonthID;
			fIsPeriodCalculated = true;
			TemplateID = xTemplateID;
			TemplTypeID = xTemplTypeID;
		}

		/// <summary>
		/// If only TemplateID is known, the template supplies both the type ID and the type object.
		/// If both IDs are given, the template and the type are each fetched by their own ID, so
		/// the type is not taken from the template.
		/// </summary>
		void CalcTemplateInfo() {
			if (TemplateID.NotEmpty() || TemplTypeID.NotEmpty()) {
				// Тип шаблона берется из самого шаблона
				if (TemplateID.NotEmpty() && TemplTypeID.IsEmpty()) {
					Template = Server.CachedDbDicts.GetTemplate(TemplateID);
					TemplTypeID = Template.TemplTypeID;
					TemplType = Template.TemplType;
				}
				if (Template == null && TemplateID.NotEmpty()) {
					Template = Server.CachedDbDicts.GetTemplate(TemplateID);
				}
				if (TemplType == null && TemplTypeID.NotEmpty()) {
					TemplType = Server.CachedDbDicts.GetTemplType(TemplTypeID);
				}
			}
		}

		/// <summary>
		/// With an empty PeriodID, year and month keep their defaults (0 and the enum's default
		/// value). The flag is still set, so the lookup is not retried.
		/// </summary>
		void EnsurePeriodCalculated() {
			if (fIsPeriodCalculated) {
				return;
			}
			if (PeriodID.NotEmpty()) {
				Server.CachedDbDicts.Period xP = Server.CachedDbDicts.GetPeriod(PeriodID);
				fPeriodYear = xP.Year;
				fPeriodMonthID = xP.MonthID;
			}
			fIsPeriodCalculated = true;
		}
	}
}
