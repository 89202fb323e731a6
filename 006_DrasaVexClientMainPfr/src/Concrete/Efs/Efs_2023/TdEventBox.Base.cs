/*
 * Declares an SDBox of TdEventRec items that adds nothing beyond a public parameterless
 * constructor.
 */
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
	internal class TdEventBox_Base : SDBox<TdEventRec>
	{
		public TdEventBox_Base()
		{
		}
	}
}
