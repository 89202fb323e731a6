/*
 * Splits each 2-НДФЛ person subdocument of the document into export sheafs, one sheaf key per
 * payment indicator. DoExport sets the format flag from the period year, loads the subdocument
 * list and options, then scatters each solver-allowed subdocument. After the loop, a stop request
 * ends the export. If nothing was scattered, it fails with a critical error.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2017;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
{
    internal class Master_Ndfl_2015 : PfrExportMasterBase
    {
        /// <summary>
        /// Set at the start of DoExport, before any scatter reads it; a period of 2018 or later
        /// selects the newer form.
        /// </summary>
        protected bool fIs2018OrLater;
        public IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }
        /// <summary>
        /// Read from the static section; it is null when that subdocument is not the 2017 options
        /// RootRec.
        /// </summary>
        public RootRec OptionsRec { get; protected set; }

        protected override void DoExport()
        {
            fProgressBlock.StopEnabled = true;

            // Определяем, относится ли приложение ко 2-НДФЛ, сформированному по формату, актуальному с 2018г
            fIs2018OrLater = Doc.Period.Year >= 2018;

            // Собираем список вложенных документов
            LoadSubDocsList();

            // Cleared only for subdocuments that pass the solver, so a non-empty list that is
            // fully filtered out still ends in the error.
            bool _subdoclist_isempty = true;

            // Сначала выгружаем документы по персонам
            foreach (SubDocBaseItem _iter in
                SolvTools.WhereAllowedBySolver(ProgressManager.IterateWithProgressInRange(MainSubDocs, fProgressBlock, 0.1, 0.9), this, Doc) )
            {
                switch (_iter.SubDocType)
                {
                    case PfrSubDocType.Ndfl2Data2015:
                        Scatter_NdflData_2015(_iter);
                        _subdoclist_isempty = false;
                        break;

                } // switch
            } // for of subdocs

            // Checked before the emptiness test, so a stopped export returns without reporting the
            // missing-data error.
            if (fProgressBlock.IsStopPressed(true))
            {
                BreakExport();
                return;
            }

            if (_subdoclist_isempty)
                throw CriticalError("Документ не содержит ни одной справки о доходах физических лиц. Выгрузка документа невозможна.");
        }



        protected override void InitializeProgressBlock()
        {
            fProgressBlock.IsProgressBarVisible = true;
        }


        // === Утилиты общего назначения ===
        // Собираем список включённых документов
        private void LoadSubDocsList()
        {
            // Запоминаем список вложенных справок
            PfrDocContext.QuerySubdocsCollection subDocs = DocContext.QuerySubdocs("main",
                new List<PfrSubDocType>() { PfrSubDocType.Ndfl2Data2015 }, true);
            MainSubDocs = subDocs;

            // Запоминаем параметры выгрузки
            OptionsRec = DocContext.GetSpecialSubdoc("static", PfrSubDocType.Ndfl2Options2017, false) as RootRec;
        }




        // Раскладывает справку по персоне по соответствующему приложению
        private void Scatter_NdflData_2015(SubDocBaseItem aSubDoc)
        {
            // Precondition: the subdocument must be a 2015 НДФЛ RootRec; otherwise rec is null and
            // the next line throws.
            Concrete.Ndfl.Ndfl_2015.RootRec rec = DocContext.ReadSubDoc(aSubDoc.ID, false) as Concrete.Ndfl.Ndfl_2015.RootRec;
            // For example, an indicator whose integer value is 2 gives the key "_2", so records
            // with different indicators get different keys.
            string sheafKey = "_" + Stable.StableToString((int)rec.PaymentIndicator);

            // For example, period year 2017 gives Ndfl2_2015, and 2018 gives Ndfl2_2018.
            var eform = fIs2018OrLater
                ? PfrEndFormType.Ndfl2_2018
                : PfrEndFormType.Ndfl2_2015;

            // The fourth argument is the caption, built from the indicator's number; the indicator
            // itself is passed last.
            var sheaf = Sheafs.GetSheafForNewSheet(
                eform,
                sheafKey,
                "Файл сведений 2-НДФЛ",
                "Признак справки " + Concrete.Ndfl.Ndfl_2015.FormUtils.PaymentIndicatorToNum( rec.PaymentIndicator ).ToString(),
                rec.PaymentIndicator
                );

            // The record is written with its subdocument ID, type and person ID.
            sheaf.ExportSheet(rec, aSubDoc.ID, aSubDoc.SubDocType, aSubDoc.PersonID);
        }


    } // class Master_Ndfl_2015
} // namespace
