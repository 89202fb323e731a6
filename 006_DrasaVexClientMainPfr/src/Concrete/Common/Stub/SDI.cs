/*
 * Implements a sub-document with a shared Empty instance. It creates Box views through a cache and
 * Root records through CreateRecord. New sub-documents are left unpopulated. It reports itself as
 * special, uses a static fixed caption and a sort weight of 50, and refuses cloning.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Pfr.Implementers;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.Stub
{
	internal class SDI : IPfrSubDocImplementer
	{
		public static readonly SDI Empty = new SDI();

		#region GetBox

		public ISDRootBox GetBox(IVolumeContext aVolume, SDBoxesCache aCache)
		{
			// The cache key is the runtime type name, so repeated calls for this type return the
			// same Box instance instead of building a new one.
			return aCache.GetOrCreateBox(GetType().Name, () => new Box());
		}
		#endregion

		#region CreateRecord

		public ISDRootRecord CreateRecord()
		{
			return new Root();
		}
		#endregion

		#region PopulateNewSubDoc

		/// <summary>
		/// It leaves the record exactly as CreateRecord made it, and aBatchCache is not touched.
		/// </summary>
		public void PopulateNewSubDoc(ISDRootRecord aRecord, PfrDocContext aDocCtx, TrPfrPerson aPfrPerson, bool aBatchMode, ref object aBatchCache)
		{
		}
		#endregion

		#region IsSpecial

		public bool IsSpecial()
		{
			return true;
		}
		#endregion

		#region CaptionRule, GetCaption

		public SubDocCaptionRule CaptionRule()
		{
			return SubDocCaptionRule.Static;
		}

		public string GetCaption(ISubDocExItem aItem = null)
		{
			return "???";
		}
		#endregion

		#region GetSortWeight

		public int GetSortWeight()
		{
			return 50;
		}
		#endregion

		#region CanCloneSubDoc

		public bool CanCloneSubDoc(IVolumeContext aVolume, ISubDocExItem aItem)
		{
			return false;
		}
		#endregion
	}
}
