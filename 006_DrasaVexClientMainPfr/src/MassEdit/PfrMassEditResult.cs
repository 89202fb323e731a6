/*
 * Carries the number of subdocuments a mass edit affected.
 */
namespace DrasaVex.Client.Main.Pfr.MassEdit
{
	class PfrMassEditResult
	{
		public int AffectedSubdocsCount;		
	}
}
