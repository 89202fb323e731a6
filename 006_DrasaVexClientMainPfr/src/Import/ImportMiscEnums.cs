/*
 * Declares small option enums across four namespaces: mass-import form type, handling of
 * unlinkable persons, file version, person collisions on raw import, the recalc action and
 * passport matching.
 */
namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
	internal enum PmiFormType { None, Ndfl2, Ndfl6m, Ndfl6y }
	internal enum ImMassPDUnlinkableAction { LoadAllUnlinked, LoadUnlinkableUnlinked, DontLoadUnlinkable, DontLoadAllDocument }
	/// <summary>Format version of a mass-imported file.</summary>
	internal enum FileVersion { f501, f502, f503, f505, f506 }
}

namespace DrasaVex.Client.Main.Pfr.Import.RawPersons
{
	internal enum EnPersCollision { DontImport, Replace, Enrich }
}

namespace DrasaVex.Client.Main.Pfr.Check
{
	internal enum EnRecalcAction { Checking, Recalc }
}

namespace DrasaVex.Client.Main.Pfr.PfrPersons.Linking
{
	internal enum PassportType { Id, Name }
}
