using System;
using Csla;

using Csla.Server;
namespace DrasaVex.Domain.PgTest.Info
{
	//class declaration
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.PgSql.PgTest.Info.PgTestInfoListFactory, DrasaVex.Server.Factory.Main.PgSql")]
    public class PgTestInfoList : Csla.ReadOnlyListBase<PgTestInfoList, PgTestInfo>
    {

    }// class end


}// namespace end
