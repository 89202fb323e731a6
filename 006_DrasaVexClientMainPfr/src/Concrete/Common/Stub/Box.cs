/*
 * Declares a box base bound to Root and an empty partial Box.
 */
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.Stub
{
	internal class Box_Base : SDRootBox<Root>
	{
	}

	internal partial class Box : Box_Base
	{
	}
}
