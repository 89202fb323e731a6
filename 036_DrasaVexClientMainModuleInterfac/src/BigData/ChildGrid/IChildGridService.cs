/*
 * Declares a dialog that takes a B2BigGrid and BigDataParams and returns a ChildGridServiceResult.
 */
using DrasaVex.Client.Main.ViewModel.BigData;

namespace DrasaVex.Client.Main.Module.Interface.BigData.ChildGrid
{
	public interface IChildGridService
	{
		ChildGridServiceResult ShowDialog(B2BigGrid grid, BigDataParams bpr);
	}
}
