/*
 * Imports a sponsoring entity's FATCA Excel template into one report document per sponsored GIIN.
 * execFatcaSponsor opens the first file and builds an instance with no GIIN. That instance checks
 * the sheets and the sender's tax code against the report stream, then lists the GIINs from column
 * B of the sponsored-organizations sheet. For each GIIN it finds or creates the period's document
 * and runs an instance bound to that GIIN. That instance's row properties keep only rows carrying
 * the GIIN, so the inherited import logic loads just that entity's data. Outcomes are counted and
 * written to the optional colored log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using System.Linq;
using System.Collections;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using Csla;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Exchange.Excel.ColoredLog;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.FATCA;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.FatcaUtils;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportStream.Info;
using Color = System.Drawing.Color;
using DocManager = DrasaVex.Client.Exchange.DataManager.DocManager;
namespace DrasaVex.Client.Exchange.Excel.FatcaSponsor
{
    public class FatcaSponsor : Fatca
    {
        /// <summary>
        /// Set only by the GIIN-bound constructor; both row filters below compare cell text to it
        /// exactly, so the validation instance leaves it null.
        /// </summary>
        private readonly string GIIN;
        /// <summary>
        /// Caches for the overridden row properties, each null until its property is first read.
        /// </summary>
        private IEnumerable<IList<Cell>> _rowsIndividual;
        private IEnumerable<IList<Cell>> _rowsOrganization;
        private IEnumerable<IList<Cell>> _rowsGroupped;
        private IList<Cell> _rowSponsor;

        /// <summary>
        /// Returns true once at least one GIIN has been handled, whether it was created, refilled
        /// or denied. It stays false if the file cannot be opened or read, the format check fails,
        /// or no GIIN is found. Only the first file name is used.
        /// </summary>
        public static bool execFatcaSponsor(string[] xlFileMame, NavigatorReportSlotInfo slotInfo, ColoredLog.ColoredLog log = null)
        {
            var result = false;

            ExcelRepParams excelRepParams = new ExcelRepParams
            {
                fileNames = xlFileMame,
            };

            FileStream scrFileStream;
            var xlDoc = ExcelImporter.TryOpenXlDocument(excelRepParams.fileNames.First(), out scrFileStream);

            // The try/finally is entered only when both the document and a readable stream were
            // obtained, so disposal never runs on a failed open.
            if (null != xlDoc && null != scrFileStream && scrFileStream.CanRead)
            {
                try
                {
                    // Validation-only instance with no GIIN or document id; it serves the format
                    // check and the GIIN list.
                    var spnsr = new FatcaSponsor(xlDoc);

                    var streamInfo = DataPortal.Fetch<ReportStreamInfo>(slotInfo.ReportStreamId);

                    // Must be set before formatIsValid, which compares the sender's column E value
                    // against this tax code.
                    spnsr.OFR_FOREIGN_TAX_CODE = streamInfo.OfrForeignTaxCode;

                    if (spnsr.formatIsValid())
                    {
                        // Values are trimmed and blanks dropped, but duplicates are kept, so a
                        // GIIN listed twice gets two passes.
                        var Giins = spnsr.sponsorRows().Select((r) => { return spnsr.valueOfCell("B", r.OfType<Cell>()).Trim(); }).Where((sp) => !string.IsNullOrEmpty(sp)).ToList();
                        int statDeny = 0, statNew = 0, statModifed = 0;

                        ProgressManager.Execute((pb) =>
                        {
                            pb.Caption = "Импопорт сведений из шаблона Excel для спонсирующей ОФР";
                            pb.SetAppearance(true, 1, 0);
                            pb.IsProgressBarVisible = true;
                            // With zero GIINs this is positive infinity in double arithmetic, but
                            // the loop body never runs, so the bar only jumps to 1.0.
                            var progressStep = 1d / Giins.Count;
                            var progressPosition = 0d;

                            foreach (var giin in Giins)
                            {
                                var isNewDoc = false;
                                // An existing document for this stream, period and GIIN is reused.
                                // Otherwise one is created from the slot's form data;
                                // TaxPayerId.Value throws InvalidOperationException if the slot
                                // has no taxpayer.
                                var sponsorFatcaId = sponsorFatcaByGiin(slotInfo.ReportStreamId, slotInfo.PeriodId, giin);
                                if (!sponsorFatcaId.HasValue)
                                {
                                    sponsorFatcaId = DocManager.DocMan.createNewDoc(
                                                slotInfo.TaxPayerId.Value,
                                                slotInfo.ReportStreamId,
                                                slotInfo.PeriodId,
                                                slotInfo.DocFormTypeId,
                                                slotInfo.DocFormId,
                                                slotInfo.DocFormNum);
                                    isNewDoc = true;
                                }

                                var importExcelParams = new ExcelRepParams { docID = sponsorFatcaId.Value };
                                // Reuses the already open spreadsheet and copies the validated tax
                                // code; the document id ties saving to this GIIN's document.
                                var thisSponsor = new FatcaSponsor(giin, xlDoc, importExcelParams) { OFR_FOREIGN_TAX_CODE = spnsr.OFR_FOREIGN_TAX_CODE };
                                string logText;

                                // When loading is refused the document is left untouched and
                                // counted as denied. Otherwise isNewDoc picks the green "created"
                                // or orange "refilled" tally.
                                if (thisSponsor.canLoadDocument())
                                {
                                    thisSponsor.execute();

                                    if (isNewDoc)
                                    {
                                        statNew += 1;
                                        logText = string.Format("Для GIIN {0} создан новый документ {1} ", giin,
                                            (thisSponsor.isNullDocument) ? "- документ нулевой отчетности" : string.Empty);
                                        writeLog(log, logText, Color.Green);
                                    }
                                    else
                                    {
                                        statModifed += 1;
                                        logText = string.Format("Для GIIN {0} существующий документ заполнен новыми данными {1} ", giin,
                                            (thisSponsor.isNullDocument) ? "- документ нулевой отчетности" : string.Empty);
                                        writeLog(log, logText, Color.DarkOrange);
                                    }
                                }
                                else
                                {
                                    statDeny += 1;
                                    writeLog(log, "Невозможно изменить данные в существующем документе для GIIN " + giin, Color.Red);
                                }

                                // Set for every GIIN regardless of outcome.
                                result = true;

                                progressPosition += progressStep;
                                pb.Position = progressPosition;
                            }

                            pb.Position = 1.0;

                            writeLog(log, "----", Color.Black);
                            writeLog(log, "Создано новых документов, всего: " + statNew, Color.Green);
                            writeLog(log, "Существующих докуметов заполнено новыми данными, всего: " + statModifed, Color.DarkOrange);
                            writeLog(log, "Существующих документов с невозможностью изменения данных, всего: " + statDeny, Color.Red);
                            writeLog(log, "----", Color.Black);
                            writeLog(log, "Обработано документов, всего: " + (statNew + statModifed + statDeny), Color.Blue);
                        },
                        "Подождите ...", null, false);
                    }
                    else
                    {
                        writeLog(log, string.Format("Невозможно загрузить данные из файла {0} ", excelRepParams.fileNames.First()), Color.Red);
                        writeLog(log, "----", Color.Black);
                        writeLog(log, "Необходимо убедиться, что: ", Color.Red);
                        writeLog(log, "----", Color.Black);
                        writeLog(log, "1 . Формат данных в загружаемом файле соответствует требованиям к формату загружаемого документа ", Color.Red);
                        writeLog(log, "2.  Значение Giin на вкладке \"Об Отправителе\" в ячейке \"E5\"  соответствует значению Giin на вкладке \"ОФР\" в Сведениях о комплекте отчетности", Color.Red);
                    }
                }
                finally
                {
                    // The stream is closed before the spreadsheet object, in both the success and
                    // failure paths.
                    scrFileStream.Dispose();
                    xlDoc.Dispose();
                }
            }

            return result;
        }

        private static void writeLog(ColoredLog.ColoredLog log, string text, System.Drawing.Color color)
        {
            if (null != log)
            {
                log.writeln(text, color);
            }
        }

        /// <summary>
        /// The criteria object round-trips through the data portal and comes back with docID filled
        /// in, or null when no document exists for that GIIN.
        /// </summary>
        private static Guid? sponsorFatcaByGiin(Guid reportStreamId, Guid periodId, string giin)
        {
            var critIdByGIIN = new criteriaFatcaIdByGIIN(reportStreamId, periodId, giin);
            critIdByGIIN = DataPortal.Fetch<criteriaFatcaIdByGIIN>(critIdByGIIN);
            return critIdByGIIN.docID;
        }
        /// <summary>
        /// Validation-only constructor; GIIN stays null.
        /// </summary>
        public FatcaSponsor(SpreadsheetDocument xlDoc) : base(xlDoc)
        {
        }

        /// <summary>
        /// Binds the instance to one GIIN and to the target document carried in Rp.
        /// </summary>
        public FatcaSponsor(string GIIN, SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
            this.GIIN = GIIN;
        }

        /// <summary>
        /// A missing sheet yields an empty sequence instead of passing a negative index on. Rows
        /// without child cells are skipped.
        /// </summary>
        public IEnumerable<Row> sponsorRows()
        {
            int sheetIndex = Helpers.FindIndex<sheetDescriptor>(sheetDescriptors, (sheetDescriptor sd) => "Спонсируемые организации" == sd.Name);

            if (0 <= sheetIndex)
                return RowsByDescriptorIndexEn(sheetIndex).Where((r) => r.HasChildren); 

            return Enumerable.Empty<Row>();
        }

        /// <summary>
        /// Succeeds only if every descriptor sheet name matches some workbook sheet, and the sender
        /// row's first column-E part links to a value equal to OFR_FOREIGN_TAX_CODE.
        /// </summary>
        protected override bool formatIsValid()
        {
            var isSheetsValid = sheetDescriptors.Select(n => n.Name).All((descName) =>
            {
                return null != xlSheets.OfType<Sheet>().FirstOrDefault((sh) =>
                {
                    return namesAreMatched(descName, sh.Name);
                });
            });
            
            if (!isSheetsValid) return false;
            //Checking connections between sponsor and sponsoring units 
            var sponsorJunctions = getJunction(RowAbout, partAbout.Where(pa => pa.colRef != null && pa.colRef.StartsWith("E")).Take(1).ToList());
            // Any() guards First(); with no junction the format is rejected.
            return sponsorJunctions.Any() && OFR_FOREIGN_TAX_CODE == extractValue(sponsorJunctions.First());
        }

        /// <summary>
        /// Order matters: the parts are cleared before loading. The header and sponsor data load
        /// before isNullDocument is read, and calculation and saving come last, followed by
        /// clearReport. Always returns true.
        /// </summary>
        public override bool execute()
        {
            clearParts(new int[] { 60, 70, 1, 2 });
            LoadNullGiins();
            execAbout();
            execSponsors();
            // For a null-report document the individual, organization and grouped-account sections
            // are not loaded, so those parts stay as cleared.
            if (!isNullDocument)
            {
                execIndividual();
                execOrganization();
                execGroupped();
            }

            preCalculate();
            calculate();
            saveImport();
            clearReport();
            return true;
        }

        /// <summary>
        /// Reads the inherited _flagIsNulRep as it stands after the loading steps in execute.
        /// </summary>
        protected bool isNullDocument
        {
            get
            {
                return this._flagIsNulRep;
            }
        }

        /// <summary>
        /// Caches the result of rowsByGIIN, which is an iterator. The cache therefore holds a
        /// deferred sequence, and each enumeration re-scans the sheet.
        /// </summary>
        protected override IEnumerable<IList<Cell>> RowsIndividual
        {
            get
            {
                if (null == _rowsIndividual)
                {
                    _rowsIndividual = rowsByGIIN("Клиент-физ. лицо (Individual)", "A");
                }

                return _rowsIndividual;
            }
        }

        protected override IEnumerable<IList<Cell>> RowsOrganization
        {
            get
            {
                if (null == _rowsOrganization)
                {
                    _rowsOrganization = rowsByGIIN("Клиент-юр. лицо (Organisation)", "A");
                }

                return _rowsOrganization;
            }
        }

        protected override IEnumerable<IList<Cell>> RowsGroupped
        {
            get
            {
                if (null == _rowsGroupped)
                {
                    _rowsGroupped = rowsByGIIN("Часть V  Сгруппированные счета", "A");
                }

                return _rowsGroupped;
            }
        }

        /// <summary>
        /// Unlike the list properties, this caches a materialized list: the cells of the first
        /// sponsor row with this GIIN in column B.
        /// </summary>
        protected override IList<Cell> RowSponsor
        {
            get
            {
                if (null == _rowSponsor)
                {
                    _rowSponsor = rowByGIIN("Спонсируемые организации", "B");
                }

                return _rowSponsor;
            }
        }

        /// <summary>
        /// Returns the cells of the first row whose colName cell equals GIIN, or an empty list when
        /// no row matches, so callers never get null.
        /// </summary>
        private IList<Cell> rowByGIIN(string sheetName, string colName)
        {
            Row fstAboutUnitRow = RowsByDescriptorIndexEn(
                 Helpers.FindIndex<sheetDescriptor>(sheetDescriptors, (sd) => sheetName == sd.Name))
                .FirstOrDefault((r) => { return GIIN == valueOfCell(colName, r.OfType<Cell>()); });
            return ((null == fstAboutUnitRow) ? Enumerable.Empty<Cell>() : fstAboutUnitRow.OfType<Cell>()).ToList();
        }

        /// <summary>
        /// Lazily yields, as a cell list, each row of the named sheet that has a cell in the given
        /// column and whose value there equals GIIN.
        /// </summary>
        private IEnumerable<IList<Cell>> rowsByGIIN(string sheetName, string colName)
        {
            // Matches by reference prefix: with "A", a reference such as "A7" passes, while a row
            // lacking any column-A cell is skipped before the value is read.
            Func<Cell, bool> refIs = (c) => { return null != c.CellReference && c.CellReference.Value.StartsWith(colName); };

            foreach (var irow in RowsByDescriptorIndexEn(Helpers.FindIndex<sheetDescriptor>(sheetDescriptors, (sd) => { return sheetName == sd.Name; })))
            {
                var row = irow.OfType<Cell>().ToList();
                if (row.Any(refIs) && GIIN == valueOfCell(colName, row))
                {
                    yield return row;
                }
            }
        }
    }
}
