/*
 * Fetches editable document rows for a list of document ids.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Server;
using DrasaVex.Domain.DocForm.Criteria;

namespace DrasaVex.Domain.DocForm.Changer {
	[Serializable]
	[ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.DocForm.Changer.DocFormChangerEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class DocFormChangerEditList : BusinessListBase<DocFormChangerEditList, DocFormChangerEdit>
	{
        public static DocFormChangerEditList GetDocuments(List<Guid> docs) {
            // The ids are passed in ChangeDocFormNumCriteria; the data portal resolves the factory
            // from the ObjectFactory type name string and runs its fetch there.
            return DataPortal.Fetch<DocFormChangerEditList>(new ChangeDocFormNumCriteria(docs));
        }
    }
}
