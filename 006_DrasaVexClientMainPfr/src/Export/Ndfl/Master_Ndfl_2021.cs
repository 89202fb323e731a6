/*
 * Sends each 6-НДФЛ 2021 person subdocument of the document to a single export sheaf. DoExport
 * loads the list and options, checks the special-conditions code dictionary, then scatters every
 * solver-allowed subdocument with progress. A stop request ends the export early. If nothing was
 * scattered, a critical error is thrown.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2021;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
{
    internal class Master_Ndfl_2021 : PfrExportMasterBase
    {
        public IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }
        /// <summary>
        /// Read from the static section; it is null if that subdocument is not the 2021 options
        /// RootRec.
        /// </summary>
        public RootRec OptionsRec { get; protected set; }

        protected override void DoExport()
        {
            fProgressBlock.StopEnabled = true;

            // Собираем список вложенных документов
            LoadSubDocsList();
            // Проверяем справочник кодов категорий спец условий труда
            EnsureKprCellsLoaded();


            // Stays true when the list is empty or the solver filters out every item; either case
            // ends in the critical error.
            bool _subdocCount_isempty = true;

            // Сначала выгружаем документы по персонам
            foreach ( var _doc in SolvTools.WhereAllowedBySolver( ProgressManager.IterateWithProgressInRange( MainSubDocs, fProgressBlock, 0.1, 0.9 ), this, Doc ) )
            {
                switch (_doc.SubDocType)
                {
                    case PfrSubDocType.Ndfl6Data2021:
                        Scatter_NdflData_2021(_doc);
                        _subdocCount_isempty = false;
                        break;
                } // switch
            } // for of subdocs

            // Checked before the emptiness test, so stopping does not raise the missing-data
            // error.
            if (fProgressBlock.IsStopPressed(true) )
            {
                BreakExport();
                return;
            }

            if (_subdocCount_isempty)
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
            PfrDocContext.QuerySubdocsCollection subDocs = DocContext.QuerySubdocs( "main",
                new List<PfrSubDocType>() { PfrSubDocType.Ndfl6Data2021 }, true );
            MainSubDocs = subDocs;

            // Запоминаем параметры выгрузки
            OptionsRec = DocContext.GetSpecialSubdoc( "static", PfrSubDocType.Ndfl6Options2021, false ) as RootRec;
        }




        // Раскладывает справку по персоне по соответствующему приложению
        private void Scatter_NdflData_2021(SubDocBaseItem aSubDoc)
        {
            // The subdocument must be a 2021 НДФЛ RootRec. Otherwise rec is null and is passed on
            // as null.
            Concrete.Ndfl.Ndfl_2021.RootRec rec = DocContext.ReadSubDoc( aSubDoc.ID, false ) as Concrete.Ndfl.Ndfl_2021.RootRec;
            // Every record uses the same key "_", so all of them go to one sheaf.
            string sheafKey = "_";

            // No caption or tag is passed, unlike the 2-НДФЛ master.
            PfrExportSheafBase sheaf = Sheafs.GetSheafForNewSheet
                ( PfrEndFormType.Ndfl6_2021,
                sheafKey, "Файл сведений 6-НДФЛ", null, null );
            sheaf.ExportSheet( rec, aSubDoc.ID, aSubDoc.SubDocType, aSubDoc.PersonID );
        }


    } // class Master_Ndfl_2021
} // namespace
