/*
 * Sends each 6-НДФЛ 2022 person subdocument to a single export sheaf under the key "_". DoExport
 * loads the list and options, checks the special-conditions code dictionary, and scatters every
 * solver-allowed subdocument with progress. If nothing was scattered, it still requests that
 * sheaf, with no sheets, instead of failing.
 */
using System.Collections.Generic;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2022;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Export.Ndfl
{
    internal class Master_Ndfl_2022 : PfrExportMasterBase
    {
        public IReadOnlyCollection<SubDocBaseItem> MainSubDocs { get; protected set; }
        /// <summary>
        /// Read from the static section; it is null if that subdocument is not the 2022 options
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


            // Stays true when the list is empty or fully filtered by the solver.
            bool _subdocCount_isempty = true;

            // Сначала выгружаем документы по персонам
            foreach ( var _doc in SolvTools.WhereAllowedBySolver( ProgressManager.IterateWithProgressInRange( MainSubDocs, fProgressBlock, 0.1, 0.9 ), this, Doc ) )
            {
                switch (_doc.SubDocType)
                {
                    case PfrSubDocType.Ndfl6Data2022:
                        Scatter_NdflData_2022(_doc);
                        _subdocCount_isempty = false;
                        break;
                } // switch
            } // for of subdocs

            // Checked before the emptiness handling, so a stopped export emits no empty sheaf.
            if (fProgressBlock.IsStopPressed(true) )
            {
                BreakExport();
                return;
            }

            // Unlike the 2021 master, missing data produces output instead of a critical error.
            if (_subdocCount_isempty)
                EmitSheafWithNoNdflData();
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
                new List<PfrSubDocType>() { PfrSubDocType.Ndfl6Data2022 }, true );
            MainSubDocs = subDocs;

            // Запоминаем параметры выгрузки
            OptionsRec = DocContext.GetSpecialSubdoc( "static", PfrSubDocType.Ndfl6Options2022, false ) as RootRec;
        }




        // Раскладывает справку по персоне по соответствующему приложению
        private void Scatter_NdflData_2022(SubDocBaseItem aSubDoc)
        {
            // The subdocument must be a 2022 НДФЛ RootRec, or rec is null.
            Concrete.Ndfl.Ndfl_2022.RootRec rec = DocContext.ReadSubDoc( aSubDoc.ID, false ) as Concrete.Ndfl.Ndfl_2022.RootRec;
            string sheafKey = "_";

            // Uses the same form and key "_" for every record, so they share one sheaf.
            PfrExportSheafBase sheaf = Sheafs.GetSheafForNewSheet
                ( PfrEndFormType.Ndfl6_2022,
                sheafKey, "Файл сведений 6-НДФЛ", null, null );
            sheaf.ExportSheet( rec, aSubDoc.ID, aSubDoc.SubDocType, aSubDoc.PersonID );
        }


        /// <summary>
        /// Requests the same form and key as the scatter method, but exports no sheet and discards
        /// the result. This leaves the sheaf present with no person data.
        /// </summary>
        private void EmitSheafWithNoNdflData()
        {
            string sheafKey = "_";

            Sheafs.GetSheafForNewSheet
                ( PfrEndFormType.Ndfl6_2022, sheafKey, "Файл сведений 6-НДФЛ", null, null );
        }



    } // class Master_Ndfl_2022
} // namespace
