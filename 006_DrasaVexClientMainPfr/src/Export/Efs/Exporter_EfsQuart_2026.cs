/*
 * Produces one XML file of the ЕФС-1 report from the current document: per-person СЗВ data from
 * its Efs2023 subdocuments, a ДСВ section built from the stored payment-order record, and an ОСС
 * section filled from cell values in fKprCells. DoExport fixes the order of steps: subdocuments
 * are loaded, person records are written while their ДСВ entries are grouped by order ID into
 * fDsvOrdersByID, and only then are the ДСВ nodes written, which read that dictionary to build
 * each order's registry. All writers go through the shared fXml field, which DoExport sets only
 * for the duration of its using block. The ОСС section is written only when at least one of sheets
 * 9, 12, 20 or 19 holds data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Export;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023;

namespace DrasaVex.Client.Main.Pfr.Export.Efs
{
    internal class Exporter_EfsQuart_2026: Efs2026_CommonExport
    {
        internal Exporter_EfsQuart_2026()
        {
            // The constructor only clears the inherited fIsTd flag; all other state is prepared
            // during DoExport.
            fIsTd = false;
        }

        protected override void DoExport()
        {
            // Lets the user press stop; this exporter checks the flag explicitly after the person
            // loop in WriteZLNodesAndCollectDsvList.
            fProgressBlock.StopEnabled = true;

            LoadSubDocsList();

            EnsureKprCellsLoaded();

            // The dictionary is an instance field, so it is cleared here to keep orders from an
            // earlier run on the same instance out of this file's registries.
            fDsvOrdersByID.Clear();

            StartFileResult("Файл сведений ЕФС-1 (квартальная/годовая отчетность)");
            // A fresh GUID per export; it is stored in fFileGuid and also passed into the file
            // name, so both refer to the same file.
            fFileGuid = System.Guid.NewGuid();
            var fileName = System.IO.Path.Combine(Folder, GenerateFileNameForSfr("ЕФС-1", fFileGuid));

            // The writer is disposed at the end of the using block; it is mirrored into the fXml
            // field because every helper method writes through the field rather than a parameter.
            using (var fXml = OpenXml(fileName, Stuff.UTF8WithoutBom))
            {
                this.fXml = fXml;

                this.fXml.StartXml();

                WriteHeader();

                this.fXml.OpenNode("ЕФС-1");

                WriteTaxpayerInfo();

                // With no Efs2023 subdocuments the whole СЗВ element is omitted, including the ДСВ
                // nodes, even if a stored order record exists.
                if (MainSubDocsCount > 0)
                {
                    fXml.OpenNode("СЗВ");
                    // Must run before WriteDsvNodes: it fills fDsvOrdersByID, from which the ДСВ
                    // registries are built.
                    WriteZLNodesAndCollectDsvList();
                    WriteDnpNode();
                    WriteDsvNodes();
                    fXml.CloseNode("СЗВ");
                }

                // HasOss reads fKprCells, which EnsureKprCellsLoaded prepared at the start of this
                // method.
                if (HasOss())
                {
                    fXml.OpenNode("ОСС");
                    WriteOssSequence();
                    fXml.CloseNode("ОСС");
                }

                WriteLeaderInfo();

                // Falls back to today's date when the document has no sign date.
                this.fXml.SimpleNode("ДатаЗаполнения", Stuff.CaseNullOrEmpty(Doc.SignDate, DateTime.Today), XmlDateFormat.YmdDefis);

                this.fXml.CloseNode("ЕФС-1");

                WriteTechInfo();

                this.fXml.CloseNode("ЭДСФР");
                this.fXml.EndXml();

                // Clears the field so no later call can write to the writer after it is disposed.
                this.fXml = null;
            }

            EndFile(true);
        }

        protected override void InitializeProgressBlock()
        {
            // Only makes the progress bar visible; the range the export reports into is set in
            // WriteZLNodesAndCollectDsvList.
            fProgressBlock.IsProgressBarVisible = true;
        }

        private void LoadSubDocsList()
        {
            // Asks the main container for Efs2023 subdocuments only; the list and its count are
            // cached in MainSubDocs and MainSubDocsCount, and DoExport uses the count to decide
            // whether to write СЗВ.
            var lSubDocs = DocContext.QuerySubdocs("main",
                    new List<PfrSubDocType>()
                    {
                        PfrSubDocType.Efs2023
                    },
                    true
                );

            MainSubDocs = lSubDocs;
            MainSubDocsCount = lSubDocs.Count;
        }

        protected void WriteZLNodesAndCollectDsvList()
        {
            RootRec lRec = null;

            // Subdocuments are walked with progress reported within the 0.1 to 0.9 range and
            // filtered by WhereAllowedBySolver, so a subdocument the solver rejects gets neither a
            // ЗЛ node nor ДСВ entries.
            foreach (var lSubDoc in SolvTools.WhereAllowedBySolver(
                                    ProgressManager.IterateWithProgressInRange(MainSubDocs, fProgressBlock, 0.1, 0.9)
                                    , this
                                    , Doc))
            {
                var lSubdocType = lSubDoc.SubDocType;
                // The list holds only Efs2023 subdocuments, so this repeats that filter; a
                // subdocument that does not read as a RootRec is skipped without output.
                if (lSubdocType == PfrSubDocType.Efs2023)
                {
                    lRec = DocContext.ReadSubDoc(lSubDoc.ID) as RootRec;
                    if (lRec != null)
                    {
                        Write_SzvItem_2026(lSubDoc, lRec);
                        CollectDsvInfo(lSubDoc, lRec);
                    }
                }
            }

            // Checked once after the loop: if stop was pressed, BreakExport is called before the
            // ДНП, ДСВ and ОСС parts are written.
            if(fProgressBlock.IsStopPressed(true))
            {
                BreakExport();
            }
        }

        protected void Write_SzvItem_2026(SubDocBaseItem aSubDoc, RootRec aRec)
        {
            // A person gets a ЗЛ node only if the record is flagged for TD, stage data or both;
            // with both flags, both blocks go into the same ЗЛ node, TD first. A record with only
            // the ДСВ flag writes nothing here and appears only in the ДСВ registry.
            if (aRec.IsSzvTd || aRec.IsSzvStage)
            {
                // Opened per subdocument ID and disposed right after the ЗЛ node is closed.
                using (OpenSubdocRange(aSubDoc.ID))
                {
                    fXml.OpenNode("ЗЛ");
                    Write_SzvPersonData_2026(aRec);
                    if (aRec.IsSzvTd)
                    {
                        Write_Szv_SzvTd_2026(aRec);
                    }
                    if (aRec.IsSzvStage)
                    {
                        Write_Szv_SzvStages_2026(aRec);
                    }

                    fXml.CloseNode("ЗЛ");
                }
            }
        }

        protected void CollectDsvInfo(SubDocBaseItem aSubDoc, RootRec aRec)
        {
            // Records without the ДСВ flag or with an empty entry list add nothing to the
            // dictionary.
            if (aRec.IsDsv && aRec.DsvEntries.Count > 0)
            {
                // One TDsvPerson is shared by all of this record's entries, so a person listed
                // under several orders appears in each of those registries with the same name and
                // SNILS.
                var lPerson = new TDsvPerson();
                lPerson.Surname = aRec.Surname;
                lPerson.Name = aRec.Name;
                lPerson.Patronymic = aRec.Patronymic;
                lPerson.Snils = aRec.Snils;
                lPerson.SubDocID = aSubDoc.ID;
                foreach (var lDsvEntryRec in aRec.DsvEntries)
                {
                    // Entries without an order ID are dropped, since WriteDsvNodes could match
                    // them to no order.
                    if (lDsvEntryRec.OrderID.NotNullOrEmpty())
                    {
                        var lEntry = new TDsvEntry();
                        lEntry.Person = lPerson;
                        lEntry.WorkerSum = lDsvEntryRec.WorkerSum;
                        lEntry.EmployerSum = lDsvEntryRec.EmployerSum;
                        // Groups entries by order ID: the first entry with a given ID creates the
                        // order, later ones append. For example, entries with IDs A, B, A give two
                        // orders, A holding two entries in reading order.
                        var lOrder = fDsvOrdersByID.GetValueDef(lDsvEntryRec.OrderID);
                        if (lOrder == null)
                        {
                            lOrder = new TDsvOrder();
                            lOrder.OrderID = lDsvEntryRec.OrderID;
                            fDsvOrdersByID.Add(lDsvEntryRec.OrderID, lOrder);
                        }
                        lOrder.Entries.Add(lEntry);
                    }
                }
            }
        }

        protected void WriteDsvNodes()
        {
            // The payment orders themselves come from a separate static subdocument, not from the
            // dictionary; if it is missing or not a DsvOrdersRootRec, no ДСВ nodes are written at
            // all.
            var lDsvOrdersRootRec = DocContext.GetSpecialSubdoc("static", PfrSubDocType.Efs2023_Orders) as DsvOrdersRootRec;
            if (lDsvOrdersRootRec == null) return;
            // Totals are recalculated from the personal entries and set back on the document
            // context before writing, so the XML and the held record carry the same sums.
            lDsvOrdersRootRec.RecalcTotalSumsByPersonalEntries(DocContext.DocId, DocContext.DbName);
            DocContext.SetSpecialSubdoc("static", PfrSubDocType.Efs2023_Orders, lDsvOrdersRootRec);

            // Only orders present in the static record are written; a dictionary group whose ID
            // matches none of them is left out of the file.
            foreach (var lOrder in lDsvOrdersRootRec.Orders)
            {
                fXml.OpenNode("ДСВ");
                    fXml.OpenNode("ПлатежноеПоручение");
                        fXml.OpenNode("Реквизиты");
                            fXml.SimpleNode("Дата", lOrder.Date, XmlDateFormat.YmdDefis);
                            fXml.SimpleNode("Номер", lOrder.Number);
                        fXml.CloseNode("Реквизиты");
                        fXml.SimpleNode("ДатаИсполнения", lOrder.ExecDate, XmlDateFormat.YmdDefis);
                        fXml.SimpleNode("СуммаИтогоПП", lOrder.Sum);
                    fXml.CloseNode("ПлатежноеПоручение");
                    fXml.SimpleNode("Период", lOrder.PeriodYear);
                    fXml.SimpleNode("НомерРеестра", lOrder.ReestrNumber);
               
                // Chooses which totals to write: both when both are nonzero, only the employer sum
                // when just it is nonzero, otherwise only the worker sum, even when it is zero.
                // For example, worker 0 and employer 1500 writes only
                // СуммаВсегоВзносовРаботодателя = 1500, while 0 and 0 writes
                // СуммаВсегоДСВРаботника = 0.
                if(lOrder.WorkerSum.Denull() != 0 && lOrder.EmployerSum.Denull() != 0)
                {
                     fXml.SimpleNode("СуммаВсегоДСВРаботника", lOrder.WorkerSum.Denull());
                     fXml.SimpleNode("СуммаВсегоВзносовРаботодателя", lOrder.EmployerSum.Denull());
                }
                else if (lOrder.EmployerSum.Denull() != 0)
                {
                    fXml.SimpleNode("СуммаВсегоВзносовРаботодателя", lOrder.EmployerSum.Denull());
                }
                else
                {
                    fXml.SimpleNode("СуммаВсегоДСВРаботника", lOrder.WorkerSum.Denull());
                }

                    fXml.SimpleNode("КоличествоЗЛвРеестре", lOrder.PersonsCount);
                    fXml.OpenNode("РеестрДСВ");
                        // The registry is matched by order ID; with no matching group, РеестрДСВ
                        // is written empty while КоличествоЗЛвРеестре still comes from the stored
                        // order.
                        var lDsvOrder = fDsvOrdersByID.GetValueDef(lOrder.OrderID.Denull());
                        if (lDsvOrder != null)
                        {
                            foreach (var lEntry in lDsvOrder.Entries)
                            {
                                // Reopens the range of the person's own subdocument, using the ID
                                // saved in CollectDsvInfo.
                                using (OpenSubdocRange(lEntry.Person.SubDocID))
                                {
                                    fXml.OpenNode("ЗЛ");

                                    fXml.OpenNode(fUtNs, "ФИО");
                                        fXml.SimpleNode(fUtNs, "Фамилия", lEntry.Person.Surname);
                                        fXml.SimpleNode(fUtNs, "Имя", lEntry.Person.Name);
                                        fXml.SimpleNode(fUtNs, "Отчество", lEntry.Person.Patronymic);
                                    // The parameterless close ends the ФИО node opened in the
                                    // fUtNs namespace.
                                    fXml.CloseNode();
                                    fXml.SimpleNode(fUtNs, "СНИЛС", lEntry.Person.Snils);
                                    
                                    // Same choice as for the order totals, applied to this
                                    // person's own sums.
                                    if(lEntry.WorkerSum.Denull() != 0 && lEntry.EmployerSum.Denull() != 0)
                                    {
                                        fXml.SimpleNode("СуммаДСВРаботника", lEntry.WorkerSum.Denull());
                                        fXml.SimpleNode("СуммаВзносовРаботодателя", lEntry.EmployerSum.Denull());
                                    }
                                    else if (lEntry.EmployerSum.Denull() != 0)
                                    {
                                        fXml.SimpleNode("СуммаВзносовРаботодателя", lEntry.EmployerSum.Denull());
                                    }
                                    else
                                    {
                                        fXml.SimpleNode("СуммаДСВРаботника", lEntry.WorkerSum.Denull());
                                    }

                                    fXml.CloseNode("ЗЛ");
                                }
                            }
                        }
                    fXml.CloseNode("РеестрДСВ");
                fXml.CloseNode("ДСВ");
            }
        }

        protected bool HasOss()
        {
            // Returns true as soon as one of sheets 9, 12, 20 or 19 has data; only then is the ОСС
            // element written.
            if(!fKprCells.IsSheetEmpty(9)) return true;
            if(!fKprCells.IsSheetEmpty(12)) return true;
            if(!fKprCells.IsSheetEmpty(20)) return true;
            if(!fKprCells.IsSheetEmpty(19)) return true;
            return false;
        }

        protected void WriteOssSequence()
        {
            // Values in this method are read from fixed cell keys in fKprCells.
            fXml.SimpleNode("НомерКорректировки", fKprCells.GetString("090003100003"));

            fXml.OpenNode("Период");
            string code = null;
            // Maps the quarter to the month code of its last month: quarter 1 gives 03, quarter 2
            // gives 06, quarter 3 gives 09, and quarter 4 and any other period month give 12.
            switch(Doc.Period.Month)
            {
                case B2WMonth.Quartal1:
                    code = "03";
                    break;
                case B2WMonth.Quartal2:
                    code = "06";
                    break;
                case B2WMonth.Quartal3:
                    code = "09";
                    break;
                case B2WMonth.Quartal4: 
                    code = "12";
                    break;
                default:
                    code = "12";
                    break;
            }
            fXml.SimpleNode("Код", code);
            fXml.SimpleNode("Год", Doc.Period.Year);
            fXml.CloseNode();

            // The termination mark is written only when the cell holds exactly the string "1"; any
            // other value, including empty, omits the node.
            if(fKprCells.GetString("090003200003") == "1")
            {
                fXml.SimpleNode("ОтметкаОПрекращении", "1");
            }
            fXml.OpenNode("Численность");
                fXml.SimpleNode("Среднесписочная", fKprCells.GetInt("090003300003"));
                fXml.SimpleNode("РабПоОбСоцСтрах", fKprCells.GetInt("090003400003"));
                fXml.SimpleNodeN("РабИнв", fKprCells.GetNuInt("090003500003"));
                fXml.SimpleNodeN("РабОпас", fKprCells.GetNuInt("090003600003"));
            fXml.CloseNode();

            // РССВ, ИсчСтрахВзнос and РПО follow in this order; ИсчСтрахВзнос returns early on an
            // empty sheet 20, while РПО is always written, even when only other sheets made HasOss
            // true.
            WriteRssv();

            Write_IschStrahVznos();

            Write_Rpo();
        }

        protected void WriteRssv()
        {
            fXml.OpenNode("РССВ");
                // Each sum row of sheet 9 is read with column 3, column 7 and month columns 4, 5,
                // 6; for example, СуммаВыплИн reads row 7, putting column 3 into ВсегоСНачала, 7
                // into НаКонец and 4, 5, 6 into the three months. The N variants skip the node
                // when all five cells are empty.
                Write_SumsForPeriods("СуммаВыплИн", 9, 7, 3, 7, 4, 5, 6);
                Write_SumsForPeriodsN("СуммаНеПодлОбл", 9, 8, 3, 7, 4, 5, 6);
                Write_SumsForPeriods("БазаИсч", 9, 9, 3, 7, 4, 5, 6);
                Write_SumsForPeriodsN("СуммаИнв", 9, 10, 3, 7, 4, 5, 6);
                // Required rates use GetDecimal and SimpleNode, while discount, surcharge and
                // benefit use the nullable getters with SimpleNodeN; the combined rate passes 3
                // where the others pass 2.
                fXml.SimpleNode("СтраховойТариф", fKprCells.GetDecimal("090001100003", 0, 0, 0m), 2, true);
                fXml.SimpleNodeN("СкидкаТариф", fKprCells.GetNuDecimal("090001200003"), 2, true);
                fXml.SimpleNodeN("НадбавкаТариф", fKprCells.GetNuDecimal("090001300003"), 2, true);
                fXml.SimpleNodeN("Льгота", fKprCells.GetNuInt("090001600003"));
                fXml.SimpleNode("ТарифУчСкидНадб", fKprCells.GetDecimal("090001500003", 0, 0, 0m), 3, true);
                Write_SumsForPeriods("ИсчислСтрахВзн", 9, 19, 3, 7, 4, 5, 6);

                // ОблБаза is written only when sheet 12 has data; its Всего part reads table row 2
                // at index 0.
                if(!fKprCells.IsSheetEmpty(12))
                {
                    fXml.OpenNode("ОблБаза");
                        fXml.SimpleNode("Тип", fKprCells.GetString("120000500022"));

                        fXml.OpenNode("Всего");
                            Write_GrSumsVed(12, 2, 0);
                        fXml.CloseNode("Всего");

                        // Rows of the table at row 3 of sheet 12 become ОсновнойВЭД nodes; empty
                        // rows are skipped, so fewer nodes than lRowsCount can be written.
                        int lRowsCount = fKprCells.GetRowsCount(12, 0, 3);
                        for (int i = 0; i < lRowsCount; i++)
                        {
                            if (!fKprCells.IsRowEmpty(12, 0, 3, i))
                            {
                                fXml.OpenNode("ОсновнойВЭД");
                                    fXml.SimpleNode(fEfsNs, "НаименованиеВЭД", fKprCells.GetString(12, 3, 21, 0, i));
                                    fXml.SimpleNode(fUtNs, "КодПоОКВЭД", fKprCells.GetString(12, 3, 1, 0, i));
                                    fXml.SimpleNode(fEfsNs, "Подразделение", fKprCells.GetString(12, 3, 22, 0, i));
                                    fXml.SimpleNode(fEfsNs, "СтраховойТариф", fKprCells.GetDecimal(12, 3, 3, 0, i, 0m), 2, true);
                                    fXml.SimpleNodeN("СкидкаТариф", fKprCells.GetNuDecimal(12, 3, 4, 0, i), 2, true);
                                    fXml.SimpleNodeN("НадбавкаТариф", fKprCells.GetNuDecimal(12, 3, 5, 0, i), 2, true);
                                    fXml.SimpleNode("ТарифУчСкидНадб", fKprCells.GetDecimal(12, 3, 19, 0, i, 0m), 3, true);
                                    Write_GrSumsVed(12, 3, i);
                                fXml.CloseNode("ОсновнойВЭД");
                            }
                        }

                        // Rows of the table at row 1 give СКЕ nodes, written after all ОсновнойВЭД
                        // nodes; they carry the rate but no discount, surcharge or combined rate.
                        int lRowsCount2 = fKprCells.GetRowsCount(12, 0, 1);
                        for (int i = 0; i < lRowsCount2; i++)
                        {
                            if (!fKprCells.IsRowEmpty(12, 0, 1, i))
                            {
                                fXml.OpenNode("СКЕ");
                                    fXml.SimpleNode(fEfsNs, "НаименованиеВЭД", fKprCells.GetString(12, 1, 21, 0, i));
                                    fXml.SimpleNode(fUtNs, "КодПоОКВЭД", fKprCells.GetString(12, 1, 1, 0, i));
                                    fXml.SimpleNode(fEfsNs, "Подразделение", fKprCells.GetString(12, 1, 22, 0, i));
                                    fXml.SimpleNode(fEfsNs, "СтраховойТариф", fKprCells.GetDecimal(12, 1, 3, 0, i, 0m), 2, true);
                                    Write_GrSumsVed(12, 1, i);
                                fXml.CloseNode("СКЕ");
                            }
                        }
                    fXml.CloseNode("ОблБаза");
                }
            fXml.CloseNode("РССВ");
        }

        /// <summary>
        /// Writes the five-value group: aColTotal goes to ВсегоСНачала and aColStart to НаКонец,
        /// then the three month columns in order.
        /// </summary>
        protected void Write_SumsForPeriods(string aNodeName, int aSheet, int aRow, int aColTotal, int aColStart, int aCol1, int aCol2, int aCol3)
        {
            fXml.OpenNode(aNodeName);
                fXml.SimpleNode(fEfsNs, "ВсегоСНачала", fKprCells.GetMoney(aSheet, aRow, aColTotal));
                fXml.SimpleNode(fEfsNs, "НаКонец", fKprCells.GetMoney(aSheet, aRow, aColStart));
                fXml.SimpleNode(fEfsNs, "ПервыйМесяц", fKprCells.GetMoney(aSheet, aRow, aCol1));
                fXml.SimpleNode(fEfsNs, "ВторойМесяц", fKprCells.GetMoney(aSheet, aRow, aCol2));
                fXml.SimpleNode(fEfsNs, "ТретийМесяц", fKprCells.GetMoney(aSheet, aRow, aCol3));
            fXml.CloseNode();
        }

        /// <summary>
        /// Writes the group only if at least one of its five cells is non-empty as a string; if all
        /// are empty the node is left out entirely.
        /// </summary>
        protected void Write_SumsForPeriodsN(string aNodeName, int aSheet, int aRow, int aColTotal, int aColStart, int aCol1, int aCol2, int aCol3)
        {
            if (fKprCells.GetString(aSheet, aRow, aColTotal).NotNullOrEmpty() ||
                fKprCells.GetString(aSheet, aRow, aColStart).NotNullOrEmpty() ||
                fKprCells.GetString(aSheet, aRow, aCol1).NotNullOrEmpty() ||
                fKprCells.GetString(aSheet, aRow, aCol2).NotNullOrEmpty() ||
                fKprCells.GetString(aSheet, aRow, aCol3).NotNullOrEmpty()
                )
            {
                Write_SumsForPeriods(aNodeName, aSheet, aRow, aColTotal, aColStart, aCol1, aCol2, aCol3);
            }
        }

        protected void Write_GrSumsVed(int aSheet, int aRow, int aRowIndex)
        {
            // Writes the База and Исчислено blocks of one row, aRowIndex picking the row inside
            // table aRow. База reads column pairs 6/10 from the start, 23/24 at the end and 7/11,
            // 8/12, 9/13 for the months, the second of each pair optional. Исчислено reads 18, 25,
            // 26, 27, 16, 17 in node order, so its columns are not ascending.
            fXml.OpenNode(fEfsNs, "База");
                fXml.OpenNode(fEfsNs, "СНачала");
                    fXml.SimpleNode(fEfsNs, "Всего", fKprCells.GetMoney(aSheet, aRow, 6, 0, aRowIndex));
                    fXml.SimpleNodeN(fEfsNs, "СуммаИнв", fKprCells.GetNuMoney(aSheet, aRow, 10, 0, aRowIndex));
                fXml.CloseNode();
                fXml.OpenNode(fEfsNs, "НаКонец");
                    fXml.SimpleNode(fEfsNs, "Всего", fKprCells.GetMoney(aSheet, aRow, 23, 0, aRowIndex));
                    fXml.SimpleNodeN(fEfsNs, "СуммаИнв", fKprCells.GetNuMoney(aSheet, aRow, 24, 0, aRowIndex));
                fXml.CloseNode();
                fXml.OpenNode(fEfsNs, "ПервыйМесяц");
                    fXml.SimpleNode(fEfsNs, "Всего", fKprCells.GetMoney(aSheet, aRow, 7, 0, aRowIndex));
                    fXml.SimpleNodeN(fEfsNs, "СуммаИнв", fKprCells.GetNuMoney(aSheet, aRow, 11, 0, aRowIndex));
                fXml.CloseNode();
                fXml.OpenNode(fEfsNs, "ВторойМесяц");
                    fXml.SimpleNode(fEfsNs, "Всего", fKprCells.GetMoney(aSheet, aRow, 8, 0, aRowIndex));
                    fXml.SimpleNodeN(fEfsNs, "СуммаИнв", fKprCells.GetNuMoney(aSheet, aRow, 12, 0, aRowIndex));
                fXml.CloseNode();
                fXml.OpenNode(fEfsNs, "ТретийМесяц");
                    fXml.SimpleNode(fEfsNs, "Всего", fKprCells.GetMoney(aSheet, aRow, 9, 0, aRowIndex));
                    fXml.SimpleNodeN(fEfsNs, "СуммаИнв", fKprCells.GetNuMoney(aSheet, aRow, 13, 0, aRowIndex));
                fXml.CloseNode();
            fXml.CloseNode(fEfsNs, "База");

            fXml.OpenNode(fEfsNs, "Исчислено");
                fXml.SimpleNode(fEfsNs, "ВсегоСНачала", fKprCells.GetMoney(aSheet, aRow, 18, 0, aRowIndex));
                fXml.SimpleNode(fEfsNs, "НаКонец", fKprCells.GetMoney(aSheet, aRow, 25, 0, aRowIndex));
                fXml.SimpleNode(fEfsNs, "ВсегоЗаТриМес", fKprCells.GetMoney(aSheet, aRow, 26, 0, aRowIndex));
                fXml.SimpleNode(fEfsNs, "ПервыйМесяц", fKprCells.GetMoney(aSheet, aRow, 27, 0, aRowIndex));
                fXml.SimpleNode(fEfsNs, "ВторойМесяц", fKprCells.GetMoney(aSheet, aRow, 16, 0, aRowIndex));
                fXml.SimpleNode(fEfsNs, "ТретийМесяц", fKprCells.GetMoney(aSheet, aRow, 17, 0, aRowIndex));
            fXml.CloseNode(fEfsNs, "Исчислено");
        }

        protected void Write_IschStrahVznos()
        {
            // With sheet 20 empty the ИсчСтрахВзнос element is omitted; otherwise each non-empty
            // row of its table 1 yields one Запись, and row is the index passed to every cell
            // read.
            if(fKprCells.IsSheetEmpty(20)) return;
            fXml.OpenNode("ИсчСтрахВзнос");
            foreach(var row in fKprCells.IterateNonEmptyRows(20, 1))
            {
                fXml.OpenNode("Запись");
                    fXml.OpenNode("Организация");
                        fXml.SimpleNode("РегНомер", fKprCells.GetString(20, 1, 2, 0, row));
                        fXml.SimpleNode(fUtNs, "ИНН", fKprCells.GetString(20, 1, 3, 0, row));
                        fXml.SimpleNodeN(fUtNs, "КПП", fKprCells.GetString(20, 1, 16, 0, row));
                        fXml.SimpleNode(fUtNs, "КодПоОКВЭД", fKprCells.GetString(20, 1, 4, 0, row));
                    fXml.CloseNode();
                    fXml.SimpleNode("РабОбщ", fKprCells.GetInt(20, 1, 5, 0, row, 0));
                    fXml.SimpleNodeN("РабИнв", fKprCells.GetNuInt(20, 1, 17, 0, row));
                    fXml.OpenNode("СНачала");
                        fXml.SimpleNode(fEfsNs, "ВыплРаб", fKprCells.GetMoney(20, 1, 6, 0, row, 0m));
                        fXml.SimpleNodeN(fEfsNs, "ВыплИнв", fKprCells.GetNuMoney(20, 1, 7, 0, row));
                    fXml.CloseNode();
                    fXml.OpenNode("ПервыйМесяц");
                        fXml.SimpleNode(fEfsNs, "ВыплРаб", fKprCells.GetMoney(20, 1, 8, 0, row, 0m));
                        fXml.SimpleNodeN(fEfsNs, "ВыплИнв", fKprCells.GetNuMoney(20, 1, 9, 0, row));
                    fXml.CloseNode();
                    fXml.OpenNode("ВторойМесяц");
                        fXml.SimpleNode(fEfsNs, "ВыплРаб", fKprCells.GetMoney(20, 1, 10, 0, row, 0m));
                        fXml.SimpleNodeN(fEfsNs, "ВыплИнв", fKprCells.GetNuMoney(20, 1, 11, 0, row));
                    fXml.CloseNode();
                    fXml.OpenNode("ТретийМесяц");
                        fXml.SimpleNode(fEfsNs, "ВыплРаб", fKprCells.GetMoney(20, 1, 12, 0, row, 0m));
                        fXml.SimpleNodeN(fEfsNs, "ВыплИнв", fKprCells.GetNuMoney(20, 1, 13, 0, row));
                    fXml.CloseNode();
                    fXml.SimpleNode("СтраховойТариф", fKprCells.GetDecimal(20, 1, 14, 0, row, 0m), 2, true);
                    fXml.SimpleNodeN("СкидкаТариф", fKprCells.GetNuDecimal(20, 1, 18, 0, row), 2, true);
                    fXml.SimpleNodeN("НадбавкаТариф", fKprCells.GetNuDecimal(20, 1, 19, 0, row), 2, true);
                    fXml.SimpleNode("ТарифУчСкидНадб", fKprCells.GetDecimal(20, 1, 15, 0, row, 0m), 3, true);
                fXml.CloseNode("Запись");
            }
            fXml.CloseNode("ИсчСтрахВзнос");
        }
        
        protected void Write_Rpo()
        {
            // Every РПО value is a required node read from a fixed sheet 19 cell, so this block is
            // written in full whenever the ОСС section is.
            fXml.OpenNode("РПО");
                fXml.SimpleNode("ОбщЧисл", fKprCells.GetInt("190000300003"));
                fXml.SimpleNode("ПрошЧисл", fKprCells.GetInt("190000400003"));
                fXml.OpenNode("Результат");
                    fXml.SimpleNode("КоличРабМест", fKprCells.GetInt("190001100003"));
                    fXml.OpenNode("Оценки");
                        fXml.SimpleNode("Всего", fKprCells.GetInt("190001100004"));
                        fXml.OpenNode("Классы");
                            fXml.SimpleNode("Класс1", fKprCells.GetInt("190001100005"));
                            fXml.SimpleNode("Класс2", fKprCells.GetInt("190001100006"));
                            fXml.OpenNode("Класс3");
                                fXml.SimpleNode("Подкласс3.1", fKprCells.GetInt("190001100007"));
                                fXml.SimpleNode("Подкласс3.2", fKprCells.GetInt("190001100008"));
                                fXml.SimpleNode("Подкласс3.3", fKprCells.GetInt("190001100009"));
                                fXml.SimpleNode("Подкласс3.4", fKprCells.GetInt("190001100010"));
                            fXml.CloseNode("Класс3");
                            fXml.SimpleNode("Класс4", fKprCells.GetInt("190001100011"));
                        fXml.CloseNode("Классы");
                    fXml.CloseNode("Оценки");
                fXml.CloseNode("Результат");
            fXml.CloseNode("РПО");
        }

        /// <summary>
        /// Identity of a person with ДСВ entries; SubDocID is kept so WriteDsvNodes can reopen that
        /// person's subdocument range.
        /// </summary>
        protected class TDsvPerson
        {
            public string Surname;
            public string Name;
            public string Patronymic;
            public string Snils;
            public long SubDocID;
        }

        /// <summary>
        /// One person's sums under a single payment order; both pass through Denull() before the
        /// nonzero checks in WriteDsvNodes.
        /// </summary>
        protected class TDsvEntry
        {
            public TDsvPerson Person;
            public decimal? WorkerSum;
            public decimal? EmployerSum;
        }

        /// <summary>
        /// Entries grouped under one order ID, in the order CollectDsvInfo met them.
        /// </summary>
        protected class TDsvOrder
        {
            public string OrderID;
            public readonly List<TDsvEntry> Entries = new List<TDsvEntry>();
        }

        /// <summary>
        /// Order ID to grouped entries; filled by CollectDsvInfo, read by WriteDsvNodes and cleared
        /// at the start of DoExport. Keys use the default string comparer, so IDs match only
        /// exactly, case included.
        /// </summary>
        protected readonly Dictionary<string, TDsvOrder> fDsvOrdersByID = new Dictionary<string, TDsvOrder>();
    }
}
