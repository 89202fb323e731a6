/*
 * Lists field kinds: person name parts, report year and month, and correction type.
 */
namespace DrasaVex.Client.Main.Pfr.SDCore
{
	internal enum ExpressFieldType
	{
		None,
		Surname,
		Name,
		Patronymic,
		RepYear,
		RepMonth,
		CorrType
	}
}
