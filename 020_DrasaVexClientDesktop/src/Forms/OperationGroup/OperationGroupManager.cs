/*
 * Runs a group operation of a chosen OperationGroupTypeEnum over a set of navigator report slots,
 * then asks the navigator to refresh. GroupOperationShow loads the slots by id when only ids are
 * given and keeps the slots whose document exists. It then dispatches on the operation type. Some
 * operations go straight to exporters or KELite group handlers. The dialog-based ones fetch
 * document group data, wrap it in OperationGroupOptions and hand it to ShowF, which opens the
 * OperationGroup form and reports whether it succeeded. Only branches that set the result flag
 * publish the refresh events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Csla;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Client.Solver;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using CommonServiceLocator;
using Prism.Events;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Desktop.Forms.OperationGroup
{
    public class OperationGroupManager
    {
        /// <summary>
        /// Метод вызова формы групповых операций
        /// </summary>
        public static void GroupOperationShow(OperationGroupTypeEnum otype, List<NavigatorReportSlotInfo> list = null, List<Guid> listGuid = null, Guid? navigatorId = null, TreeContainerNodeTypes formType = TreeContainerNodeTypes.None)
        {

            // When no slot list is passed, listGuid must be supplied. Each id in it is fetched one
            // by one through the data portal.
            if (list == null)
            {
                list = new List<NavigatorReportSlotInfo>();
                foreach (var l in listGuid)
                {
                    list.Add(DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(l)));
                }
            }


            //Выбираем документы в статусе обработан для операций 
            var docStsCompiled = list.Where(l => l.DocStatus != DocumentStatus.NotExist).ToList();
            // The cast to Guid requires every kept slot to carry a DocumentId.
            var docIdStsCompiled = docStsCompiled.Select(l2 => (Guid)l2.DocumentId).ToList();
            // Despite its name, this holds the slot objects in Ready status, not their ids. Only
            // the two KELite operations use it.
            var docIdStsAccepted = docStsCompiled.Where(le => le.DocStatus == DocumentStatus.Ready).ToList();


            List<DocumentGroupInfo> lInfos;

            // Proceeds when at least one document exists and, for SendToKLite or DeKeLite, at
            // least one of them is Ready. For example, three existing slots with none Ready let
            // Print through but send SendToKLite to the message box below.
            if (docStsCompiled.Any() && ((otype != OperationGroupTypeEnum.SendToKLite &&
                                otype != OperationGroupTypeEnum.DeKeLite) || docIdStsAccepted.Count > 0))
            {

                // Set only by branches after which the navigator should be refreshed.
                // CreateGroupImage and ExportImagesToFile leave it false.
                bool res = false;
                switch (otype)
                {

                    case OperationGroupTypeEnum.CreateGroupImage:
                        var mx = new System.Collections.ObjectModel.Collection<object>();

                        foreach (var item in docStsCompiled)
                        {
                            if (item.DocumentId != null)
                            {
                                var solver = new SolverRequest();
                                // Documents for which the sharing check fails are left out of the
                                // image group rather than stopping the whole operation.
                                if (!solver.CheckAndRegisterSharing((Guid)item.DocumentId))
                                    continue;
                            }
                            mx.Add(item.DocumentId.ToString());
                        }

                        Starter.MoldAndShowGroupDoc(mx);

                        break;
                    case OperationGroupTypeEnum.CreateGroupDoc:
                    case OperationGroupTypeEnum.ExportToAces:
                    case OperationGroupTypeEnum.SetAccepted:
                    case OperationGroupTypeEnum.DeleteDocs:
                    case OperationGroupTypeEnum.AddForTransportation:
                    case OperationGroupTypeEnum.ChangeStatusWork:
                    case OperationGroupTypeEnum.ChangeStatusReady:
                    case OperationGroupTypeEnum.ChangeStatusSend:
                    case OperationGroupTypeEnum.ExportToDisk:
                    case OperationGroupTypeEnum.Print:
                    case OperationGroupTypeEnum.VerifyToKs:
                    case OperationGroupTypeEnum.VerifyToXsd:
                    case OperationGroupTypeEnum.VerifyToKLite:
                        {
                            lInfos = null;
                            OperationGroupOptions opts1 = null;
                            using (WaitFormManager.Show("Подождите", "... Идет подготовка документов ..."))
                            {
                                // The fetch runs inside the wait form's using block, so the wait
                                // form is closed before the modal dialog opens in ShowF.
                                lInfos = DataPortal.Fetch<DocumentGroupInfoList>(new DocumentGroupCriteria(3, null,
                                    docStsCompiled.Select(le => (Guid) le.DocumentId.Value).ToList())).ToList();


                                // The id list is rebuilt from the fetched group infos, not from
                                // the input slots. The form therefore sees only documents the
                                // fetch returned.
                                opts1 =
                                    new OperationGroupOptions(otype, lInfos,
                                        lInfos.Select(l2 => (Guid) l2.DocumentId.Value).ToList(), formType);
                            }

                            // Refresh happens only when ShowF reports success.
                            bool ok = ShowF(opts1);
                            if (ok)
                                res = true;
                        }
                        break;
                        
                        case OperationGroupTypeEnum.ExportImagesToFile:

                            Exporter exporterDoc = new Exporter();
                            // The outer check guarantees at least one id, so the else branch
                            // always exports exactly one document.
                            if (docIdStsCompiled.Count > 1)
                            {
                                exporterDoc.AskAndExportDocuments( docIdStsCompiled);
                            }
                            else
                                exporterDoc.AskAndExportDocument(docIdStsCompiled.FirstOrDefault());
                            break;
                        case OperationGroupTypeEnum.PackAndUnPackDoc:
                            Exporter exporter = new Exporter();
                            exporter.CheckDocumentsAndShowResults(docIdStsCompiled);
                            // Marked successful regardless of what the check reports.
                            res = true;
                            break;

                    

                    // SendToKLite and DeKeLite call the same handler and differ only in the
                    // boolean flag.
                    case OperationGroupTypeEnum.SendToKLite:
                        KELite_Group ke_g = new KELite_Group();
                        ke_g.Execute(docIdStsAccepted, true);
                        res = true;
                        break;
                    case OperationGroupTypeEnum.DeKeLite:
                        KELite_Group de_ke_g = new KELite_Group();
                        de_ke_g.Execute(docIdStsAccepted, false);
                        res = true;
                        break;

                    case OperationGroupTypeEnum.ExportToXmlSpecial:

                        //Convert to new document info
                        List<NavigatorReportSlotInfo> inf = new List<NavigatorReportSlotInfo>();
                        foreach (var l in docStsCompiled)
                        {
                            // Each document's slot info is fetched again from the data portal by
                            // its DocumentId before being handed to KELite_Group_Save.
                            inf.Add(DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria((Guid)l.DocumentId)));
                        }

                        KELite_Group_Save ke_gs = new KELite_Group_Save();
                        ke_gs.execute(inf);
                        res = true;
                        break;
                }

                if (res)
                {
                    // The child-node refresh is published first, then the full navigator refresh.
                    // Both use Guid.Empty when no navigatorId was given.
                    var eawc = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();

                    eawc.Publish(new B2NodeChildRefreshEventArgs
                    {
                        ItemType = NavigatorItemType.ReportSlot,
                        ShowKrutilka = true,
                        NavigatorId = navigatorId ?? Guid.Empty
                    });

                    ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs { NavigatorId = navigatorId ?? Guid.Empty});
                }
            }
            else
            {
                // The operation's display name, from OperationGroup.GetTextOpername, is used as
                // the message box caption.
                XtraMessageBox.Show("Не найдено подходящих для выполнения операций документов.\nВнимательнее ознакомьтесь с информацией о документах.", OperationGroup.GetTextOpername( otype), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns true only when the dialog was shown and its GetResult is true. The direct
        /// single-document path returns false, so the caller does not publish its own refresh on
        /// top of the event sent here.
        /// </summary>
        public static bool ShowF(OperationGroupOptions opts)
        {
            var fgo = new OperationGroup((opts));

            // The form reports an empty list itself, and no dialog is shown.
            if (fgo.EmptyList())
            {
                return false;
            }
           
            //if this is one doc -> send event
            if (opts.DocList.Count == 1 && opts.OperType == OperationGroupTypeEnum.SetAccepted && opts.DocList[0].DocStatus != DocumentStatus.NotExist)
            {
                // A single existing document being set to accepted is verified directly, without
                // showing the dialog. A child refresh with no NavigatorId is then published.
                fgo.VerifyToKs(true);


                var eawc = ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<B2NodeChildRefreshEvent>();

                eawc.Publish(new B2NodeChildRefreshEventArgs
                {
                    ItemType = NavigatorItemType.ReportSlot,
                    ShowKrutilka = true
                });

            }
            else
            {
                // Shown modally, so GetResult is read only after the user closes the form.
                fgo.ShowDialog();
                if (fgo.GetResult())
                {
                    return true;
                }

            }
            return false;
        }
    }

    /// <summary>
    /// Carries the operation type, the fetched document infos, their ids and the calling form type
    /// from GroupOperationShow into the OperationGroup form.
    /// </summary>
    public class OperationGroupOptions
    {
        public OperationGroupTypeEnum OperType { get; set; }
        public List<DocumentGroupInfo> DocList { get; set; }
        public List<Guid> DocIdList { get; set; }
        public TreeContainerNodeTypes FormType { get; set; }

        /// <summary>
        /// docIdList defaults to null. GroupOperationShow always passes ids derived from docList.
        /// </summary>
        public OperationGroupOptions(OperationGroupTypeEnum operType, List<DocumentGroupInfo> docList, List<Guid> docIdList = null, TreeContainerNodeTypes formType = TreeContainerNodeTypes.None)
        {
            OperType = operType;
            DocList = docList;
            DocIdList = docIdList;
            FormType = formType;
        }
    }
}
