/*
 * Carries page settings for a sheet; only the landscape orientation flag is held.
 */
namespace DrasaVex.Client.Exchange.Excel
{
	internal class SheetParams
	{
		public bool isLandscape;
	}
}
