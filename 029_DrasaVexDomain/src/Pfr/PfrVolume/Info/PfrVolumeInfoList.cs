using System;
using Csla;

using Csla.Server;
namespace DrasaVex.Domain.Pfr.PfrVolume.Info
{
	//class declaration
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Pfr.PfrVolume.Info.PfrVolumeInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PfrVolumeInfoList : Csla.ReadOnlyListBase<PfrVolumeInfoList, PfrVolumeInfo>
    {
    }
}
