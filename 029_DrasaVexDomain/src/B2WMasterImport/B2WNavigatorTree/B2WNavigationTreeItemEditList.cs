/*
 * Builds a flat list of navigation tree items from an OLE DB source holding taxpayers, their
 * report streams, their executives and their branches. DataPortal_Fetch opens the connection, adds
 * one root node, then for each taxpayer row adds a taxpayer node followed by three section
 * headers; GetReportStreams, GetExecutive and GetBranchs fill those headers. A header is dropped
 * again when its helper finds no rows. Each item is placed twice, once through Id/ParentId and
 * once through TreeId/TreeParentId. Items already known to ImportB2WCash take the stored B2NId as
 * their Id. The helpers read the _conn field, which the fetch sets before calling them.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using Csla;
using DrasaVex.Core;
using DrasaVex.Domain.B2WMasterImport.B2WConnection;
using DrasaVex.Domain.B2WMasterImport.B2WCash;
using DrasaVex.Domain.B2WMasterImport.Criteria;
using DrasaVex.Domain.Enums;
using b2wlink = DrasaVex.Domain.B2WMasterImport.B2NImportLinkB2W.Edit.B2NImportLinkEdit;

namespace DrasaVex.Domain.B2WMasterImport.B2WNavigatorTree
{
    [Serializable]
    public class B2WNavigationTreeItemEditList : BusinessListBase<B2WNavigationTreeItemEditList, B2WNavigationTreeItemEdit>
    {
        /// <summary>
        /// Wraps the five arguments in a B2WUniversalCriteria and hands it to the CSLA data portal,
        /// which creates the list and runs DataPortal_Fetch with that criteria.
        /// </summary>
        public static B2WNavigationTreeItemEditList GetB2WNavigationTreeItemEditList(int idB2W, Guid idB2N, string contoraCode, int contoraType, bool isMerge) => Csla.DataPortal.Fetch<B2WNavigationTreeItemEditList>(new DrasaVex.Domain.B2WMasterImport.Criteria.B2WUniversalCriteria(idB2W, idB2N, contoraCode, contoraType, isMerge));

        /// <summary>
        /// Kept out of serialization, so the connection is only usable during the fetch call that
        /// assigns it.
        /// </summary>
        [NonSerialized]
        private OleDbConnection _conn;
        B2WUniversalCriteria _criteria;

        /// <summary>
        /// Получение
        /// </summary>
        /// <param name="criteria">Критерий</param>
        [RunLocal]
        protected void DataPortal_Fetch(B2WUniversalCriteria criteria)
        {
            // If no connection is available, the fetch returns with an empty list, without even
            // the root node.
            _conn = B2WConnection.B2WConnection.GetConnection();
            if (_conn == null) return;
            _criteria = criteria;
            // No item ever gets this Id, so using it as the root's ParentId leaves the root
            // without a parent in the list.
            var allTaxPayersId = Guid.NewGuid();
            var rootId = Guid.NewGuid();
            B2WNavigationTreeItemEdit tmp = DataPortal.CreateChild<B2WNavigationTreeItemEdit>();
            tmp.Id = rootId;
            // TreeId/TreeParentId form a second hierarchy beside Id/ParentId; the root's TreeId is
            // kept in b2NParentId so every taxpayer node hangs under it in that hierarchy.
            tmp.TreeId = Guid.NewGuid();
            tmp.ParentId = allTaxPayersId;
            var b2NParentId = tmp.TreeId;
            tmp.TreeParentId = allTaxPayersId;
            tmp.Label = "<b><u>Налогоплательщики, сдающие отчетность</u></b>";
            tmp.ItemType = NavigatorItemType.GlobalTaxPayers;
            Add(tmp);
            // For each person, Iif takes natural-person columns when p.type is 1 and legal-person
            // columns otherwise. Natural persons get an empty KPP and a name joined from surname,
            // name and patronymic.
            var tCmd = new OleDbCommand("select a.PersonID As PersonID, Iif (p.type=1, np.INN, lp.INN) As INN, Iif (p.type=1, '', lp.KPP) As KPP, Iif (p.type=1, np.Surname + ' ' + np.Name + ' ' + np.Patronymic, lp.ShortName) As SName, p.Type As ObjType, Iif (p.type=1, np.id, lp.id) As RealId from  ((AccPerson As a INNER JOIN Person As p ON p.ID=a.PersonID) LEFT JOIN LegalPerson As lp ON p.PersonRealId = lp.id) LEFT JOIN NaturalPerson As np ON p.PersonRealId = np.id ", _conn);
            var taxpayerReader = tCmd.ExecuteReader();
            // When no reader comes back, only the root node stays in the list.
            if (taxpayerReader != null)
            {
                while (taxpayerReader.Read())
                {
                    tmp = DataPortal.CreateChild<B2WNavigationTreeItemEdit>();
                    tmp.Id = Guid.NewGuid();
                    tmp.ParentId = rootId;
                    tmp.TreeId = Guid.NewGuid();
                    tmp.TreeParentId = b2NParentId;
                    // TreeId is never replaced by a link lookup, so this value stays the tree
                    // parent for the taxpayer's section headers.
                    var b2NTpId = tmp.TreeId;
                    // The label puts the tax numbers in bold brackets before the name. INN "123",
                    // KPP "456" and name "Alpha" give "<b>[123, 456]</b> Alpha"; with a blank KPP
                    // it is "<b>[123]</b> Alpha".
                    tmp.Label = "<b>[" + taxpayerReader["INN"] + (!String.IsNullOrWhiteSpace(taxpayerReader["KPP"].ToString()) ? ", " : "") + taxpayerReader["KPP"] + "]</b> " + taxpayerReader["SName"];
                    tmp.ItemType = NavigatorItemType.OneTaxPayer;
                    // A DBNull column turns into "" through ToString, and Convert.ToInt32("")
                    // throws a FormatException, so these three ids must be present in every row.
                    tmp.B2wId = Convert.ToInt32(taxpayerReader["PersonId"].ToString());
                    tmp.B2WType = Convert.ToInt32(taxpayerReader["ObjType"].ToString());
                    tmp.B2wPersonId = Convert.ToInt32(taxpayerReader["RealId"].ToString());
                    // Same numbers as the label but with no space or markup, for example "123,456"
                    // or just "123". It is the lookup key for the taxpayer and the prefix of every
                    // child item's context.
                    var context0 = taxpayerReader["INN"] + (!String.IsNullOrWhiteSpace(taxpayerReader["KPP"].ToString()) ? "," + taxpayerReader["KPP"] : "");
                    tmp.Context = context0;
                    // A cached link is matched on the B2W id, the object type and this context
                    // string. When a link is found, the item takes the linked B2NId as its Id and
                    // the link is written back through AddOrUpdateLink. Exists records whether a
                    // match was found.
                    var link = ImportB2WCash.GetLink(tmp.B2wId, B2WObjectType.TaxPayer, tmp.Context);
                    tmp.Exists = link != null;
                    if (link != null)
                    {
                        tmp.Id = link.B2NId;
                        ImportB2WCash.AddOrUpdateLink(tmp.B2wId, B2WObjectType.TaxPayer, tmp.Id, tmp.Context);
                    }
                    Add(tmp);
                    //TaxPayer sections
                    var allRsId = Guid.NewGuid();
                    // Read after the possible Id replacement, so the section headers' ParentId
                    // points at the linked id whenever one exists.
                    var b2NTpId2 = tmp.Id;
                    var b2WTpId2 = tmp.B2wId;
                    tmp = DataPortal.CreateChild<B2WNavigationTreeItemEdit>();
                    tmp.Id = allRsId;
                    tmp.ParentId = b2NTpId2;
                    tmp.TreeId = Guid.NewGuid();
                    tmp.TreeParentId = b2NTpId;
                    var b2NRsId = tmp.TreeId;
                    tmp.Label = "<b><u>Комплекты отчетности</u></b>";
                    tmp.ItemType = NavigatorItemType.AllReportStreams;
                    Add(tmp);
                    // The header was the last item added, and GetReportStreams adds items only
                    // when it returns true. So on false, the last item is still this empty header,
                    // and it is removed.
                    if (!GetReportStreams(allRsId, b2WTpId2, b2NTpId2, context0, b2NRsId))
                        Remove(this[Count - 1]);
                    var allExecId = Guid.NewGuid();
                    tmp = DataPortal.CreateChild<B2WNavigationTreeItemEdit>();
                    tmp.Id = allExecId;
                    tmp.ParentId = b2NTpId2;
                    tmp.TreeId = Guid.NewGuid();
                    tmp.TreeParentId = b2NTpId;
                    var b2NExecId = tmp.TreeId;
                    tmp.Label = "<b><u>Должностные лица и представители</u></b>";
                    tmp.ItemType = NavigatorItemType.AllExecutive;
                    Add(tmp);
                    // Same removal rule as for report streams: an executive section with no
                    // personnel rows is taken out again.
                    if (!GetExecutive(allExecId, b2WTpId2, b2NTpId2, context0, b2NExecId))
                        Remove(this[Count - 1]);
                    var allBranchId = Guid.NewGuid();
                    tmp = DataPortal.CreateChild<B2WNavigationTreeItemEdit>();
                    tmp.Id = allBranchId;
                    tmp.ParentId = b2NTpId2;
                    tmp.TreeId = Guid.NewGuid();
                    tmp.TreeParentId = b2NTpId;
                    var b2NBranchId = tmp.TreeId;
                    tmp.Label = "<b><u>Обособленные подразделения</u></b>";
                    tmp.ItemType = NavigatorItemType.AllBranches;
                    Add(tmp);
                    // Branches found here get their own report-stream and executive sections
                    // inside GetBranchs.
                    if (!GetBranchs(allBranchId, b2WTpId2, b2NTpId2, context0, b2NBranchId))
                        Remove(this[Count - 1]);
                }
                // The reader is closed only after the loop, because each helper called above opens
                // its own reader on the same connection first.
                taxpayerReader.Close();
            }
        }

        /// <summary>
        /// Получение комплектов отчетности
        /// </summary>
        private bool GetReportStreams(Guid allRsId, int taxPayerId, Guid b2nTaxPayerId, string tpContext, Guid treeParentId)
        {
            // Selects the streams of one person with an allowed AccStreamType; type 5 is included
            // only when B2LocalContext.IsDebug is set. Rows with a non-zero LastYear or LastMonth
            // are left out.
            var rsCmd =
                    new OleDbCommand("select a.ID As StreamID, a.DisplayName As DName, a.TaxOfficeId As TC,a.TaxOffice2Id As TC2, a.AccStreamType As astype from  AccStream As a " + (B2LocalContext.IsDebug
                    ? "where AccStreamType in (1,2,3,4,5,9) "
                    : "where AccStreamType in (1,2,3,4,9) ") + " and a.PersonId = ? and (a.LastYear = 0 or a.LastYear is null)  and (a.LastMonth = 0 or a.LastMonth is null) ",
                _conn);
            // OLE DB binds parameters by position to the "?" marks, so the name given here has no
            // effect on matching.
            rsCmd.Parameters.AddWithValue("@PersonId", taxPayerId);
            var streamReader = rsCmd.ExecuteReader();
            // Becomes true on the first row read and stays false for a person with no matching
            // streams; the caller uses it to drop the section header.
            var retVal = false;
            if (streamReader != null)
            {
                while (streamReader.Read())
                {
                    retVal = true;
                    var tmp = DataPortal.CreateChild<B2WNavigationTreeItemEdit>();
                    tmp.Id = Guid.NewGuid();
                    tmp.ParentId = allRsId;
                    tmp.TreeId = Guid.NewGuid();
                    tmp.TreeParentId = treeParentId;
                    tmp.Label = streamReader["DName"].ToString();
                    tmp.ItemType = NavigatorItemType.OneReportStream;
                    tmp.B2wId = Convert.ToInt32(streamReader["StreamID"].ToString());
                    // Both tax office columns go through ToString and Convert.ToInt32, so a DBNull
                    // in either one throws a FormatException.
                    tmp.TaxId = Convert.ToInt32(streamReader["TC"].ToString());
                    tmp.TaxId2 = Convert.ToInt32(streamReader["TC2"].ToString());
                    tmp.ParentB2WId = taxPayerId;
                    tmp.ParentB2NId = b2nTaxPayerId;
                    // The stream context extends the taxpayer context with the codes that
                    // ImportB2WCash.GetCode returns for both tax office ids and with the stream
                    // type. Taxpayer context "123", codes "X" and "Y", and type 2 give
                    // "123,X,Y,2".
                    tmp.Context = tpContext + "," + ImportB2WCash.GetCode(tmp.TaxId) + "," + ImportB2WCash.GetCode(tmp.TaxId2) + "," + Convert.ToInt32(streamReader["astype"]);
                    var link = ImportB2WCash.GetLink(tmp.B2wId, B2WObjectType.ReportStream, tmp.Context);
                    tmp.Exists = link != null;
                    if (tmp.Exists)
                    {
                        tmp.Id = link.B2NId;
                        ImportB2WCash.AddOrUpdateLink(tmp.B2wId, B2WObjectType.ReportStream, tmp.Id, tmp.Context);
                    }
                    Add(tmp);
                }
                streamReader.Close();
            }
            return retVal;
        }

        /// <summary>
        /// Получение ответственных за предоставлении отчетности
        /// </summary>
        private bool GetExecutive(Guid allExecId, int taxPayerId, Guid b2nTaxPayerId, string tpContext, Guid treeParentId)
        {
            // Lists the personnel whose jobplaceid is the given person, joined to their own person
            // record. Active warrants are joined with LEFT JOIN, so a worker with two active
            // warrants yields two rows and two items.
            var execCmd =
                    new OleDbCommand("select prs.ID As PersonID, Iif (p.type=1, np.Surname + ' ' + np.Name + ' ' + np.Patronymic, lp.ShortName) As SName, prs.PostName As post1, w.Caption As warr, p.Type As ObjType, Iif (p.type=1, np.id, lp.id) As RealId from  ((((Personnel As prs INNER JOIN Person As p ON prs.workerid = p.ID) LEFT JOIN LegalPerson As lp ON p.PersonRealId = lp.id) LEFT JOIN NaturalPerson As np ON p.PersonRealId = np.id) LEFT JOIN Warrants As w ON (w.Workerid = prs.id and w.isactive = 1)) where prs.jobplaceid = ?",
                _conn);
            execCmd.Parameters.AddWithValue("@JobPlaceId", taxPayerId);
            var retVal = false;

            var workerReader = execCmd.ExecuteReader();
            if (workerReader != null)
            {
                while (workerReader.Read())
                {
                    retVal = true;
                    var tmp = DataPortal.CreateChild<B2WNavigationTreeItemEdit>();
                    tmp.Id = Guid.NewGuid();
                    tmp.ParentId = allExecId;
                    tmp.TreeId = Guid.NewGuid();
                    tmp.TreeParentId = treeParentId;
                    // A blank post becomes "Организация-представитель". An active warrant is added
                    // after "<br>". Post "Head", name "Ivanov" and no warrant give "Head: Ivanov".
                    // Trim removes the trailing space left when there is no warrant.
                    tmp.Label = ((!String.IsNullOrWhiteSpace(workerReader["post1"].ToString())
                                    ? workerReader["post1"].ToString()
                                    : "Организация-представитель") + ": " +
                                (!String.IsNullOrWhiteSpace(workerReader["SName"].ToString())
                                    ? workerReader["SName"].ToString()
                                    : "") + " " +
                                (workerReader["warr"] == DBNull.Value ? "" : ("<br>" + workerReader["warr"]))).Trim();
                    tmp.ItemType = NavigatorItemType.OneExecutive;
                    tmp.B2wId = Convert.ToInt32(workerReader["PersonID"].ToString());
                    tmp.B2WType = Convert.ToInt32(workerReader["ObjType"].ToString());
                    tmp.B2wPersonId = Convert.ToInt32(workerReader["RealId"].ToString());
                    tmp.ParentB2WId = taxPayerId;
                    tmp.ParentB2NId = b2nTaxPayerId;
                    // The context joins taxpayer context, name and post with commas, using the
                    // same fallback for a blank post. Context "123", name "Ivanov" and post "Head"
                    // give "123,Ivanov,Head".
                    tmp.Context = tpContext + "," + (!String.IsNullOrWhiteSpace(workerReader["SName"].ToString())
                                                        ? workerReader["SName"].ToString()
                                                        : "") + "," + (!String.IsNullOrWhiteSpace(workerReader["post1"].ToString())
                                                        ? workerReader["post1"].ToString()
                                                        : "Организация-представитель");
                    // Only type 1 rows, which the query fills from natural-person columns, get
                    // Context2; it holds just the name and is used for the second lookup below.
                    if (tmp.B2WType == 1)
                    {
                        tmp.Context2 = !String.IsNullOrWhiteSpace(workerReader["SName"].ToString())
                                        ? workerReader["SName"].ToString()
                                        : "";
                    }
                    b2wlink link = null;
                    // Type 1 workers are looked up as Envoy and all other types as Employe. On a
                    // hit, the item's Id is replaced in the same way as for taxpayers.
                    link = ImportB2WCash.GetLink(tmp.B2wId, tmp.B2WType == 1 ? B2WObjectType.Envoy : B2WObjectType.Employe, tmp.Context);
                    tmp.Exists = link != null;
                    if (tmp.Exists)
                    {
                        tmp.Id = link.B2NId;
                        ImportB2WCash.AddOrUpdateLink(tmp.B2wId, tmp.B2WType == 1 ? B2WObjectType.Envoy : B2WObjectType.Employe, tmp.Id, tmp.Context);
                    }
                    // For type 1, the natural person is also looked up by RealId and Context2. A
                    // hit only refreshes that cached link and does not change the item's Id or
                    // Exists.
                    if (tmp.B2WType == 1)
                    {
                        link = ImportB2WCash.GetLink(tmp.B2wPersonId, B2WObjectType.NaturalPerson, tmp.Context2);
                        if (link != null)
                        {
                            ImportB2WCash.AddOrUpdateLink(tmp.B2wPersonId, B2WObjectType.NaturalPerson, link.B2NId, tmp.Context2);
                        }
                    }
                    Add(tmp);
                }
                workerReader.Close();
            }
            return retVal;
        }

        /// <summary>
        /// Получение информации об обособленных подразделениях
        /// </summary>
        private bool GetBranchs(Guid allBranchId, int taxPayerId, Guid b2nTaxPayerId, string tpContext, Guid treeParentId)
        {
            // Same person query as the taxpayer list, but it starts from the Branches rows whose
            // ParentPersonID is the given taxpayer. PersonID here is the branch's own Person id.
            var tCmd = new OleDbCommand("select p.ID As PersonID, Iif (p.type=1, np.INN, lp.INN) As INN, Iif (p.type=1, '', lp.KPP) As KPP, Iif (p.type=1, np.Surname + ' ' + np.Name + ' ' + np.Patronymic, lp.ShortName) As SName, p.Type As ObjType, Iif (p.type=1, np.id, lp.id) As RealId from  ((Branches As a INNER JOIN Person As p ON p.ID=a.ChildPersonID) LEFT JOIN LegalPerson As lp ON p.PersonRealId = lp.id) LEFT JOIN NaturalPerson As np ON p.PersonRealId = np.id  where a.ParentPersonID= ?", _conn);
            tCmd.Parameters.AddWithValue("@ParentPersonId", taxPayerId);
            var retVal = false;
            var taxpayerReader = tCmd.ExecuteReader();
            if (taxpayerReader != null)
            {
                while (taxpayerReader.Read())
                {
                    retVal = true;
                    var tmp = DataPortal.CreateChild<B2WNavigationTreeItemEdit>();
                    var id = Guid.NewGuid();
                    tmp.Id = id;
                    tmp.ParentId = allBranchId;
                    tmp.TreeId = Guid.NewGuid();
                    tmp.TreeParentId = treeParentId;
                    // The branch's TreeId, which stays the tree parent of its report-stream and
                    // executive section headers.
                    var b2NBranchId = tmp.TreeId;
                    tmp.Label = "<b>[" + taxpayerReader["INN"] + (!String.IsNullOrWhiteSpace(taxpayerReader["KPP"].ToString()) ? ", " : "") + taxpayerReader["KPP"] + "]</b> " + taxpayerReader["SName"];
                    tmp.ItemType = NavigatorItemType.OneBranch;
                    tmp.B2wId = Convert.ToInt32(taxpayerReader["PersonId"].ToString());
                    tmp.B2WType = Convert.ToInt32(taxpayerReader["ObjType"].ToString());
                    tmp.B2wPersonId = Convert.ToInt32(taxpayerReader["RealId"].ToString());
                    tmp.ParentB2WId = taxPayerId;
                    tmp.ParentB2NId = b2nTaxPayerId;
                    // Branches are looked up in the cache as TaxPayer objects, with the same
                    // INN/KPP context format as top-level taxpayers.
                    var context0 = taxpayerReader["INN"] + (!String.IsNullOrWhiteSpace(taxpayerReader["KPP"].ToString()) ? "," + taxpayerReader["KPP"] : "");
                    tmp.Context = context0;
                    var link = ImportB2WCash.GetLink(tmp.B2wId, B2WObjectType.TaxPayer, tmp.Context);
                    tmp.Exists = link != null;
                    if (tmp.Exists)
                    {
                        tmp.Id = link.B2NId;
                        ImportB2WCash.AddOrUpdateLink(tmp.B2wId, B2WObjectType.TaxPayer, tmp.Id, tmp.Context);
                    }
                    Add(tmp);
                    //TaxPayer sections
                    var allRsId = Guid.NewGuid();
                    var b2NTpId2 = tmp.Id;
                    var b2WTpId2 = tmp.B2wId;
                    tmp = DataPortal.CreateChild<B2WNavigationTreeItemEdit>();
                    tmp.Id = allRsId;
                    tmp.ParentId = b2NTpId2;
                    tmp.TreeId = Guid.NewGuid();
                    tmp.TreeParentId = b2NBranchId;
                    var b2NRsId = tmp.TreeId;
                    tmp.Label = "<b><u>Комплекты отчетности</u></b>";
                    tmp.ItemType = NavigatorItemType.AllReportStreams;
                    Add(tmp);
                    // Branches get report-stream and executive sections but no branch section of
                    // their own, so nesting stops one level below the taxpayer. The empty-header
                    // removal works as at top level.
                    if (!GetReportStreams(allRsId, b2WTpId2, id, context0, b2NRsId))
                        Remove(this[Count - 1]);
                    var allExecId = Guid.NewGuid();
                    tmp = DataPortal.CreateChild<B2WNavigationTreeItemEdit>();
                    tmp.Id = allExecId;
                    tmp.ParentId = b2NTpId2;
                    tmp.TreeId = Guid.NewGuid();
                    tmp.TreeParentId = b2NBranchId;
                    var b2NExecId = tmp.TreeId;
                    tmp.Label = "<b><u>Должностные лица и представители</u></b>";
                    tmp.ItemType = NavigatorItemType.AllExecutive;
                    Add(tmp);
                    if (!GetExecutive(allExecId, b2WTpId2, id, context0, b2NExecId))
                        Remove(this[Count - 1]);
                }
                taxpayerReader.Close();
            }
            // True when at least one branch row was read; the fetch then keeps the branch header.
            return retVal;
        }
    }
}
