/*
 * Writes one ЕФС-1 XML file for the labour-activity variant, using the 2026 base class, SFR file
 * naming and an ЭДСФР root close. It still selects subdocuments of type EfTd2023 and writes each
 * one through the *_2026 writers. Call order and shared state are the same as in the 2023
 * exporter: LoadSubDocsList fills MainSubDocs before WriteZLNodes. fXml is valid only inside
 * DoExport's using block.
 */
using System;
using System.Collections.Generic;
using System.IO;

using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Export.Efs
{
    internal class Exporter_EfsTd_2026 : Efs2026_CommonExport
    {
        internal Exporter_EfsTd_2026()
        {
            // Selects the labour-activity variant in the 2026 base class.
            fIsTd = true;
        }


        protected override void DoExport()
        {
            fProgressBlock.StopEnabled = true;
            // Собираем список вложенных документов
            LoadSubDocsList();
            // Проверяем справочник кодов категорий спец условий труда
            EnsureKprCellsLoaded();

            // запускаем файл
            StartFileResult("Файл сведений ЕФС-1 (трудовая деятельность)");
            // A new GUID is made on each run and kept in a field; it also goes into the SFR-style
            // file name.
            fFileGuid = Guid.NewGuid();
            string fileName = Path.Combine(Folder, GenerateFileNameForSfr("ЕФС-1", fFileGuid));

            using (XmlFormer xml = OpenXml(fileName, Stuff.UTF8WithoutBom))
            {
                fXml = xml;
                fXml.StartXml();
                WriteHeader();
                fXml.OpenNode("ЕФС-1");

                WriteTaxpayerInfo();

                // The count comes before solver filtering, so if every subdocument is filtered
                // out, an СЗВ holding only the DNP node is still written.
                if (MainSubDocsCount > 0)
                { // in order not to generate empty SZV even the SzvZLList is empty
                    fXml.OpenNode("СЗВ");
                    WriteZLNodes();
                    WriteDnpNode();
                    fXml.CloseNode("СЗВ");
                }

                WriteLeaderInfo();
                // Uses the sign date, or today if that is null or empty.
                fXml.SimpleNode("ДатаЗаполнения", Stuff.CaseNullOrEmpty(Doc.SignDate, DateTime.Today), XmlDateFormat.YmdDefis);

                fXml.CloseNode("ЕФС-1");
                WriteTechInfo();
                // The root ЭДСФР is closed here but opened elsewhere; it must stay last, after the
                // technical info.
                fXml.CloseNode("ЭДСФР");
                fXml.EndXml();
                // Cleared before disposal so no writer touches a closed former.
                fXml = null;
            }

            // Runs after the using block has closed the file.
            EndFile(true);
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
                new List<PfrSubDocType>() { PfrSubDocType.EfTd2023 }, true);
            MainSubDocs = subDocs;
            MainSubDocsCount = subDocs.Count;
        }




        // Создание секций ЗЛ для каждой из справок, которые попадают в экспорт
        protected void WriteZLNodes()
        {
            // Iterates with progress from 10% to 90%, keeping only items the solver allows.
            // Subdocuments of the 2023 type are the only ones handled.
            foreach (SubDocBaseItem _subDocItem in
                SolvTools.WhereAllowedBySolver(
                ProgressManager.IterateWithProgressInRange(MainSubDocs, fProgressBlock, 0.1, 0.9),
                this, Doc ))
            {
                switch (_subDocItem.SubDocType)
                {
                    case PfrSubDocType.EfTd2023:
                        Write_SzvItem_2026(_subDocItem);
                        break;
                } // switch

            } // for of subdocs

            // Stop is checked after the whole loop, not per item.
            if (fProgressBlock.IsStopPressed(true) )
                BreakExport();
        }



        // Запись данных о работнике
        protected void Write_SzvItem_2026(SubDocBaseItem aSubDoc)
        {
            // A null cast result means the record is of another type, and the person is skipped.
            RootRec rec = DocContext.ReadSubDoc(aSubDoc.ID) as RootRec;
            if (rec == null)
                return;
            // Skips persons with neither part set, so no empty ЗЛ is produced.
            if (!rec.IsSzvTd && !rec.IsSzvStage)
                return;

            using (OpenSubdocRange(aSubDoc.ID, "main"))
            {
                fXml.OpenNode("ЗЛ");

                Write_SzvPersonData_2026(rec);

                // When both flags are set, the activity part is written first, then stages.
                if ( rec.IsSzvTd)
                {
                    Write_Szv_SzvTd_2026(rec);
                }

                if ( rec.IsSzvStage)
                {
                    Write_Szv_SzvStages_2026(rec);
                }

                fXml.CloseNode("ЗЛ");
            } // using subdoc range
        }





    } // Class Exporter_EfsTd_2026

} // namespace
