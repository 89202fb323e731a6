using System;
using Csla;

namespace DrasaVex.Domain.File.Dict
{
    [Serializable()]
#if !CSLA_NETCORE
    [Csla.Server.ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.File.Dict.DictAttSetInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
#endif
    public class DictAttSetInfoList : ReadOnlyListBase<DictAttSetInfoList, DictAttSetInfo>
    {

    }
}
