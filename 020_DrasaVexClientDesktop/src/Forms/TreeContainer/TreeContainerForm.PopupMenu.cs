/*
 * Builds the right-click menu of the document grid gvOP from scratch each time it opens, replacing
 * the grid's default items. A click on a row fills the menu with document actions. With one
 * selected document, the items depend on its status, the user's document and type permissions,
 * whether Kontur-Extern (KELite) is installed, and its form, type and telecom fields. With several
 * documents, a fixed batch set is shown, plus a few conditional items. List-wide items (Excel
 * export, filters, refresh) are added last. Each item's handler only runs later, when the user
 * clicks it.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Unity;

using DrasaVex.Client.Solver;
using DrasaVex.CoreLib;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Client.Desktop.Properties;
using DevExpress.Images;
using Context = DrasaVex.Domain.Security.Context;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    public partial class TreeContainerForm : XtraForm
    {
        /// <summary>
        /// Handles the grid's PopupMenuShowing event. Items are appended in order, and BeginGroup
        /// on the item just added puts a separator above it, so the order of Add calls sets both
        /// the menu layout and the grouping.
        /// </summary>
        private void gvOP_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Any exception while the menu is being built is logged and shown in a message box;
            // the menu then keeps only the items added before the failure.
            try
            {
                // The view is focused first, so that commands reading the focused or selected rows
                // act on the grid that was clicked.
                GridView view = sender as GridView;
                if (view != null && !view.IsFocusedView)
                    view.Focus();
                // Clearing the items removes the grid's built-in entries, so that only the items
                // added below appear.
                if (e.Menu != null && e.Menu.Items != null)
                    e.Menu.Items.Clear();

                // Only the Row menu type gets document items; other menu types fall through to the
                // list-wide items at the end.
                if (e.MenuType == GridMenuType.Row)
                {
                    // Because && binds tighter than ||, the test reads (RowInfo present and click
                    // X within the data area) or RowInfo missing. Example: DataBounds.X = 0 and
                    // Width = 500; a click at X = 520 lies past the data area, so no document
                    // items are added.
                    if ((e.HitInfo.HitTest == GridHitTest.Row || e.HitInfo.HitTest == GridHitTest.RowCell)
                        && (e.HitInfo.RowInfo != null &&
                            e.Point.X <= e.HitInfo.RowInfo.DataBounds.X + e.HitInfo.RowInfo.DataBounds.Width ||
                            e.HitInfo.RowInfo == null))
                    {
                        //Если строка не выделена, выделим ее
                        if (view.SelectedRowsCount == 0 && e.HitInfo.RowHandle >= 0)
                            view.SelectRow(e.HitInfo.RowHandle);

                        // The single-document branch reads only the first selected row; each
                        // item's lambda captures that doc object as it was when the menu opened.
                        if (view.SelectedRowsCount == 1)
                        {
                            // For one selected row, GetFirstRow gives the document whose status
                            // and flags decide every item below.
                            var doc = GetFirstRow();
                            // Создать документ
                            if (doc.DocStatus == DocumentStatus.NotExist && Context.User.SC.Obj.IsGrantForDocType(
                                    DocPermissions.AddDoc, doc.DocTypeId, doc.ReportStreamId))
                            {
                                // Creating is offered only for a document that does not exist yet,
                                // and only when the user may add documents of its type and report
                                // stream. Editing is offered only for an InProgress document with
                                // EditDoc permission.
                                e.Menu.Items.Add(new DXMenuItem("Создать документ", (o, args) => OpenForm(doc), ImageResourceCache.Default.GetImage("images/actions/add_16x16.png")));
                            }
                            // Редактирование документа
                            else if (doc.DocStatus == DocumentStatus.InProgress)
                            {
                                // DocumentId.Value is read only on branches where the status is
                                // not NotExist.
                                if (Context.User.SC.Obj.IsGrantForDoc(DocPermissions.EditDoc, doc.DocumentId.Value))
                                {
                                    e.Menu.Items.Add(new DXMenuItem("Редактировать документ", (o, args) => OpenForm(doc), ImageResourceCache.Default.GetImage("images/edit/edit_16x16.png")));
                                }
                            }

                            // Просмотр документа
                            if (doc.DocStatus != DocumentStatus.NotExist)
                            {
                                // Viewing is offered for every existing document without a
                                // permission check. Delete is added only with DeleteDoc permission
                                // on this document.
                                e.Menu.Items.Add(new DXMenuItem("Просмотр документа", (o, args) => OpenForm(doc, true), ImageResourceCache.Default.GetImage("images/content/textbox_16x16.png")));
                                // Удаление документа
                                if (Context.User.SC.Obj.IsGrantForDoc(DocPermissions.DeleteDoc, doc.DocumentId.Value))
                                {
                                    e.Menu.Items.Add(new DXMenuItem("Удалить документ", (o, args) => DeleteDocument(doc), ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png")));
                                }
                            }

                            // Установка статусов и экспорт
                            if (doc.DocStatus != DocumentStatus.NotExist)
                            {
                                // Status changes need ChangeStatus permission. Without it, neither
                                // the status items nor the export item below are added.
                                if (Context.User.SC.Obj.IsGrantForDoc(DocPermissions.ChangeStatus, doc.DocumentId.Value))
                                {
                                    // A document not InProgress can be moved back to InProgress,
                                    // which starts a new group. The later items skip the target
                                    // status that the document already holds or has passed.
                                    // Example: Ready gives InProgress, Passed and Export; Passed
                                    // gives InProgress and Export.
                                    if (doc.DocStatus != DocumentStatus.InProgress)
                                    {
                                        // ColumnImages.Images[2], [3] and [4] are reused here as
                                        // the icons for the InProgress, Ready and Passed items.
                                        e.Menu.Items.Add(new DXMenuItem("Перевести документ в состояние \"В работе\"", (o, args) => OnChangeStateСommand(DocumentStatus.InProgress), ColumnImages.Images[2]));
                                        e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                        // Ready is offered only when the status is neither Ready
                                        // nor Passed.
                                        if (doc.DocStatus != DocumentStatus.Ready && doc.DocStatus != DocumentStatus.Passed)
                                            e.Menu.Items.Add(new DXMenuItem("Перевести документ в состояние \"Готов к сдаче\"", (o, args) => OnChangeStateСommand(DocumentStatus.Ready), ColumnImages.Images[3]));
                                        // Passed is offered for any status except Passed.
                                        if (doc.DocStatus != DocumentStatus.Passed)
                                            e.Menu.Items.Add(new DXMenuItem("Перевести документ в состояние \"Сдан\"", (o, args) => OnChangeStateСommand(DocumentStatus.Passed), ColumnImages.Images[4]));
                                        // Exporting to disk is offered only on this non-InProgress
                                        // path, in its own group.
                                        e.Menu.Items.Add(new DXMenuItem("Выгрузить документ на диск", (o, args) => OnExportCommand(), ImageResourceCache.Default.GetImage("images/export/export_16x16.png")));
                                        e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                    }
                                    else
                                    {
                                        // An InProgress document can only be moved forward to
                                        // Ready, and there is no export item for it.
                                        e.Menu.Items.Add(new DXMenuItem("Перевести документ в состояние \"Готов к сдаче\"", (o, args) => OnChangeStateСommand(DocumentStatus.Ready), ColumnImages.Images[3]));
                                        e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                    }
                                }

                                //Печать документа
                                e.Menu.Items.Add(new DXMenuItem("Печать документа", (o, args) => OnPrintCommnand(), ImageResourceCache.Default.GetImage("images/print/print_16x16.png")) { Shortcut = Shortcut.CtrlP });
                                // Print starts a new group only for an InProgress document.
                                if (doc.DocStatus == DocumentStatus.InProgress)
                                    e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;

                                // Проверка документа
                                e.Menu.Items.Add(new DXMenuItem("Проверить документ по контрольным соотношениям", (o, args) => VerifyKS(), ImageResourceCache.Default.GetImage("images/programming/forcetesting_16x16.png")) { Shortcut = Shortcut.F8 });
                                // Control-ratio checking starts its own group, and the
                                // format-logic (XSD) check that follows shares it.
                                e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;

                                // F9 is shown here as the shortcut for the format-logic check; F8
                                // is shown for the control-ratio check above.
                                e.Menu.Items.Add(new DXMenuItem("Форматно-логический контроль документа", (o, args) => OnXsdCheckCommand(), ImageResourceCache.Default.GetImage("images/export/exporttoxml_16x16.png")) { Shortcut = Shortcut.F9 });

                                //ГНИВЦ Tester
                                if (Csla.ApplicationContext.LocalContext.GetGnivcTesterInstalled() && !string.IsNullOrWhiteSpace(doc.KndCode))
                                    e.Menu.Items.Add(new DXMenuItem("Проверить программой ГНИВЦ Tester",
                                        (o, args) => OnGnivcCheckCommand(doc), Resources.Tester_16x16));

                                // The PO PD check is offered only for form numbers that
                                // TemplateUtils accepts.
                                if (TemplateUtils.IsPoPdCheckableForm(doc.DocFormNum))
                                {
                                    e.Menu.Items.Add(new DXMenuItem("Проверить программой ПО ПД",
                                        (o, args) => OnPoPdCheckCommand(doc.DocumentId.Value),
                                        ImageResourceCache.Default.GetImage("images/actions/apply_16x16.png")));
                                }

                                // Контур-Экстерн
                                if (KELite.installed)
                                {
                                    // Sending via Kontur-Extern needs the TransToTaxAgency
                                    // permission, a TelecomChannel not starting with "Принят в ",
                                    // and a type outside Efs1TypeId. Efs1TypeId types get their
                                    // own send item further down.
                                    if (Context.User.SC.Obj.IsGrantForDoc(DocPermissions.TransToTaxAgency, doc.DocumentId.Value) && !doc.TelecomChannel.StartsWith("Принят в ") && !B2Constants.Efs1TypeId.Contains(doc.DocTypeId))
                                    {
                                        // For the two NDS types in a normal run, verifying and
                                        // sending are split into two items. In debug, and for all
                                        // other types, a single combined verify-and-send item is
                                        // shown.
                                        if (doc.DocTypeId == B2Constants.NDSType || doc.DocTypeId == B2Constants.NDSBDType)
                                        {
                                            if (B2LocalContext.IsDebug)
                                            {
                                                e.Menu.Items.Add(new DXMenuItem("Проверить и отправить документ через Контур-Экстерн",
                                                    (o, args) => VerifyKE(), Resources.KonturExtern_16));
                                                e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                            }
                                            else
                                            {
                                                // Only the verify item starts the group; the send
                                                // item follows it in the same group.
                                                e.Menu.Items.Add(new DXMenuItem("Проверить документ в Контур-Экстерн", (o, args) => VerifyKE(), Resources.KonturExtern_16));
                                                e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                                e.Menu.Items.Add(new DXMenuItem("Отправить документ через Контур-Экстерн", (o, args) => SendKE(), Resources.KeLite_16));
                                            }
                                        }
                                        else
                                        {
                                            e.Menu.Items.Add(new DXMenuItem("Проверить и отправить документ через Контур-Экстерн",
                                                (o, args) => VerifyKE(), Resources.KonturExtern_16));
                                            e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                        }
                                        // These bold rules apply to whichever item was added last:
                                        // the send item for NDS types outside debug, otherwise the
                                        // combined item. The item is bolded when no KE workflow
                                        // exists yet, or when TelecomChannel is exactly "Без
                                        // ошибок". If both hold, it is simply bolded twice.
                                        if (!doc.KEliteWorkflowExists)
                                        {
                                            var li = e.Menu.Items[e.Menu.Items.Count - 1];
                                            // A new Font is built from the item's current font
                                            // with the Bold style.
                                            li.Appearance.Font = new System.Drawing.Font(li.Appearance.Font, System.Drawing.FontStyle.Bold);
                                        }
                                        if (doc.TelecomChannel == "Без ошибок")
                                        {
                                            var li = e.Menu.Items[e.Menu.Items.Count - 1];
                                            li.Appearance.Font = new System.Drawing.Font(li.Appearance.Font, System.Drawing.FontStyle.Bold);
                                        }
                                    }
                                }

                                // Types in TrustB2B get signing and blockchain storage items.
                                // Signing starts the group, and the two blockchain items follow in
                                // it.
                                if (B2Constants.TrustB2B.Contains(doc.DocTypeId))
                                {
                                    e.Menu.Items.Add(new DXMenuItem("Подписать электронной подписью доверителя",
                                        (o, args) => Sign(doc.DocumentId.Value), Resources.Edit_16x16));
                                    e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                    e.Menu.Items.Add(new DXMenuItem("Загрузить в единое блокчейн хранилище ФНС-ЦПРР",
                                        (o, args) => LoadMchd(), Resources.fns_2015_small));
                                    e.Menu.Items.Add(new DXMenuItem("Проверить статус в блокчейн хранилище МЧД ФНС-ЦПРР",
                                        (o, args) => VerifyMchd(doc.DocumentId.Value, doc.DocFormNum), Resources.fns_2015_small));
                                }

                                // Efs1TypeId types are excluded from the Kontur-Extern block
                                // above, and they get the "send to SFR" item here under the same
                                // permission and TelecomChannel conditions.
                                if (KELite.installed)
                                {
                                    if (B2Constants.Efs1TypeId.Contains(doc.DocTypeId))
                                    {
                                        if (Context.User.SC.Obj.IsGrantForDoc(DocPermissions.TransToTaxAgency, doc.DocumentId.Value) && !doc.TelecomChannel.StartsWith("Принят в ") && B2Constants.Efs1TypeId.Contains(doc.DocTypeId))
                                        {
                                            e.Menu.Items.Add(new DXMenuItem("Отправить документ в СФР",
                                                (o, args) => SendKEOne(), Resources.KeLite_16));
                                            e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                            // As above, the send item is bolded when
                                            // TelecomChannel is exactly "Без ошибок".
                                            if (doc.TelecomChannel == "Без ошибок")
                                            {
                                                var li = e.Menu.Items[e.Menu.Items.Count - 1];
                                                li.Appearance.Font = new System.Drawing.Font(li.Appearance.Font, System.Drawing.FontStyle.Bold);
                                            }
                                        }
                                    }
                                }

                                // workflow records whether a separator has already been placed
                                // among the workflow items, so that the import item does not start
                                // a second group.
                                bool workflow = false;
                                // Changing the TKS status is always offered for an existing
                                // document and starts the workflow section.
                                e.Menu.Items.Add(new DXMenuItem("Изменить статус по ТКС",
                                    (o, args) => ChangeStatusTKS(doc.DocumentId.Value), Resources.Edit_16x16));
                                e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;

                                // The Kontur.Extern workflow info item appears only when such a
                                // workflow exists, and it marks the separator as placed.
                                if (doc.KEliteWorkflowExists)
                                {
                                    e.Menu.Items.Add(new DXMenuItem("Информация о документообороте в Контур.Экстерн ",
                                        (o, args) => WorkflowKeliteView(doc.DocumentId.Value), Resources.folder_16x16));
                                    e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                    workflow = true;
                                }
                                // Copying from Kontur.Extern needs KELite installed, a non-empty
                                // DocKonGuid, a DocKonStatus other than NotExist, and either the
                                // Pfr9m stream or a form number in one of the for_pfr, for_fns_dop
                                // or for_sfr lists.
                                if (KELite.installed && doc.DocKonGuid != "" &&
                                    doc.DocKonStatus != DocumentKonStatus.NotExist)
                                {
                                    if (doc.ReportStreamTypeValue == ReportStreamType.Pfr9m ||
                                        KELite.for_pfr.Contains(doc.DocFormNum) ||
                                        KELite.for_fns_dop.Contains(doc.DocFormNum) ||
                                        KELite.for_sfr.Contains(doc.DocFormNum))
                                    {
                                        e.Menu.Items.Add(new DXMenuItem("Копировать ДО из Контур.Экстерн в БД Баланс-2Н",
                                            (o, args) => CopyKLiteDo(doc), Resources.Info_16x16));
                                    }
                                }
                                // Importing workflow from disk is always offered. It starts a
                                // group only when the workflow info item above was not added.
                                e.Menu.Items.Add(new DXMenuItem("Загрузить документооборот с диска",
                                    (o, args) => WorkflowImport(doc.DocumentId.Value, doc.DocStatus, doc.TksStatus), ImageResourceCache.Default.GetImage("images/spreadsheet/namemanager_16x16.png")));
                                if (!workflow)
                                {
                                    e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                    workflow = true;
                                }
                                // Viewing and exporting the saved workflow appear only when
                                // WorkflowSaved is set.
                                if (doc.WorkflowSaved)
                                {
                                    e.Menu.Items.Add(new DXMenuItem("Просмотр сохраненного документооборота",
                                        (o, args) => WorkflowView(doc.DocumentId.Value), ImageResourceCache.Default.GetImage("images/actions/reading_16x16.png")));
                                    e.Menu.Items.Add(new DXMenuItem("Выгрузить документооборот/файл печатной формы на диск",
                                        (o, args) => WorkflowExport(doc.DocumentId.Value), ImageResourceCache.Default.GetImage("images/export/exportfile_16x16.png")));
                                }
                                // The navigator item always starts a new group.
                                e.Menu.Items.Add(new DXMenuItem("Показать документ в Навигаторе",
                                    (o, args) => SendToTree(doc.DocumentId.Value), ImageResourceCache.Default.GetImage("images/navigation/navigationbar_16x16.png")));
                                e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                // Once workflow is reset to false, the check at 243 always passes,
                                // so the insurer cabinet item always starts its own group.
                                workflow = false;
                                // The insurer cabinet item is offered only for the two OKVED
                                // confirmation types, FSS and SFR.
                                if (doc.DocTypeId == B2Constants.FssConfirmOkvedTypeId ||
                                    doc.DocTypeId == B2Constants.SfrConfirmOkvedTypeId)
                                {
                                    e.Menu.Items.Add(new DXMenuItem("Кабинет страхователя",
                                        (o, args) => PersonArea()));
                                    if (!workflow)
                                        e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                }
                                // The document action history item is always the last item, in its
                                // own group, for one existing document.
                                e.Menu.Items.Add(new DXMenuItem("Показать действия с документом", (o, args) => ShowEventDoc(doc.DocumentId), ImageResourceCache.Default.GetImage("images/scheduling/timelineview_16x16.png")));
                                e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                            }
                        }
                        else if (view.SelectedRowsCount > 1)
                        {
                            // docs holds every selected row and is used by the Any/All tests and
                            // the GNIVC handler below. The status, export, print and check items
                            // take no arguments here.
                            var docs = GetRows();

                            // The batch status items are added without the per-document permission
                            // or current-status checks used for a single document.
                            e.Menu.Items.Add(new DXMenuItem("Перевести документы в состояние \"В работе\"", (o, args) => OnChangeStateСommand(DocumentStatus.InProgress), ColumnImages.Images[2]));
                            e.Menu.Items.Add(new DXMenuItem("Перевести документы в состояние \"Готов к сдаче\"", (o, args) => OnChangeStateСommand(DocumentStatus.Ready), ColumnImages.Images[3]));
                            e.Menu.Items.Add(new DXMenuItem("Перевести документы в состояние \"Сдан\"", (o, args) => OnChangeStateСommand(DocumentStatus.Passed), ColumnImages.Images[4]));
                            e.Menu.Items.Add(new DXMenuItem("Выгрузить документы на диск", (o, args) => OnExportCommand(), ImageResourceCache.Default.GetImage("images/export/export_16x16.png")));
                            e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                            //Print
                            e.Menu.Items.Add(new DXMenuItem("Печать документов", (o, args) => OnPrintCommnand(), ImageResourceCache.Default.GetImage("images/print/print_16x16.png")) { Shortcut = Shortcut.CtrlP });
                            e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;

                            // Проверка документа
                            e.Menu.Items.Add(new DXMenuItem("Проверить документы по контрольным соотношениям", (o, args) => VerifyKS(), ImageResourceCache.Default.GetImage("images/programming/forcetesting_16x16.png")) { Shortcut = Shortcut.F8 });
                            //VXSD
                            e.Menu.Items.Add(new DXMenuItem("Форматно-логический контроль документов", (o, args) => OnXsdCheckCommand(), ImageResourceCache.Default.GetImage("images/export/exporttoxml_16x16.png")) { Shortcut = Shortcut.F9 });

                            //ГНИВЦ Tester
                            if (Csla.ApplicationContext.LocalContext.GetGnivcTesterInstalled() &&
                                docs.Any(a => !string.IsNullOrEmpty(a.KndCode)))
                                e.Menu.Items.Add(new DXMenuItem("Проверить документы программой ГНИВЦ Tester",
                                    (o, args) => OnGnivcChecksCommand(docs), Resources.Tester_16x16));

                            if (KELite.installed)
                            {
                                e.Menu.Items.Add(new DXMenuItem("Проверить и отправить документы через Контур-Экстерн",
                                    (o, args) => VerifyKE(), Resources.KonturExtern_16));
                                e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                // The batch send item is bolded only when every selected document
                                // has TelecomChannel "Без ошибок".
                                if (docs.All(a => a.TelecomChannel == "Без ошибок"))
                                {
                                    var li = e.Menu.Items[e.Menu.Items.Count - 1];
                                    li.Appearance.Font = new System.Drawing.Font(li.Appearance.Font, System.Drawing.FontStyle.Bold);
                                }
                                // The three Any tests are independent, so different documents can
                                // satisfy them. Example: A has a DocKonGuid but is Sent, and B has
                                // no guid, is not Sent and is Pfr9m; the item still appears.
                                if (docs.Any(d=> d.DocKonGuid != "") && 
                                    docs.Any(d=>d.DocKonStatus != DocumentKonStatus.Sent) &&
                                    (docs.Any(d => d.ReportStreamTypeValue == ReportStreamType.Pfr9m) || docs.Any(d => KELite.for_pfr.Contains(d.DocFormNum)) || docs.Any(d => KELite.for_fns_dop.Contains(d.DocFormNum))))
                                {
                                    e.Menu.Items.Add(new DXMenuItem("Сохранить документообороты из Контур-Экстерн на диск",
                                        (o, args) => SaveWorkflowKE(), Resources.KeLite_16));
                                    e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                                }
                            }
                            // Batch delete is always offered, with no permission check in this
                            // menu, as the last item of the group.
                            e.Menu.Items.Add(new DXMenuItem("Удалить документы", (o, args) => OnDeleteDocsCommand(), ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png")));
                            e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                        }
                        // The form version item is checked after either branch, so it can also
                        // appear when no row ended up selected.
                        if (ChangeDocFormNumCanExecute())
                        {
                            e.Menu.Items.Add(new DXMenuItem("Изменить версию бланка",
                                (o, args) => ChangeDocFormNumCommand.Execute()));
                            e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                        }
                    }
                }

                // Excel export of the whole list is offered whenever the view has rows, for any
                // menu type.
                if (view.RowCount > 0 && e.Menu != null)
                {
                    e.Menu.Items.Add(new DXMenuItem("Экспортировать список в Excel", (o, args) => ExportListExcel(), ImageResourceCache.Default.GetImage("images/export/exporttoxlsx_16x16.png")));
                    e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                }

                // The three Person form types get filter items. e.Menu is created first if the
                // grid supplied none.
                if ((_opts.FormType == TreeContainerNodeTypes.PersonOPCount ||
                    _opts.FormType == TreeContainerNodeTypes.PersonOP ||
                    _opts.FormType == TreeContainerNodeTypes.PersonOPSZV6)
                    )
                {
                    if (e.Menu == null)
                        e.Menu = new GridViewMenu(gvOP);
                    e.Menu.Items.Add(new DXMenuItem("Фильтр на список документов", (o, args) => Filter(), ImageResourceCache.Default.GetImage("images/filter/filter_16x16.png")) { Shortcut = Shortcut.CtrlF7 });
                    // The filter item is bolded by rebuilding its font from the family and size
                    // with the Bold style.
                    e.Menu.Items[e.Menu.Items.Count - 1].Appearance.Font = new System.Drawing.Font(e.Menu.Items[e.Menu.Items.Count - 1].Appearance.Font.FontFamily, e.Menu.Items[e.Menu.Items.Count - 1].Appearance.Font.Size, System.Drawing.FontStyle.Bold);
                    e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
                    e.Menu.Items.Add(new DXMenuItem("Отмена фильтра", (o, args) => CancelFilter(), ImageResourceCache.Default.GetImage("images/filter/clearfilter_16x16.png")));
                }
                // A menu is created if still missing, so that Refresh, always the final item in
                // its own group, can be added.
                if (e.Menu == null)
                    e.Menu = new GridViewMenu(gvOP);
                e.Menu.Items.Add(new DXMenuItem("Обновить список", (o, args) => RefreshData(), ImageResourceCache.Default.GetImage("images/actions/refresh_16x16.png")) { Shortcut = Shortcut.F5 });
                e.Menu.Items[e.Menu.Items.Count - 1].BeginGroup = true;
            }
            catch (Exception err)
            {
                // The error text is logged, then shown to the user together with the exception
                // message.
                _logger.Error(err, "Произошла неожиданная ошибка.");
                XtraMessageBox.Show("Произошла неожиданная ошибка." + Environment.NewLine + err.Message, "Ошибка", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
