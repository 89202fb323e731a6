
/*
 * Registers a fixed, hard-coded list of MDeductCode entries for the partial NdflDicts class. It
 * does this by passing each integer code to Add_MDeductCode, together with the same number written
 * as text. Nothing here reads external data, so adding or removing a code means editing
 * InitMDeductCodes itself.
 */
namespace DrasaVex.Client.Main.Pfr.Dicts
{
    public static partial class NdflDicts
    {
        #region Private Functions

        #region Внутренние справочники

        #region MDeductCode

        /// <summary>
        /// Makes 86 calls in strictly ascending order, and no code appears twice. The numbers are
        /// not contiguous: they fall in runs 201–241, 250–253, 280, 290–298, 305–309, 403–405,
        /// 501–518, 601, 607 and 618–620. Keeping the text argument identical to the integer is the
        /// only pairing rule the list follows.
        /// </summary>
        private static void InitMDeductCodes()
        {
            //Код
            Add_MDeductCode(201, "201");
            Add_MDeductCode(202, "202");
            Add_MDeductCode(203, "203");
            Add_MDeductCode(204, "204");
            Add_MDeductCode(205, "205");
            Add_MDeductCode(206, "206");
            Add_MDeductCode(207, "207");
            Add_MDeductCode(208, "208");
            Add_MDeductCode(209, "209");
            Add_MDeductCode(210, "210");
            Add_MDeductCode(211, "211");
            Add_MDeductCode(212, "212");
            Add_MDeductCode(213, "213");
            Add_MDeductCode(214, "214");
            Add_MDeductCode(215, "215");
            Add_MDeductCode(216, "216");
            Add_MDeductCode(217, "217");
            Add_MDeductCode(218, "218");
            Add_MDeductCode(219, "219");
            Add_MDeductCode(220, "220");
            Add_MDeductCode(221, "221");
            Add_MDeductCode(222, "222");
            Add_MDeductCode(223, "223");
            Add_MDeductCode(224, "224");
            Add_MDeductCode(225, "225");
            Add_MDeductCode(226, "226");
            Add_MDeductCode(227, "227");
            Add_MDeductCode(228, "228");
            Add_MDeductCode(229, "229");
            Add_MDeductCode(230, "230");
            Add_MDeductCode(231, "231");
            Add_MDeductCode(232, "232");
            Add_MDeductCode(233, "233");
            Add_MDeductCode(234, "234");
            Add_MDeductCode(235, "235");
            Add_MDeductCode(236, "236");
            Add_MDeductCode(237, "237");
            Add_MDeductCode(238, "238");
            Add_MDeductCode(239, "239");
            Add_MDeductCode(240, "240");
            Add_MDeductCode(241, "241");
            // The first gap begins here: 242 through 249 are skipped, and the run resumes at 250.
            Add_MDeductCode(250, "250");
            Add_MDeductCode(251, "251");
            Add_MDeductCode(252, "252");
            Add_MDeductCode(253, "253");
            // 280 stands alone between the 250–253 run and the 290–298 run.
            Add_MDeductCode(280, "280");
            Add_MDeductCode(290, "290");
            Add_MDeductCode(291, "291");
            Add_MDeductCode(292, "292");
            Add_MDeductCode(293, "293");
            Add_MDeductCode(294, "294");
            Add_MDeductCode(295, "295");
            Add_MDeductCode(296, "296");
            Add_MDeductCode(297, "297");
            Add_MDeductCode(298, "298");
            // The codes leave the 2xx block here, but each entry still pairs its integer with the
            // matching text, for example 305 with "305".
            Add_MDeductCode(305, "305");
            Add_MDeductCode(306, "306");
            Add_MDeductCode(307, "307");
            Add_MDeductCode(308, "308");
            Add_MDeductCode(309, "309");
            Add_MDeductCode(403, "403");
            Add_MDeductCode(404, "404");
            Add_MDeductCode(405, "405");
            // This run is the longest after the first one, with eighteen consecutive codes from
            // 501 through 518.
            Add_MDeductCode(501, "501");
            Add_MDeductCode(502, "502");
            Add_MDeductCode(503, "503");
            Add_MDeductCode(504, "504");
            Add_MDeductCode(505, "505");
            Add_MDeductCode(506, "506");
            Add_MDeductCode(507, "507");
            Add_MDeductCode(508, "508");
            Add_MDeductCode(509, "509");
            Add_MDeductCode(510, "510");
            Add_MDeductCode(511, "511");
            Add_MDeductCode(512, "512");
            Add_MDeductCode(513, "513");
            Add_MDeductCode(514, "514");
            Add_MDeductCode(515, "515");
            Add_MDeductCode(516, "516");
            Add_MDeductCode(517, "517");
            Add_MDeductCode(518, "518");
            // The last block is sparse: 601 and 607 appear singly, and then 618 to 620 close the
            // list.
            Add_MDeductCode(601, "601");
            Add_MDeductCode(607, "607");
            Add_MDeductCode(618, "618");
            Add_MDeductCode(619, "619");
            Add_MDeductCode(620, "620");
        }

        #endregion MDeductCode

        #endregion Внутренние справочники

        #endregion Private Functions
    }
}
