/*
 * Loader states, Empty, Loading and Loaded, and a callback reporting a subdocument limit with
 * processed and remaining counts.
 */
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.Utils
{
	public enum AsyncLoaderState
	{
		Empty,
		Loading,
		Loaded
	}

	public interface IPfrSolvSubDocsChecker
	{
		void OnSubDocsExceeded(SolvPower aPower, int aSubDocsLimit, int aProcessed, int aRemains);
	}
}
