/*
 * Editable list of tree nodes whose loading goes to the server factory named in the ObjectFactory
 * attribute. The node type in turn holds a list of this type for its children.
 */
using Csla; using Csla.Server;
using DrasaVex.Domain.TreeContainer.Node.Criteria;
using System; using System.Collections.Generic;

namespace DrasaVex.Domain.TreeContainer.Node.Edit
{
    [Serializable]
    [ObjectFactory("DrasaVex.Server.Factory.Main.SqlServer.TreeContainer.Node.Edit.TreeContainerNodeEditListFactory, DrasaVex.Server.Factory.Main.SqlServer")]
    public class TreeContainerNodeEditList : BusinessListBase<TreeContainerNodeEditList, TreeContainerNodeEdit>
    {
        /// <summary>
        /// Packs the arguments into a BranchOfficeDocsCriteria and fetches through the data portal.
        /// The nullable ids are passed unchanged, so null filters reach the factory as null.
        /// </summary>
        public static TreeContainerNodeEditList GetBranchOfficeDocs(Guid? id, Guid? taxPayerId, Guid? reportPeriodId, Guid? reportStreamId, Guid? docFormId, Enums.TreeContainerNodeTypes formType)
        {
            return DataPortal.Fetch<TreeContainerNodeEditList>(new BranchOfficeDocsCriteria()
            {
                HeadDocId = id,
                TaxPayerId = taxPayerId,
                ReportPeriodId = reportPeriodId,
                ReportStreamId = reportStreamId,
                DocFormId = docFormId,
                FormType = formType
            });
        }

    }
}
