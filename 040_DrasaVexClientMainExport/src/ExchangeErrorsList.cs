/*
 * Holds export, check and import messages as immutable records. The list stores them up to a
 * threshold, and past it only counts errors and warnings. A checkpoint remembers the count so that
 * rollbackable messages added later can be dropped. Before a report is built an epilogue message
 * records what was skipped, and the writers then pass each stored message to a report former,
 * filtered by level, debug flag and forced flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export
{
	/// <summary>One message of an export, check or import log.</summary>
	public class ExchangeError
	{
		public readonly ErrorLevel Level;
		public readonly string Message;
		public readonly string Place;
		public readonly ErrorFlags Flags;
		public readonly AffectedArea Area;
		public readonly int VRowNum;
		public readonly int VColNum;

		public ExchangeError(ErrorLevel aLevel, string aMessage, string aPlace = "", ErrorFlags aFlags = ErrorFlags.None,
			AffectedArea aArea = null, int aRowNum = 0, int aColNum = 0)
		{
			// Null message or place becomes empty, so Text and ToString never see null.
			Level = aLevel; Message = aMessage ?? ""; Place = aPlace ?? ""; Flags = aFlags; Area = aArea; VRowNum = aRowNum; VColNum = aColNum;
		}

		/// <summary>
		/// For example, place "Лист 1" with message "нет данных" gives "Лист 1: нет данных"; an
		/// empty place gives the message alone.
		/// </summary>
		public string Text => Place.NotNullOrEmpty() ? Place + ": " + Message : Message;
		public bool IsCriticalOrWorse() => Level >= ErrorLevel.Critical;
		public string GetLevelName() => GetLevelName_Static(Level, false, Flags);
		public string GetLevelName_Short() => GetLevelName_Static(Level, true, Flags);

		public static string GetLevelName_Static(ErrorLevel aLevel, bool bShort, ErrorFlags eFlags)
		{
			// The debug flag wins over the level, so a debug-only fatal message is still named as
			// debug.
			if ((eFlags & ErrorFlags.DebugOnly) != 0) return bShort ? "Отладка" : "Отладочное сообщение";
			if (aLevel >= ErrorLevel.Fatal) return bShort ? "Фатальная" : "Фатальная ошибка";
			if (aLevel >= ErrorLevel.Critical) return bShort ? "Критическая" : "Критическая ошибка";
			// Errors and warnings have the same name in the short and long forms.
			if (aLevel >= ErrorLevel.Error) return "Ошибка";
			if (aLevel >= ErrorLevel.Warning) return "Предупреждение";
			if (aLevel >= ErrorLevel.Info) return bShort ? "Инфо" : "Информация";
			// Levels below Info, such as None, have no name.
			return "";
		}

		public override string ToString() => GetLevelName() + ": " + Text;
	}

	/// <summary>A log of exchange errors; past the threshold further messages are only counted.</summary>
	public class ExchangeErrorsList : IEnumerable<ExchangeError>
	{
		/// <summary>
		/// Set tells a taken checkpoint apart from a default one, so rolling back to a checkpoint
		/// that was never made does nothing.
		/// </summary>
		public struct Checkpoint { internal int Count; internal bool Set; }

		private readonly List<ExchangeError> fErrors = new List<ExchangeError>();
		/// <summary>
		/// Zero or a negative value means no limit.
		/// </summary>
		private int fThreshold;
		private int fSkippedErrors, fSkippedWarnings;
		/// <summary>
		/// Cleared on each stored message, so a later AddEpilogue can report again.
		/// </summary>
		private bool fEpilogueAdded;

		public AffectedArea CurrentAffectedArea { get; set; }

		public ExchangeErrorsList(int aThreshold)
		{
			fThreshold = aThreshold;
		}

		public IReadOnlyList<ExchangeError> Errors => fErrors;
		public int Count => fErrors.Count;

		public void Add(ExchangeError aError)
		{
			if (aError == null) return;
			// For example, with a threshold of 100 and 100 stored, a 101st error only increments
			// fSkippedErrors; Info messages past the limit are not counted anywhere, and
			// ForceOverThreshold bypasses the limit.
			if (fThreshold > 0 && fErrors.Count >= fThreshold && (aError.Flags & ErrorFlags.ForceOverThreshold) == 0)
			{
				if (aError.Level >= ErrorLevel.Error) fSkippedErrors++; else if (aError.Level >= ErrorLevel.Warning) fSkippedWarnings++;
				return;
			}
			fErrors.Add(aError);
			fEpilogueAdded = false;
		}

		public void Add(ErrorLevel aLevel, string aMessage, string aPlace = "", ErrorFlags aFlags = ErrorFlags.None,
			AffectedArea aArea = null, int aRowNum = 0, int aColNum = 0)
		{
			// Messages without an area take CurrentAffectedArea unless the NoCurrentAffectedArea
			// flag is set.
			if (aArea == null && (aFlags & ErrorFlags.NoCurrentAffectedArea) == 0) aArea = CurrentAffectedArea;
			Add(new ExchangeError(aLevel, aMessage, aPlace, aFlags, aArea, aRowNum, aColNum));
		}

		public void Clear()
		{
			fErrors.Clear(); fSkippedErrors = fSkippedWarnings = 0; fEpilogueAdded = false;
		}

		public void AssignFrom(ExchangeErrorsList aSrc, bool aCloneErrors)
		{
			// Clear also resets the skipped counts and the epilogue flag, so without cloning only
			// the threshold is copied.
			Clear();
			fThreshold = aSrc.fThreshold;
			if (!aCloneErrors) return;
			// The same ExchangeError instances are shared, along with the source's skipped counts.
			fErrors.AddRange(aSrc.fErrors);
			fSkippedErrors = aSrc.fSkippedErrors; fSkippedWarnings = aSrc.fSkippedWarnings;
		}

		public void IncreaseErrorsCountThresholdIfExceeded(int aIncreaseBy)
		{
			// Raises the limit only once it has been reached; for example, 100 stored with a
			// threshold of 100 and aIncreaseBy of 50 gives 150.
			if (fThreshold > 0 && fErrors.Count >= fThreshold) fThreshold = fErrors.Count + aIncreaseBy;
		}

		public ErrorLevel MaxErrorLevel()
		{
			var max = ErrorLevel.None;
			// Debug-only messages never raise the maximum.
			foreach (var e in fErrors) if ((e.Flags & ErrorFlags.DebugOnly) == 0 && e.Level > max) max = e.Level;
			// Skipped messages are not stored, but skipped errors still lift the result to at
			// least Error.
			if (fSkippedErrors > 0 && max < ErrorLevel.Error) max = ErrorLevel.Error;
			return max;
		}

		/// <summary>
		/// Fatal is at or above Critical, so a fatal message is also returned as the first critical
		/// one.
		/// </summary>
		public ExchangeError GetFirstCriticalError() => fErrors.FirstOrDefault(e => e.Level >= ErrorLevel.Critical);
		public ExchangeError GetFirstFatalError() => fErrors.FirstOrDefault(e => e.Level >= ErrorLevel.Fatal);
		public bool HasCriticalError() => GetFirstCriticalError() != null;
		public bool HasFatalError() => GetFirstFatalError() != null;
		public bool HasSchemaFileMessages() => fErrors.Any(e => (e.Flags & ErrorFlags.SchemaFileMessage) != 0);

		public int GetErrorsCount(bool aIncludeSkipped) =>
			fErrors.Count(e => e.Level >= ErrorLevel.Error) + (aIncludeSkipped ? fSkippedErrors : 0);

		public int GetWarningsCount(bool aIncludeSkipped) =>
			fErrors.Count(e => e.Level >= ErrorLevel.Warning && e.Level < ErrorLevel.Error) + (aIncludeSkipped ? fSkippedWarnings : 0);

		public void MakeCheckpoint(ref Checkpoint rState)
		{
			rState.Count = fErrors.Count; rState.Set = true;
		}

		/// <summary>Drops the rollbackable messages added since the checkpoint.</summary>
		public void RollbackToCheckpoint(ref Checkpoint aState)
		{
			if (!aState.Set) return;
			// Walks backwards so that RemoveAt does not shift the indexes still to visit;
			// non-rollbackable messages after the checkpoint stay, and skipped counts are not
			// rolled back.
			for (int i = fErrors.Count - 1; i >= aState.Count; i--)
				if ((fErrors[i].Flags & ErrorFlags.Rollbackable) != 0) fErrors.RemoveAt(i);
		}

		/// <summary>Notes how many messages were left out past the threshold (once).</summary>
		public void AddEpilogue()
		{
			// Does nothing when nothing was skipped, or when the epilogue is already the newest
			// addition.
			if (fEpilogueAdded || fSkippedErrors + fSkippedWarnings == 0) return;
			// Goes straight into the list past the threshold, and its forced flag also keeps it in
			// level-filtered reports.
			fErrors.Add(new ExchangeError(ErrorLevel.Info, "Превышено максимальное количество сообщений (" + fThreshold + "). Не показано ошибок: "
				+ fSkippedErrors + ", предупреждений: " + fSkippedWarnings + ".", "", ErrorFlags.ThresholdReachedError | ErrorFlags.ForceOverThreshold));
			fEpilogueAdded = true;
		}

		internal void WriteToReport(ExchangeReportFormer X) => WriteToReportWithMinErrorLevel(X, ErrorLevel.None);

		internal void WriteToReportWithMinErrorLevel(ExchangeReportFormer X, ErrorLevel aMinErrorLevel)
		{
			foreach (var e in fErrors)
			{
				// Forced messages, such as the epilogue, pass the minimum-level filter.
				if (e.Level < aMinErrorLevel && (e.Flags & ErrorFlags.ForceOverThreshold) == 0) continue;
				// Debug-only messages reach the report only in development mode.
				if ((e.Flags & ErrorFlags.DebugOnly) != 0 && !B2Stuff.IsDevelopmentMode()) continue;
				X.WriteError(e.Level, e.GetLevelName().EndWith("."), e.Text);
			}
		}

		internal string BuildLogReportText(ExchangeReportFormat aFormat)
		{
			// This modifies the list, adding the skipped-count message before the count test and
			// the writing.
			AddEpilogue();
			using (var x = ExchangeReportFormer.CreateReportFormer(aFormat))
			{
				x.StartReport(ExchangeReportTheme.Check);
				// An empty list gets a banner instead of an empty report.
				if (Count == 0) x.WriteEmptyListBanner("Ошибки или предупреждения отсутствуют.", true);
				else WriteToReport(x);
				x.EndReport();
				return x.Text;
			}
		}

		public IEnumerator<ExchangeError> GetEnumerator() => fErrors.GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => fErrors.GetEnumerator();
	}
}
