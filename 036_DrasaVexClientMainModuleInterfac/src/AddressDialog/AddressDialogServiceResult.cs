/*
 * Holds the two values an address dialog hands back, a PostalAddress and a B2Row.
 */
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.DataGridSource;

namespace DrasaVex.Client.Main.Module.Interface.AddressDialog
{
	public class AddressDialogServiceResult
	{
		public PostalAddress Address { get; set; }
		public B2Row AddressRow { get; set; }
	}
}
