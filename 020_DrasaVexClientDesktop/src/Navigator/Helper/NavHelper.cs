/*
 * Decides whether a document may be created in a reporting slot, and picks the image shown for
 * each navigator tree node. Creating a document needs two checks in order: a licence check through
 * a new SolverRequest, then an Edit permission check on the current user's security context for
 * the document type within the report stream. For images, the code reads only the node columns
 * that matter for the node's navigator item type. It passes them to one private mapping that
 * returns a position in an image collection. SetNodeImageIndex stores that position on the node,
 * and GetImageByNodeType looks it up in a given ImageCollection.
 */
using System;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DrasaVex.Domain.Enums;
using DevExpress.XtraTreeList.Nodes;

namespace DrasaVex.Client.Desktop.Navigator.Helper
{
    internal class NavHelper
    {
        /// <summary>
        /// Проверка возможности создания документа в отчётной кампании
        /// </summary>
        /// <param name="slot">Описание отчётной кампании</param>
        /// <returns></returns>
        public static bool CanCreateDoc(Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo slot)
        {
            // The licence is checked first, so when it fails the permission check is never
            // reached.
            if (!CanCreateDocLic(slot))
                return false;

            // проверка прав на создание документа указанного типа и вида
            if (!Domain.Security.Context.User.SC.Obj.IsGrantForDocType(Domain.Security.Enum.DocPermissions.
                Edit, slot.DocFormTypeId, slot.ReportStreamId))
                return false;

            return true;
        }

        /// <summary>
        /// Performs only the licence part of CanCreateDoc. The solver receives the slot's
        /// DocFormId, while the permission check in CanCreateDoc uses DocFormTypeId instead.
        /// </summary>
        public static bool CanCreateDocLic(Domain.NavigatorReportSlot.Info.NavigatorReportSlotInfo slot)
        {
            // проверка прав лицензии
            Solver.SolverRequest solver = new Client.Solver.SolverRequest();

            if (!solver.CanCreateDocument(slot.ReportStreamId, slot.PeriodId, slot.DocFormId))
                return false;
            return true;
        }

        /// <summary>
        /// Runs the same two checks as the slot overload, but with explicit ids. docFormId goes
        /// only to the licence check and docTypeId only to the permission check.
        /// </summary>
        public static bool CanCreateDoc(Guid reportStreamId, Guid periodId, Guid docTypeId, Guid docFormId) 
        {
            // проверка прав лицензии
            Solver.SolverRequest solver = new Client.Solver.SolverRequest();

            if (!solver.CanCreateDocument(reportStreamId, periodId, docFormId))
                return false;

            // проверка прав на создание документа указанного типа и вида
            if (!Domain.Security.Context.User.SC.Obj.IsGrantForDocType(Domain.Security.Enum.DocPermissions.
                Edit, docTypeId, reportStreamId))
                return false;

            return true;
        }

        /// <summary>
        /// Устновить картинку на узле дерева
        /// </summary>
        /// <param name="node">Узел дерева</param>
        public static void SetNodeImageIndex(TreeListNode node)
        {
            // Unboxing the TYPE cell only succeeds when it holds a NavigatorItemType or its
            // underlying integer type.
            NavigatorItemType type = (NavigatorItemType)node["TYPE"];
            // These defaults reach the mapping for node types whose columns are not read. For
            // example, a Group node passes taxPayerType 0 and isClosed false, and neither value
            // affects its index 0.
            TaxPayerTypeEnum taxPayerType = 0;
            bool isClosed = false;
            Guid reportStreamId = Guid.Empty;
            Guid periodId = Guid.Empty;
            SolvPower solvPower = SolvPower.Obligatory;
            ReportStreamType rs = ReportStreamType.TaxAccounting;

            // Each case reads only the columns its image depends on; any type not listed keeps the
            // defaults above.
            switch (type)
            {
                case NavigatorItemType.OneTaxPayer:
                    // Only the individual-or-not distinction matters later: Individual gives 15,
                    // any other value gives 2.
                    taxPayerType = (TaxPayerTypeEnum)node["TAX_PAYER_TYPE"];
                    break;
                case NavigatorItemType.OneReportStream:
                    // IS_CLOSED is read alongside the stream type because a closed stream
                    // overrides the stream-type image.
                    isClosed = (bool)node["IS_CLOSED"];
                    rs = (ReportStreamType)node["REPORT_STREAM_TYPE"];
                    break;
                case NavigatorItemType.Month:
                case NavigatorItemType.Else:
                case NavigatorItemType.Letter:
                case NavigatorItemType.Quarter:
                    // The period id comes from the node's own ID column, and LIC_DECOR supplies
                    // the licence state that picks among the Month, Quarter and Else images.
                    reportStreamId = (Guid)node["REPORT_STREAM_ID"];
                    periodId = (Guid)node["ID"];
                    solvPower = (SolvPower)node["LIC_DECOR"];
                    break;
                // No columns are read for these three types, so each receives the fixed index
                // assigned to it in the mapping.
                case NavigatorItemType.Note:
                    //пометки имеют собственные картинки
                    break;
                case NavigatorItemType.RegistrationPackage:
                    //картинки выбираются в зависимости от статуса пакета
                    break;
                case NavigatorItemType.AttachedFile:
                    //у прикрепленного файла просто зелененькое поле 
                    break;
            }

            // Both indexes get the same value, so the icon stays the same when the node is
            // selected.
            node.SelectImageIndex = node.ImageIndex = NavHelper.DoGetItermImageIndex(type, taxPayerType,
                isClosed, reportStreamId, periodId, solvPower, rs);
        }
        
        /// <summary>
        /// Определить картинку соответствующую типу узла
        /// </summary>
        /// <returns></returns>
        public static Image GetImageByNodeType(ImageCollection imgCol, NavigatorItemType nodeType,
            TaxPayerTypeEnum taxPayerType, bool isClosed = false, Guid streamId = default, Guid periodId = default, SolvPower? solvPower = null, ReportStreamType ReportStreamType = ReportStreamType.None)
        {
            // Callers may omit the stream fields. A null solvPower then follows the Obligatory
            // branches for Quarter (6) and Month (7), and the fallthrough branch for Else (16).
            int imgIdx = DoGetItermImageIndex(nodeType, taxPayerType, isClosed, streamId, periodId, solvPower, ReportStreamType);

            // соответсвующая узлу картинка
            return imgCol.Images[imgIdx];
        }

        /// <summary>
        /// Определить индекс картинки для узла
        /// </summary>
        /// <param name="itemType">Тип навигатора</param>
        /// <param name="taxPayerType">Тип налогоплательщика</param>
        /// <param name="isClosed">Признак закрытости отчётной кампании</param>
        /// <returns></returns>
        private static int DoGetItermImageIndex(NavigatorItemType itemType, TaxPayerTypeEnum taxPayerType, bool isClosed, Guid streamId, Guid periodId, SolvPower? solvPower, ReportStreamType rs)
        {
            // Indices are positions in the image collection and several are shared between
            // unrelated kinds. For example, 22 serves ExchangeIFNSPrn and CooperationEnc streams,
            // ExtractRegisterNeutralPackage and AttachedFileMultiPart.
            switch (itemType)
            {
                case NavigatorItemType.Group:
                    return 0;

                case NavigatorItemType.InformalEmpty:
                    return 1;

                case NavigatorItemType.Tag:
                    return 3;

                case NavigatorItemType.OneTaxPayer:
                    if (taxPayerType == TaxPayerTypeEnum.Individual) return 15;
                    return 2;
                case NavigatorItemType.Empty:
                    return 3;

                case NavigatorItemType.OneReportStream:
                    // The closed test runs before the stream type is examined, so a closed
                    // BankAccounting stream gets 27, not 18.
                    if (isClosed) return 27;
                    switch (rs)
                    {
                        case ReportStreamType.TaxAccounting:
                            return 17;
                        case ReportStreamType.BankAccounting:
                            return 18;
                        case ReportStreamType.ExchangeFSS:
                            return 19;
                        case ReportStreamType.ExchangeIFNS:
                            return 20;
                        case ReportStreamType.ExchangeIFNSPrnEnc:
                            return 21;
                        case ReportStreamType.ExchangeIFNSPrn:
                            return 22;
                        case ReportStreamType.Act4EOneCompanyMonth:
                            return 24;
                        case ReportStreamType.ExchangeFSRAR:
                            return 25;
                        case ReportStreamType.CooperationEnc:
                            return 22;
                        case ReportStreamType.MigToBilan:    //Загрузка данных для баланса
                            return 35;
                        // Stream types not listed, including None (the default from
                        // GetImageByNodeType), get 4.
                        default:
                            return 4;
                    }

                case NavigatorItemType.Act4EOneCompanyMonth:
                    return 5;

                case NavigatorItemType.Quarter:
                    // A null value is treated as Obligatory. So None gives 32, Low gives 33, and
                    // null or Obligatory gives 6.
                    switch(solvPower ?? SolvPower.Obligatory) 
                    {
                        case SolvPower.None:
                            return 32;
                        case SolvPower.Low:
                            return 33;
                        case SolvPower.Obligatory:
                            return 6;
                        default:
                            return 6;
                    }

                case NavigatorItemType.Month:
                    // This uses the same scheme as Quarter with the month set of images: None
                    // gives 28, Low gives 29, and null or Obligatory gives 7.
                    switch(solvPower ?? SolvPower.Obligatory) 
                    {
                        case SolvPower.None:
                            return 28;
                        case SolvPower.Low:
                            return 29;
                        case SolvPower.Obligatory:
                            return 7;
                        default:
                            return 7;
                    }

                case NavigatorItemType.View:
                    return 9;

                case NavigatorItemType.CooperationInbox:
                    return 13;

                case NavigatorItemType.Document:
                    return 11;

                case NavigatorItemType.CooperationEnv:
                    return 12;

                case NavigatorItemType.Else:
                    // The nullable value is compared directly. Null matches neither test and falls
                    // through to 16, the same image as Obligatory.
                    if (solvPower == SolvPower.None)
                        return 30;
                    else
                        if (solvPower == SolvPower.Low)
                            return 31;
                        else
                            return 16;

                case NavigatorItemType.Reestr:
                    return 10;

                case NavigatorItemType.Note:
                    return 14;
                case NavigatorItemType.RegistrationPackage:
                    // A fixed value is returned here; SetNodeImageIndex reads no columns for
                    // registration packages, so their status does not change this index.
                    return 17; //квиток об отказе
                case NavigatorItemType.AttachedFile:
                    return 18; 
                case NavigatorItemType.AttachedReceipt:
                    return 19;
                case NavigatorItemType.PermissionForPresentationNeutralPackage:
                    return 20;
                case NavigatorItemType.RefusalInPresentationNeutralPackage:
                    return 21;
                case NavigatorItemType.ExtractRegisterNeutralPackage:
                    return 22;
                case NavigatorItemType.PackageNotificationPresentation:
                    return 24;
                case NavigatorItemType.ReceiptCancellationPermission:
                    return 25;
                case NavigatorItemType.ReceiptRefusal:
                    return 26;
                case NavigatorItemType.AttachedFileMultiPart:
                    return 22;
                // Letter nodes have their licence columns read in SetNodeImageIndex, but always
                // get 34 here whatever the licence state.
                case NavigatorItemType.Letter:
                    return 34;
                case NavigatorItemType.MigToBilan:  //Совместимость с БИЛАН
                    return 35;
                // Every item type not named above, including Semester and Year, falls back to 8.
                default:
                    return 8;
            }
        }
    }
}
