/*
 * Adds two decimal sums and a boolean flag to the fields inherited from KprS2Sheet.
 */
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024;

using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Pfr.Check.Ndfl
{
	class S2CalcRec:KprS2Sheet
	{
		internal decimal MDeductSum;
		internal decimal YDeductSum;
		internal bool Flag;
	}
}
