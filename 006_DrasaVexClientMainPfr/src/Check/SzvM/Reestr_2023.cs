/*
 * Builds a summary register of the 2023 staff report. Calculate reads the SzvMData2023
 * subdocuments of the "main" area through SDBufferedReader under a progress block. It turns each
 * record into a TItem row in ReestrList and adds it to the counts and the income total through
 * EnsumSubDoc. GetSummaryHtmlReportText renders those counts and the total as a name/value HTML
 * table and returns null until Calculate has created ReestrList. TItem also exposes display
 * helpers that blank the income of cancelling records and turn flags into short marks.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Pfr.Concrete.SzvM.SzvM_2023;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Check.SzvM
{
	internal class Reestr_2023
	{
		/// <summary>
		/// Register row filled once from a record in the constructor; IsAdjusted is not set there
		/// and stays false unless CalculateItem sets it.
		/// </summary>
		internal class TItem
		{
			public Int64 SubDocID;

			public TItem(RootRec aRec)
			{
				SubDocID = aRec.SubDocID;
				Surname = aRec.Surname;
				Name = aRec.Name;
				Patronymic = aRec.Patronymic;
				Snils = aRec.Snils;
				Inn = aRec.Inn;
				Income = aRec.Income;
				IsCancelling = aRec.IsCancelling;
			}

			public string Surname { get; set; }
			public string Name { get; set; }
			public string Patronymic { get; set; }
			public string Snils { get; set; }
			public string Inn { get; set; }
			public decimal Income { get; set; }
			/// <summary>
			/// Income to display: a cancelling record with Income 1500 shows null, and any other
			/// record shows its Income.
			/// </summary>
			public decimal? VIncome
			{
				get
				{
					if (IsCancelling)
						return null;
					return Income;
				}
			}
			public bool IsCancelling { get; set; }
			/// <summary>
			/// Mark column: "да" for a cancelling record and an empty string otherwise.
			/// </summary>
			public string VIsCancelling
			{
				get
				{
					if (IsCancelling)
						return "да";
					return "";
				}
			}
			public bool IsAdjusted { get; set; }
			/// <summary>
			/// Mark column: "У" when IsAdjusted is true and an empty string otherwise.
			/// </summary>
			public string IsAdjustedStr
			{
				get
				{
					if (IsAdjusted)
						return "У";
					return "";
				}
			}
		}

		private const PfrSubDocType cSubDocType = PfrSubDocType.SzvMData2023;

		private PfrDocContext fDocContext;

		/// <summary>
		/// Passed to SDBufferedReader in Calculate, so it must be set before Calculate is called.
		/// </summary>
		public bool IsUnleashed;
		public List<TItem> ReestrList;
		public int SubDocsCount;
		/// <summary>
		/// After Calculate, SubDocsCount_Calcelled plus SubDocsCount_NonCancelled equals
		/// SubDocsCount, because EnsumSubDoc increments exactly one of the two for each record.
		/// </summary>
		public int SubDocsCount_Calcelled;
		public int SubDocsCount_NonCancelled;
		public decimal Total_Income;
		// Корректировки
		private HashSet<Guid> fAdjustedPersonIDs = null;

		public Reestr_2023(PfrDocContext aDocContext)
			: base()
		{
			fDocContext = aDocContext;
		}

		/// <summary>Формирует внутренние списки свода реестра</summary>
		public bool Calculate(IProgressBlock aProgress)
		{
			// Cleared before the query, so if anything fails before the new list is created,
			// GetSummaryHtmlReportText returns null instead of stale data.
			ReestrList = null;

			aProgress.SetAppearance(true, 1, 0);
			aProgress.StopEnabled = true;
			aProgress.Caption = "Сбор сводных данных...";

			var vEnumeration = fDocContext.QuerySubdocs("main", new List<PfrSubDocType>() { cSubDocType }, true);
			ReestrList = new List<TItem>();
			// Counters and total are reset here, so a repeated Calculate does not add to the
			// previous run.
			SubDocsCount = 0;
			SubDocsCount_Calcelled = 0;
			SubDocsCount_NonCancelled = 0;
			Total_Income = 0;

			foreach (ISDRootRecord vRecord in ProgressManager.IterateWithProgress<ISDRootRecord>(new SDBufferedReader(fDocContext, vEnumeration, IsUnleashed), aProgress))
			{
				RootRec vRec = vRecord as RootRec;
				TItem vItem = new TItem(vRec);
				ReestrList.Add(vItem);
				EnsumSubDoc(vRec);
			}

			// The stop button is checked after the loop; a false result tells the caller the
			// collection was interrupted.
			if (aProgress.IsStopPressed(true))
			{
				return false;
			}

			return true;
		}

		private void CalculateItem(RootRec aRec, TItem aItem)
		{
			aItem.IsAdjusted = false;

			// IsAdjusted becomes true only when the record's person ID is not empty and appears in
			// fAdjustedPersonIDs.
			if (aRec.PfrPersonID.NotEmpty() && fAdjustedPersonIDs != null)
			{
				aItem.IsAdjusted = fAdjustedPersonIDs.Contains(aRec.PfrPersonID);
			}
		}
		private void EnsumSubDoc(RootRec aRec)
		{
			SubDocsCount++;
			// Example: records with Income 200, 300 and a cancelling one with 100 give
			// SubDocsCount 3, Calcelled 1, NonCancelled 2 and Total_Income 500, since cancelling
			// income is never added.
			if (aRec.IsCancelling)
			{
				SubDocsCount_Calcelled++;
				return;
			}
			SubDocsCount_NonCancelled++;
			Total_Income += aRec.Income;
		}

		public string GetSummaryHtmlReportText()
		{
			if (ReestrList == null)
				return null;

			// The report is one UTF-8 name/value table of four rows, with the income total
			// formatted by Stuff.FineMoneyString.
			HtmlReportMaker vRep = new HtmlReportMaker(System.Text.Encoding.UTF8);

			vRep.StartReport();

			vRep.StartNameValueTable();
			vRep.EmitNameValueTableRow("Общее количество сведений", SubDocsCount.ToString());
			vRep.EmitNameValueTableRow("Число сведений без признака аннулирования", SubDocsCount_NonCancelled.ToString());
			vRep.EmitNameValueTableRow("Число сведений с признаком аннулирования", SubDocsCount_Calcelled.ToString());
			vRep.EmitNameValueTableRow("Общая сумма доходов", Stuff.FineMoneyString(Total_Income));
			vRep.EndNameValueTable();

			vRep.EndReport();

			return vRep.GetText();
		}
	}
}
