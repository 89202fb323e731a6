/*
 * Maps a report's form number (rp.DocFormNum), a part code and, for dialogs, a dialog key onto the
 * static CreateModel factory of one specific part or grid class. GetPart builds the
 * B2ReportBigPart model of a part, and GetGrid builds the B2BigGrid shown for a dialog opened from
 * a part. GetOrderNum builds a part through GetPart and reads that part's grid columns to locate a
 * column. Both selectors test their conditions top to bottom, return the first match and return
 * null when nothing matches. The class holds no state, and form 752 also depends on rp.PeriodEnd
 * compared with a fixed cutoff date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.BigData.Parts.Ino;
using DrasaVex.Client.Main.Controller.BigData.Parts.NDS;
using DrasaVex.Client.Main.Controller.BigData.Parts.Profit;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Enums;

namespace DrasaVex.Client.Main.Controller.BigData.Parts
{

    /// <summary>
    /// Static dispatcher with no fields, so calls need no order and no setup; every answer is
    /// computed afresh from the arguments.
    /// </summary>
    public class ModelSelector
    {
        //------------------------------------------------------------

        /// <summary>
        /// Порядковый номер графы среди видимых несистемных колонок раздела
        /// </summary>
        /// <param name="colNum"></param>
        /// <param name="partCode"></param>
        /// <param name="rp"></param>
        /// <returns></returns>
        public static int GetOrderNum(int colNum, string partCode, ReportParams rp)
        {
            // Name and hint are passed as null because only the part's column layout is read here.
            // This builds the full part model just to inspect its grid.
            var part = GetPart(partCode, null, null, rp);
            // -1 signals that the form number and part code pair is unknown to GetPart, as
            // distinct from 0 below.
            if (part == null) return -1;
            // Takes the first control of type BigDataGrid and keeps only columns that are visible
            // and not system columns, preserving their order. Hidden or system columns therefore
            // never count toward the position.
            var columnsWithNumber = ((B2BigGrid)(part.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid))).BandColumns.Where(bc => bc.Visible && !bc.IsSystem).ToList();
            // Matches on the column's NumberColumns value, not on its position. If several columns
            // carry the same number, the first one wins.
            var column = columnsWithNumber.FirstOrDefault(c => c.NumberColumns == colNum);
            // Converts the zero-based index to a one-based order. For example, with visible
            // non-system columns numbered 1, 2 and 5, colNum 5 gives index 2 and returns 3. colNum
            // 4 is not found, IndexOf gives -1, and the result is 0.
            int orderNum = columnsWithNumber.IndexOf(column) + 1;
            return orderNum;
        }
        //------------------------------------------------------------

        /// <summary>
        /// Получить модель
        /// </summary>
        /// <param name="partCode"></param>
        /// <param name="partName"></param>
        /// <param name="partHint"></param>
        /// <param name="rp"></param>
        /// <returns></returns>
        public static B2ReportBigPart GetPart(string partCode, string partName, string partHint, ReportParams rp)
        {
            // Forms 635 and 783 share one model for part "2", so that code is handled by the
            // Pribil_2_635 class for both forms.
            if (rp.DocFormNum == "635" || rp.DocFormNum == "783")
            {
                if (partCode == ("2")) return Pribil_2_635.CreateModel(partCode, partName, partHint, rp);
            }

            // Part codes are compared as exact strings, so "8.1" and "8" are distinct and a code
            // with extra spaces matches nothing.
            if (rp.DocFormNum == "571")
            {
                if (partCode == ("2")) return Pribil_2_571.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "656")
            {
                if (partCode == ("8")) return Nds_8_656.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "562")
            {
                if (partCode == ("8")) return Nds_8_562.CreateModel(partCode, partName, partHint, rp);
            }

            // Form 752 is split by rp.PeriodEnd against a fixed cutoff date. A period ending
            // strictly before the cutoff takes the older class, and one ending on or after it
            // falls to the next check. The two checks together cover every PeriodEnd value.
            if (rp.DocFormNum == "752" && partCode == ("8") && rp.PeriodEnd < new DateTime(2021, 7, 1))
            {
                return Nds_8_752.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "752" && partCode == ("8") && rp.PeriodEnd >= new DateTime(2021, 7, 1))
            {
                return Nds_8_752_2p_1054.CreateModel(partCode, partName, partHint, rp);
            }

            // Form 1054 reuses the same class as form 752 after the cutoff for parts "8", "8.1",
            // "10" and "11". A change to that shared class affects both forms.
            if (rp.DocFormNum == "1054" && partCode == ("8"))
            {
                return Nds_8_752_2p_1054.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1084" && partCode == ("8"))
            {
                return Nds_8_1084.CreateModel(partCode, partName, partHint, rp);
            }

            // This starts the same sequence for part "8.1": 656, 562, 752 split by date, then 1054
            // and 1084. The order of the form checks does not change the result, because each form
            // number and part code pair is matched by exactly one branch.
            if (rp.DocFormNum == "656")
            {
                if (partCode == ("8.1")) return Nds_81_656.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "562")
            {
                if (partCode == ("8.1")) return Nds_81_562.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "752" && partCode == ("8.1") && rp.PeriodEnd < new DateTime(2021, 7, 1))
            {
                return Nds_81_752.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "752" && partCode == ("8.1") && rp.PeriodEnd >= new DateTime(2021, 7, 1))
            {
                return Nds_81_752_2p_1054.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1054")
            {
                if (partCode == ("8.1")) return Nds_81_752_2p_1054.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1084")
            {
                if (partCode == ("8.1")) return Nds_81_1084.CreateModel(partCode, partName, partHint, rp);
            }


            if (rp.DocFormNum == "656")
            {
                if (partCode == ("9")) return Nds_9_656.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "562")
            {
                if (partCode == ("9")) return Nds_9_562.CreateModel(partCode, partName, partHint, rp);
            }

            // For part "9" after the cutoff, form 752 has its own class (Nds_9_752_2p). Unlike
            // parts "8", "8.1", "10" and "11", it is not shared with form 1054.
            if (rp.DocFormNum == "752" && partCode == ("9") && rp.PeriodEnd < new DateTime(2021, 7, 1))
                return Nds_9_752.CreateModel(partCode, partName, partHint, rp);

            if (rp.DocFormNum == "752" && partCode == ("9") && rp.PeriodEnd >= new DateTime(2021, 7, 1))
                return Nds_9_752_2p.CreateModel(partCode, partName, partHint, rp);

            // Form 1054 uses a separate class for part "9" here. The same is true for part "9.1"
            // below.
            if (rp.DocFormNum == "1054")
            {
                if (partCode == ("9")) return Nds_9_1054.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1084")
            {
                if (partCode == ("9")) return Nds_9_1084.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "656")
            {
                if (partCode == ("9.1")) return Nds_91_656.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "562")
            {
                if (partCode == ("9.1")) return Nds_91_562.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "752" && partCode == ("9.1") && rp.PeriodEnd < new DateTime(2021, 7, 1))
            {
                return Nds_91_752.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "752" && partCode == ("9.1") && rp.PeriodEnd >= new DateTime(2021, 7, 1))
            {
                return Nds_91_752_2p.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1054")
            {
                if (partCode == ("9.1")) return Nds_91_1054.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1084")
            {
                if (partCode == ("9.1")) return Nds_91_1084.CreateModel(partCode, partName, partHint, rp);
            }

            // Parts "10" and "11" follow the same pattern as part "8". Before the cutoff, form 752
            // has its own class; after it, form 752 and form 1054 share one class.
            if (rp.DocFormNum == "656")
            {
                if (partCode == ("10")) return Nds_10_656.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "562")
            {
                if (partCode == ("10")) return Nds_10_562.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "752" && partCode == ("10") && rp.PeriodEnd < new DateTime(2021, 7, 1))
            {
                return Nds_10_752.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "752" && partCode == ("10") && rp.PeriodEnd >= new DateTime(2021, 7, 1))
            {
                return Nds_10_752_2p_1054.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1054")
            {
                if (partCode == ("10")) return Nds_10_752_2p_1054.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1084")
            {
                if (partCode == ("10")) return Nds_10_1084.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "656")
            {
                if (partCode == ("11")) return Nds_11_656.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "562")
            {
                if (partCode == ("11")) return Nds_11_562.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "752" && partCode == ("11") && rp.PeriodEnd < new DateTime(2021, 7, 1))
            {
                return Nds_11_752.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "752" && partCode == ("11") && rp.PeriodEnd >= new DateTime(2021, 7, 1))
            {
                return Nds_11_752_2p_1054.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1054")
            {
                if (partCode == ("11")) return Nds_11_752_2p_1054.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1084")
            {
                if (partCode == ("11")) return Nds_11_1084.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "656")
            {
                if (partCode == ("12")) return Nds_12_656.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "562")
            {
                if (partCode == ("12")) return Nds_12_562.CreateModel(partCode, partName, partHint, rp);
            }

            // For part "12", form 752 has no date split. One class serves every PeriodEnd.
            if (rp.DocFormNum == "752")
            {
                if (partCode == ("12")) return Nds_12_752.CreateModel(partCode, partName, partHint, rp);
            }

            // Forms 1054 and 1084 share a single part "12" model.
            if (rp.DocFormNum == "1054" || rp.DocFormNum == "1084")
            {
                if (partCode == ("12")) return Nds_12_1054_1084.CreateModel(partCode, partName, partHint, rp);
            }

            // The Ino parts are keyed only by form number and part code. Codes "3", "31", "4" and
            // "41" belong to form 844.
            if (rp.DocFormNum == "844")
            {
                if (partCode == ("3")) return Ino_3_844.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "844")
            {
                if (partCode == ("31")) return Ino_31_844.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "844")
            {
                if (partCode == ("4")) return Ino_4_844.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "844")
            {
                if (partCode == ("41")) return Ino_41_844.CreateModel(partCode, partName, partHint, rp);
            }
            
            // Forms 990 and 1078 both use codes "32", "33" and "42", each form with its own
            // classes. Code "34" is matched only for form 1078.
            if (rp.DocFormNum == "990")
            {
                if (partCode == ("32")) return Ino_32_990.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "990")
            {
                if (partCode == ("33")) return Ino_33_990.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "990")
            {
                if (partCode == ("42")) return Ino_42_990.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1078")
            {
                if (partCode == ("32")) return Ino_32_1078.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1078")
            {
                if (partCode == ("33")) return Ino_33_1078.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1078")
            {
                if (partCode == ("34")) return Ino_34_1078.CreateModel(partCode, partName, partHint, rp);
            }

            if (rp.DocFormNum == "1078")
            {
                if (partCode == ("42")) return Ino_42_1078.CreateModel(partCode, partName, partHint, rp);
            }

            // Reached for any unmatched pair, for example form 844 with part "8". Callers such as
            // GetOrderNum must handle the null.
            return null;
        }
        //------------------------------------------------------------

        /// <summary>
        /// Выбрать форму для показа клиенту
        /// </summary>
        /// <param name="partCode"></param>
        /// <param name="partName"></param>
        /// <param name="partHint"></param>
        /// <param name="rp"></param>
        /// <param name="dialogKey"></param>
        /// <param name="cellId"></param>
        /// <returns></returns>
        public static B2BigGrid GetGrid(string partCode, string partName, string partHint, ReportParams rp, string dialogKey, long? cellId = null)
        {
            // The flags group form numbers so that the dialog checks below can test a family in
            // one condition. isProfit covers 635, 571 and 783.
            bool isProfit = rp.DocFormNum == "635" || rp.DocFormNum == "571" || rp.DocFormNum == "783";
            // isNds covers all five forms, 656, 562, 752, 1054 and 1084.
            bool isNds = rp.DocFormNum == "656" || rp.DocFormNum == "562" || rp.DocFormNum == "752" || rp.DocFormNum == "1054" || rp.DocFormNum == "1084";
            // isNds752Plus excludes 656 and 562. isNds752or1054 below further excludes 1084, which
            // gets its own Trace class.
            bool isNds752Plus = rp.DocFormNum == "752" || rp.DocFormNum == "1054" || rp.DocFormNum == "1084";
            bool isNds752or1054 = rp.DocFormNum == "752" || rp.DocFormNum == "1054";
            // Parts "8" and "8.1" share every dialog in this method. For each dialog key, they
            // receive the same grid class.
            bool isPart8 = partCode == ("8") || partCode == ("8.1");

            // The optional cellId is forwarded unchanged to each grid factory. Only the dialog key
            // and form family decide the class; the part name and hint are passed through.
            if (isProfit && partCode == ("2") && dialogKey == "040043")
                return Pribil_2_d040043.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isProfit && partCode == ("2") && dialogKey == "051052")
                return Pribil_2_d051052.CreateModel(partCode, partName, partHint, rp, cellId);

            // Dialog keys are matched as exact strings, so "120" and "120130" are distinct keys.
            // The meaning of a key also depends on the part; for example, "120" is valid for parts
            // "8" and "8.1" only.
            if (isNds && isPart8 && dialogKey == "100110")
                return Nds_8_d100110.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && partCode == ("9") && dialogKey == "120130")
                return Nds_9_d120130.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && partCode == ("9.1") && dialogKey == "200210")
                return Nds_91_d200210.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && isPart8 && dialogKey == "120")
                return Nds_8_d120.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && isPart8 && dialogKey == "130")
                return Nds_8_d130.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && partCode == ("9") && dialogKey == "100")
                return Nds_9_d100.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && partCode == ("9.1") && dialogKey == "180")
                return Nds_91_d180.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && isPart8 && dialogKey == "150")
                return Nds_8_d150.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && partCode == ("9") && dialogKey == "035")
                return Nds_9_d035.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && partCode == ("9.1") && dialogKey == "115")
                return Nds_91_d115.CreateModel(partCode, partName, partHint, rp, cellId);

            // Form 562 is not accepted with key "120210". Form 562, part "10" and key "120210"
            // fail here and fail the next check, which needs "120210_562", so the method returns
            // null. Form 562 must send the suffixed key.
            if ((rp.DocFormNum == "656" || isNds752Plus) && partCode == ("10") && dialogKey == "120210")
                return Nds_10_d120210_656_752_1054.CreateModel(partCode, partName, partHint, rp, cellId);

            if (rp.DocFormNum == "562" && partCode == ("10") && dialogKey == "120210_562")
                return Nds_10_d120210_562.CreateModel(partCode, partName, partHint, rp, cellId);

            // "VidOper" picks one of three classes by part. "8", "8.1", "9" and "12" go to
            // VidOper_010, "9.1" to VidOper_090, and "10" and "11" to VidOper_020. These sets do
            // not overlap, so the order of these checks does not matter.
            if (isNds && (partCode == ("9") || isPart8 || partCode == ("12")) && dialogKey == "VidOper")
                return VidOper_010.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && partCode == ("9.1") && dialogKey == "VidOper")
                return VidOper_090.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds && (partCode == ("10") || partCode == ("11")) && dialogKey == "VidOper")
                return VidOper_020.CreateModel(partCode, partName, partHint, rp, cellId);

            // Keys "036" and "116" exist only for forms 752, 1054 and 1084. For 656 or 562, these
            // keys fall through to null.
            if (isNds752Plus && partCode == ("9") && dialogKey == "036")
                return Nds_9_d36.CreateModel(partCode, partName, partHint, rp, cellId);

            if (isNds752Plus && partCode == ("9.1") && dialogKey == "116")
                return Nds_91_d116.CreateModel(partCode, partName, partHint, rp, cellId);

            // Each Trace call passes four codes that depend on the part. Parts "8" and "8.1" pass
            // 200 to 230, "9" passes 221 to 224, "9.1" passes 301 to 304, "10" passes 220 to 250
            // and "11" passes 210 to 240. The grid class receives these codes as given.
            if (isNds752or1054 && isPart8 && dialogKey == "Trace")
                return Nds_Trace_752_1054.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "200", "210", "220", "230" });

            if (isNds752or1054 && partCode == ("9") && dialogKey == "Trace")
                return Nds_Trace_752_1054.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "221", "222", "223", "224" });

            if (isNds752or1054 && partCode == ("9.1") && dialogKey == "Trace")
                return Nds_Trace_752_1054.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "301", "302", "303", "304" });

            if (isNds752or1054 && partCode == ("10") && dialogKey == "Trace")
                return Nds_Trace_752_1054.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "220", "230", "240", "250" });

            if (isNds752or1054 && partCode == ("11") && dialogKey == "Trace")
                return Nds_Trace_752_1054.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "210", "220", "230", "240" });

            // Form 1084 passes exactly the same code lists as forms 752 and 1054, but to
            // Nds_Trace_1084. Only the class differs between the two Trace groups.
            if (rp.DocFormNum == "1084" && isPart8 && dialogKey == "Trace")
                return Nds_Trace_1084.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "200", "210", "220", "230" });

            if (rp.DocFormNum == "1084" && partCode == ("9") && dialogKey == "Trace")
                return Nds_Trace_1084.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "221", "222", "223", "224" });

            if (rp.DocFormNum == "1084" && partCode == ("9.1") && dialogKey == "Trace")
                return Nds_Trace_1084.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "301", "302", "303", "304" });

            if (rp.DocFormNum == "1084" && partCode == ("10") && dialogKey == "Trace")
                return Nds_Trace_1084.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "220", "230", "240", "250" });

            if (rp.DocFormNum == "1084" && partCode == ("11") && dialogKey == "Trace")
                return Nds_Trace_1084.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "210", "220", "230", "240" });

            // "dSFPrevDoc" is matched only for form 1084. It passes two codes and a parallel list
            // of two descriptive strings, one string per code in the same order, so the two lists
            // must stay the same length and aligned.
            if (rp.DocFormNum == "1084" && isPart8 && dialogKey == "dSFPrevDoc")
                return Nds_dSFPrevDoc_1084.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "115", "117" }, new List<string> { "Номер счета-фактуры при отгрузке в счет ранее полученной оплаты (частичной оплаты)", "Дата счета-фактуры при отгрузке в счет ранее полученной оплаты (частичной оплаты)" });

            // Part "9" passes codes 135 and 137, and part "9.1" below passes 215 and 217. Both use
            // the same pair of descriptive strings.
            if (rp.DocFormNum == "1084" && partCode == ("9") && dialogKey == "dSFPrevDoc")
                return Nds_dSFPrevDoc_1084.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "135", "137" }, new List<string> { "Номер счета-фактуры продавца, ранее выставленного при получении оплаты (частичной оплаты)", "Дата счета-фактуры продавца, ранее выставленного при получении оплаты (частичной оплаты)" });

            if (rp.DocFormNum == "1084" && partCode == ("9.1") && dialogKey == "dSFPrevDoc")
                return Nds_dSFPrevDoc_1084.CreateModel(partCode, partName, partHint, rp, cellId, new List<string> { "215", "217" }, new List<string> { "Номер счета-фактуры продавца, ранее выставленного при получении оплаты (частичной оплаты)", "Дата счета-фактуры продавца, ранее выставленного при получении оплаты (частичной оплаты)" });
            
            // The method returns null for any unmatched combination, such as a Profit form with a
            // dialog key other than "040043" or "051052", or a part a dialog key does not list.
            return null;
        }
    }
}
