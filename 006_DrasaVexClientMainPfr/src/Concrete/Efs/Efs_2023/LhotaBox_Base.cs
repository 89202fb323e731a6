/*
 * Declares a box type for LhotaRec records. It adds no members, so all storage and behaviour come
 * from SDBox<LhotaRec>.
 */
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Export.Efs;
using DrasaVex.Client.Main.Pfr.PfrPersons.Linking;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Pfr.Import.Efs;
using DrasaVex.Client.Main.Pfr.Check.Common;

namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    internal class LhotaBox_Base : SDBox<LhotaRec>
    {
    }
}
