/*
 * Imports a FATCA workbook into the import parts inherited from Fatca. execImport opens the file,
 * takes the expected GIIN from the report stream named by the tag, then runs formatIsValid,
 * checkGiinCanProceed and execute in that order. The GIIN check can stop the import before execute
 * runs. execute reads the sender, individual, organisation and grouped sections. The last three
 * read their rows from lazily cached sheet queries and use inherited column maps moved by
 * shiftLeft1. OFR_FOREIGN_TAX_CODE, set at construction, is shared by the GIIN check and execute.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using NLog;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Exchange.Excel.Common;
using DrasaVex.Client.Exchange.Excel.FATCA;
using DrasaVex.Domain.ReportStream.Info;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DrasaVex.Client.Exchange.Excel.Fatca739
{
    public class Fatca739 : Fatca
    {
        #region init
        #region init executorExcelToDb
        /// <summary>
        /// Returns null when the file cannot be opened or the GIIN check stops the import,
        /// otherwise the result of execute. Only the first entry of fileNames is read.
        /// </summary>
        public static bool? execImport(ExcelRepParams Rp, Func<ExcelRepParams, bool> canProceedInvalidGiin)
        {
            bool? isDone = null;

            FileStream fileStream;
            var xlDoc = ExcelImporter.TryOpenXlDocument(Rp.fileNames.First(), out fileStream);
            var resultOpenFile = (null != xlDoc && null != fileStream && fileStream.CanRead);
            if (!resultOpenFile)
            {
                Rp.errorMessages.Add("Ошибка чтения файла " + Rp.fileNames.First());
            }
            if (resultOpenFile)
            {
                try
                {
                    string ofTax = string.Empty;

                    ReportStreamInfo rsi;
                    // With no tag the expected GIIN stays empty, so any GIIN found in the sender
                    // row counts as a mismatch. A tag that is not a Guid makes the Guid
                    // constructor throw.
                    if (!string.IsNullOrEmpty(Rp.tag))
                    {
                        rsi = Csla.DataPortal.Fetch<ReportStreamInfo>(new Guid(Rp.tag));
                        if (null != rsi)
                        {
                            ofTax = rsi.OfrForeignTaxCode;
                        }
                    }

                    var ei = new Fatca739(xlDoc, Rp) { OFR_FOREIGN_TAX_CODE = ofTax };
                    if (ei.formatIsValid())
                    {
                        if (ei.checkGiinCanProceed(canProceedInvalidGiin))
                        {
                            isDone = ei.execute();
                        }
                    }
                }
                finally
                {
                    // The stream and the document are released even when validation, the GIIN
                    // check or the import throws.
                    fileStream.Dispose();
                    xlDoc.Dispose();
                }
            }

            return isDone;
        }

        public Fatca739(SpreadsheetDocument xlDoc) : base(xlDoc)
        {
        }

        public Fatca739(SpreadsheetDocument xlDoc, ExcelRepParams Rp) : base(xlDoc, Rp)
        {
        }
        #endregion //init

        #region methods
        /// <summary>
        /// If no sheet descriptor name matches a workbook sheet under namesAreMatched, an error
        /// message is added. The method returns true in both cases, so execImport goes on to the
        /// GIIN check either way.
        /// </summary>
        protected override bool formatIsValid()
        {
            bool isSheetsMatches;
            var shts = xlSheets.OfType<Sheet>();
            isSheetsMatches = sheetDescriptors.Select(n => n.Name)
                .Any(descName => null != shts.FirstOrDefault(sh => namesAreMatched(descName, sh.Name)));

            if (!isSheetsMatches)
            {
                xlRp.addErrorMessage(
                    "Формат данных в загружаемом файле не соответствует требованиям к формату загружаемого документа ");
            }

            return true;
        }

        /// <summary>
        /// Returns false only when a warning was raised and canProceedInvalidGiin, called with the
        /// parameters that already hold the message, refuses. A missing sender row and a GIIN
        /// mismatch each raise a warning.
        /// </summary>
        protected bool checkGiinCanProceed(Func<ExcelRepParams, bool> canProceedInvalidGiin)
        {
            bool isGiinAlert = false;

            var senderGiin = RowAbout.Any() ? extractColumnValue(RowAbout, "E") : string.Empty;
            if (null == RowAbout || !RowAbout.Any())
            {
                xlRp.addErrorMessage(@"Внимание! В загружаемом файле отсутствуют сведения об отправителе!");
                if (!canProceedInvalidGiin(xlRp)) return false;
            }

            // An empty sender GIIN skips the comparison. Example: GIIN ABC in column E against an
            // empty OFR_FOREIGN_TAX_CODE differs, so a message is added and the callback decides.
            if (!string.IsNullOrEmpty(senderGiin) && OFR_FOREIGN_TAX_CODE != senderGiin)
            {
                xlRp.addErrorMessage($"GIIN отправителя отчета ({senderGiin}) не соответствует GIIN комплекта отчетности ({OFR_FOREIGN_TAX_CODE}) ");
                isGiinAlert = true;
                if (!canProceedInvalidGiin(xlRp)) return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true in every case. clearParts(60, 70) and execAbout run only when the report
        /// stream gave a GIIN and the file has sender rows; otherwise that part is left untouched.
        /// saveImport runs once, after all sections are read.
        /// </summary>
        public override bool execute()
        {
            if(null != xlRp.splash) xlRp.splash.Run("","");

            xlRp.startDate = DateTime.Now;
            clearParts(1, 2);

            bool isSender = RowAbout.Any();
            var senderGiin = isSender ? extractColumnValue(RowAbout, "E") : string.Empty;
            if (!string.IsNullOrEmpty(OFR_FOREIGN_TAX_CODE))
            {
                if (null != RowAbout && RowAbout.Any())
                    {
                    clearParts(60, 70);
                    execAbout();
                }
            }

            execIndividual();
            execOrganization();
            execGroupped();
            saveImport();
            clearReport();

            xlRp.endDate = DateTime.Now;
            if(null != xlRp.splash) xlRp.splash.Stop();
            return true;
        }
        #endregion //methods
        #endregion //init

        #region работа с коллекцией
        #region наборы
        #region переопределение свойств прототипов
        private IEnumerable<IList<Cell>> _rowsIndividual;
        /// <summary>
        /// The cached value is a deferred LINQ query, so its Select and cell filter run again on
        /// each enumeration.
        /// </summary>
        protected override IEnumerable<IList<Cell>> RowsIndividual
        {
            get
            {
                if (null == _rowsIndividual)
                {
                    _rowsIndividual = getRowsBySheetName(@"Клиент-физ. лицо (Individual)");
                }

                return _rowsIndividual;
            }
        }

        protected virtual ColRefDBType[] setPartIndividual()
        {
            return shiftLeft1(base.setPartIndividual());
        }

        private IEnumerable<IList<Cell>> _rowsOrganization;
        protected override IEnumerable<IList<Cell>> RowsOrganization
        {
            get
            {
                if (null == _rowsOrganization)
                {
                    _rowsOrganization = getRowsBySheetName(@"Клиент-юр. лицо (Organisation)");
                }

                return _rowsOrganization;
            }
        }

        protected override ColRefDBType[] setAPartOrganization()
        {
            return shiftLeft1(base.setAPartOrganization());
        }

        /// <summary>
        /// Rebuilds each mapping with the number from columnReferenceToNo reduced by 2 before
        /// colIndexToAZ converts it back. cellKey, dataType, action and func are kept, and the
        /// third crt argument becomes empty.
        /// </summary>
        private ColRefDBType[] shiftLeft1(ColRefDBType[] source)
        {
            var rtype = source.Select(s => crt(ExcelUtils.colIndexToAZ(ExcelUtils.columnReferenceToNo(s.colRef) - 1u - 1u),
                    s.cellKey, "", s.dataType, s.action, s.func)
                ).ToArray();
            return rtype;
        }

        private IEnumerable<IList<Cell>> _rowsGroupped;
        protected override IEnumerable<IList<Cell>> RowsGroupped
        {
            get
            {
                if (null == _rowsGroupped)
                {
                    _rowsGroupped = getRowsBySheetName(@"Часть V  Сгруппированные счета");
                }

                return _rowsGroupped;
            }
        }

        protected override ColRefDBType[] setPartGroupped()
        {
            return shiftLeft1(base.setPartGroupped());
        }

        #endregion //переопределение свойств прототипов
        /// <summary>
        /// Finds the descriptor whose Name equals sheetName exactly. Each row keeps only cells with
        /// a CellValue, so list positions need not follow column positions.
        /// </summary>
        private IEnumerable<IList<Cell>> getRowsBySheetName(string sheetName)
        {
            var rtype = RowsByDescriptorIndexEn(Helpers.FindIndex(sheetDescriptors, sd => sheetName == sd.Name)).
                Select(s => s.OfType<Cell>().Where(w => null != w.CellValue).ToList());
            return rtype;
        }
        #endregion //наборы

        #region извлекатели сведений
        /// <summary>
        /// Sender map used by execAbout, not shifted like the others. Several columns feed two
        /// keys: one entry without a function and one through a converter, such as F through
        /// getStrana. Column L goes through isNilRep and getNilRep.
        /// </summary>
        protected override ColRefDBType[] setPartAbout()
        {
            return new[] {
                crt("A", "600000500003")
                , crt("A", "600000500002", "", "", null, getSndTyp)
                , crt("B", "700010800003")
                , crt("B", "700010800002", "", "", null, getNaimTyp)
                , crt("C", "700000300002")
                , crt("D", "700002600003")
                , crt("D", "700002600002", "", "", null, getCatOrgSender)
                , crt("E", "700000700002")
                , crt("F", "700000600003")
                , crt("F", "700000600002", "", "", null, getStrana)
                , crt("G", "700011100003")
                , crt("G", "700011100002", "", "", null, getVidAddr)
                , crt("H", "700000500002")
                , crt("I", "700001200002")
                , crt("J", "700000400002")
                , crt("K", "700001300003")
                , crt("K", "700001300002", "", "", null, getStrana)
                , crt("L", "600000100003", "", "", null, isNilRep)
                , crt("L", "600000100002", "", "", null, getNilRep)
           };
        }
        #endregion // извлекатели сведений
        #endregion
    }
}
