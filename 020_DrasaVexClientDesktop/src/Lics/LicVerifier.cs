/*
 * Decides whether a document may be created or edited for a taxpayer, report stream and period by
 * checking license records. Verify loads the period, taxpayer and stream through DataPortal and
 * first tries VerifyNormalLic against the adapted license list from SolverEngine. If that fails,
 * it falls back to a check chosen by stream type over the static string-array tables. Each such
 * check filters rows by INN, tests the row's quarter against the period end with VerifyDate and
 * confirms the row through CheckFufloLicCommand with a per-table numeric code. A failed check
 * shows a message box and returns false, though some streams still allow work in a basic mode.
 */
using Csla;
using DevExpress.XtraEditors;
using DrasaVex.Client.Solver;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Others.Command;
using DrasaVex.Domain.ReportPeriod.Criteria;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.TaxPayer.Info;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static DrasaVex.Domain.Enums.ReportStreamType;

namespace DrasaVex.Client.Desktop.Lics {
    public partial class LicVerifier {
        private bool VerifyNormalLic(ReportStreamType st, string inn, string kpp, string giin, bool isbignds, bool isfatca, int mes, int year)
        {
            bool result = false;
            // The main license type depends on the stream and, for NDS, on the big-data flag. It
            // also decides below whether the GIIN and subtype conditions apply, since they apply
            // only to Fatca.
            var licType = GetTypLic(st, isbignds);
            // Allowed subtypes for Fatca licenses when the form is not a FATCA form. listFatca
            // below is used for FATCA forms.
            var listCrs = new List<SolvSubType>
            {
                SolvSubType.FatcaNoKppAndOserwer,
                SolvSubType.FatcaOserwerWithKpp,
                SolvSubType.FatcaNoOserwerWithKpp,
                SolvSubType.FatcaNoOserwerNoKpp
            };
            var listFatca = new List<SolvSubType>
            {
                SolvSubType.Fatca_Bld_NoKppAndOserwer,
                SolvSubType.Fatca_Bld_OserwerNoKpp,
                SolvSubType.Fatca_Bld_NoOserwerWithKpp,
                SolvSubType.Fatca_Bld_NoOserwerNoKpp,
                SolvSubType.Fatca_Bld_OserwerWithKpp
            };

            // A license matches when the type and INN agree and the KPP agrees or either KPP is
            // blank. For Fatca with a FATCA form, the GIIN must match, and a blank license GIIN is
            // compared as the fixed GIIN value. The term must also not end before the period: with
            // mes 6 and year Y, TermYear Y with month 6 passes, month 5 fails, and Y+1 passes.
            // Because && binds tighter than ||, the same-year month test applies only when
            // TermYear equals year.
            result = SolverEngine.GetFufloAdaptedLics()
                .Any(l => l.MainType == licType &&
                    l.Inn == inn &&
                    (string.IsNullOrWhiteSpace(kpp) || string.IsNullOrWhiteSpace(l.Kpp) || l.Kpp == kpp) &&
                    (licType != SolvMainType.Fatca || !isfatca || giin == (string.IsNullOrWhiteSpace(l.Giin) ? "000000.00000.LE.643" : l.Giin)) &&
                    (licType != SolvMainType.Fatca || (isfatca ? listFatca : listCrs).Contains(l.SubType)) &&
                    (l.TermYear > year || l.TermYear == year && !(l.TermMonth < mes)));

            return result;
        }

        private SolvMainType GetTypLic(ReportStreamType st, bool isbignds)
        {
            // Stream types not listed in the switch keep the zero value.
            SolvMainType r = 0;
            switch (st)
            {
                case RSV_NDFL:
                    r = SolvMainType.RsvNdfl;
                    break;
                case NDS:
                    r = SolvMainType.Nds;
                    // NDS forms flagged as big data need a separate BigDataNds license. FNS_FSS
                    // reuses the plain Nds type.
                    if (isbignds)
                        r = SolvMainType.BigDataNds;
                    break;
                case FNS_FSS:
                    r = SolvMainType.Nds;
                    break;
                case OFR:
                    r = SolvMainType.Fatca;
                    break;
                default:
                    break;
            }
            return r;
        }


        private bool VerifyDate(string[] lic, DateTime periodEnd) {
            // The quarter numeral in column 4 becomes its last month. For example, "III" has index
            // 2, so the month is (2+1)*3 = 9 and the end date is day 30 of September. "I" and "IV"
            // end on day 31. A numeral not in _periods gives month 0, so the DateTime constructor
            // throws; every caller catches that and returns false.
            var mon = Convert.ToInt32(_periods.IndexOf(lic[4]) + 1) * 3;
            var year = Convert.ToInt32(lic[3]);
            var date = new DateTime(year, mon, mon == 3 ? 31 : mon == 12 ? 31 : 30);
            // The license is valid when its quarter ends on or after the period end.
            if (date < periodEnd)
                return false;
            return true;
        }

        /// <summary>
        /// Rows are positional: [0] is the INN, [2] the license name (OFR rows only), [3] the year,
        /// [4] the quarter numeral, [5] the GIIN for OFR rows or the value passed to
        /// CheckFufloLicCommand for the others, and [6] that value for OFR rows.
        /// </summary>
        public readonly static List<string[]> OfrLics;
        public readonly static List<string[]> RsvNdflLics;
        public readonly static List<string[]> NdsLics;
        public readonly static List<string[]> FnsFssLics;
        public readonly static List<string[]> UserPermissionsLics;
        public static Dictionary<string, string> CountUsers;
        public static Dictionary<string, string> CountWorkers;
        public static Dictionary<string, string> Periods;
        public static List<string> OfrLicType;
        public static List<string> NdsLicType;
        public static List<string> FnsFssLicType;

        /// <summary>
        /// Quarter numerals in order, so their index gives the quarter number used by VerifyDate.
        /// </summary>
        private List<string> _periods = new List<string>() { "I", "II", "III", "IV" };
        public bool Verify(Guid streamId, Guid taxPayerId, Guid periodId, string docFormNum, Guid? docId, bool isUtoch = false)
        {
            var period = DataPortal.Fetch<ReportPeriodInfo>(new ReportPeriodByID(periodId));
            var taxPayer = DataPortal.Fetch<TaxPayerInfo>(taxPayerId);
            var stream = DataPortal.Fetch<ReportStreamInfo>(streamId);
            var st = stream.ReportStreamTypeValue.Value;
            var inn = taxPayer.Inn;
            // A KPP set on the stream overrides the taxpayer's own KPP.
            var kpp = stream.DeliveryKpp == null ? taxPayer.Kpp : stream.DeliveryKpp;
            var mes = period.EndDate.Value.Month;
            var year = period.EndDate.Value.Year;
            var giin = stream.OfrForeignTaxCode;

            var isFounded = false;
            isFounded = VerifyNormalLic(st, inn, kpp, giin,
                TemplateUtils.IsNdsBigData(docFormNum),
                TemplateUtils.IsOfrfatcaLic(docFormNum), mes, year);

            // A match in the adapted license list is enough, so the per-stream checks below run
            // only when none was found.
            if (isFounded) return true;
            List<Guid> docIds;
            // The number of documents already in this period and stream drives the basic-mode rule
            // for NDS and FNS_FSS.
            var docCount = GetCountDocCommand.Execute(periodId, streamId, out docIds);

            // For these two fixed INN values, the check passes whatever licenses are held.
            if (inn == "7725088527" || inn == "9900000000")
                return true;

            if (st == OFR)
            {
                // FATCA forms need a FATCA-capable OFR row whose GIIN matches.
                if (TemplateUtils.IsOfrfatcaLic(docFormNum))
                    if (!VerifyFLicOfr(inn, giin, period.EndDate.Value, true))
                        if (!isFounded)
                        {
                            XtraMessageBox.Show(
                                "Создание документов отчётности организаций финансового рынка требует установки необходимых лицензий.",
                                "Лицензионное ограничение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                // CRS forms are checked with isFatca false, and big-data CRS forms additionally
                // need a row named for big data.
                if (TemplateUtils.IsOfrcrsAll(docFormNum))
                    if (!VerifyFLicOfr(inn, giin, period.EndDate.Value, false, TemplateUtils.IsOfrCrsBigData(docFormNum)))
                        if (!isFounded)
                        {
                            XtraMessageBox.Show(
                                "Создание документов отчётности организаций финансового рынка требует установки необходимых лицензий.",
                                "Лицензионное ограничение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }
            }
            else if (st == RSV_NDFL)
            {
                if (!VerifyFLicRsv(inn, kpp, period.EndDate.Value))
                {
                    if (isFounded)
                        return true;
                    // Without a license, an existing document that is not a correction (isUtoch)
                    // may still be opened.
                    if (docId.HasValue && !isUtoch)
                        return true;

                    {
                        XtraMessageBox.Show(
                            "Создание документов отчётности комплекта \"РСВ, НДФЛ и отчётность в ПФР\" требует установки необходимых лицензий.",
                            "Лицензионное ограничение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return false;
                    }
                }
            }
            else if (st == NDS)
            {
                if (TemplateUtils.IsNdsBigData(docFormNum))
                    if (!VerifyFLicNds(inn, kpp, period.EndDate.Value))
                        if (!isFounded)
                        {
                            XtraMessageBox.Show(
                                "Создание документов отчётности НДС требует установки необходимых лицензий.",
                                "Лицензионное ограничение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return false;
                        }

                // Non-big-data NDS forms fall back to the FNS/FSS table. A new document or a
                // correction is refused only if the period already holds at least one document, so
                // a single document per period is allowed in basic mode.
                if (!TemplateUtils.IsNdsBigData(docFormNum)) 
                    if (!VerifyFLicFnsFss(inn, kpp, period.EndDate.Value))
                        if (isFounded)
                            return true;
                        else
                        {
                            if (docCount > 0)
                                if (!docId.HasValue || isUtoch)
                                {
                                    XtraMessageBox.Show(
                                        "Создание документов отчётности ФНС требует установки необходимых лицензий." + Environment.NewLine +
                                        "В базовом режиме возможна работа только с одним документом в периоде комплекта.",
                                        "Лицензионное ограничение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    return false;
                                }
                            return true;
                        }
            }
            else if (st == FNS_FSS)
            {
                // Same basic-mode rule as for NDS: without a license, a new document or a
                // correction is allowed only while the period has no documents.
                if (!VerifyFLicFnsFss(inn, kpp, period.EndDate.Value))
                    if (isFounded)
                        return true;
                    else
                    {
                        if (docCount > 0)
                            if (!docId.HasValue || isUtoch)
                            {
                                XtraMessageBox.Show(
                                    "Создание документов отчётности ФСС требует установки необходимых лицензий." + Environment.NewLine +
                                    "В базовом режиме возможна работа только с одним документом в периоде комплекта.",
                                    "Лицензионное ограничение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return false;
                            }
                        return true;
                    }
            }
            // Stream types without a branch, and branches whose checks passed, fall through to
            // allow the action.
            return true;
        }

        private bool VerifyFLicOfr(string inn, string giin, DateTime perionEnd, bool isFatca, bool isBigdata = false)
        {
            List<string[]> list;

            try
            {
                // Rows are sorted by the year column as strings, newest first, so the most recent
                // valid row is tried first.
                list = OfrLics.Where(l => l[0] == inn).OrderByDescending(o => o[3]).ToList();
                if (!list.Any()) return false;
                bool result = false;
                foreach (var lic in list)
                {
                    if (VerifyDate(lic, perionEnd))
                    {
                        // For rows named with the OFR prefix, a CRS request passes when the GIIN
                        // matches or the request carries the fixed GIIN value. A FATCA request
                        // needs an exact match and rejects the fixed value.
                        if (lic[2].StartsWith("ОФР"))
                        {
                            if (!isFatca)
                                if (lic[5] == giin || giin == "000000.00000.LE.643")
                                    result = true;
                             
                            if (isFatca)
                                if (lic[5] == giin && giin != "000000.00000.LE.643")
                                    result = true;
                        }
                        else if (lic[2].StartsWith("FATCA"))
                        {
                            if (isFatca)
                                if (giin != "000000.00000.LE.643" && giin == lic[5])
                                    result = true;
                        }
                        else if (!isFatca)
                            if (giin == lic[5] || giin == "000000.00000.LE.643")
                                if (!isBigdata || (lic[2] == "ОЭСР: Big Data"))
                                    result = true;

                        if (result)
                        {
                            // A row that passes the name and GIIN tests must also be confirmed by
                            // the command, keyed by "INN/GIIN" with code 9. If confirmation fails,
                            // result turns false again and the loop moves on to the next row.
                            result = CheckFufloLicCommand.Execute(inn + "/" + giin, null, lic[6], 9);
                        }

                        if (result)
                            break;
                    }
                }

                if (!result) return false;

                return true;
            }
            catch { return false; }
        }

        private bool VerifyFLicRsv(string inn, string kpp, DateTime perionEnd)
        {
            List<string[]> list;

            try
            {
                list = RsvNdflLics.Where(l => l[0] == inn).OrderByDescending(o => o[3]).ToList();
                if (!list.Any()) return false;
                foreach (var lic in list)
                {
                    if (VerifyDate(lic, perionEnd))
                        if (CheckFufloLicCommand.Execute(inn, kpp, lic[5], 2))
                            return true;
                }
                return false;
            }
            catch { return false; }
        }

        private bool VerifyFLicNds(string inn, string kpp, DateTime perionEnd)
        {
            List<string[]> list;

            try
            {
                list = NdsLics.Where(l => l[0] == inn).OrderByDescending(o => o[3]).ToList();
                if (!list.Any()) return false;
                foreach (var lic in list)
                {
                    if (VerifyDate(lic, perionEnd))
                        if (CheckFufloLicCommand.Execute(inn, kpp, lic[5], 7))
                            return true;
                }
                return false;
            }   
            catch { return false; }
        }

        private bool VerifyFLicFnsFss(string inn, string kpp, DateTime perionEnd)
        {
            List<string[]> list;

            try
            {
                list = FnsFssLics.Where(l => l[0] == inn).OrderByDescending(o => o[3]).ToList();
                if (!list.Any()) return false;
                foreach (var lic in list)
                {
                    if (VerifyDate(lic, perionEnd))
                        if (CheckFufloLicCommand.Execute(inn, kpp, lic[5], 1))
                            return true;
                }
                return false;
            }
            catch { return false; }
        }
    }
}
