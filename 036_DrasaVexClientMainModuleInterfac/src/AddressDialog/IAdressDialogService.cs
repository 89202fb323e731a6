/*
 * Declares an address dialog service that takes a PostalAddress and an extendedAddr flag and
 * returns an AddressDialogServiceResult.
 */
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Module.Interface.AddressDialog
{
	public interface IAdressDialogService
	{
		AddressDialogServiceResult ShowDialog(PostalAddress address, bool extendedAddr);
	}
}
