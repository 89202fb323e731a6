/*
 * Decides which context menu items of the navigator are shown and enabled, and what caption, icon
 * or group separator some of them carry. The decision rests on the current selection: the selected
 * report slot, taxpayer, branch, report stream, executive and the focused node of the navigation
 * tree. It also uses the user's document grants and each command's CanExecute check. One method
 * reads this shared selection state and writes directly into the DevExpress bar items, with two
 * helpers called along the way for sorting and group items. Some steps read values set earlier in
 * the same pass, such as the CRS gate separator following the OFR packet visibility, so their
 * order matters.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraVerticalGrid.Rows;
using Unity;
using Microsoft.Win32;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Main.Common.Properties;
using DrasaVex.Client.Main.PrintDoc;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Desktop.Properties;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.DocFormReceiver.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security.Context;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.CoreLib;
using DrasaVex.Client.ExternalComm.Module.Interface;
using DrasaVex.Client.Exchange.DataManager;
using DevExpress.Charts.ReportAdapter;
using DevExpress.XtraGrid.Columns;
using User = DrasaVex.Domain.Security.Context.User;

namespace DrasaVex.Client.Desktop.Navigator
{
    /// <summary>
    /// Главная форма приложения, в рамках приложения может быть только одно окно
    /// </summary>
    public partial class NavigatorForm : XtraForm
    {

        /// <summary>
        /// Recomputes visibility, enabled state and in places the caption, icon or separator of the
        /// listed menu items from the current selection. The collaboration block and unblock items
        /// share every condition: a slot with a document id, debug mode, security switched on, and
        /// a form type in DocsCollabTypes. They differ only in the IsBlocked result, so for an
        /// unchanged blocked state at most one of them shows. The &amp;&amp; chains short-circuit,
        /// so the collaboration manager is resolved and DocumentId.Value is read only after the
        /// null and HasValue checks have passed.
        /// </summary>
        private void InitContextMenu()
        {
            // Контекстное меню документов
            //Block Document for CurUser availability
            bbCollabBlock.Visibility =
                (SelectedReportSlot != null
                 && SelectedReportSlot.DocumentId.HasValue
                 && B2LocalContext.IsDebug
                 && User.SC.Obj.IsSecurityOn
                 && B2Constants.DocsCollabTypes.Contains(SelectedReportSlot.DocFormTypeId)
                 && _container.Resolve<IDocCollabManager>().IsBlocked(SelectedReportSlot.DocumentId.Value) == false)
                    ? BarItemVisibility.Always
                    : BarItemVisibility.Never;

            //UnBlock Document for CurUser availability
            bbCollabUnBlock.Visibility =
                (SelectedReportSlot != null
                 && SelectedReportSlot.DocumentId.HasValue
                 && B2LocalContext.IsDebug
                 && User.SC.Obj.IsSecurityOn
                 && B2Constants.DocsCollabTypes.Contains(SelectedReportSlot.DocFormTypeId)
                 && _container.Resolve<IDocCollabManager>().IsBlocked(SelectedReportSlot.DocumentId.Value) == true)
                    ? BarItemVisibility.Always
                    : BarItemVisibility.Never;

            // These four items only get Visibility set here, and their Enabled state is left as it
            // was. The sign item adds one test to the trust check: the selected slot's status must
            // not be NotExist.
            bbEventDoc.Visibility = ShowEventDoc.CanExecute() ? BarItemVisibility.Always : BarItemVisibility.Never;
            biFnsTrustB2B.Visibility = FnsTrustB2BCanExecute() ? BarItemVisibility.Always : BarItemVisibility.Never;
            biFnsTrustB2BVer.Visibility = FnsTrustB2BVerCanExecute() ? BarItemVisibility.Always : BarItemVisibility.Never;
            biFnsSignB2B.Visibility = (FnsTrustB2BCanExecute() && SelectedReportSlot.DocStatus != DocumentStatus.NotExist) ? BarItemVisibility.Always : BarItemVisibility.Never;

            // Sorting items are handled by a separate helper before the taxpayer, branch and
            // stream items below are evaluated.
            InitSortingContextMenuItem();

            // True when a branch row is selected, or when the tree has focus and its focused
            // node's TYPE cell holds OneBranch. It only picks the wording of the edit and delete
            // captions below. Example: a focused OneBranch node gives the branch-unit wording,
            // while a focused taxpayer node with no selected branch gives the taxpayer wording.
            var currentBranch = SelectedBranch != null || (NavigationTree.Focused && NavigationTree.FocusedNode != null && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneBranch);
            // True only when the tree has focus and its focused node is the first top-level node.
            // The null check comes before the comparison.
            var isRootNode = NavigationTree.Focused && NavigationTree.FocusedNode != null && NavigationTree.FocusedNode ==
                             NavigationTree.Nodes[0];

            // The statistics XML export item is offered only on that root node.
            bbXMLRosStat.Visibility = isRootNode ? BarItemVisibility.Always : BarItemVisibility.Never;

            // Only visibility is driven by the list-export command's check here.
            bbExportGrid.Visibility = ExportExcelList.CanExecute()
                                                                ? BarItemVisibility.Always
                                                                : BarItemVisibility.Never;

            // This pattern is used for most items below: the predicate is computed once and drives
            // both Enabled and Visibility. As a result each such item is hidden exactly when it is
            // disabled, and its check is not run twice.
            var isAddTaxPayerCanExecute = AddTaxPayerCanExecute();
            biAddTaxPayer.Enabled = isAddTaxPayerCanExecute;
            biAddTaxPayer.Visibility = isAddTaxPayerCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isEditTaxpayerCanExecute = EditTaxpayerCanExecute();
            // The caption follows currentBranch rather than the edit predicate, so it is rewritten
            // even when the item ends up hidden.
            biEditTaxPayer.Caption = currentBranch
                                     ? "Сведения об обособленном подразделении"
                                     : "Сведения о налогоплательщике";
            biEditTaxPayer.Enabled = isEditTaxpayerCanExecute;
            biEditTaxPayer.Visibility = isEditTaxpayerCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isDeleteTaxPayerCanExecute = DeleteTaxPayerCanExecute();
            // This uses the same branch-or-taxpayer wording choice as the edit item above.
            biDeleteTaxPayer.Caption = currentBranch
                                       ? "Удалить обособленное подразделение"
                                       : "Удалить налогоплательщика";
            biDeleteTaxPayer.Enabled = isDeleteTaxPayerCanExecute;
            biDeleteTaxPayer.Visibility = isDeleteTaxPayerCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isDeleteBranchsCanExecute = DeleteBranchsCanExecute();
            bbDeleteBranchs.Enabled = isDeleteBranchsCanExecute;
            bbDeleteBranchs.Visibility = isDeleteBranchsCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isPfrCanExecute = PfrPersonsCanExecute();
            biPfrPersons.Enabled = isPfrCanExecute;
            biPfrPersons.Visibility = isPfrCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isAddReportStreamCanExecute = AddReportStreamCanExecute();
            biAddReportStream.Enabled = isAddReportStreamCanExecute;
            biAddReportStream.Visibility = isAddReportStreamCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;
            // The Add icon is shown only when a document branch journal is targeted, either
            // through the focused tree node's TYPE or through the selected taxpayer details row.
            // In every other case the image is cleared, so an icon set on an earlier pass does not
            // carry over.
            if ((NavigationTree.Focused && NavigationTree.FocusedNode != null && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.DocumentBrJournal) ||
                (SelectedTaxPayerDetails != null && SelectedTaxPayerDetails.ItemTypeInfo == NavigatorItemType.DocumentBrJournal))
            {
                biAddReportStream.ImageOptions.Image = Properties.Resources.Add_16x16;
            }
            else
            {
                biAddReportStream.ImageOptions.Image = null;
            }
            // The variable is reused for the plural add-streams item, so from here on it no longer
            // holds the single-stream result.
            isAddReportStreamCanExecute = AddReportStreamsCanExecute();
            bbAddReportStreams.Enabled = isAddReportStreamCanExecute;
            bbAddReportStreams.Visibility = isAddReportStreamCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isAddExecutiveCanExecute = AddExecutiveCanExecute();
            biAddExecutive.Enabled = isAddExecutiveCanExecute;
            biAddExecutive.Visibility = isAddExecutiveCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // Editing a stream needs IsNotGrRS() and one of two alternatives: a focused tree node
            // of type OneReportStream, or a selected stream row that is not a stream group.
            // Example: a focused group node with no selected stream row fails both alternatives
            // and hides the item.
            var isEditReportStreamCanExecute = IsNotGrRS()
                                               && ((NavigationTree.Focused &&
                                                    NavigationTree.FocusedNode != null &&
                                                   (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneReportStream) ||
                                                   (SelectedReportStream != null && SelectedReportStream.ItemTypeInfo != NavigatorItemType.GroupOfReportStreams));

            biEditReportStream.Enabled = isEditReportStreamCanExecute;
            biEditReportStream.Visibility = isEditReportStreamCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isDeleteReportStreamCanExecute = DeleteReportStreamCanExecute();
            biDeleteReportStream.Enabled = isDeleteReportStreamCanExecute;
            biDeleteReportStream.Visibility = isDeleteReportStreamCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isDeleteRSCanExecute = DeleteRSCanExecute();
            bbDeleteRS.Enabled = isDeleteRSCanExecute;
            bbDeleteRS.Visibility = isDeleteRSCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // Adding a document needs a single selection (IsNotGrOp()) and a ReportSlot row in
            // status NotExist. It also needs the Create grant for that slot's form type within its
            // report stream. Example: a slot in status Ready fails the NotExist test, so this item
            // hides and the edit item below can appear instead.
            var isAddDocumentCanExecute = IsNotGrOp() && SelectedReportSlot != null
                                            && SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot
                                            && SelectedReportSlot.DocStatus == DocumentStatus.NotExist
                                            && User.SC.Obj.IsGrantForDocType(DocPermissions.Create,
                                                                         SelectedReportSlot.DocFormTypeId,
                                                                         SelectedReportSlot.ReportStreamId);

            biAddDocument.Enabled = isAddDocumentCanExecute;
            biAddDocument.Visibility = isAddDocumentCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The edit-or-view item is the status complement of the add item: the slot must
            // already have a document, and the Refresh grant is checked against that document's
            // id.
            var isEditDocCanExecute = IsNotGrOp() && SelectedReportSlot != null
                                           && SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot
                                           && SelectedReportSlot.DocStatus != DocumentStatus.NotExist
                                           && User.SC.Obj.IsGrantForDoc(DocPermissions.Refresh, SelectedReportSlot.DocumentId
                                                                                                                   .Value);
            biEditDoc.Enabled = isEditDocCanExecute;
            biEditDoc.Visibility = isEditDocCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;
            // Only an in-progress document gets the edit caption and edit icon. Any other case,
            // including a hidden item, falls back to the view caption and icon, so both are reset
            // on each pass.
            if (isEditDocCanExecute && SelectedReportSlot.DocStatus == DocumentStatus.InProgress)
            {
                biEditDoc.Caption = "Редактировать документ";
                biEditDoc.ImageOptions.Image = Properties.Resources.Edit_16x16;
            }
            else
            {
                biEditDoc.Caption = "Просмотр документа";
                biEditDoc.ImageOptions.Image = Properties.Resources.TextBox_16x16;
            }

            // Document removal relies entirely on its own check method.
            var isDeleteDocCanExecute = RemoveDocCanExecute();
            biDeleteDoc.Enabled = isDeleteDocCanExecute;
            biDeleteDoc.Visibility = isDeleteDocCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            //exchange kontur отправить базонабор в КонтурЭкстерн
            var isKELiteCheckCanExecute = KELite_Check_CanExecute();
            // The exchange-service items follow, each driven by its own check method.
            biKELiteCheck.Enabled = (isKELiteCheckCanExecute);
            biKELiteCheck.Visibility = isKELiteCheckCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The variable is reused for the bank packet item, so the check item and the bank item
            // share a name but not a result.
            isKELiteCheckCanExecute = Packet_Bank_CanExecute();
            biPacketBank.Enabled = (isKELiteCheckCanExecute);
            biPacketBank.Visibility = isKELiteCheckCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;


            var isKELiteSendPFRCanExecute = KELite_Send_PFR_CanExecute();
            biKELiteSendPFR.Enabled = (isKELiteSendPFRCanExecute);
            biKELiteSendPFR.Visibility = isKELiteSendPFRCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isKELiteSendSFRCanExecute = KELite_Send_SFR_CanExecute();
            biKELiteSendSFR.Enabled = (isKELiteSendSFRCanExecute);
            biKELiteSendSFR.Visibility = isKELiteSendSFRCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isKELiteSendCanExecute = KELite_Send_CanExecute();
            biKELiteSend.Enabled = isKELiteSendCanExecute;
            biKELiteSend.Visibility = isKELiteSendCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The send caption names the default regulator unless a slot is selected and its
            // report stream type is RosStat. Example: with no slot selected, or with a slot in any
            // other stream type, the default string stays in the caption.
            string targetRegulator = "ФНС";
            if (SelectedReportSlot != null)
            {
                if (SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.RosStat)
                {
                    targetRegulator = "Росстат";
                }
            }
            // The caption is rebuilt on every pass, even when the send item ends up hidden.
            biKELiteSend.Caption = $"Отправить в {targetRegulator} через Контур.Экстерн";

            var isKELiteLinkCanExecute = KELite_Link_CanExecute();
            biKELiteLink.Enabled = (isKELiteLinkCanExecute);
            biKELiteLink.Visibility = isKELiteLinkCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isKELiteInfoCanExecute = KELite_Info_CanExecute();
            biKELiteInfo.Enabled = (isKELiteInfoCanExecute);
            biKELiteInfo.Visibility = isKELiteInfoCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isKELiteDCSaveCanExecute = KELite_DCSave_CanExecute();
            biKELiteDCSave.Enabled = (isKELiteDCSaveCanExecute);
            biKELiteDCSave.Visibility = isKELiteDCSaveCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            //OFR - отправка ОФР в ФНС
            bool isOFRPacketCanExecute = false;
            // With a single selection (IsNotGrOp()) the one-slot OFR check runs, otherwise the
            // multi-selection check runs. Either result drives the same packet item.
            if (IsNotGrOp())
            {
                isOFRPacketCanExecute = OFRCanExecute_1();
            }
            else
            {
                isOFRPacketCanExecute = OFRCanExecute_many();
            }

            biOFRPacket.Enabled = (isOFRPacketCanExecute);
            biOFRPacket.Visibility = isOFRPacketCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            //OFRCRS - отправка ОФР для fatca в ФНС
            bool isOFRcrsPacketCanExecute = IsNotGrOp()
                                            && SelectedReportSlot != null
                                            && (SelectedReportSlot.DocumentId.HasValue
                                                && (
                                                     SelectedReportSlot.DocStatus == DocumentStatus.Ready
                                                     || SelectedReportSlot.DocStatus == DocumentStatus.InProgress
                                                     || SelectedReportSlot.DocStatus == DocumentStatus.Passed
                                                     )
                                                && (TemplateUtils.IsOfrcrsMain(SelectedReportSlot.DocFormNum) || TemplateUtils.IsOfrCrsBigData(SelectedReportSlot.DocFormNum)));
            //Converter cancel
            biConvertCRS.Enabled = false;
            // The CRS converter item is shown for a single slot holding a document in status
            // Ready, InProgress or Passed. The document's form number must also match either the
            // main or the big-data template check.
            biConvertCRS.Visibility = isOFRcrsPacketCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            //alco - отправка Фармацевстического декларация в РАР
            bool isAlcoPacketCanExecute = IsNotGrOp() && SelectedReportSlot != null &&
                                                          (SelectedReportSlot.DocumentId.HasValue
                                                            && (SelectedReportSlot.DocStatus == DocumentStatus.Ready)
                                                            && (SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.FsRar));
            // The packet item needs a single slot whose document is in status Ready and whose
            // report stream type is FsRar.
            biAlcoPacket.Enabled = (isAlcoPacketCanExecute);
            biAlcoPacket.Visibility = isAlcoPacketCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isOpenOFRGateCommandCanExecute = OpenOFRGateCanExecute();
            biOpenOFRGate.Enabled = (isOpenOFRGateCommandCanExecute);
            biOpenOFRGate.Visibility = isOpenOFRGateCommandCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isOpenCRSGateCommandCanExecute = OpenCRSGateCanExecute();
            biOpenCRSGate.Enabled = (isOpenCRSGateCommandCanExecute);
            biOpenCRSGate.Visibility = isOpenCRSGateCommandCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The CRS gate link starts a new menu group only when the OFR packet item is hidden.
            // This reads the visibility assigned above, so it has to stay after that assignment.
            // Links[0] addresses the item's first placement in a menu.
            if (biOFRPacket.Visibility == BarItemVisibility.Always)
            {
                biOpenCRSGate.Links[0].BeginGroup = false;
            }
            else
            {
                biOpenCRSGate.Links[0].BeginGroup = true;
            }

            // This send item needs one slot with a document in status Ready, stream type Fss and
            // DocFssStatus NotSent. It also needs the FSSExport grant on that document. Example: a
            // Ready document whose DocFssStatus is no longer NotSent hides the item.
            bool isFssSendCanExecute = IsNotGrOp() && SelectedReportSlot != null
                                                   && (SelectedReportSlot.DocumentId.HasValue
                                                     && SelectedReportSlot.DocStatus == DocumentStatus.Ready
                                                     && SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fss
                                                     && SelectedReportSlot.DocFssStatus == DocumentFssStatus.NotSent
                                                     && User.SC.Obj.IsGrantForDoc(DocPermissions.FSSExport, SelectedReportSlot.DocumentId.Value));
            biFssSend.Enabled = isFssSendCanExecute;
            biFssSend.Visibility = isFssSendCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The second send item reuses the variable and the same rules, except that it keys on
            // form type id SfrConfirmOkvedTypeId instead of the stream type. Both items show at
            // once only if a slot passes both tests.
            isFssSendCanExecute = IsNotGrOp() && SelectedReportSlot != null
                                              && (SelectedReportSlot.DocumentId.HasValue
                                                && SelectedReportSlot.DocStatus == DocumentStatus.Ready
                                                && SelectedReportSlot.DocFormTypeId == B2Constants.SfrConfirmOkvedTypeId
                                                && SelectedReportSlot.DocFssStatus == DocumentFssStatus.NotSent
                                                && User.SC.Obj.IsGrantForDoc(DocPermissions.FSSExport, SelectedReportSlot.DocumentId.Value));
            biSfrSend.Enabled = isFssSendCanExecute;
            biSfrSend.Visibility = isFssSendCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The info item needs a document in an Fss stream, but no particular document or fund
            // status.
            bool isFssInfoCanExecute = IsNotGrOp() && SelectedReportSlot != null && (SelectedReportSlot.DocumentId.HasValue)
                                       && SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Fss;
            biFssInfo.Enabled = isFssInfoCanExecute;
            biFssInfo.Visibility = isFssInfoCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;
            isFssInfoCanExecute = false;
            biSfrInfo.Enabled = isFssInfoCanExecute;
            biSfrInfo.Visibility = isFssInfoCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The three status-change items each follow their own check method, one per target
            // status.
            bool isReadyStatusCanExecute = ReadyStatusCanExecute();
            biReadyStatus.Enabled = isReadyStatusCanExecute;
            biReadyStatus.Visibility = isReadyStatusCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isInProgressStatusCanExecute = InProgressStatusCanExecute();
            biInProgressStatus.Enabled = isInProgressStatusCanExecute;
            biInProgressStatus.Visibility = isInProgressStatusCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isPassedStatusCanExecute = PassedStatusCanExecute();
            biPassedStatus.Enabled = isPassedStatusCanExecute;
            biPassedStatus.Visibility = isPassedStatusCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The passed-status caption is built only when that item is available. It uses the
            // receiver dictionary's dative-case agency text for the slot's form id, stream type,
            // form type id and period end. Otherwise the caption keeps whatever text it had
            // before.
            if (isPassedStatusCanExecute)
            {
                string agencyDativeCase = "";

                agencyDativeCase = DocFormReceiverInfoDict.GetTextAgency(
                    DocFormReceiverInfoDict.StringBudgetReceiver.AgencyDocFormReceiver_DativeCase,
                    SelectedReportSlot.DocFormId,
                    SelectedReportSlot.ReportStreamTypeValue,
                    SelectedReportSlot.DocFormTypeId,
                    SelectedReportSlot.PeriodEnd);
                biPassedStatus.Caption = $@"Перевести в состояние {agencyDativeCase}";
            }

            bool isPrintDocCanExecute = PrintDocCanExecute();
            biPrintDoc.Enabled = isPrintDocCanExecute;
            biPrintDoc.Visibility = isPrintDocCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isExportToXmlCanExecute = ExportDocCanExecute();
            biExportToXml.Enabled = isExportToXmlCanExecute;
            biExportToXml.Visibility = isExportToXmlCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isExportToRawCanExecute = ExportRawCanExecute();
            biExportToRaw.Enabled = isExportToRawCanExecute;
            biExportToRaw.Visibility = isExportToRawCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The raw export link opens a new group only for an in-progress document. Every other
            // state, including no selected slot, removes the separator.
            if (SelectedReportSlot != null && SelectedReportSlot.DocStatus == DocumentStatus.InProgress)
            {
                biExportToRaw.Links[0].BeginGroup = true;
            }
            else
            {
                biExportToRaw.Links[0].BeginGroup = false;
            }

            bool isExportPeriodCanExecute = ExportPeriodCanExecute();
            biExportPeriod.Enabled = isExportPeriodCanExecute;
            biExportPeriod.Visibility = isExportPeriodCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isImportToDocCanExecute = ImportToDocCanExecute();
            biImportToDoc.Enabled = isImportToDocCanExecute;
            biImportToDoc.Visibility = isImportToDocCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // Editing an executive or envoy needs a selected row that is not a stream group.
            var isEditExecCanExecute = (SelectedExecOrEnvoy != null
                                        && !(SelectedExecOrEnvoy.ItemType == NavigatorItemType.GroupOfReportStreams));
            biEditExecutive.Enabled = isEditExecCanExecute;
            biEditExecutive.Visibility = isEditExecCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;


            var isDeleteExecCanExecute = DeleteExecutiveCanExecute();
            biDeleteExecutive.Enabled = isDeleteExecCanExecute;
            biDeleteExecutive.Visibility = isDeleteExecCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;


            // The warrant check repeats the same condition, and the SFR warrant item below shares
            // its result, so both warrant items appear and hide together.
            var isWarrantFnsCanExecute = (SelectedExecOrEnvoy != null
                                                                && !(SelectedExecOrEnvoy.ItemType == NavigatorItemType.GroupOfReportStreams));
            biWarrantFns.Enabled = isWarrantFnsCanExecute;
            biWarrantFns.Visibility = isWarrantFnsCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            biWarrantSFR.Enabled = isWarrantFnsCanExecute;
            biWarrantSFR.Visibility = isWarrantFnsCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;


            var isInstantiateCanExecute = InstantiateDocCanExecute();
            biInstantiate.Enabled = isInstantiateCanExecute;
            biInstantiate.Visibility = isInstantiateCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isOpenReadonlyCanExecute = OpenReadonlyCanExecute();
            biOpenInReadonly.Enabled = isOpenReadonlyCanExecute;
            biOpenInReadonly.Visibility = isOpenReadonlyCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            //Корректировка
            var isCorrectReportCommandCanExecute = CorrectReportCanExecute();
            biCorrectReport.Enabled = isCorrectReportCommandCanExecute;
            biCorrectReport.Visibility = isCorrectReportCommandCanExecute
                                        ? BarItemVisibility.Always
                                        : BarItemVisibility.Never;

            var isDebugInfoCommandCanExecute = DebugInfoCanExecute();
            biDebugInfo.Enabled = isDebugInfoCommandCanExecute;
            biDebugInfo.Visibility = isDebugInfoCommandCanExecute
                                        ? BarItemVisibility.Always
                                        : BarItemVisibility.Never;


            var isCreateFatcaPackCommandCanExecute = CreateFatcaPackCanExecute();
            biCreateFatcaPack.Enabled = isCreateFatcaPackCommandCanExecute;
            biCreateFatcaPack.Visibility = isCreateFatcaPackCommandCanExecute
                                        ? BarItemVisibility.Always
                                        : BarItemVisibility.Never;




            var isOpenFatcaGateCommandCanExecute = OpenFatcaGateCanExecute();
            biOpenFatcaGate.Enabled = isOpenFatcaGateCommandCanExecute;
            biOpenFatcaGate.Visibility = isOpenFatcaGateCommandCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // Here the command's CanExecute drives an item whose name is spelled differently from
            // the command.
            var isCreateFatcaAccount = CreateFatcaAccount.CanExecute();
            biCreateFacaAccount.Enabled = isCreateFatcaAccount;
            biCreateFacaAccount.Visibility = isCreateFatcaAccount ? BarItemVisibility.Always : BarItemVisibility.Never;


            var isAddBranchOfficeCanExecute = AddBranchOfficeCanExecute();
            biAddBranchOffice.Enabled = isAddBranchOfficeCanExecute;
            biAddBranchOffice.Visibility = isAddBranchOfficeCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            isAddBranchOfficeCanExecute = AddBranchOfficeCanExecute();
            bbAddBranchsOffices.Enabled = isAddBranchOfficeCanExecute;
            bbAddBranchsOffices.Visibility = isAddBranchOfficeCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isPostDocToBranchCanExecute = PostDocToBranchCommand.CanExecute();
            biPostDocToBranch.Enabled = isPostDocToBranchCanExecute;
            biPostDocToBranch.Visibility = isPostDocToBranchCanExecute
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            var isPostStreamToBranchCanExecute = PostStreamToBranchCommand.CanExecute();
            biPostStreamToBranch.Enabled = isPostStreamToBranchCanExecute;
            biPostStreamToBranch.Visibility = isPostStreamToBranchCanExecute
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            var isFatcaNotification = FatcaNotificationCanExecute();
            biFatcaNotif.Enabled = isFatcaNotification;
            biFatcaNotif.Visibility = isFatcaNotification ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The TKS item shares the note command's result rather than having a check of its own,
            // so both items show and hide together.
            var isChangeNoteCanExecute = ChangeNoteCommand.CanExecute();
            biChangeNotes.Enabled = isChangeNoteCanExecute;
            biChangeNotes.Visibility = isChangeNoteCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            biChangeTKS.Enabled = isChangeNoteCanExecute;
            biChangeTKS.Visibility = isChangeNoteCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The one-document save item reuses the exchange info item's result computed earlier,
            // so the two items always show together.
            biSaveOneDO.Enabled = isKELiteInfoCanExecute;
            biSaveOneDO.Visibility = isKELiteInfoCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isArchiveCanExecute = ArchiveCommand.CanExecute();
            // The archive caption starts with the mark-archived wording. It switches to the unmark
            // wording if any of four sources says the target is already archived: the focused tree
            // node's ARCHIVED cell, or the Archived flag of the selected taxpayer, branch or
            // report stream. && binds tighter than ||, so each pair is tested separately. Example:
            // an archived selected stream flips the caption even when the tree is unfocused.
            if (isArchiveCanExecute)
            {
                biArchive.Caption = @"Пометить как ""Архивный""";
                if (NavigationTree.Focused && (bool)NavigationTree.FocusedNode["ARCHIVED"] ||
                    SelectedTaxPayer != null && SelectedTaxPayer.Archived ||
                    SelectedBranch != null && SelectedBranch.Archived ||
                    SelectedReportStream != null && SelectedReportStream.Archived)
                {
                    biArchive.Caption = @"Снять пометку ""Архивный""";
                }
            }
            // When the command is unavailable the caption is left as it was and the item is
            // hidden.
            biArchive.Enabled = isArchiveCanExecute;
            biArchive.Visibility = isArchiveCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isExportExcelCanExecute = ExportExcelCommand.CanExecute() && B2LocalContext.IsDebug;
            isExportExcelCanExecute = false;
            biExcelExport.Enabled = isExportExcelCanExecute;
            biExcelExport.Visibility = isExportExcelCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isExportExcelShortCanExecute = ExportExcelShortCommand.CanExecute() && B2LocalContext.IsDebug;
            isExportExcelShortCanExecute = false;
            biExcelShortExport.Enabled = isExportExcelShortCanExecute;
            biExcelShortExport.Visibility = isExportExcelShortCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The document-list, workflow and analog items below each pair Enabled and Visibility
            // with their command's CanExecute.
            var isShowTaxPayerDocsCommandCanExecute = ShowTaxPayerDocsCommand.CanExecute();
            bbTaxPayerDocs.Enabled = isShowTaxPayerDocsCommandCanExecute;
            bbTaxPayerDocs.Visibility = isShowTaxPayerDocsCommandCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isShowTaxPayerMchdCommandCanExecute = ShowTaxPayerMchdCommand.CanExecute();
            bbTaxPayerMchd.Enabled = isShowTaxPayerMchdCommandCanExecute;
            bbTaxPayerMchd.Visibility = isShowTaxPayerMchdCommandCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var isShowReportStreamDocsCommandCanExecute = ShowReportStreamDocsCommand.CanExecute();
            bbShowDocsRS.Enabled = isShowReportStreamDocsCommandCanExecute;
            bbShowDocsRS.Visibility = isShowReportStreamDocsCommandCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isShowDocsCommandCanExecute = ShowDocsCommand.CanExecute();
            bbListDocs.Enabled = isShowDocsCommandCanExecute;
            bbListDocs.Visibility = isShowDocsCommandCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isShowAnalogCommandCanExecute = ShowAnalogCommand.CanExecute();
            biAnalog.Enabled = isShowAnalogCommandCanExecute;
            biAnalog.Visibility = isShowAnalogCommandCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isImportWorkflowCanExecute = ImportWorkflowCommand.CanExecute();
            bbImportWorkflow.Enabled = isImportWorkflowCanExecute;
            bbImportWorkflow.Visibility = isImportWorkflowCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isExportWorkflowCanExecute = ExportWorkflowCommand.CanExecute();
            bbExportWorkflow.Enabled = isExportWorkflowCanExecute;
            bbExportWorkflow.Visibility = isExportWorkflowCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isWorkFlowViewCanExecute = ViewWorkflowCommand.CanExecute();
            bbWorkFlowView.Enabled = isWorkFlowViewCanExecute;
            bbWorkFlowView.Visibility = isWorkFlowViewCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            bool isChangeDocFormNumCanExecute = ChangeDocFormNumCanExecute();
            biChangeDocFormNum.Enabled = isChangeDocFormNumCanExecute;
            biChangeDocFormNum.Visibility = isChangeDocFormNumCanExecute
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            bool isBackConvertCanExecute = ConvertXmlToXlsxCommand.CanExecute();
            biBackConvert.Enabled = false;
            biBackConvert.Visibility = isBackConvertCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var redirectToFssInsurerAccountCanExecute = RedirectToFssInsurerAccount.CanExecute();
            biRedirectToFssInsurerAccount.Enabled = redirectToFssInsurerAccountCanExecute;
            biRedirectToFssInsurerAccount.Visibility = redirectToFssInsurerAccountCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;
            // The insurer account caption is chosen by form type. A slot with form type
            // SfrConfirmOkvedTypeId gets the SFR cabinet wording, and anything else, including no
            // slot, gets the FSS wording. The caption is set even when the item is hidden.
            if (SelectedReportSlot != null && SelectedReportSlot.DocFormTypeId == B2Constants.SfrConfirmOkvedTypeId)
            {
                biRedirectToFssInsurerAccount.Caption = @"Кабинет страхователя в СФР";
            }
            else
            {
                biRedirectToFssInsurerAccount.Caption = @"Личный кабинет страхователя ФСС";
            }

            var pfrObjBrowserCmdCanExecute = PermForObjBrowseCommand.CanExecute();
            biPermForObjBrowser.Enabled = pfrObjBrowserCmdCanExecute;
            biPermForObjBrowser.Visibility = pfrObjBrowserCmdCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            var searchInNavCanExecute = SearchInNavCommand.CanExecute();
            biSearchInNav.Enabled = searchInNavCanExecute;
            biSearchInNav.Visibility = searchInNavCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;
            var isExportBranchPropCanExecute = ExportBranchProp.CanExecute();
            biExportBranchProp.Enabled = isExportBranchPropCanExecute;
            biExportBranchProp.Visibility = isExportBranchPropCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // Group-operation items are handled by a separate helper at this point, after the
            // single-selection items above.
            InitGroupContextMenu();

            // The import parent item is shown when at least one of its two sub-items, stream-level
            // or document-level, is enabled. Only the sub-items' Enabled state is set here.
            // Example: stream import possible and document import not gives a visible parent with
            // one enabled child.
            biImportBranchPropStream.Enabled = ImportBranchPropStream.CanExecute();
            biImportBranchPropDoc.Enabled = ImportBranchPropDoc.CanExecute();
            biImportBranchProp.Visibility = (biImportBranchPropStream.Enabled || biImportBranchPropDoc.Enabled) ? BarItemVisibility.Always : BarItemVisibility.Never;

            // These three notification and sponsor items only get Visibility set, and their
            // Enabled state is left untouched.
            biCreateFatcaNotification.Visibility = CreateFatcaNotification.CanExecute()
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            bbCreateNotification1114702.Visibility = CreateNotification1114702.CanExecute()
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            bbCreateFatcaSponsor.Visibility = CreateFatcaSponsors.CanExecute()
                ? BarItemVisibility.Always
                : BarItemVisibility.Never;

            // The variable is reused for three checks in turn: the first checker command, the
            // tester command and the PDF API command. Each result drives only its own item.
            var isCheckByPoPCanExecute = CheckByPoPdCommand.CanExecute();
            biCheckByPoPd.Enabled = isCheckByPoPCanExecute;
            biCheckByPoPd.Visibility = isCheckByPoPCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            isCheckByPoPCanExecute = CheckByGnivcTester.CanExecute();
            bbiCheckByGnivcTester.Enabled = isCheckByPoPCanExecute;
            bbiCheckByGnivcTester.Visibility = isCheckByPoPCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            isCheckByPoPCanExecute = B2ApiPdfCommand.CanExecute();
            bbiB2ApiPdf.Enabled = isCheckByPoPCanExecute;
            bbiB2ApiPdf.Visibility = isCheckByPoPCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The MCD warrant view item is the last one set in this pass and follows its own check
            // method.
            var isFnsWarrantMcdViewCanExecute = FnsWarrantMcdViewCanExecute();
            bbViewWarrantMCD.Enabled = isFnsWarrantMcdViewCanExecute;
            bbViewWarrantMCD.Visibility = isFnsWarrantMcdViewCanExecute ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
    }
}
