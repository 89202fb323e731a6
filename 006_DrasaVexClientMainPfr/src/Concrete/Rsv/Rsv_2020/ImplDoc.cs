/*
 * Wires the 2020 version of this form into the editor framework by returning its subdocument
 * types, checker, schema check, exporter, recalculator, importers, mass editor and CFOD executor,
 * and by reporting which of these it supports. It also adds one editor menu item that recalculates
 * contribution bases and amounts. GetEditorMenus registers the item under cMenuName_RecalcBase,
 * OnEditorOpen enables it only for writable editors, and OnMenuItemClick sends it to DoRecalcBase.
 * DoRecalcBase then runs IntRecalcBase under a progress window over every RsvData2020 subdoc in
 * the "main" volume. AddNecessarySubDocs makes sure the options subdoc exists, because new data
 * subdocs copy their defaults from it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Utils;

using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Pfr;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.Check;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Y2020;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Editor;
using DrasaVex.Client.Main.Pfr.Export;
using DrasaVex.Client.Main.Pfr.Export.Rsv;
using DrasaVex.Client.Main.Pfr.Implementers;
using DrasaVex.Client.Main.Pfr.MassEdit;
using DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2020;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Pfr.Import.Rsv;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020
{
    class ImplDoc: IPfrDocImplementer
    {

        /// <summary>
        /// The one volume code used by mass edit, the CFOD executor, the recalculation query and
        /// ImplSubDoc_Data's raw-export check, so changing it changes all of them.
        /// </summary>
        public const string cMainVolumeCode = "main";
        /// <summary>
        /// The same name links GetEditorMenus, OnEditorOpen and OnMenuItemClick, so it has to match
        /// in all three places.
        /// </summary>
        public const string cMenuName_RecalcBase = "biRsvRecalcBaseAndTax";

        public SubDocColumns GetSubDocsListColumns(IVolumeContext aVolume)
        {
            SubDocColumns resultCols = new SubDocColumns();
            resultCols.AddStdCaption();
            // Shows the marker text only for cancelling corrections and an empty string otherwise;
            // the cast assumes every row is an ISubDocExItem.
            resultCols.Add(new SubDocColumn("Cancel")
                {
                    Expr = x => ((ISubDocExItem)x).CorrType == PfrCorrType.Cancelling ? "анн." : "",
                    Caption = "анн.",
                    Width = 60, 
                    ColumnAlignment = HorzAlignment.Center,
                    HeaderAlignment = HorzAlignment.Center
                });
            return resultCols;
        }

        public PfrSubDocType GetSubDocTypeForNewPersonAdded(IVolumeContext aVolume)
        {
            return PfrSubDocType.RsvData2020;
        }

        PfrSubDocType[] IPfrDocImplementer.GetSolvUsableSubDocs()
        {
            return cSolvUsableSubDocs;
        }

        static readonly PfrSubDocType[] cSolvUsableSubDocs = new PfrSubDocType[] { PfrSubDocType.RSV_Data_Type15 };

        public void AddNecessarySubDocs(PfrDocContext aDocContext)
        {
            // The key "static" and type RsvOptions2020 must match the GetSpecialSubdoc call in
            // ImplSubDoc_Data.PopulateNewSubDoc, or new person subdocs get no defaults.
            aDocContext.AddSpecialSubdocIfAbsent("static", PfrSubDocType.RsvOptions2020);
        }

        ExporterCheckMethod IPfrDocImplementer.GetXsdCheckMethod()
        {
            return ExporterCheckMethod.CheckExportedBySchema;
        }

        public bool CanCheck()
        {
            return true;
        }

        public IPfrDocChecker GetChecker()
        {
            return new Check_Rsv_2020();
        }

        public bool CanExport()
        {
            return true;
        }

        public IPfrExportMaster GetExporter()
        {
            return new Master_Rsv_2020();
        }

        public bool CanXsdCheck()
        {
            return true;
        }

        public bool CanRecalc()
        {
            return true;
        }

        public IPfrDocRecalcer GetRecalcer()
        {
            return new Recalc_Rsv2020();
        }

        public List<PfrMenuItem> GetEditorMenus(PfrDocContext aDocContext)
        {
            // The item goes into the "@doc" menu, placed before the existing "biUnitAndRegDate"
            // item.
            return new List<PfrMenuItem>
            {
                new PfrMenuItem{ Name = cMenuName_RecalcBase, Caption = "Пересчитать базу и сумму взносов", 
                    Links = new List<PfrMenuLink>{new PfrMenuLink { Path = "@doc", BeforeItem = "biUnitAndRegDate" } }}
            };
        }

        /// <summary>
        /// Для менюх
        /// </summary>
        /// <param name="aContext"> </param>
        /// <returns></returns>
        public List<PfrMenuItem> GetPopupMenus(PopupMenuContext aContext)
        {
            return null;
        }

        /// <summary>
        /// обработка нажатия меню
        /// </summary>
        /// <param name="aName"></param>
        /// <param name="aArgs"></param>
        /// <param name="rHandled">При выходе срабатывает значение флага rHandled. Если rHandled=true - генерация событий будет отменена.</param>
        public void OnMenuItemClick(string aName, PfrMenuItemClickEventArgs aArgs, ref bool rHandled)
        {
            // Any other menu name falls through and leaves rHandled as it was.
            switch (aName)
            {
                case cMenuName_RecalcBase:
                    DoRecalcBase(aArgs.Editor);
                    rHandled = true;
                    break;
            }
        }

        /// <summary>
        /// Заменяет OnDocLoad и OnDocEditorOpen
        /// </summary>
        /// <param name="aEditor"></param>
        public void OnEditorOpen(PfrEditorSide aEditor)
        {
            // Enabled only for writable editors; DoRecalcBase checks ReadOnly again in case it is
            // reached another way.
            aEditor.GetMenuByName(cMenuName_RecalcBase).Enabled = !aEditor.ReadOnly;
        }

        public void OnEditorClosing(PfrEditorSide aEditor)
        {
            
        }

        public bool CanMassEdit(string aVolumeCode)
        {
            // Mass editing is offered only for the "main" volume, which matches GetMassEditor
            // returning null for every other code.
            return aVolumeCode == cMainVolumeCode;
        }

        public IPfrMassEditor GetMassEditor(string aVolumeCode)
        {
            if (aVolumeCode == cMainVolumeCode)
                return new MEEditor();
            return null;
        }

        public bool CanCfod(PfrDocContext aDocContext)
        {
            return true;
        }

        public IPfrCfodExecutor GetCfodExecutor()
        {
            GenericCfodExecutor dResult = new GenericCfodExecutor();
            dResult.VolumeCode = cMainVolumeCode;
            // Passing null is harmless because GetSubDocsListColumns never reads its argument.
            dResult.SubDocListColumns = GetSubDocsListColumns(null);
            dResult.MassEditor = GetMassEditor(dResult.VolumeCode);
            return dResult;
        }

        /// <summary>
        /// Метод определяет, по какому имени вкладки искать секцию с разделами сообщений об ошибках ФСС
        /// </summary>
        /// <returns></returns>
        public string GetPfrErrorsTabName()
        {
            return "Раздел 3";
        }

        public bool CanImportToDocument()
        {
            return true;
        }

        public void GetFiltersForImport(DocSlot aDoc, out string rFilterName, out string rFilterMask)
        {
            // The mask is set first because the display name embeds it, giving "Файлы сведений РСВ
            // (NO_RASCHSV_*.xml)".
            rFilterMask = "NO_RASCHSV_*.xml";
            rFilterName = "Файлы сведений РСВ (" + rFilterMask + ")";
        }

        public IPfrImportBase GetImporterToDocument()
        {
            return new Import_Rsv_2020();
        }

        /// <summary>
        /// Commits pending editor changes before asking for options so the recalculation reads
        /// current values; a null options result means the user cancelled, and nothing runs.
        /// </summary>
        private void DoRecalcBase(PfrEditorSide aEditor)
        {
            if (aEditor.ReadOnly)
                return;
            
            aEditor.CommitPfrEditing();
            var dOptions = RecalcBaseOptionsForm_2017.Execute();
            if (dOptions == null)
                return;

            bool dRes = false;
            // dRes is set inside the progress callback and stays false if the user stopped the
            // run. NotifyVolumeChanged is called in both cases, because records processed before
            // the stop are already written.
            ProgressManager.Execute(x => { dRes = IntRecalcBase(aEditor, dOptions.RecalcType, x); }, "Пересчет базы и суммы взносов");
            aEditor.NotifyVolumeChanged(cMainVolumeCode, false);

            if (dRes)
                OiDialogs.InfoMsgBox("Пересчет произведен.", "Пересчет базы и суммы взносов");
        }

        /// <summary>
        /// Progress runs from 0 to 0.1 for the subdoc query, then from 0.1 to 0.9 while iterating.
        /// Returns false only when stop was pressed.
        /// </summary>
        private bool IntRecalcBase(PfrEditorSide aEditor, EnRsvRecalcBase aRecalcType, IProgressBlock aProgress)
        {
            aProgress.SetAppearance(true, 1, 0);
            aProgress.Caption = "Пересчет базы и суммы взносов";
            aProgress.StopEnabled = true;
            PfrDocContext dCtx = aEditor.DocContext;

            // важно, т.к. много работали через dCtx
            dCtx.InvalidateCache();

            // Collects the root IDs of all RsvData2020 subdocs in the main volume, which the
            // buffered reader then loads.
            var dRootIds = dCtx.QuerySubdocs(cMainVolumeCode, new List<PfrSubDocType> { PfrSubDocType.RsvData2020 }, true);
            aProgress.Position = 0.1;

            var dWriter = new SDBufferedWriter(dCtx);

            var dReader = new SDBufferedReader(dCtx, dRootIds, aIsUnleashed: true);
            foreach (var dDecl in dReader.IterateWithProgressInRange(aProgress, 0.1, 0.9))
            {
                // Items that are not RootRec are skipped without being saved.
                var dRec = dDecl as RootRec;
                if (dRec != null)
                {
                    // Derived values are computed after loading, before any recalculation.
                    // BaseAndTax recalculates bases and then taxes, and TaxOnly recalculates only
                    // taxes. Any other value recalculates neither, but the record still goes to
                    // the writer.
                    dRec.CalculateAfterLoading(dCtx.CalcCache);
                    if (aRecalcType == EnRsvRecalcBase.BaseAndTax)
                    {
                        dRec.RecalcMainBases();
                        dRec.RecalcTaxes();
                    }
                    else if (aRecalcType == EnRsvRecalcBase.TaxOnly)
                    {
                        dRec.RecalcTaxes();
                    }
                    dWriter.SaveExistingSubDocIfChanged(dRec, false);
                }
            }
            
            // Flushed before the stop check, so records handled before a stop are still written
            // even though the method returns false.
            dWriter.Flush();

            if (aProgress.IsStopPressed(true))
                return false;

            return true;
        }

        public DateTime? GetDismissFilterDate(PfrDocContext aDocContext)
        {
            // Uses the start of the document's period; returns null when the context or its
            // document is missing.
            if (aDocContext != null && aDocContext.Doc != null)
                return aDocContext.Doc.Period.BeginDate;
            return null;
        }

        public bool CanRawImportToDocument()
        {
            return true;
        }

        public IPfrRawImportBase GetRawImporterToDocument()
        {
            return new RawImport_Rsv_2020();
        }

        #region Not Implemented

        /// <summary>
        /// Совпадающий с ним ID будет подставлен в ссылку на лицевой счет
        /// Смысл подстановки — найти человека по этой ссылке оттуда, если кто-то попросит.
        /// В большинстве случаев это ID раздела 2
        /// Но, если разделов два разных, надо сделать еще какие-то меры.
        /// Если это РСВ2, то у них общий ID и проблем нет.
        /// </summary>
        /// <returns></returns>
        PfrSubDocType IPfrDocImplementer.GetSubDocTypeForPersonLinking()
        {
            // Returns None, so no subdoc type is given for person linking at document level.
            return PfrSubDocType.None;
        }

        #endregion

        bool IPfrDocImplementer.CanRawExport()
        {
            // Raw export is switched off at document level, although ImplSubDoc_Data provides a
            // per-subdoc raw export.
            return false;
        }

        IPfrRawExportBase IPfrDocImplementer.GetRawExporter()
        {
            return null;
        }
    }
}
