/*
 * Builds a larger fixed table of the same kind: after the inherited FillDict, it appends thirteen
 * pages coded 70, 71, 72, then 01 to 08, 11 and 12. Each page holds one or more row groups that
 * pair a 12-digit key with a target starting with "П". The local rows variable is reassigned each
 * time a group is opened, so every addRow joins the group created last on the page named in that
 * statement. Some rows rewrite their text through a Transform: a comma appender,
 * rowInfo.format_N_4_1 or rowInfo.format_N_5_2. The last group also uses addRowDef, which takes
 * the short literal "100" where other rows take a key.
 */
namespace DrasaVex.Client.Main.Export.ExtraImpExp 
{
    public class dictExpImp167 : filledDictExpImp
    {
        /// <summary>
        /// Purely declarative, with no branches: the order of statements fixes the order of pages,
        /// of the groups within each page, and of the rows within each group.
        /// </summary>
        protected override void FillDict()
        {
            // The inherited filling runs before any page here is appended, so whatever it adds
            // comes first.
            base.FillDict();
            // Pages are appended in the order of these calls, not sorted by code. Pages 70, 71 and
            // 72 therefore come before page 01.
            dictPage page70 = this.appendPg("700000000000");
            // A group holding a single row; every target on pages 70 to 72 ends in 000.
            dictRows rows = page70.addRows();
            rows.addRow("700000200003", "П000110001000");
            // The three groups that follow reuse the same four targets, П000110002000 to
            // П000110005000, each time with different keys (rows 05–08, then 10–13, then 15–18).
            // As a result each of these targets is reached from three keys.
            rows = page70.addRows();
            rows.addRow("700000500003", "П000110002000");
            rows.addRow("700000600003", "П000110003000");
            rows.addRow("700000700003", "П000110004000");
            rows.addRow("700000800003", "П000110005000");
            rows = page70.addRows();
            rows.addRow("700001000003", "П000110002000");
            rows.addRow("700001100003", "П000110003000");
            rows.addRow("700001200003", "П000110004000");
            rows.addRow("700001300003", "П000110005000");
            rows = page70.addRows();
            rows.addRow("700001500003", "П000110002000");
            rows.addRow("700001600003", "П000110003000");
            rows.addRow("700001700003", "П000110004000");
            rows.addRow("700001800003", "П000110005000");
            // Pages 71 and 72 each hold one group, pairing keys for rows 02 to 05 in order with
            // targets numbered 0001 to 0004.
            dictPage page71 = this.appendPg("710000000000");
            rows = page71.addRows();
            rows.addRow("710000200003", "П000120001000");
            rows.addRow("710000300003", "П000120002000");
            rows.addRow("710000400003", "П000120003000");
            rows.addRow("710000500003", "П000120004000");
            dictPage page72 = this.appendPg("720000000000");
            rows = page72.addRows();
            rows.addRow("720000200003", "П000130001000");
            rows.addRow("720000300003", "П000130002000");
            rows.addRow("720000400003", "П000130003000");
            rows.addRow("720000500003", "П000130004000");
            // Keys on page 01 end in 04 and targets end in 000. The key sequence skips rows 13,
            // 14, 15 and 17, while the target numbers run on without gaps (0001 to 0021).
            dictPage page01 = this.appendPg("010000000000");
            rows = page01.addRows();
            rows.addRow("010000200004", "П000020001000");
            rows.addRow("010000300004", "П000020002000");
            rows.addRow("010000400004", "П000020003000");
            rows.addRow("010000500004", "П000020004000");
            rows.addRow("010000600004", "П000020005000");
            rows.addRow("010000700004", "П000020006000");
            rows.addRow("010000800004", "П000020007000");
            rows.addRow("010000900004", "П000020008000");
            rows.addRow("010001000004", "П000020009000");
            rows.addRow("010001100004", "П000020010000");
            rows.addRow("010001200004", "П000020011000");
            // Each key in this addDynaRows group shares the first ten characters of the group code
            // "010001600000", and each target keeps the key's last two digits (002 to 005).
            rows = page01.addDynaRows("010001600000");
            rows.addRow("010001600002", "П000020012002");
            // Appends a comma to non-empty text, so "abc" becomes "abc,". Null or empty text
            // becomes the empty string, which keeps a lone comma from appearing.
            rows.addRow("010001600003", "П000020012003", new Transform(txt => string.IsNullOrEmpty(txt) ? "" : txt + ","));
            rows.addRow("010001600004", "П000020012004");
            rows.addRow("010001600005", "П000020012005");
            rows = page01.addRows();
            rows.addRow("010001800004", "П000020013000");
            rows.addRow("010001900004", "П000020014000");
            rows.addRow("010002000004", "П000020015000");
            rows.addRow("010002100004", "П000020016000");
            rows.addRow("010002200004", "П000020017000");
            rows.addRow("010002300004", "П000020018000");
            rows.addRow("010002400004", "П000020019000");
            rows.addRow("010002500004", "П000020020000");
            rows.addRow("010002600004", "П000020021000");
            // For rows 02 to 23, keys come in pairs ending 04 and 05, matched to targets with the
            // same endings. From row 27 most rows have only an 04 key, and rows 29, 35, 41 and 45
            // add an 02 key. Target numbers run 0001 to 0034 while key rows jump over gaps such as
            // 08, 14–16 and 24–26.
            dictPage page02 = this.appendPg("020000000000");
            rows = page02.addRows();
            rows.addRow("020000200004", "П000030001004");
            rows.addRow("020000200005", "П000030001005");
            rows.addRow("020000300004", "П000030002004");
            rows.addRow("020000300005", "П000030002005");
            rows.addRow("020000400004", "П000030003004");
            rows.addRow("020000400005", "П000030003005");
            rows.addRow("020000500004", "П000030004004");
            rows.addRow("020000500005", "П000030004005");
            rows.addRow("020000600004", "П000030005004");
            rows.addRow("020000600005", "П000030005005");
            rows.addRow("020000700004", "П000030006004");
            rows.addRow("020000700005", "П000030006005");
            rows.addRow("020000900004", "П000030007004");
            rows.addRow("020000900005", "П000030007005");
            rows.addRow("020001000004", "П000030008004");
            rows.addRow("020001000005", "П000030008005");
            rows.addRow("020001100004", "П000030009004");
            rows.addRow("020001100005", "П000030009005");
            rows.addRow("020001200004", "П000030010004");
            rows.addRow("020001200005", "П000030010005");
            rows.addRow("020001300004", "П000030011004");
            rows.addRow("020001300005", "П000030011005");
            rows.addRow("020001700004", "П000030012004");
            rows.addRow("020001700005", "П000030012005");
            rows.addRow("020001800004", "П000030013004");
            rows.addRow("020001800005", "П000030013005");
            rows.addRow("020001900004", "П000030014004");
            rows.addRow("020001900005", "П000030014005");
            rows.addRow("020002000004", "П000030015004");
            rows.addRow("020002000005", "П000030015005");
            rows.addRow("020002100004", "П000030016004");
            rows.addRow("020002100005", "П000030016005");
            rows.addRow("020002200004", "П000030017004");
            rows.addRow("020002200005", "П000030017005");
            rows.addRow("020002300004", "П000030018004");
            rows.addRow("020002300005", "П000030018005");
            rows.addRow("020002700004", "П000030019004");
            rows.addRow("020002800004", "П000030020004");
            rows.addRow("020002900002", "П000030021002");
            rows.addRow("020002900004", "П000030021004");
            rows.addRow("020003100004", "П000030022004");
            rows.addRow("020003200004", "П000030023004");
            rows.addRow("020003300004", "П000030024004");
            rows.addRow("020003400004", "П000030025004");
            rows.addRow("020003500002", "П000030026002");
            rows.addRow("020003500004", "П000030026004");
            rows.addRow("020003700004", "П000030027004");
            rows.addRow("020003800004", "П000030028004");
            rows.addRow("020003900004", "П000030029004");
            rows.addRow("020004000004", "П000030030004");
            rows.addRow("020004100002", "П000030031002");
            rows.addRow("020004100004", "П000030031004");
            rows.addRow("020004300004", "П000030032004");
            rows.addRow("020004400004", "П000030033004");
            rows.addRow("020004500002", "П000030034002");
            rows.addRow("020004500004", "П000030034004");
            // Most row numbers on this page have five keys, ending 04 to 08. Keys ending 05 and 08
            // are passed through rowInfo.format_N_4_1, and those ending 04, 06 and 07 carry no
            // transform.
            dictPage page03 = this.appendPg("030000000000");
            rows = page03.addRows();
            rows.addRow("030000200004", "П000040001004");
            rows.addRow("030000200005", "П000040001005", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000200006", "П000040001006");
            rows.addRow("030000200007", "П000040001007");
            rows.addRow("030000200008", "П000040001008", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000300004", "П000040002004");
            rows.addRow("030000300005", "П000040002005", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000300006", "П000040002006");
            rows.addRow("030000300007", "П000040002007");
            rows.addRow("030000300008", "П000040002008", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000400004", "П000040003004");
            rows.addRow("030000400005", "П000040003005", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000400006", "П000040003006");
            rows.addRow("030000400007", "П000040003007");
            rows.addRow("030000400008", "П000040003008", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000500004", "П000040004004");
            rows.addRow("030000500005", "П000040004005", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000500006", "П000040004006");
            rows.addRow("030000500007", "П000040004007");
            rows.addRow("030000500008", "П000040004008", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000600004", "П000040005004");
            rows.addRow("030000600005", "П000040005005", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000600006", "П000040005006");
            rows.addRow("030000600007", "П000040005007");
            rows.addRow("030000600008", "П000040005008", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000700004", "П000040006004");
            rows.addRow("030000700005", "П000040006005", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030000700006", "П000040006006");
            rows.addRow("030000700007", "П000040006007");
            rows.addRow("030000700008", "П000040006008", new Transform(txt => rowInfo.format_N_4_1(txt)));
            // Row 08 has only its 04 and 06 keys, so it has no formatted entry. Row 12 further
            // down has a single 04 key.
            rows.addRow("030000800004", "П000040007004");
            rows.addRow("030000800006", "П000040007006");
            rows.addRow("030001000004", "П000040008004");
            rows.addRow("030001000005", "П000040008005", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030001000006", "П000040008006");
            rows.addRow("030001000007", "П000040008007");
            rows.addRow("030001000008", "П000040008008", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030001100004", "П000040009004");
            rows.addRow("030001100005", "П000040009005", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030001100006", "П000040009006");
            rows.addRow("030001100007", "П000040009007");
            rows.addRow("030001100008", "П000040009008", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("030001200004", "П000040010004");
            // This appendDynaPg page holds one plain group of keys ending 04, followed by one
            // addDynaRows group. Target numbers follow key order rather than key row numbers.
            dictPage page04 = this.appendDynaPg("040000000000");
            rows = page04.addRows();
            rows.addRow("040000100004", "П000050001004");
            rows.addRow("040000200004", "П000050002004");
            rows.addRow("040000400004", "П000050003004");
            rows.addRow("040000500004", "П000050004004");
            rows.addRow("040000600004", "П000050005004");
            rows.addRow("040000700004", "П000050006004");
            rows.addRow("040000900004", "П000050007004");
            rows.addRow("040001000004", "П000050008004");
            rows.addRow("040001200004", "П000050009004");
            rows.addRow("040001300004", "П000050010004");
            rows.addRow("040001400004", "П000050011004");
            rows.addRow("040001500004", "П000050012004");
            rows.addRow("040001600004", "П000050013004");
            rows.addRow("040001700004", "П000050014004");
            rows.addRow("040001800004", "П000050015004");
            rows.addRow("040001900004", "П000050016004");
            rows.addRow("040002000004", "П000050017004");
            rows.addRow("040002200004", "П000050018004");
            rows.addRow("040002300004", "П000050019004");
            rows.addRow("040002500004", "П000050020004");
            rows.addRow("040002600004", "П000050021004");
            rows.addRow("040002700004", "П000050022004");
            rows.addRow("040002800004", "П000050023004");
            rows.addRow("040002900004", "П000050024004");
            rows.addRow("040003100004", "П000050025004");
            rows.addRow("040003300004", "П000050026004");
            rows.addRow("040003400004", "П000050027004");
            rows.addRow("040003500004", "П000050028004");
            rows.addRow("040003700004", "П000050029004");
            // This target uses 0291, placed between its neighbours' 0029 and 0030 rather than
            // continuing the count. The targets after it continue at 0030.
            rows.addRow("040003800004", "П000050029104");
            rows.addRow("040004000004", "П000050030004");
            rows.addRow("040004100004", "П000050031004");
            rows.addRow("040004400004", "П000050032004");
            rows.addRow("040004500004", "П000050033004");
            rows.addRow("040004700004", "П000050034004");
            rows.addRow("040004800004", "П000050035004");
            rows.addRow("040004900004", "П000050036004");
            // The four keys in this group end 01 to 04 and pair with targets that carry the same
            // endings.
            rows = page04.addDynaRows("040005200000");
            rows.addRow("040005200001", "П000050037001");
            rows.addRow("040005200002", "П000050037002");
            rows.addRow("040005200003", "П000050037003");
            rows.addRow("040005200004", "П000050037004");
            // Same layout as page 04: a plain group of 04 keys for rows 02 to 18, then one
            // addDynaRows group with keys ending 02 to 04.
            dictPage page05 = this.appendDynaPg("050000000000");
            rows = page05.addRows();
            rows.addRow("050000200004", "П000060001004");
            rows.addRow("050000300004", "П000060002004");
            rows.addRow("050000400004", "П000060003004");
            rows.addRow("050000500004", "П000060004004");
            rows.addRow("050000600004", "П000060005004");
            rows.addRow("050000700004", "П000060006004");
            rows.addRow("050000800004", "П000060007004");
            rows.addRow("050000900004", "П000060008004");
            rows.addRow("050001000004", "П000060009004");
            rows.addRow("050001100004", "П000060010004");
            rows.addRow("050001200004", "П000060011004");
            rows.addRow("050001300004", "П000060012004");
            rows.addRow("050001400004", "П000060013004");
            rows.addRow("050001500004", "П000060014004");
            rows.addRow("050001600004", "П000060015004");
            rows.addRow("050001700004", "П000060016004");
            rows.addRow("050001800004", "П000060017004");
            rows = page05.addDynaRows("050002300000");
            rows.addRow("050002300002", "П000060018002");
            rows.addRow("050002300003", "П000060018003");
            rows.addRow("050002300004", "П000060018004");
            dictPage page06 = this.appendPg("060000000000");
            // The first row's target ends in 000, while every other 04 key on this page pairs with
            // a target ending 004.
            rows = page06.addRows();
            rows.addRow("060000100004", "П000070001000");
            rows.addRow("060000400004", "П000070002004");
            rows.addRow("060000500004", "П000070003004");
            rows.addRow("060000600004", "П000070004004");
            rows.addRow("060000700004", "П000070005004");
            rows.addRow("060000900004", "П000070006004");
            rows.addRow("060001000004", "П000070007004");
            rows.addRow("060001100004", "П000070008004");
            rows.addRow("060001200004", "П000070009004");
            rows.addRow("060001500004", "П000070010004");
            rows.addRow("060001600004", "П000070011004");
            rows.addRow("060001700004", "П000070012004");
            // Only rows 20, 21 and 22 on this page are passed through rowInfo.format_N_5_2; all
            // other rows here carry no transform.
            rows.addRow("060002000004", "П000070013004", new Transform(txt => rowInfo.format_N_5_2(txt)));
            rows.addRow("060002100004", "П000070014004", new Transform(txt => rowInfo.format_N_5_2(txt)));
            rows.addRow("060002200004", "П000070015004", new Transform(txt => rowInfo.format_N_5_2(txt)));
            rows.addRow("060002300004", "П000070016004");
            rows.addRow("060002500004", "П000070017004");
            rows.addRow("060002600004", "П000070018004");
            rows.addRow("060002700004", "П000070019004");
            rows.addRow("060002800004", "П000070020004");
            rows.addRow("060002900004", "П000070021004");
            rows.addRow("060003100004", "П000070022004");
            rows.addRow("060003200004", "П000070023004");
            rows.addRow("060003300004", "П000070024004");
            rows.addRow("060003400004", "П000070025004");
            rows.addRow("060003900004", "П000070026004");
            rows.addRow("060005000004", "П000070027004");
            rows.addRow("060005200004", "П000070028004");
            rows.addRow("060005300004", "П000070029004");
            rows.addRow("060005400004", "П000070030004");
            rows.addRow("060005500004", "П000070031004");
            rows.addRow("", "П000070032001");
            rows.addRow("060005600004", "П000070032004");
            // A closing addDynaRows group whose keys end 01 to 04 and pair with targets that carry
            // the same endings.
            rows = page06.addDynaRows("060006000000");
            rows.addRow("060006000001", "П000070033001");
            rows.addRow("060006000002", "П000070033002");
            rows.addRow("060006000003", "П000070033003");
            rows.addRow("060006000004", "П000070033004");
            // Row 02 is the only row on this page formatted with rowInfo.format_N_4_1.
            dictPage page07 = this.appendPg("070000000000");
            rows = page07.addRows();
            rows.addRow("070000100004", "П000080001004");
            rows.addRow("070000200004", "П000080002004", new Transform(txt => rowInfo.format_N_4_1(txt)));
            rows.addRow("070000300004", "П000080003004");
            rows.addRow("070000400004", "П000080004004");
            rows.addRow("070000600004", "П000080005004");
            rows.addRow("070000800004", "П000080006004");
            // Eight rows with keys for rows 01 to 08, paired in order with targets 0001 to 0008,
            // none of them transformed.
            dictPage page08 = this.appendPg("080000000000");
            rows = page08.addRows();
            rows.addRow("080000100004", "П000090001004");
            rows.addRow("080000200004", "П000090002004");
            rows.addRow("080000300004", "П000090003004");
            rows.addRow("080000400004", "П000090004004");
            rows.addRow("080000500004", "П000090005004");
            rows.addRow("080000600004", "П000090006004");
            rows.addRow("080000700004", "П000090007004");
            rows.addRow("080000800004", "П000090008004");
            // Here the target number follows the key's row number (08, 10, 11, 13, 14, 15) instead
            // of a running count. The first three targets end in 000 and the rest end in 004. Rows
            // 02 and 07 go through rowInfo.format_N_5_2.
            dictPage page11 = this.appendDynaPg("110000000000");
            rows = page11.addRows();
            rows.addRow("110000100004", "П000100001000");
            rows.addRow("110000200004", "П000100002000", new Transform(txt => rowInfo.format_N_5_2(txt)));
            rows.addRow("110000300004", "П000100003000");
            rows.addRow("110000400004", "П000100004004");
            rows.addRow("110000500004", "П000100005004");
            rows.addRow("110000600004", "П000100006004");
            rows.addRow("110000700004", "П000100007004", new Transform(txt => rowInfo.format_N_5_2(txt)));
            rows.addRow("110000800004", "П000100008004");
            rows.addRow("110001000004", "П000100010004");
            rows.addRow("110001100004", "П000100011004");
            rows.addRow("110001300004", "П000100013004");
            rows.addRow("110001400004", "П000100014004");
            rows.addRow("110001500004", "П000100015004");
            // A page made with appendPg still takes an addDynaRows group, as here. Its nine keys
            // end 01 to 09 and match the target endings, and keys 04, 06, 08 and 09 are formatted
            // with rowInfo.format_N_5_2.
            dictPage page12 = this.appendPg("120000000000");
            rows = page12.addDynaRows("120000200000");
            rows.addRow("120000200001", "П001010001001");
            rows.addRow("120000200002", "П001010001002");
            rows.addRow("120000200003", "П001010001003");
            rows.addRow("120000200004", "П001010001004", new Transform(txt => rowInfo.format_N_5_2(txt)));
            rows.addRow("120000200005", "П001010001005");
            rows.addRow("120000200006", "П001010001006", new Transform(txt => rowInfo.format_N_5_2(txt)));
            rows.addRow("120000200007", "П001010001007");
            rows.addRow("120000200008", "П001010001008", new Transform(txt => rowInfo.format_N_5_2(txt)));
            rows.addRow("120000200009", "П001010001009", new Transform(txt => rowInfo.format_N_5_2(txt)));
            // In this last group, targets 003, 005 and 007 are paired with keys through addRow.
            // Targets 004, 006, 008 and 009 are added through addRowDef with the literal "100" as
            // the first argument.
            rows = page12.addRows();
            rows.addRow("120000300003", "П001010002003");
            rows.addRowDef("100", "П001010002004");
            rows.addRow("120000300005", "П001010002005");
            rows.addRowDef("100", "П001010002006");
            rows.addRow("120000300007", "П001010002007");
            rows.addRowDef("100", "П001010002008");
            rows.addRowDef("100", "П001010002009");
        }

        /// <summary>
        /// Does nothing itself; all content of this class is set up in FillDict.
        /// </summary>
        public dictExpImp167()
        {
        }
    }
}
