/*
 * Sets an exported document's PostStatistics from a collector chosen by form number. Forms 716 and
 * 777 use StatCollector_CRS, and every other form, like a missing document or form, gets no
 * collector.
 */
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export {
	public class PostStatisticsCollector	{

		public static void CollectOnDocResult(ExportedDocument aDocRes) {
			// Cleared first, so a document without a collector ends with null rather than a value
			// from an earlier run.
			aDocRes.PostStatistics = null;
			DrasaVex.Client.Main.Export.PostStatistics.IExportPostStatCollector collector = GetCollectorForDoc(aDocRes.Doc);
			if (collector != null)
				aDocRes.PostStatistics = collector.GetStatStringForDocResult(aDocRes);
		}

		private static DrasaVex.Client.Main.Export.PostStatistics.IExportPostStatCollector GetCollectorForDoc(DocSlot aDoc) {
			if (aDoc == null)
				return null;
			if (aDoc.DocForm == null)
				return null;
			switch (aDoc.DocForm.FormNum) {
				case 716:
				case 777:
					return new PostStatistics.StatCollector_CRS();
				default:
					return null;
			}
		}
	}
}
