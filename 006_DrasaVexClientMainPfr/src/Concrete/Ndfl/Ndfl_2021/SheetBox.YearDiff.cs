/*
 * Year used for rate lookup: the report start year, else 2021.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
	internal partial class SheetBox
	{
		private int GetActualYear()
		{
			if (RootRecord != null)
			{
				return RootRecord.ReportBegDate.Year;
			}
			else
			{
				return 2021;
			}
		}
	}
}
