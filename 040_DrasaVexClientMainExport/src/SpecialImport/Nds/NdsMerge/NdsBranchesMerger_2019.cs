/*
 * Defines merge rules for documents of forms 751 and 752. GetExchangeTemplateNum maps the format
 * version of a recognized branch file to an exchange template number, and BuildRules returns a
 * tree of NdsBMRules telling how each listed cell of the branch files is combined into the target.
 * The tree has one root set, and nested sets come from the Rules property of the entries that
 * AppendTable and AppendRow return. The bare brace blocks in BuildRules only group calls to the
 * same nested set for the reader; they declare nothing and change no scope.
 */
using DrasaVex.Client.Main.Export.Recognizing;
using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export.SpecialImport.Nds.NdsMerge
{
    class NdsBranchesMerger_2019 : NdsBranchesMerger
    {
        // -------------------------------------------------------------------------
        protected override int GetExchangeTemplateNum(RecognizedData aRData)
        {
            // Versions 5.06 through 5.10 all map to template 751, the same number the starter uses
            // for this form. An empty version and an unknown one both log an error on fImFile and
            // return 0, with different messages so a missing version can be told from an
            // unsupported one. Example: a 5.11 file reaches default, logs "(5.11)" in its message
            // and yields 0.
            switch (Stuff.Denull(aRData.Version))
            {
                case "5.06":
                case "5.07":
                case "5.08":
                case "5.09":
                case "5.10":
                    return 751;

                case "":
                    fImFile.Errors.Add(ErrorLevel.Error, "Не найдена информация о версии формата файла.");
                    return 0;

                default:
                    fImFile.Errors.Add(ErrorLevel.Error, "Файл с данной версией формата не поддерживается (" + aRData.Version + ")."); 
                    return 0;
            }
        }
        // -------------------------------------------------------------------------
        protected override NdsBMRules BuildRules()
        {
            // Rules0 holds the nested set currently being filled and Rules1 a set one level below
            // it. Both are reassigned block by block, so each call below must use the handle of
            // the block it sits in.
            NdsBMRules Rules0;
            NdsBMRules Rules1;
            NdsBMRules result = new NdsBMRules();

            // The only SumInteger rule here; every other top-level summing rule uses SumMoney or
            // SumDuoValued.
            result.SumInteger("600060000002");

            result.SumMoney("700000500003");
            // Like the other SumDuoValued calls in this method, this one takes a pair of cell
            // codes instead of one.
            result.SumDuoValued("700000300003", "700000400003");

            // The MoveCell calls in this block go into the nested set of table 71, not into
            // result. The table is added with AlwaysAppend and no key cell.
            Rules0 = result.AppendTable(71, EnNbmAppendType.AlwaysAppend).Rules;
            {
                Rules0.MoveCell("710000100003");
                Rules0.MoveCell("710000300003");
                Rules0.MoveCell("710000400003");
                Rules0.MoveCell("710000600003");
                Rules0.MoveCell("710000700003");
                Rules0.MoveCell("710000800003");
                Rules0.MoveCell("710001000003");
                Rules0.MoveCell("710001100003");
                Rules0.MoveCell("710001200003");
                Rules0.MoveCell("710001300003");
            }

            // From here down to SumDuoValued, section 1 cells are added one at a time to the
            // top-level set. These lists are where the 2019, 2025 and 2026 rule sets differ.
            result.SumMoney("010003900003");
            result.SumMoney("010000200003");
            result.SumMoney("010004000003");
            result.SumMoney("010000400003");

            result.SumMoney("010000100003");
            result.SumMoney("010000300003");

            result.SumMoney("010003900005");
            result.SumMoney("010000200005");
            result.SumMoney("010004000005");
            result.SumMoney("010000400005");

            result.SumMoney("010000100005");
            result.SumMoney("010000300005");

            result.SumMoney("010004100003");
            result.SumMoney("010004200003");
            result.SumMoney("010003200003");
            result.SumMoney("010003300003");
            result.SumMoney("010000500003");
            result.SumMoney("010000600003");
            result.SumMoney("010000700003");

            result.SumMoney("010004100005");
            result.SumMoney("010004200005");
            result.SumMoney("010003200005");
            result.SumMoney("010003300005");
            result.SumMoney("010000500005");
            result.SumMoney("010000600005");
            result.SumMoney("010000700005");

            result.SumMoney("010000900005");
            result.SumMoney("010002700003");
            result.SumMoney("010003100003");
            result.SumMoney("010001000005");
            result.SumMoney("010001100005");
            result.SumMoney("010002700005");
            result.SumMoney("010003100005");
            result.SumMoney("010003400005");
            result.SumMoney("010003500005");

            result.SumMoney("010001200005");
            result.SumMoney("010001300005");
            result.SumMoney("010003700005");
            result.SumMoney("010001500005");
            result.SumMoney("010004300005");
            result.SumMoney("010001600005");
            result.SumMoney("010001800005");
            result.SumMoney("010001900005");
            result.SumMoney("010002000005");
            result.SumMoney("010002100005");
            result.SumMoney("010003800005");
            result.SumMoney("010002200005");

            result.SumDuoValued("010002300005", "010002400005");

            // Table 8 gets nine table-level MoveCell rules plus a nested set for row 11.
            Rules0 = result.AppendTable(8, EnNbmAppendType.AlwaysAppend).Rules;
            {
                Rules0.MoveCell("080077700005");
                Rules0.MoveCell("080077800005");
                Rules0.MoveCell("080077900005");
                Rules0.MoveCell("080000100005");
                Rules0.MoveCell("080001200005");
                Rules0.MoveCell("080001300005");
                Rules0.MoveCell("080001400005");
                Rules0.MoveCell("080001500005");
                Rules0.MoveCell("080001600005");

                // Called on Rules0, not result, so the row 11 set lives inside the table 8 set.
                // Like its table, it uses AlwaysAppend with no key cell.
                Rules1 = Rules0.AppendRow(8, 11, EnNbmAppendType.AlwaysAppend).Rules;
                {
                    Rules1.MoveCell("080001100001");
                    Rules1.MoveCell("080001100008");
                    Rules1.MoveCell("080001100010");
                    Rules1.MoveCell("080001100011");
                }
            }

            // Each AppendRow with EnrichByOneCell names one key cell, and the SumMoney calls in
            // its block go into that row's own set.
            Rules0 = result.AppendRow(3, 1, EnNbmAppendType.EnrichByOneCell, "030000100001").Rules;
            {
                Rules0.SumMoney("030000100002");
                Rules0.SumMoney("030000100003");
            }

            Rules0 = result.AppendRow(4, 401, EnNbmAppendType.EnrichByOneCell, "040040100001").Rules;
            {
                Rules0.SumMoney("040040100002");
                Rules0.SumMoney("040040100003");
                Rules0.SumMoney("040040100004");
                Rules0.SumMoney("040040100005");
            }

            Rules0 = result.AppendRow(4, 405, EnNbmAppendType.EnrichByOneCell, "040040500001").Rules;
            {
                Rules0.SumMoney("040040500002");
                Rules0.SumMoney("040040500003");
            }

            Rules0 = result.AppendRow(4, 409, EnNbmAppendType.EnrichByOneCell, "040040900001").Rules;
            {
                Rules0.SumMoney("040040900002");
                Rules0.SumMoney("040040900003");
            }

            // Summed at top level, between the row 409 set above and the table 5 set below, so it
            // belongs to neither.
            result.SumDuoValued("040041100005", "040041200005");

            // Table 5 is the only table here added with EnrichByTwoCells and two key cells. Its
            // set holds a nested row 401 set and two SpecialAction rules.
            Rules0 = result.AppendTable(5, EnNbmAppendType.EnrichByTwoCells, "050000100003", "050000200003").Rules;
            {
                Rules1 = Rules0.AppendRow(5, 401, EnNbmAppendType.EnrichByOneCell, "050040100001").Rules;
                {
                    Rules1.SumMoney("050040100002");
                    Rules1.SumMoney("050040100003");
                    Rules1.SumMoney("050040100004");
                    Rules1.SumMoney("050040100005");
                }

                // Both SpecialAction rules use the same action name on two cells, and both sit at
                // the table 5 level, outside the row 401 set.
                Rules0.SpecialAction("nds_sum_5_80", "050002000003");
                Rules0.SpecialAction("nds_sum_5_80", "050002000005");
            }

            Rules0 = result.AppendRow(6, 401, EnNbmAppendType.EnrichByOneCell, "060040100001").Rules;
            {
                Rules0.SumMoney("060040100002");
                Rules0.SumMoney("060040100003");
                Rules0.SumMoney("060040100004");
            }

            // These two cells are summed at top level, between the row 401 and row 408 sets, and
            // are part of neither.
            result.SumMoney("060040300004");
            result.SumMoney("060040400004");

            Rules0 = result.AppendRow(6, 408, EnNbmAppendType.EnrichByOneCell, "060040800001").Rules;
            {
                Rules0.SumMoney("060040800002");
                Rules0.SumMoney("060040800003");
                Rules0.SumMoney("060040800004");
            }

            Rules0 = result.AppendRow(6, 412, EnNbmAppendType.EnrichByOneCell, "060041200001").Rules;
            {
                Rules0.SumMoney("060041200002");
                Rules0.SumMoney("060041200003");
                Rules0.SumMoney("060041200004");
                Rules0.SumMoney("060041200005");
            }

            // Added to result after the row 412 block, so it is a top-level rule, not part of that
            // row's set.
            result.SumDuoValued("060041600004", "060041700004");

            Rules0 = result.AppendRow(7, 1, EnNbmAppendType.EnrichByOneCell, "070000100001").Rules;
            {
                Rules0.SumMoney("070000100002");
                Rules0.SumMoney("070000100003");
                Rules0.SumMoney("070000100004");
            }

            // Summed at top level after the row 1 set of section 7 is closed. The finished tree is
            // returned and holds no state shared with other calls.
            result.SumMoney("070000200004");

            return result;
        }
        // -------------------------------------------------------------------------
    }
}
