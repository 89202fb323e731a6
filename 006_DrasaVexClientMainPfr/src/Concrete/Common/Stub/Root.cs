/*
 * Root record type that adds no members to those inherited from SDRootRecord.
 */
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords.TrRecords;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.Volume;

namespace DrasaVex.Client.Main.Pfr.Concrete.Common.Stub
{
	internal class Root : SDRootRecord<Root>
	{
	}
}
