/*
 * Builds an Excel workbook that shows a license map: for each of five years, one sheet with one
 * row per accounting stream and one cell per month, quarter and year period, plus a final sheet
 * that lists the licenses. BuildToXlsx fetches the map from the solver service, then
 * WriteMapToExcel creates the document and calls BuildXelStyles before writing any sheet, because
 * the style indexes it stores in the instance fields are what every AddCell call passes.
 * WriteYearSheet writes the header, sorts the streams and fills the fixed columns, then asks
 * FindMapPeriod and WritePeriodCell for each period cell. OpenInExcel wraps the whole process
 * around a fixed temporary file name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Common.ExcelStuff;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Domain.Util;
using DrasaVex.Solver.LicsCommon;

namespace DrasaVex.Client.Solver.LicList
{
    /// <summary>
    /// Holds no data between runs except the style indexes, which belong to the XelDoc they were
    /// registered in, so each new document must go through BuildXelStyles again before its sheets
    /// are written.
    /// </summary>
    class LicMapBuilder_Excel
    {
        /// <summary>
        /// Fill colours are ARGB hex strings given to ForegroundColor in BuildXelStyles; each
        /// stream type with its own name-cell style gets its own fill, and Prof and Gray colour the
        /// period cells by license power.
        /// </summary>
        private const string cColor_Header = "ff92cddc"; //подплетен бледный. заголовки
        private const string cColor_Imns = "fffef5d6"; //беж. ифнс
        private const string cColor_Ind = "ffe1f7dd"; //салат
        private const string cColor_Fss = "ffd8f2f2"; //бирюза. фсс
        private const string cColor_RosStat = "ffe5d2f8"; //рстат
        private const string cColor_FsRar = "fff3bcae"; //фсрар
        private const string cColor_Ofr = "fffed8e4"; //офр
        private const string cColor_Prof = "ffe0ffff"; //проф лицензия
        private const string cColor_Gray = "ffd0d0d0"; //серый. без лицензий или с базовой подпиской
        private const string cColor_NoLicText = "ff808080";
        /// <summary>
        /// Point sizes for the header, row-name and period-cell fonts; the header size is also
        /// passed as a column width in both sheets.
        /// </summary>
        private const double cFontSize_Header = 10d;
        private const double cFontSize_RowNames = 8d;
        private const double cFontSize_LicCell = 7d;

        /// <summary>
        /// Font indexes returned by AddStyleFont, valid only inside the document that
        /// BuildXelStyles last ran on.
        /// </summary>
        private uint dFont_Header;
        private uint dFont_RowNames;
        private uint dFont_LicCell;
        private uint dFont_NoLicCell;

        /// <summary>
        /// Fill indexes returned by AddStyleFill; the cell formats refer to them by these numbers.
        /// </summary>
        private uint dFill_Header;
        private uint dFill_Imns;
        private uint dFill_Ind;
        private uint dFill_Fss;
        private uint dFill_RosStat;
        private uint dFill_FsRar;
        private uint dFill_Ofr;
        private uint dFill_Prof;
        private uint dFill_Gray;

        /// <summary>
        /// Border indexes: Start, Mid and End make the thick outline around a header row, and Tab
        /// is the thin grid of every data cell.
        /// </summary>
        private uint dBorder_Header_Start;
        private uint dBorder_Header_Mid;
        private uint dBorder_Header_End;
        private uint dBorder_Tab;

        /// <summary>
        /// Header formats differ only in border, so the first and last header cells close the thick
        /// frame on the left and right.
        /// </summary>
        private EnXelCellFormat dCell_Header_Start;
        private EnXelCellFormat dCell_Header_Mid;
        private EnXelCellFormat dCell_Header_End;

        /// <summary>
        /// Name formats share one font and border and differ by fill, so the six leading cells of a
        /// row take the colour of their stream type; Other has no fill of its own.
        /// </summary>
        private EnXelCellFormat dCell_NameImns;
        private EnXelCellFormat dCell_NameInd;
        private EnXelCellFormat dCell_NameFss;
        private EnXelCellFormat dCell_NameRosStat;
        private EnXelCellFormat dCell_NameFsRar;
        private EnXelCellFormat dCell_NameOfr;
        private EnXelCellFormat dCell_NameOther;

        /// <summary>
        /// RowLic and RowLicCenter serve the license list sheet; LicProf, LicGray and LicEmpty
        /// colour the period cells of the year sheets by power.
        /// </summary>
        private EnXelCellFormat dCell_RowLic;
        private EnXelCellFormat dCell_RowLicCenter;
        private EnXelCellFormat dCell_LicProf;
        private EnXelCellFormat dCell_LicGray;
        private EnXelCellFormat dCell_LicEmpty;

        //подпись "спец. условия, без проф. лицензии"
        private EnXelCellFormat dCell_LicSpecsOnly;


        /// <summary>
        /// Returns true only when WriteMapToExcel ran to its end inside the SafeIO callback; the
        /// map query itself runs outside that callback.
        /// </summary>
        public bool BuildToXlsx(string aFileName)
        {
            //временно, должен выбирать юзер, прикинул что будет более-менее нормально, если ограничить два года назад плюс два года вперед
            List<int> dYears = new List<int>();
            // Covers the current year plus and minus two, so five years and five year sheets; in
            // 2024, for example, the list is 2022 to 2026.
            for (int y = DateTime.Today.Year - 2; y <= DateTime.Today.Year + 2; ++y)
                dYears.Add(y);

            //получаем дату
            LMapStorage dMap;
            // The wait form is disposed right after GetMap returns, so it stays visible only while
            // the map is computed, not while the file is written.
            using (WaitFormManager.Show("Подождите", "Расчет карты лицензий...", EnWait.PreWait1))
            {
                dMap = WcfSolverQueries.GetMap(dYears);
            }

            // dSuccess is set as the last step of the callback, so any path that does not complete
            // WriteMapToExcel leaves it false.
            bool dSuccess = false;
            Stuff.SafeIO(() =>
            {
                WriteMapToExcel(aFileName, dMap, dYears);
                dSuccess = true;
            });
            return dSuccess;
        }


        /// <summary>
        /// Writes the map to a fixed file name in the temporary folder and starts that file by its
        /// path; returns false if the build failed or the file is absent afterwards.
        /// </summary>
        public static bool OpenInExcel()
        {
            // The same name is used on every call, so each run writes to the same path.
            string dFileName = Path.Combine(Path.GetTempPath(), "B2N_LicMap.xlsx");

            var dMb = new LicMapBuilder_Excel();
            // The File.Exists check is a second condition, so a success flag with no file on disk
            // still gives false.
            if (dMb.BuildToXlsx(dFileName) && File.Exists(dFileName))
            {
                // Process.Start receives the file path itself, not an executable.
                Process.Start(dFileName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The order of these 17 periods matches the 17 period columns and the 17 header titles in
        /// WriteYearSheet: each quarter comes after its third month and Year comes last under the
        /// "Иное" title, so adding or moving an entry shifts the cells against their headers.
        /// </summary>
        private static readonly B2WMonth[] cMapPeriods = new B2WMonth[]
        {
            B2WMonth.Jan,
            B2WMonth.Feb,
            B2WMonth.Mar,
            B2WMonth.Quarter_1,
            B2WMonth.Apr,
            B2WMonth.May,
            B2WMonth.Jun,
            B2WMonth.Quarter_2,
            B2WMonth.Jul,
            B2WMonth.Aug,
            B2WMonth.Sep,
            B2WMonth.Quarter_3,
            B2WMonth.Oct,
            B2WMonth.Nov,
            B2WMonth.Dec,
            B2WMonth.Quarter_4,
            B2WMonth.Year
        };

        /// <summary>
        /// Order matters: styles first, then one sheet per year in list order, then the license
        /// list; the using block disposes the document after the last sheet.
        /// </summary>
        private void WriteMapToExcel(string aFileName, LMapStorage aMap, List<int> aYears)
        {
            using (var dXelDoc = XelDoc.CreateForExport(aFileName))
            {
                // Must run before any sheet is written, because the sheets pass the style fields
                // set here to AddCell.
                BuildXelStyles(dXelDoc);

                // Each year gets its own sheet named by the year, and every call sorts the same
                // AccStreams list again.
                foreach (int dYear in aYears)
                    WriteYearSheet(dXelDoc, aMap, dYear);

                //лист со списком лицензий
                var dLics = WcfLicsQueries.GetAllLics_Solo();
                // When the license query returns null the workbook holds only the year sheets.
                if (dLics != null)
                {
                    // Each record from the query is wrapped in a License, whose V-prefixed
                    // properties supply the cell texts.
                    var dSolverLics = dLics.Select(x => new License(x)).ToList();
                    WriteLicensesList(dXelDoc, dSolverLics);
                }
            }
        }

        /// <summary>
        /// Writes one year: column widths, a 23-cell header row, then one row per stream with six
        /// fixed cells and 17 period cells. It sorts aMap.AccStreams in place, so the caller's list
        /// keeps the new order after the call.
        /// </summary>
        private void WriteYearSheet(XelDoc aDoc, LMapStorage aMap, int aYear)
        {
            // The sheet name is the year number, for example "2025".
            var dSheet = aDoc.AddSheet(aYear.ToString());
            {
                //с 8-го пункта ячейки становятся нормальными, до этого и с меньшим межстрочным интервалом все равно съезжает
                dSheet.AddColumn(cFontSize_Header); //тип лицензии
                // Six fixed columns come first; their widths must stay in step with the six fixed
                // header cells and the six fixed cells of each data row.
                dSheet.AddColumn(50d); //дестинатор
                dSheet.AddColumn(12d); //ин
                dSheet.AddColumn(cFontSize_Header); //кпп
                dSheet.AddColumn(cFontSize_Header); //контора
                dSheet.AddColumn(cFontSize_Header); //открыт до

                // 17 matches the length of cMapPeriods and of dMonthNames.
                for (int i = 0; i < 17; ++i)
                    dSheet.AddColumn(8d); //периоды

                // The custom height leaves room for the wrapped header texts, including the year
                // line above the name title.
                var dRow = dSheet.StartNewRow();
                dRow.SetCustomHeight(45); //достаточно на 3 строчки для заголовка
                dRow.AddCell("Тип компл. отч.", dCell_Header_Start);
                // The year is placed on its own line above the name title, so the year of the
                // sheet is visible in the header itself.
                dRow.AddCell(aYear + Environment.NewLine + "Наименование / ФИО налогоплательщика", dCell_Header_Mid);
                dRow.AddCell("ИНН", dCell_Header_Mid);
                dRow.AddCell("КПП", dCell_Header_Mid);
                dRow.AddCell("Контр. орган", dCell_Header_Mid);
                dRow.AddCell("Открыт до", dCell_Header_Mid);

                var dMonthNames = new[]
                {
                    "Янв", "Фев", "Мар", "1 кв",
                    "Апр", "Май", "Июн", "2 кв",
                    "Июл", "Авг", "Сен", "3 кв",
                    "Окт", "Ноя", "Дек", "4 кв",
                    "Иное"
                };
                // All titles but the last take the Mid border; the last is written apart with End
                // so the thick right edge closes the header frame.
                for (int i = 0; i < dMonthNames.Length - 1; ++i)
                    dRow.AddCell(dMonthNames[i], dCell_Header_Mid);

                dRow.AddCell(dMonthNames[dMonthNames.Length - 1], dCell_Header_End);

                dSheet.CommitStartedRow();
            }


            //сортировка: сперва с подпиской по виду, потом по инн/кпп
            aMap.AccStreams.Sort((x, y) =>
            {
                // Rows are grouped by the numeric value of the stream type first, so the enum
                // order decides the group order on the sheet.
                int dResult = SortUtils.Compare((int)x.AccStreamType, (int)y.AccStreamType);
                if (dResult != 0)
                    return dResult;

                // Within a type the rows are ordered by INN and then KPP with ordinal,
                // case-insensitive comparison; streams equal on all three keys compare as 0, and
                // List.Sort does not keep their previous order.
                dResult = string.Compare(x.Inn, y.Inn, StringComparison.OrdinalIgnoreCase);
                if (dResult != 0)
                    return dResult;

                dResult = string.Compare(x.Kpp, y.Kpp, StringComparison.OrdinalIgnoreCase);
                if (dResult != 0)
                    return dResult;

                return 0;
            });

            // Each stream becomes exactly one row, even if it has no period for this year, in
            // which case all 17 period cells show "?".
            foreach (var dAccStream in aMap.AccStreams)
            {
                var dRow = dSheet.StartNewRow();

                // Defaults hold for stream types the switch does not list: empty type name and the
                // unfilled Other style.
                EnXelCellFormat dCell_Schema = dCell_NameOther;
                string dTemp_SchemaName = "";

                // Sets both the type label and the style that all six leading cells of the row
                // will share.
                switch (dAccStream.AccStreamType)
                {
                    case ReportStreamType.Imns:
                    {
                        // Only legal persons get the category appended after "ИФНС/ ";
                        // CategoryToString returns null for categories it does not list, and that
                        // value is handed to Stuff.Combine.
                        if (dAccStream.Nature == PersonNature.Legal)
                            dTemp_SchemaName = Stuff.Combine("ИФНС", "/ ", CategoryToString(dAccStream.Category));
                        else if (dAccStream.Nature == PersonNature.Individual)
                            dTemp_SchemaName = "ИФНС/ ИП";
                        else
                            dTemp_SchemaName = "ИФНС";
                        // Only the first six cases choose a coloured style; Rfm, Frs, TaxSniffer,
                        // B2B and MchdDover keep the unfilled Other style.
                        dCell_Schema = dCell_NameImns;
                        break;
                    }
                    case ReportStreamType.Ind:
                        dTemp_SchemaName = "РСВ, НДФЛ и отч. в СФР/ПФР";
                        dCell_Schema = dCell_NameInd;
                        break;
                    case ReportStreamType.Fss:
                        dTemp_SchemaName = "ФСС";
                        dCell_Schema = dCell_NameFss;
                        break;
                    case ReportStreamType.RosStat:
                        dTemp_SchemaName = "Росстат";
                        dCell_Schema = dCell_NameRosStat;
                        break;
                    case ReportStreamType.FsRar:
                        dTemp_SchemaName = "ФСРАР";
                        dCell_Schema = dCell_NameFsRar;
                        break;
                    case ReportStreamType.Ofr:
                        dTemp_SchemaName = "ОФР";
                        dCell_Schema = dCell_NameOfr;
                        break;
                    // From here on the cases set only the label and leave dCell_Schema at its
                    // default.
                    case ReportStreamType.Rfm:
                        dTemp_SchemaName = "РФМ";
                        break;
                    case ReportStreamType.Frs:
                        dTemp_SchemaName = "РПН";
                        break;
                    case ReportStreamType.TaxSniffer:
                        dTemp_SchemaName = "Нал. мон.";
                        break;
                    case ReportStreamType.B2B:
                        dTemp_SchemaName = "B2B";
                        break;
                    case ReportStreamType.MchdDover:
                        dTemp_SchemaName = "Довер. (МЧД)";
                        break;
                }
                // dTemp_SchemaName is reused as a scratch string for each following fixed cell.
                dRow.AddCell(dTemp_SchemaName, dCell_Schema);

                dTemp_SchemaName = dAccStream.TaxpayerName;
                // The GIIN is added only for Ofr streams, and only when it is non-empty and
                // IsZeroFatcaGiin does not reject it.
                if (dAccStream.AccStreamType == ReportStreamType.Ofr  &&  Stuff.NotNullOrEmpty(dAccStream.Giin)  &&  !B2Validators.IsZeroFatcaGiin(dAccStream.Giin))
                    dTemp_SchemaName = Stuff.Combine(dTemp_SchemaName, "; ", "GIIN: " + dAccStream.Giin);

                // The name, INN, KPP, office and end-date cells all take the stream's colour.
                dRow.AddCell(dTemp_SchemaName, dCell_Schema);
                dRow.AddCell(dAccStream.Inn, dCell_Schema);

                dTemp_SchemaName = null;
                // KPP is shown only for legal persons; for any other nature the cell gets null.
                if (dAccStream.Nature == PersonNature.Legal)
                    dTemp_SchemaName = dAccStream.Kpp;
                dRow.AddCell(dTemp_SchemaName, dCell_Schema);

                dTemp_SchemaName = null;
                // The two office codes are joined with "; " in one cell.
                dTemp_SchemaName = Stuff.Combine(dAccStream.ContoraCode1, "; ", dAccStream.ContoraCode2);
                dRow.AddCell(dTemp_SchemaName, dCell_Schema);

                dTemp_SchemaName = null;
                // The end-date cell stays null unless LastYear is positive; LastMonth is cast to
                // B2WMonth to get its name.
                if (dAccStream.LastYear > 0)
                    dTemp_SchemaName = Stuff.Combine(PeriodsDict.MonthToString((B2WMonth)dAccStream.LastMonth, true, false), " ", dAccStream.LastYear.ToString());
                dRow.AddCell(dTemp_SchemaName, dCell_Schema);

                // Walks the fixed period order so that each cell lands under its header.
                foreach (var dMon in cMapPeriods)
                {
                    // "?" marks a period the map has no entry for in this year, unlike the "—"
                    // that WritePeriodCell writes for an entry with no license and no specs.
                    var dMapPeriod = FindMapPeriod(dAccStream, aYear, dMon);
                    if (dMapPeriod != null)
                        WritePeriodCell(dRow, dAccStream, dMapPeriod);
                    else
                        dRow.AddCell("?", dCell_LicEmpty);
                }


                dSheet.CommitStartedRow();
            }
        }


        /// <summary>
        /// Returns the first period of the stream whose Year equals aYear and whose Period equals
        /// the numeric value of aMonthID, so the map's period numbers must use the same values as
        /// B2WMonth; null when none match.
        /// </summary>
        private static LMapPeriod FindMapPeriod(LMapAccStream aAccStream, int aYear, B2WMonth aMonthID)
        {
            int dMonth = (int)aMonthID;
            // Duplicates for one year and period are not merged: only the first match is shown.
            return aAccStream.Periods.FirstOrDefault(x => (x.Year == aYear  &&  x.Period == dMonth));
        }

        /// <summary>
        /// Reduced power used only inside WritePeriodCell to pick both the style and the text.
        /// </summary>
        private enum EnCellPower
        {
            None,
            Gray,
            Prof
        }

        /// <summary>
        /// Decides one period cell in a fixed order: no power and no specs gives "—"; a closed
        /// period gives "закрыт"; otherwise the style comes from power, the text from power remarks
        /// followed by each spec, and a Prof cell with no text gets "√".
        /// </summary>
        private void WritePeriodCell(XelRow dRow, LMapAccStream aAccStream, LMapPeriod aPeriod)
        {
            //раскраска по мощности
            var dCellOwerness = EnCellPower.None;
            // SolvPower values not listed leave the reduced power at None.
            switch (aPeriod.Power)
            {
                case SolvPower.None:
                {
                    dCellOwerness = EnCellPower.None;
                    break;
                }
                case SolvPower.Base:
                {
                    dCellOwerness = EnCellPower.Gray;
                    break;
                }
                case SolvPower.Prof:
                {
                    dCellOwerness = EnCellPower.Prof;
                    break;
                }
            }

            //если нет лицензий, но есть что-то спец, типа ввода учредительных данных, то вывести как просто спец, как с лицензией
            if (aPeriod.Power == SolvPower.None)
            {
                // Runs before the closed check, so a closed period with power None and no specs
                // shows "—", not "закрыт". A power not listed above, with no specs, skips this
                // check and reaches the later steps with the empty style.
                if (aPeriod.Specs == null  ||  aPeriod.Specs.Length == 0)
                {
                    dRow.AddCell("—", dCell_LicEmpty);
                    return;
                }
            }

            //если период закрыт
            if (aPeriod.IsClosed)
            {
                // A closed period shows only this word, whatever its power or specs.
                dRow.AddCell("закрыт", dCell_LicEmpty);
                return;
            }

            // Chosen before the text because a spec later switches an empty-style cell to the
            // specs-only style.
            EnXelCellFormat dCellFormat = 0;
            switch (dCellOwerness)
            {
                case EnCellPower.None:
                    dCellFormat = dCell_LicEmpty;
                    break;
                case EnCellPower.Gray:
                    dCellFormat = dCell_LicGray;
                    break;
                case EnCellPower.Prof:
                    dCellFormat = dCell_LicProf;
                    break;
                default:
                    dCellFormat = dCell_LicEmpty;
                    break;
            }

            string dCellText = "";

            //нестандартные строки для лицензий той или иной мощности
            string dPowerRemark = "";
            switch (dCellOwerness)
            {
                //если лицензия есть, то это, скорее все, написать что-то по лицензиям
                case EnCellPower.Prof:
                    // Only Ind and FsRar streams put a count before the network remark; every
                    // other Prof stream gets the network remark alone.
                    switch (aAccStream.AccStreamType)
                    {
                        //численность
                        case ReportStreamType.Ind:
                            dPowerRemark = "сотрудн.: " + CountToString(aPeriod.Workers);
                            dCellText = Stuff.Combine(dCellText, "; ", dPowerRemark);
                            break;
                        case ReportStreamType.FsRar:
                            dPowerRemark = "КПП: " + CountToString(aPeriod.KppsCount);
                            dCellText = Stuff.Combine(dCellText, "; ", dPowerRemark);
                            break;
                    }
                    // Every Prof cell carries the network remark; Users of 0 or 1 prints "нет", so
                    // Prof with Users 1 on an Ind stream with Workers 12 shows the workers count
                    // and then "сеть: нет".
                    dPowerRemark = "сеть: " + UsersCountToString(aPeriod.Users);
                    dCellText = Stuff.Combine(dCellText, "; ", dPowerRemark);
                    break;
                case EnCellPower.Gray:
                    // Base power always shows this fixed text; any specs are added after it and
                    // the gray style stays.
                    dCellText = "отсутствует (базовый режим)";
                    break;
            }

            //спец. условия
            if (aPeriod.Specs != null)
            {
                foreach (var dSpec in aPeriod.Specs)
                {
                    // The short sub-type name comes first; the type-based labels below are used
                    // only when it is null or empty, and spec types not listed there leave the
                    // remark empty.
                    dPowerRemark = SolvDicts.GetShortSubTypeName(dSpec.SubType);
                    if (Stuff.IsNullOrEmpty(dPowerRemark))
                    {
                        // Only VatPlus, ProfitPlus, Crs and Fatca have a fallback label.
                        switch (dSpec.Type)
                        {
                            case LMapSpecType.VatPlus:
                                dPowerRemark = "НДС (доп. лицензия)";
                                break;
                            case LMapSpecType.ProfitPlus:
                                dPowerRemark = "Прибыль (расч. ин. орг.)";
                                break;
                            case LMapSpecType.Crs:
                                dPowerRemark = "CRS";
                                break;
                            case LMapSpecType.Fatca:
                                dPowerRemark = "FATCA";
                                break;
                        }
                    }

                    // A spec with Users of 0 adds no network part; any other value goes through
                    // UsersCountToString, so 1 still prints "нет".
                    if (dSpec.Users != 0)
                        dPowerRemark = Stuff.Combine(dPowerRemark, ", ", "сеть: " + UsersCountToString(dSpec.Users));
                    if (Stuff.NotNullOrEmpty(dSpec.AddInfo))
                        dPowerRemark = Stuff.Combine(dPowerRemark, ", ", dSpec.AddInfo);

                    dCellText = Stuff.Combine(dCellText, "; ", dPowerRemark);

                    // The first spec turns an empty-style cell into the specs-only style, which
                    // uses the normal cell font instead of the gray no-license font; gray and Prof
                    // styles are kept.
                    if (dCellFormat == dCell_LicEmpty)
                        dCellFormat = dCell_LicSpecsOnly;
                }
            }

            //specs могут быть сброшены при чистке, но при этом лицензия будет на ценовой категории PrFree (67)
            //если тут не выводить, что лицензия бесплатна, то могут быть сомнения - есть ли она вообще или нет
            if (dCellOwerness == EnCellPower.Prof)
            {
                // Runs after the specs, so "√" appears only when neither the power remarks nor any
                // spec produced text.
                if (dCellText.IsNullOrEmpty())
                    dCellText = "√";
            }
            

            // Exactly one cell is added per call on this path; the early returns above also add
            // one, which keeps the 17 period cells aligned.
            dRow.AddCell(dCellText, dCellFormat);
        }



        /// <summary>
        /// Writes one header row and then one row per license in list order, with nine columns; the
        /// column widths, header titles and row cells must stay in the same order.
        /// </summary>
        private void WriteLicensesList(XelDoc aDoc, List<License> aLics)
        {
            var dSheet = aDoc.AddSheet("Список лицензий");
            // The third, fourth and seventh columns reuse the header font size as their width.
            dSheet.AddColumn(30d); //вид лицензии
            dSheet.AddColumn(30d); //тариф
            dSheet.AddColumn(cFontSize_Header); //годен с
            dSheet.AddColumn(cFontSize_Header); //годен по
            dSheet.AddColumn(15d); //инн
            dSheet.AddColumn(20d); //кпп
            dSheet.AddColumn(cFontSize_Header); //рабочих мест
            dSheet.AddColumn(15d); //ифнс
            dSheet.AddColumn(50d); //комментарий

            //заголовки
            var dRow = dSheet.StartNewRow();
            // Same height as the year sheet header so the wrapped titles fit.
            dRow.SetCustomHeight(45);
            dRow.AddCell("Тип лицензии", dCell_Header_Start);
            dRow.AddCell("Тариф", dCell_Header_Mid);
            dRow.AddCell("Год", dCell_Header_Mid);
            dRow.AddCell("Квартал", dCell_Header_Mid);
            dRow.AddCell("ИНН", dCell_Header_Mid);
            dRow.AddCell("КПП / GIIN / прочее", dCell_Header_Mid);
            dRow.AddCell("Рабочих мест", dCell_Header_Mid);
            dRow.AddCell("Привязка", dCell_Header_Mid);
            dRow.AddCell("Комментарий", dCell_Header_End);
            dSheet.CommitStartedRow();

            //данные
            foreach (var dLic in aLics)
            {
                // dRow is reused for each license; each row is committed before the next is
                // started.
                dRow = dSheet.StartNewRow();
                dRow.AddCell(dLic.VMainType, dCell_RowLic);
                dRow.AddCell(dLic.VSubTypeDecor, dCell_RowLic);
                // Year and quarter are numbers turned into text and centred; the other cells are
                // left-aligned.
                dRow.AddCell(dLic.VTermYear.ToString(), dCell_RowLicCenter);
                dRow.AddCell(dLic.VTermQuartal.ToString(), dCell_RowLicCenter);
                dRow.AddCell(dLic.VInn, dCell_RowLic);
                dRow.AddCell(dLic.VKppDecor, dCell_RowLic);
                dRow.AddCell(dLic.VUsersCountDecor, dCell_RowLic);
                dRow.AddCell(dLic.VAnchor, dCell_RowLic);
                dRow.AddCell(dLic.VInfo, dCell_RowLic);
                dSheet.CommitStartedRow();
            }
        }

        /// <summary>
        /// Short category labels appended to the ИФНС type cell; any category not listed returns
        /// null.
        /// </summary>
        private static string CategoryToString(TaxPayerTypeEnum aCategory)
        {
            switch (aCategory)
            {
                case TaxPayerTypeEnum.Basic: return "ОСНО";
                case TaxPayerTypeEnum.Credit: return "Кредитн.";
                case TaxPayerTypeEnum.Insure: return "Страхов.";
                case TaxPayerTypeEnum.Budget: return "Бюджетн.";
                case TaxPayerTypeEnum.Foreign: return "Ин.орг.";
                case TaxPayerTypeEnum.SimpleTax: return "УСНО";
                case TaxPayerTypeEnum.Fond: return "НПФ";
                case TaxPayerTypeEnum.Ip: return "ИП";
            }
            // Reached for any category without a case, including values added to the enum later.
            return null;
        }


        /// <summary>
        /// Counts at or above 1000000000 print "неогр." instead of digits; anything smaller prints
        /// its number, so 0 gives "0" and a negative count keeps its sign.
        /// </summary>
        private static string CountToString(int aCount)
        {
            if (aCount >= 1000000000)
                return "неогр.";
            return aCount.ToString();
        }


        /// <summary>
        /// Like CountToString, but a count of 1 or less prints "нет": 0 or 1 gives "нет", 5 gives
        /// "5", 1000000000 gives "неогр.".
        /// </summary>
        private static string UsersCountToString(int aCount)
        {
            if (aCount >= 1000000000)
                return "неогр.";
            // The unlimited case was handled above, so CountToString here always returns plain
            // digits.
            if (aCount > 1)
                return CountToString(aCount);
            return "нет";
        }


        /// <summary>
        /// Registers fonts, fills and borders first and then the cell formats that point at their
        /// indexes, so this order must stay; the returned indexes are kept in the instance fields
        /// for the sheet writers.
        /// </summary>
        private void BuildXelStyles(XelDoc aDoc)
        {
            //header
            dFont_Header = aDoc.AddStyleFont(new Font(
                    new FontSize { Val = cFontSize_Header },
                    new Bold(),
                    new Color { Rgb = "000000" }
                ));

            // Row-name and period fonts differ only in size; the no-license font keeps the period
            // size but uses the gray text colour.
            dFont_RowNames = aDoc.AddStyleFont(new Font(
                    new FontSize { Val = cFontSize_RowNames },
                    new Color { Rgb = "000000" }
                ));

            dFont_LicCell = aDoc.AddStyleFont(new Font(
                    new FontSize { Val = cFontSize_LicCell },
                    new Color { Rgb = "000000" }
                ));

            dFont_NoLicCell = aDoc.AddStyleFont(new Font(
                    new FontSize { Val = cFontSize_LicCell },
                    new Color { Rgb = cColor_NoLicText }
                ));

            // All fills are solid patterns with the colour set as foreground.
            dFill_Header = aDoc.AddStyleFill(new Fill(
                    new PatternFill(new ForegroundColor { Rgb = cColor_Header }) { PatternType = PatternValues.Solid }
                ));

            dFill_Imns = aDoc.AddStyleFill(new Fill(
                    new PatternFill(new ForegroundColor { Rgb = cColor_Imns }) { PatternType = PatternValues.Solid }
                ));

            dFill_Ind = aDoc.AddStyleFill(new Fill(
                    new PatternFill(new ForegroundColor { Rgb = cColor_Ind }) { PatternType = PatternValues.Solid }
                ));

            dFill_Fss = aDoc.AddStyleFill(new Fill(
                    new PatternFill(new ForegroundColor { Rgb = cColor_Fss }) { PatternType = PatternValues.Solid }
                ));

            dFill_RosStat = aDoc.AddStyleFill(new Fill(
                    new PatternFill(new ForegroundColor { Rgb = cColor_RosStat }) { PatternType = PatternValues.Solid }
                ));

            dFill_FsRar = aDoc.AddStyleFill(new Fill(
                    new PatternFill(new ForegroundColor { Rgb = cColor_FsRar }) { PatternType = PatternValues.Solid }
                ));

            dFill_Ofr = aDoc.AddStyleFill(new Fill(
                    new PatternFill(new ForegroundColor { Rgb = cColor_Ofr }) { PatternType = PatternValues.Solid }
                ));

            dFill_Prof = aDoc.AddStyleFill(new Fill(
                    new PatternFill(new ForegroundColor { Rgb = cColor_Prof }) { PatternType = PatternValues.Solid }
                ));

            dFill_Gray = aDoc.AddStyleFill(new Fill(
                    new PatternFill(new ForegroundColor { Rgb = cColor_Gray }) { PatternType = PatternValues.Solid }
                ));


            // Header start: thick left, top and bottom, thin right, so the frame opens on the
            // first header cell.
            dBorder_Header_Start = aDoc.AddStyleBorder(new Border(
                    new LeftBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thick },
                    new RightBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                    new TopBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thick },
                    new BottomBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thick }
                ));

            // Header middle: thin sides with thick top and bottom, so the frame runs along the
            // row.
            dBorder_Header_Mid = aDoc.AddStyleBorder(new Border(
                    new LeftBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                    new RightBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                    new TopBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thick },
                    new BottomBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thick }
                ));

            // Header end mirrors the start with a thick right edge.
            dBorder_Header_End = aDoc.AddStyleBorder(new Border(
                    new LeftBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                    new RightBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thick },
                    new TopBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thick },
                    new BottomBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thick }
                ));

            // Thin lines on all four sides, shared by every data cell in both sheets.
            dBorder_Tab = aDoc.AddStyleBorder(new Border(
                    new LeftBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                    new RightBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                    new TopBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin },
                    new BottomBorder(new Color { Auto = true }) { Style = BorderStyleValues.Thin }
                ));

            //форматы ячеек
            dCell_Header_Start = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_Header,
                FillId = dFill_Header,
                BorderId = dBorder_Header_Start,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Center,
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            // Same as the start format except the border, so header text and fill look the same
            // across the row.
            dCell_Header_Mid = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_Header,
                FillId = dFill_Header,
                BorderId = dBorder_Header_Mid,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Center,
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            dCell_Header_End = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_Header,
                FillId = dFill_Header,
                BorderId = dBorder_Header_End,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Center,
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });


            dCell_NameImns = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_RowNames,
                FillId = dFill_Imns,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Left, //не помещается длинное название
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            dCell_NameInd = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_RowNames,
                FillId = dFill_Ind,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Left, //не помещается длинное название
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            dCell_NameFss = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_RowNames,
                FillId = dFill_Fss,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Left, //не помещается длинное название
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });


            dCell_NameRosStat = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_RowNames,
                FillId = dFill_RosStat,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Left, //не помещается длинное название
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            dCell_NameFsRar = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_RowNames,
                FillId = dFill_FsRar,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Left, //не помещается длинное название
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            dCell_NameOfr = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_RowNames,
                FillId = dFill_Ofr,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Left, //не помещается длинное название
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            // FillId 0 points at the first fill entry of the stylesheet instead of a colour added
            // here; the later uncoloured formats use it too.
            dCell_NameOther = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_RowNames,
                FillId = 0,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Left, //не помещается длинное название
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            dCell_RowLic = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_RowNames,
                FillId = 0,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Left,
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                },
            });

            dCell_RowLicCenter = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_RowNames,
                FillId = 0,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Center,
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                },
            });


            dCell_LicProf = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_LicCell,
                FillId = dFill_Prof,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Center,
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            dCell_LicGray = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_LicCell,
                FillId = dFill_Gray,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Center,
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            // Uses the gray text font, so "—", "закрыт" and "?" look dimmer than cells with
            // license data.
            dCell_LicEmpty = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_NoLicCell,
                FillId = 0,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Center,
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });

            // Same layout as the empty format but with the normal cell font; WritePeriodCell
            // switches to it when a period has specs but no license power.
            dCell_LicSpecsOnly = aDoc.AddStyleCellFormat(new CellFormat
            {
                FontId = dFont_LicCell,
                FillId = 0,
                BorderId = dBorder_Tab,
                ApplyFill = true,
                Alignment = new Alignment
                {
                    Horizontal = HorizontalAlignmentValues.Center,
                    Vertical = VerticalAlignmentValues.Center,
                    WrapText = true
                }
            });
        }
    }
}
