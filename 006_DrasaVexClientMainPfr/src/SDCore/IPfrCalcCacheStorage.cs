/*
 * String-keyed object store with an indexer, which can be invalidated as a whole.
 */
namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal interface IPfrCalcCacheStorage
	{
		void Invalidate();
		object this[string aKey] { get;set; }
	}
}
