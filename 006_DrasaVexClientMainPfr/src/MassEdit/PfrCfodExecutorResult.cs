/*
 * Result of a copy run: the number of subdocuments written, plus a reload flag.
 */
namespace DrasaVex.Client.Main.Pfr.MassEdit
{
	class PfrCfodExecutorResult
	{
		public int AffectedSubdocsCount;
		public bool NeedReloadDoc;
	}
}
