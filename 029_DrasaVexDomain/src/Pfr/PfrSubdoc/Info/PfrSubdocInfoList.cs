using System;
using System.Data.SqlClient;

using Csla;

using Csla.Server;
using System.Data.SqlTypes;
namespace DrasaVex.Domain.Pfr.PfrSubdoc.Info
{
	//class declaration
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.Pfr.PfrSubdoc.Info.PfrSubdocInfoListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class PfrSubdocInfoList : Csla.ReadOnlyListBase<PfrSubdocInfoList, PfrSubdocInfo>
    {

    #region parent/child overrites & transactions
	#endregion    


    

    #region System overwrites
    #endregion    
  
        
    #region initialization
	#endregion
    }// class end


}// namespace end
