/*
 * Builds key-mapping dictionaries for several forms and provides a base class that binds one
 * document to its report data for import and export. Each dictExpImp class overrides FillDict: it
 * first runs the inherited fill, then appends pages and row groups that pair twelve-digit keys
 * with a second code. Extra holds export parameters as fields. Assigning its docID resolves a
 * document manager from the Unity container and then loads, in order, the report parameters, the
 * report ID, the key-binding and dynamic containers, and the report elements. The nested factory
 * looks up a FormInfo table by form number or KND and creates the matching Extra subclass through
 * Activator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Exchange.DataManager;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;
using DrasaVex.Client.Main.Common.Records.Core;
using Unity;
using CommonServiceLocator;
using DevExpress.XtraPdfViewer;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.ExtraImpExp {
    #region filledDictExpImp

    /// <summary>
    /// Key mapping with three pages. The first, "700000000000", is plain and holds one plain and
    /// one dynamic row group. Two dynamic pages follow, and their row keys begin with the same two
    /// digits as their page key.
    /// </summary>
    public class dictExpImp174 : filledDictExpImp {
        /// <summary>
        /// The method only calls the builders it inherits, so what each page and row becomes
        /// depends on how the base defines appendPg, appendDynaPg, addRows, addDynaRows and addRow.
        /// </summary>
        protected override void FillDict() {
            // The inherited fill runs before this class adds its own pages, so anything the base
            // builds is created first; without this call only the pages below would be built.
            base.FillDict();

            {
                // The returned page object receives the row groups in the nested blocks. Each
                // block scopes its own rows variable, so the same name can be reused for the next
                // group.
                dictPage pg = appendPg("700000000000");

                {
                    // A plain row group with a single row. It is created before the dynamic group
                    // below, and groups are created in the order these calls run.
                    dictRows rows = pg.addRows();
                    rows.addRow("700000100003", "П000010000100");
                }
                {
                    // A dynamic group keyed "700000200000". Its three row keys share the first
                    // nine digits "700000200" with the group key and differ only in the last
                    // digit, 2 to 4, which pair with second codes 0001000 to 0003000.
                    dictRows rows = pg.addDynaRows("700000200000");
                    rows.addRow("700000200002", "П000010001000");
                    rows.addRow("700000200003", "П000010002000");
                    rows.addRow("700000200004", "П000010003000");
                }
            }


            {
                // A dynamic page created with appendDynaPg rather than appendPg. It holds one
                // plain group of twelve rows; the key numbers 0001 to 0012, each ending 00003,
                // pair in order with second codes 0001000 to 0012000.
                dictDynaPage pg = appendDynaPg("010000000000");

                {
                    dictRows rows = pg.addRows();
                    rows.addRow("010000100003", "П000210001000");
                    rows.addRow("010000200003", "П000210002000");
                    rows.addRow("010000300003", "П000210003000");
                    rows.addRow("010000400003", "П000210004000");
                    rows.addRow("010000500003", "П000210005000");
                    rows.addRow("010000600003", "П000210006000");
                    rows.addRow("010000700003", "П000210007000");
                    rows.addRow("010000800003", "П000210008000");
                    rows.addRow("010000900003", "П000210009000");
                    rows.addRow("010001000003", "П000210010000");
                    rows.addRow("010001100003", "П000210011000");
                    rows.addRow("010001200003", "П000210012000");
                }
            }

            {
                // Same layout as the page above, with prefix "02" and eleven rows; the second
                // codes here start "П00022" where the page above uses "П00021".
                dictDynaPage pg = appendDynaPg("020000000000");

                {
                    dictRows rows = pg.addRows();
                    rows.addRow("020000100003", "П000220001000");
                    rows.addRow("020000200003", "П000220002000");
                    rows.addRow("020000300003", "П000220003000");
                    rows.addRow("020000400003", "П000220004000");
                    rows.addRow("020000500003", "П000220005000");
                    rows.addRow("020000600003", "П000220006000");
                    rows.addRow("020000700003", "П000220007000");
                    rows.addRow("020000800003", "П000220008000");
                    rows.addRow("020000900003", "П000220009000");
                    rows.addRow("020001000003", "П000220010000");
                    rows.addRow("020001100003", "П000220011000");
                }

            }
        }
    }

    /// <summary>
    /// Key mapping with two pages. Unlike dictExpImp174, page "700000000000" here is dynamic, and
    /// page "010000000000" is plain with one long row group.
    /// </summary>
    public class dictExpImp223 : filledDictExpImp {
        protected override void FillDict() {
            base.FillDict();

            {
                // A dynamic page whose single plain group maps three keys ending 00003 to second
                // codes 0001000 to 0003000.
                dictDynaPage pg = appendDynaPg("700000000000");

                {
                    dictRows rows = pg.addRows();
                    rows.addRow("700000100003", "П000010001000");
                    rows.addRow("700000200003", "П000010002000");
                    rows.addRow("700000300003", "П000010003000");
                }
            }


            {
                // A plain page with one row group of sixty-odd rows, each key ending 00004 and
                // each second code ending 003 or 503.
                dictPage pg = appendPg("010000000000");

                {
                    dictRows rows = pg.addRows();
                    // Rows are listed in ascending order of the second code, not of the key. For
                    // example, "010008100004" sits between the rows for 0003 and 0004 because its
                    // code "П000020001503" falls between "П000020001003" and "П000020002003". Keys
                    // 0081 to 0090 and 0092 are placed the same way.
                    rows.addRow("010000300004", "П000020001003");
                    rows.addRow("010008100004", "П000020001503");
                    rows.addRow("010000400004", "П000020002003");
                    rows.addRow("010000500004", "П000020003003");
                    rows.addRow("010000600004", "П000020004003");
                    rows.addRow("010000700004", "П000020005003");
                    rows.addRow("010000800004", "П000020006003");
                    rows.addRow("010001000004", "П000020007003");
                    rows.addRow("010001100004", "П000020008003");
                    rows.addRow("010008200004", "П000020008503");
                    rows.addRow("010001200004", "П000020009003");
                    rows.addRow("010001300004", "П000020010003");
                    rows.addRow("010001500004", "П000020011003");
                    rows.addRow("010001600004", "П000020012003");
                    rows.addRow("010008300004", "П000020012503");
                    rows.addRow("010001700004", "П000020013003");
                    rows.addRow("010001900004", "П000020014003");
                    rows.addRow("010002000004", "П000020015003");
                    rows.addRow("010002100004", "П000020016003");
                    rows.addRow("010002200004", "П000020017003");
                    rows.addRow("010002300004", "П000020018003");
                    rows.addRow("010002400004", "П000020019003");
                    rows.addRow("010002500004", "П000020020003");
                    rows.addRow("010003600004", "П000020022003");
                    rows.addRow("010003800004", "П000020023003");
                    rows.addRow("010003900004", "П000020024003");
                    rows.addRow("010008400004", "П000020024503");
                    rows.addRow("010004000004", "П000020025003");
                    rows.addRow("010004200004", "П000020026003");
                    rows.addRow("010004400004", "П000020027003");
                    rows.addRow("010004500004", "П000020028003");
                    rows.addRow("010008500004", "П000020028503");
                    rows.addRow("010004600004", "П000020029003");
                    rows.addRow("010004900004", "П000020030003");
                    rows.addRow("010005000004", "П000020031003");
                    rows.addRow("010005100004", "П000020032003");
                    rows.addRow("010008600004", "П000020032503");
                    rows.addRow("010005200004", "П000020033003");
                    rows.addRow("010005300004", "П000020034003");
                    rows.addRow("010005500004", "П000020035003");
                    rows.addRow("010005600004", "П000020036003");
                    rows.addRow("010008700004", "П000020036503");
                    rows.addRow("010005700004", "П000020037003");
                    rows.addRow("010005800004", "П000020038003");
                    rows.addRow("010006000004", "П000020039003");
                    rows.addRow("010006100004", "П000020040003");
                    rows.addRow("010008800004", "П000020040503");
                    rows.addRow("010006200004", "П000020041003");
                    rows.addRow("010006300004", "П000020042003");
                    rows.addRow("010006500004", "П000020043003");
                    rows.addRow("010006600004", "П000020044003");
                    rows.addRow("010008900004", "П000020044503");
                    rows.addRow("010006700004", "П000020045003");
                    rows.addRow("010006900004", "П000020046003");
                    rows.addRow("010007100004", "П000020047003");
                    rows.addRow("010007200004", "П000020048003");
                    rows.addRow("010007300004", "П000020049003");
                    rows.addRow("010007400004", "П000020050003");
                    rows.addRow("010007500004", "П000020051003");
                    rows.addRow("010007700004", "П000020052003");
                    rows.addRow("010007800004", "П000020053003");
                    rows.addRow("010007900004", "П000020054003");
                    rows.addRow("010009000004", "П000020054503");

                    // The blank line above only separates the text; these last two rows go into
                    // the same group as all the rows before them.
                    rows.addRow("010008000004", "П000020055003");
                    rows.addRow("010009200004", "П000020055503");
                }

            }
        }
    }

    /// <summary>
    /// Key mapping that mixes group kinds: a dynamic page holding plain, dynamic and plain groups
    /// in that order, and a plain page holding a dynamic group.
    /// </summary>
    public class dictExpImp278 : filledDictExpImp {
        protected override void FillDict() {
            base.FillDict();

            {
                // The two plain rows come before the dynamic group below, and their second codes
                // run 0001000, 0002000; the later groups continue with 0003000 to 0005000.
                dictDynaPage pg = appendDynaPg("700000000000");

                {
                    dictRows rows = pg.addRows();
                    rows.addRow("700000100003", "П000010001000");
                    rows.addRow("700000200003", "П000010002000");
                }

                {
                    // A dynamic group keyed "700000300000"; both row keys share the nine digits
                    // "700000300" with it.
                    dictRows rows = pg.addDynaRows("700000300000");
                    rows.addRow("700000300002", "П000010003000");
                    rows.addRow("700000300003", "П000010004000");

                }

                {
                    // A third group on the same page, created after the dynamic one so that the
                    // page's groups follow the order of these calls.
                    dictRows rows = pg.addRows();
                    rows.addRow("700000400003", "П000010005000");

                }

            }


            {
                dictPage pg = appendPg("010000000000");

                {
                    // A dynamic group placed on a plain page. Its nine rows keep the same ending
                    // on both sides, 001 to 009; for example "010000100005" maps to
                    // "П000020001005".
                    dictRows rows = pg.addDynaRows("010000100000");

                    rows.addRow("010000100001", "П000020001001");
                    rows.addRow("010000100002", "П000020001002");
                    rows.addRow("010000100003", "П000020001003");
                    rows.addRow("010000100004", "П000020001004");
                    rows.addRow("010000100005", "П000020001005");
                    rows.addRow("010000100006", "П000020001006");
                    rows.addRow("010000100007", "П000020001007");
                    rows.addRow("010000100008", "П000020001008");
                    rows.addRow("010000100009", "П000020001009");
                }

            }
        }
    }

    /// <summary>
    /// The largest mapping: eleven pages. The pages "700000000000", "010000000000" to
    /// "040000000000" and "090000000000" are plain; "050000000000", "060000000000", "080000000000",
    /// "100000000000" and "110000000000" are dynamic.
    /// </summary>
    public class dictExpImp291 : filledDictExpImp {
        protected override void FillDict() {
            base.FillDict();

            {
                dictPage pg = appendPg("700000000000");

                {
                    dictRows rows = pg.addRows();
                    rows.addRow("700000100003", "П000010001000");
                    rows.addRow("700000200003", "П000010002000");
                    // Key "700000600003" sits between the keys for 0002 and 0003 because its
                    // second code "П000010002500" falls between theirs; rows on this page are
                    // ordered by second code.
                    rows.addRow("700000600003", "П000010002500");
                    rows.addRow("700000300003", "П000010003000");
                    rows.addRow("700000400003", "П000010004000");
                    rows.addRow("700000500003", "П000010005000");
                }
            }


            {
                dictPage pg = appendPg("010000000000");

                {
                    dictRows rows = pg.addRows();
                    // Throughout this group, each pair ends in the same three digits, and the four
                    // digits after "010" in the key equal the four digits after "П00021". For
                    // example, "010000300007" maps to "П000210003007". The endings present vary by
                    // key number: 0001 and 0006 have 004 and 009, others have 005 to 009 or 005,
                    // 007 and 009.
                    rows.addRow("010000100004", "П000210001004");
                    rows.addRow("010000100009", "П000210001009");

                    rows.addRow("010000200005", "П000210002005");
                    rows.addRow("010000200006", "П000210002006");
                    rows.addRow("010000200007", "П000210002007");
                    rows.addRow("010000200008", "П000210002008");
                    rows.addRow("010000200009", "П000210002009");

                    rows.addRow("010000300005", "П000210003005");
                    rows.addRow("010000300007", "П000210003007");
                    rows.addRow("010000300009", "П000210003009");

                    rows.addRow("010000400005", "П000210004005");
                    rows.addRow("010000400006", "П000210004006");
                    rows.addRow("010000400007", "П000210004007");
                    rows.addRow("010000400008", "П000210004008");
                    rows.addRow("010000400009", "П000210004009");

                    rows.addRow("010000500005", "П000210005005");
                    rows.addRow("010000500007", "П000210005007");
                    rows.addRow("010000500009", "П000210005009");

                    rows.addRow("010000600004", "П000210006004");
                    rows.addRow("010000600009", "П000210006009");

                    rows.addRow("010000700005", "П000210007005");
                    rows.addRow("010000700006", "П000210007006");
                    rows.addRow("010000700007", "П000210007007");
                    rows.addRow("010000700008", "П000210007008");
                    rows.addRow("010000700009", "П000210007009");

                    rows.addRow("010000800005", "П000210008005");
                    rows.addRow("010000800007", "П000210008007");
                    rows.addRow("010000800009", "П000210008009");

                    rows.addRow("010000900005", "П000210009005");
                    rows.addRow("010000900006", "П000210009006");
                    rows.addRow("010000900007", "П000210009007");
                    rows.addRow("010000900008", "П000210009008");
                    rows.addRow("010000900009", "П000210009009");

                    rows.addRow("010001000005", "П000210010005");
                    rows.addRow("010001000007", "П000210010007");
                    rows.addRow("010001000009", "П000210010009");
                }
            }
            {
                dictPage pg = appendPg("020000000000");

                {
                    dictRows rows = pg.addRows();

                    // Key numbers 0001 to 0009 here map to 0011 to 0019 in the second code while
                    // the endings still match; for example "020000400006" maps to "П000220014006".
                    rows.addRow("020000100004", "П000220011004");
                    rows.addRow("020000100006", "П000220011006");
                    rows.addRow("020000100007", "П000220011007");
                    rows.addRow("020000100008", "П000220011008");

                    rows.addRow("020000200006", "П000220012006");
                    rows.addRow("020000200007", "П000220012007");
                    rows.addRow("020000200008", "П000220012008");

                    rows.addRow("020000300006", "П000220013006");
                    rows.addRow("020000300007", "П000220013007");
                    rows.addRow("020000300008", "П000220013008");

                    rows.addRow("020000400004", "П000220014004");
                    rows.addRow("020000400006", "П000220014006");
                    rows.addRow("020000400007", "П000220014007");
                    rows.addRow("020000400008", "П000220014008");

                    rows.addRow("020000500006", "П000220015006");
                    rows.addRow("020000500007", "П000220015007");
                    rows.addRow("020000500008", "П000220015008");

                    rows.addRow("020000600006", "П000220016006");
                    rows.addRow("020000600007", "П000220016007");
                    rows.addRow("020000600008", "П000220016008");

                    rows.addRow("020000700004", "П000220017004");
                    rows.addRow("020000700006", "П000220017006");
                    rows.addRow("020000700007", "П000220017007");
                    rows.addRow("020000700008", "П000220017008");

                    rows.addRow("020000800006", "П000220018006");
                    rows.addRow("020000800007", "П000220018007");
                    rows.addRow("020000800008", "П000220018008");

                    rows.addRow("020000900006", "П000220019006");
                    rows.addRow("020000900007", "П000220019007");
                    rows.addRow("020000900008", "П000220019008");
                }
                {
                    // A second plain group on the same page. Its four rows all end 008, and their
                    // second codes start "П00023" rather than "П00022".
                    dictRows rows = pg.addRows();
                    rows.addRow("020001000008", "П000230020008");
                    rows.addRow("020001100008", "П000230021008");
                    rows.addRow("020001200008", "П000230022008");
                    rows.addRow("020001300008", "П000230023008");
                }
            }

            {
                dictPage pg = appendPg("030000000000");

                {

                    dictRows rows = pg.addRows();

                    // On this page the second code does not follow the key number directly, so
                    // each row has to be read on its own; for example key 0002 maps to 0002, but
                    // key 0004 maps to 0003.
                    rows.addRow("030000100007", "П000030001007");

                    rows.addRow("030000200004", "П000030002004");
                    rows.addRow("030000200005", "П000030002005");
                    rows.addRow("030000200006", "П000030002006");
                    rows.addRow("030000200007", "П000030002007");

                    rows.addRow("030000400004", "П000030003004");
                    rows.addRow("030000400005", "П000030003005");
                    rows.addRow("030000400006", "П000030003006");
                    rows.addRow("030000400007", "П000030003007");

                    rows.addRow("030000500004", "П000030004004");
                    rows.addRow("030000500005", "П000030004005");
                    rows.addRow("030000500006", "П000030004006");
                    rows.addRow("030000500007", "П000030004007");

                    rows.addRow("030000600004", "П000030005004");
                    rows.addRow("030000600007", "П000030005007");

                    // Keys 0007, 0008 and 0024 are kept together because their codes
                    // "П000030005105", "П000030005205" and "П000030005305" follow the codes for
                    // key 0006. The same grouping repeats for keys 0010, 0011 and 0025, for 0018,
                    // 0019 and 0026, and for 0021, 0022 and 0027.
                    rows.addRow("030000700005", "П000030005105");
                    rows.addRow("030000700006", "П000030005106");
                    rows.addRow("030000700007", "П000030005107");
                    rows.addRow("030000800005", "П000030005205");
                    rows.addRow("030000800006", "П000030005206");
                    rows.addRow("030000800007", "П000030005207");
                    rows.addRow("030002400005", "П000030005305");
                    rows.addRow("030002400006", "П000030005306");
                    rows.addRow("030002400007", "П000030005307");

                    rows.addRow("030000900004", "П000030006004");
                    rows.addRow("030000900007", "П000030006007");

                    rows.addRow("030001000005", "П000030006105");
                    rows.addRow("030001000006", "П000030006106");
                    rows.addRow("030001000007", "П000030006107");
                    rows.addRow("030001100005", "П000030006205");
                    rows.addRow("030001100006", "П000030006206");
                    rows.addRow("030001100007", "П000030006207");
                    rows.addRow("030002500005", "П000030006305");
                    rows.addRow("030002500006", "П000030006306");
                    rows.addRow("030002500007", "П000030006307");

                    rows.addRow("030001200007", "П000030007007");

                    rows.addRow("030001300004", "П000030008004");
                    rows.addRow("030001300005", "П000030008005");
                    rows.addRow("030001300006", "П000030008006");
                    rows.addRow("030001300007", "П000030008007");

                    rows.addRow("030001500004", "П000030009004");
                    rows.addRow("030001500005", "П000030009005");
                    rows.addRow("030001500006", "П000030009006");
                    rows.addRow("030001500007", "П000030009007");

                    rows.addRow("030001600004", "П000030010004");
                    rows.addRow("030001600005", "П000030010005");
                    rows.addRow("030001600006", "П000030010006");
                    rows.addRow("030001600007", "П000030010007");

                    rows.addRow("030001700004", "П000030011004");
                    rows.addRow("030001700007", "П000030011007");

                    rows.addRow("030001800005", "П000030011105");
                    rows.addRow("030001800006", "П000030011106");
                    rows.addRow("030001800007", "П000030011107");
                    rows.addRow("030001900005", "П000030011205");
                    rows.addRow("030001900006", "П000030011206");
                    rows.addRow("030001900007", "П000030011207");
                    rows.addRow("030002600005", "П000030011305");
                    rows.addRow("030002600006", "П000030011306");
                    rows.addRow("030002600007", "П000030011307");

                    rows.addRow("030002000004", "П000030012004");
                    rows.addRow("030002000007", "П000030012007");

                    rows.addRow("030002100005", "П000030012105");
                    rows.addRow("030002100006", "П000030012106");
                    rows.addRow("030002100007", "П000030012107");
                    rows.addRow("030002200005", "П000030012205");
                    rows.addRow("030002200006", "П000030012206");
                    rows.addRow("030002200007", "П000030012207");
                    rows.addRow("030002700005", "П000030012305");
                    rows.addRow("030002700006", "П000030012306");
                    rows.addRow("030002700007", "П000030012307");

                    rows.addRow("030002300007", "П000030013007");

                }
            }

            {
                dictPage pg = appendPg("040000000000");

                {

                    dictRows rows = pg.addRows();

                    // Each key number usually has rows ending 004 and 005. Key numbers 0002, 0008,
                    // 0015 and 0021 are absent, while the second codes run without gaps from 0001
                    // to 0022; key 0013 and key 0026 have only the 005 row.
                    rows.addRow("040000100004", "П000040001004");
                    rows.addRow("040000100005", "П000040001005");

                    rows.addRow("040000300004", "П000040002004");
                    rows.addRow("040000300005", "П000040002005");

                    rows.addRow("040000400004", "П000040003004");
                    rows.addRow("040000400005", "П000040003005");

                    rows.addRow("040000500004", "П000040004004");
                    rows.addRow("040000500005", "П000040004005");

                    rows.addRow("040000600004", "П000040005004");
                    rows.addRow("040000600005", "П000040005005");

                    rows.addRow("040000700004", "П000040006004");
                    rows.addRow("040000700005", "П000040006005");

                    rows.addRow("040000900004", "П000040007004");
                    rows.addRow("040000900005", "П000040007005");

                    rows.addRow("040001000004", "П000040008004");
                    rows.addRow("040001000005", "П000040008005");

                    rows.addRow("040001100004", "П000040009004");
                    rows.addRow("040001100005", "П000040009005");

                    rows.addRow("040001200004", "П000040010004");
                    rows.addRow("040001200005", "П000040010005");

                    rows.addRow("040001300005", "П000040011005");

                    rows.addRow("040001400004", "П000040012004");
                    rows.addRow("040001400005", "П000040012005");

                    rows.addRow("040001600004", "П000040013004");
                    rows.addRow("040001600005", "П000040013005");

                    rows.addRow("040001700004", "П000040014004");
                    rows.addRow("040001700005", "П000040014005");

                    rows.addRow("040001800004", "П000040015004");
                    rows.addRow("040001800005", "П000040015005");

                    rows.addRow("040001900004", "П000040016004");
                    rows.addRow("040001900005", "П000040016005");

                    rows.addRow("040002000004", "П000040017004");
                    rows.addRow("040002000005", "П000040017005");

                    rows.addRow("040002200004", "П000040018004");
                    rows.addRow("040002200005", "П000040018005");

                    rows.addRow("040002300004", "П000040019004");
                    rows.addRow("040002300005", "П000040019005");

                    rows.addRow("040002400004", "П000040020004");
                    rows.addRow("040002400005", "П000040020005");

                    rows.addRow("040002500004", "П000040021004");
                    rows.addRow("040002500005", "П000040021005");

                    rows.addRow("040002600005", "П000040022005");
                }
            }


            {
                // A dynamic page. The first four rows map keys ending 00005 to second codes ending
                // 000, while the later rows keep the key's ending 004 or 005. Key 0013 is absent,
                // so key 0014 maps to 0013.
                dictDynaPage pg = appendDynaPg("050000000000");

                {

                    dictRows rows = pg.addRows();
                    rows.addRow("050000100005", "П000510001000");
                    rows.addRow("050000200005", "П000510002000");
                    rows.addRow("050000300005", "П000510003000");
                    rows.addRow("050000400005", "П000510004000");

                    rows.addRow("050000500004", "П000510005004");
                    rows.addRow("050000500005", "П000510005005");

                    rows.addRow("050000600004", "П000510006004");
                    rows.addRow("050000600005", "П000510006005");

                    rows.addRow("050000700004", "П000510007004");
                    rows.addRow("050000700005", "П000510007005");

                    rows.addRow("050000800004", "П000510008004");
                    rows.addRow("050000800005", "П000510008005");

                    rows.addRow("050000900004", "П000510009004");
                    rows.addRow("050000900005", "П000510009005");

                    rows.addRow("050001000004", "П000510010004");
                    rows.addRow("050001000005", "П000510010005");

                    rows.addRow("050001100004", "П000510011004");
                    rows.addRow("050001100005", "П000510011005");

                    rows.addRow("050001200004", "П000510012004");
                    rows.addRow("050001200005", "П000510012005");

                    rows.addRow("050001400004", "П000510013004");
                    rows.addRow("050001400005", "П000510013005");
                }
            }


            {
                // A dynamic page with three groups: two plain rows, a dynamic group "060000100000"
                // and then a plain group. Pages 080, 100 and 110 below repeat the first two groups
                // with their own prefixes.
                dictDynaPage pg = appendDynaPg("060000000000");

                {

                    dictRows rows = pg.addRows();

                    rows.addRow("060000300004", "П000520001000");
                    rows.addRow("060000400004", "П000520002000");
                }
                {

                    // The row keys end 002 and 004 to 014; 003 is absent. Each key's ending
                    // matches the ending of its second code.
                    dictRows rows = pg.addDynaRows("060000100000");
                    rows.addRow("060000100002", "П000520003002");
                    rows.addRow("060000100004", "П000520003004");
                    rows.addRow("060000100005", "П000520003005");
                    rows.addRow("060000100006", "П000520003006");
                    rows.addRow("060000100007", "П000520003007");
                    rows.addRow("060000100008", "П000520003008");
                    rows.addRow("060000100009", "П000520003009");
                    rows.addRow("060000100010", "П000520003010");
                    rows.addRow("060000100011", "П000520003011");
                    rows.addRow("060000100012", "П000520003012");
                    rows.addRow("060000100013", "П000520003013");
                    rows.addRow("060000100014", "П000520003014");
                }
                {

                    // The first four rows keep key number 0002 with second number 0004. Key 0005
                    // then maps to 0004 with endings 104 to 106, and keys 0006 to 0013 map to 0005
                    // to 0012 with endings 004 to 006.
                    dictRows rows = pg.addRows();
                    rows.addRow("060000200007", "П000520004007");
                    rows.addRow("060000200008", "П000520004008");
                    rows.addRow("060000200013", "П000520004013");
                    rows.addRow("060000200014", "П000520004014");

                    rows.addRow("060000500004", "П000520004104");
                    rows.addRow("060000500005", "П000520004105");
                    rows.addRow("060000500006", "П000520004106");

                    rows.addRow("060000600004", "П000520005004");
                    rows.addRow("060000600005", "П000520005005");
                    rows.addRow("060000600006", "П000520005006");

                    rows.addRow("060000700004", "П000520006004");
                    rows.addRow("060000700005", "П000520006005");
                    rows.addRow("060000700006", "П000520006006");

                    rows.addRow("060000800004", "П000520007004");
                    rows.addRow("060000800005", "П000520007005");
                    rows.addRow("060000800006", "П000520007006");

                    rows.addRow("060000900004", "П000520008004");
                    rows.addRow("060000900005", "П000520008005");
                    rows.addRow("060000900006", "П000520008006");

                    rows.addRow("060001000004", "П000520009004");
                    rows.addRow("060001000005", "П000520009005");
                    rows.addRow("060001000006", "П000520009006");

                    rows.addRow("060001100004", "П000520010004");
                    rows.addRow("060001100005", "П000520010005");
                    rows.addRow("060001100006", "П000520010006");

                    rows.addRow("060001200004", "П000520011004");
                    rows.addRow("060001200005", "П000520011005");
                    rows.addRow("060001200006", "П000520011006");

                    rows.addRow("060001300004", "П000520012004");
                    rows.addRow("060001300005", "П000520012005");
                    rows.addRow("060001300006", "П000520012006");
                }
            }

            {
                // Same first two groups as page 060, with prefix "08" and codes starting "П00053".
                // The last group has only the four rows for key number 0002.
                dictDynaPage pg = appendDynaPg("080000000000");

                {

                    dictRows rows = pg.addRows();

                    rows.addRow("080000300004", "П000530001000");
                    rows.addRow("080000400004", "П000530002000");
                }
                {

                    dictRows rows = pg.addDynaRows("080000100000");
                    rows.addRow("080000100002", "П000530003002");
                    rows.addRow("080000100004", "П000530003004");
                    rows.addRow("080000100005", "П000530003005");
                    rows.addRow("080000100006", "П000530003006");
                    rows.addRow("080000100007", "П000530003007");
                    rows.addRow("080000100008", "П000530003008");
                    rows.addRow("080000100009", "П000530003009");
                    rows.addRow("080000100010", "П000530003010");
                    rows.addRow("080000100011", "П000530003011");
                    rows.addRow("080000100012", "П000530003012");
                    rows.addRow("080000100013", "П000530003013");
                    rows.addRow("080000100014", "П000530003014");
                }
                {

                    dictRows rows = pg.addRows();
                    rows.addRow("080000200007", "П000530004007");
                    rows.addRow("080000200008", "П000530004008");
                    rows.addRow("080000200013", "П000530004013");
                    rows.addRow("080000200014", "П000530004014");

                }
            }

            {
                // A plain page whose key numbers each have endings 004 to 007. Key 0002 is absent,
                // so keys 0003 to 0008 map to 0002 to 0007 in the second code.
                dictPage pg = appendPg("090000000000");

                {

                    dictRows rows = pg.addRows();

                    rows.addRow("090000100004", "П000540001004");
                    rows.addRow("090000100005", "П000540001005");
                    rows.addRow("090000100006", "П000540001006");
                    rows.addRow("090000100007", "П000540001007");

                    rows.addRow("090000300004", "П000540002004");
                    rows.addRow("090000300005", "П000540002005");
                    rows.addRow("090000300006", "П000540002006");
                    rows.addRow("090000300007", "П000540002007");

                    rows.addRow("090000400004", "П000540003004");
                    rows.addRow("090000400005", "П000540003005");
                    rows.addRow("090000400006", "П000540003006");
                    rows.addRow("090000400007", "П000540003007");

                    rows.addRow("090000500004", "П000540004004");
                    rows.addRow("090000500005", "П000540004005");
                    rows.addRow("090000500006", "П000540004006");
                    rows.addRow("090000500007", "П000540004007");

                    rows.addRow("090000600004", "П000540005004");
                    rows.addRow("090000600005", "П000540005005");
                    rows.addRow("090000600006", "П000540005006");
                    rows.addRow("090000600007", "П000540005007");

                    rows.addRow("090000700004", "П000540006004");
                    rows.addRow("090000700005", "П000540006005");
                    rows.addRow("090000700006", "П000540006006");
                    rows.addRow("090000700007", "П000540006007");

                    rows.addRow("090000800004", "П000540007004");
                    rows.addRow("090000800005", "П000540007005");
                    rows.addRow("090000800006", "П000540007006");
                    rows.addRow("090000800007", "П000540007007");
                }
            }


            {
                // Repeats the plain and dynamic groups of page 060 with prefix "10" and codes
                // starting "П00055".
                dictDynaPage pg = appendDynaPg("100000000000");

                {

                    dictRows rows = pg.addRows();

                    rows.addRow("100000300004", "П000550001000");
                    rows.addRow("100000400004", "П000550002000");
                }
                {

                    dictRows rows = pg.addDynaRows("100000100000");
                    rows.addRow("100000100002", "П000550003002");
                    rows.addRow("100000100004", "П000550003004");
                    rows.addRow("100000100005", "П000550003005");
                    rows.addRow("100000100006", "П000550003006");
                    rows.addRow("100000100007", "П000550003007");
                    rows.addRow("100000100008", "П000550003008");
                    rows.addRow("100000100009", "П000550003009");
                    rows.addRow("100000100010", "П000550003010");
                    rows.addRow("100000100011", "П000550003011");
                    rows.addRow("100000100012", "П000550003012");
                    rows.addRow("100000100013", "П000550003013");
                    rows.addRow("100000100014", "П000550003014");
                }
            }


            {
                // Repeats the same two groups with prefix "11" and codes starting "П00056".
                dictDynaPage pg = appendDynaPg("110000000000");

                {

                    dictRows rows = pg.addRows();

                    rows.addRow("110000300004", "П000560001000");
                    rows.addRow("110000400004", "П000560002000");
                }
                {
                    dictRows rows = pg.addDynaRows("110000100000");
                    rows.addRow("110000100002", "П000560003002");
                    rows.addRow("110000100004", "П000560003004");
                    rows.addRow("110000100005", "П000560003005");
                    rows.addRow("110000100006", "П000560003006");
                    rows.addRow("110000100007", "П000560003007");
                    rows.addRow("110000100008", "П000560003008");
                    rows.addRow("110000100009", "П000560003009");
                    rows.addRow("110000100010", "П000560003010");
                    rows.addRow("110000100011", "П000560003011");
                    rows.addRow("110000100012", "П000560003012");
                    rows.addRow("110000100013", "П000560003013");
                    rows.addRow("110000100014", "П000560003014");
                }
            }
        }
    }

    #endregion

    #region Extra

    /// <summary>
    /// Base for per-form import and export objects. Its fields hold the bound document, the report
    /// containers derived from it and the strings used as export parameters. Instances come from
    /// factoryImpExp, which sets docSlot, docID, KND and docFormNum.
    /// </summary>
    public class Extra {
        /// <summary>
        /// Backing field for docID; it is written only through the docID setter, which is what
        /// triggers reloading of the report data.
        /// </summary>
        private Guid fDocId;
        protected IB2DocumentManager mgr;
        /// <summary>
        /// Resolved when the object is constructed, so the service locator must already be set
        /// before any Extra or subclass is created.
        /// </summary>
        private readonly IUnityContainer uc = ServiceLocator.Current.GetInstance<IUnityContainer>();
        /// <summary>
        /// Stays -1 until the factory copies the matched FormInfo.docFormNum.
        /// </summary>
        public int docFormNum = -1;
        protected object reportParams;
        protected object standardReport;
        protected string fReportID;
        protected IB2KeyBindingContainer kbContainer;
        protected IB2DynamicContainer dynContainer;
        protected IEnumerable<IB2Dynamic> repElements;
        /// <summary>
        /// Each of these protected strings keeps its initializer unless something assigns it. Of
        /// them, the factory shown assigns only KND.
        /// </summary>
        protected string FileName = "291.txt";
        protected string typeInf = "ОТЧЕТНОСТЬНП";
        public string VersForm = "3.00";
        protected string KolDoc = "1";
        protected string OKEI = "383";
        protected string PrizFOtch = "1";
        /// <summary>
        /// Taken from B2Constants when each instance is constructed, not fixed in this class.
        /// </summary>
        protected string VersProg = B2Constants.FullProgVersion;
        public string idFile = "+++++++";
        protected string codeMediator = "+++";
        protected ExportingParams exportParams;
        protected ExportedDocument exportResult;
        protected string IdPol = "+++";
        protected string NaimOtpr = "+++++";
        protected string TelOtpr = "+++++";
        protected string EmailOtpr = "+++";
        protected string IdDoc = "+++++";
        protected string DataDoc = "+++++";
        protected string NaimYLPol = "++++";
        protected DocSlot docSlot;

        protected string Naim_IO_Pol = "++++";
        protected string strIO = "++++";
        protected string codeStrIO = "++++";
        protected string telIO = "++++";
        protected string INNYL = "++++";
        protected string KPPYL = "*******";
        protected string KPPOP = "+++++";
        protected string OGRNYL = "+++++";
        protected string TelNP = "+++";
        /// <summary>
        /// Left null until assigned, unlike the string fields above, which start with initial
        /// values.
        /// </summary>
        protected string FIO;
        protected string innFL;
        // приз. НП-ФЛ
        internal bool taxPayerIsIndividual;
        // приз. отправителя документа  ФЛ
        internal bool senderIsIndividual;
        public string KND = "++++";
        protected string PrizVidDoc = "1";
        public string PrizPeriodOtch = "+";
        protected string NomerPeriodOtch = "++";
        public string GodPeriodOtch = "++++";
        protected string DocPredst = "-";
        protected string NomerPor = "600000400002";
        protected string KolPokFOtch = "000000";
        /// <summary>
        /// An int field with no initializer, so it starts at 0.
        /// </summary>
        protected int NomerCorr;

        /// <summary>
        /// Setting a new ID rebinds the whole object to another document. Each step reads fields
        /// set by the steps before it, so the order matters.
        /// </summary>
        protected Guid docID {
            get { return fDocId; }
            set
                {
                // Assigning the same ID again does nothing, so the manager and containers are not
                // reloaded.
                if (docID != value) {
                    // The field is written first so that initReportParams and LoadReport, which
                    // read docID, see the new value.
                    fDocId = value;
                    // Resolved from the container on every change of ID, and needed by every
                    // following step.
                    mgr = uc.Resolve<IB2DocumentManager>();
                    reportParams = initReportParams();
                    // The result of the standard-report task is cast to string, so a non-string
                    // result throws here before the containers are loaded.
                    fReportID = (string)mgr.execStandardReportTask(reportParams, EnumStandardReportTasks.rtGetReportID);
                    kbContainer = mgr.GetKeyBindingContainer(fReportID);
                    dynContainer = mgr.GetDynamicContainer();
                    // Runs last because it needs both dynContainer and fReportID.
                    // refreshRepElements also stores the list in the field itself.
                    repElements = refreshRepElements();
                }
            }
        }

        /// <summary>
        /// The base version loads the report by the document ID's string form with a null second
        /// argument. Subclasses can override it, and an override can read docSlot, which the
        /// factory sets before docID.
        /// </summary>
        protected virtual object initReportParams() {
            return mgr.LoadReport(docID.ToString(), null);
        }

        /// <summary>
        /// A fixed cell key that subclasses can override to return another one.
        /// </summary>
        protected virtual string docPredstCell
        {
            get
            {
                return "6000610000020000000000000000";
            }
        }

            /// <summary>
            /// Reads the elements for the current fReportID from dynContainer, so it needs docID to
            /// have been set first; it both stores and returns the list.
            /// </summary>
            protected IEnumerable<IB2Dynamic> refreshRepElements()
        {
            repElements= dynContainer.GetElementsOfReport(fReportID);
            return repElements;
        }

        /// <summary>
        /// Holds the dictionary built by FillDict. It is filled only through the dictPages getter.
        /// </summary>
        private DictExpImp _dictPages;

        /// <summary>
        /// Builds the dictionary on first access and returns the same instance afterwards. If
        /// FillDict returns null, as the base version does, every access calls FillDict again.
        /// </summary>
        protected DictExpImp dictPages {
            get {
                if (_dictPages == null) {
                    _dictPages = FillDict();
                }
                return _dictPages;
            }
        }


        /// <summary>
        /// Subclasses override this to return their mapping; the base returns null, so dictPages
        /// stays null.
        /// </summary>
        protected virtual DictExpImp FillDict() {
            return null;
        }

        /// <summary>
        /// Maps form numbers or KND codes to Extra subclasses through a FormInfo table, and creates
        /// and initializes instances of those subclasses.
        /// </summary>
        protected class factoryImpExp {
            /// <summary>
            /// Built by stuffFormInfo in the constructor. getFormInfoIndex and both
            /// createImpExpObject overloads read this field directly; getFormInfoIndexByKND goes
            /// through fi.
            /// </summary>
            private FormInfo[] _fi;

            public FormInfo[] fi {
                get
                {
                    if (_fi != null)
                    {
                        _fi = stuffFormInfo();
                    }
                    return _fi;
                }
            }

            /// <summary>
            /// Calls the virtual stuffFormInfo, so a subclass override runs before the subclass
            /// constructor body and must not depend on state set there.
            /// </summary>
            public factoryImpExp() {
                _fi = stuffFormInfo();
            }

            /// <summary>
            /// The base returns no table, so getFormInfoIndex returns -1 and
            /// createImpExpObject(DocSlot) returns null.
            /// </summary>
            protected virtual FormInfo[] stuffFormInfo()
            {
                return null;
            }

            /// <summary>
            /// Returns the index of the first entry whose docFormNum equals the argument, or -1
            /// when the table is null or empty. For example, with entries numbered 278 and 291, an
            /// argument of 291 gives 1.
            /// </summary>
            public int getFormInfoIndex(int aDocFormNum) {
                int res;
                res = -1;
                if (_fi != null && _fi.Any()) {
                    res = _fi.FindIndex(i => i.docFormNum == aDocFormNum);
               }
                return res;
            }

            /// <summary>
            /// Compares with aKND.Equals, so a null aKND throws instead of matching.
            /// </summary>
            protected int getFormInfoIndexByKND(string aKND)
            {
                return fi.FindIndex(knd => aKND.Equals(knd.KND));
            }

            /// <summary>
            /// Returns null when no entry matches the document's form number. Otherwise it creates
            /// the entry's type, which needs a parameterless constructor and must derive from Extra
            /// or the cast throws.
            /// </summary>
            public Extra createImpExpObject(DocSlot aDoc, ExtraExportOptions aOptions = null) {
                int i = getFormInfoIndex(aDoc.DocForm.FormNum);
                if (i > -1) {
                    Extra res = (Extra)Activator.CreateInstance(_fi[i].formType);
                    // docSlot is set before docID, so when the docID setter calls
                    // initReportParams, an override can already use it.
                    res.docSlot = aDoc;
                    // This assignment loads the manager, report ID, containers and elements
                    // through the docID setter.
                    res.docID = aDoc.ID;
                    // KND is set after docID, so code run by the docID setter still sees KND's
                    // initial value.
                    res.KND = aDoc.DocForm.Knd;
                    // Equals aDoc.DocForm.FormNum, because that number selected this entry.
                    res.docFormNum = _fi[i].docFormNum;
                    return res;
                }
                else return null;
            }

            /// <summary>
            /// Matches by KND only and does not bind a document: docSlot and docID stay unset, so
            /// mgr and the containers stay null until docID is assigned.
            /// </summary>
            public Extra createImpExpObject(string aKND, ExtraExportOptions aOptions = null)
            {
                int i = getFormInfoIndexByKND(aKND);
                if (i > -1)
                {
                    Extra res = (Extra)Activator.CreateInstance(_fi[i].formType);
                    res.KND = aKND;
                    res.docFormNum = _fi[i].docFormNum;
                    return res;
                }
                else return null;
            }
        }

        /// <summary>
        /// One row of the factory table, matched by docFormNum in getFormInfoIndex or by KND in
        /// getFormInfoIndexByKND.
        /// </summary>
        protected struct FormInfo {
            public int docFormNum;
            /// <summary>
            /// Instantiated by Activator.CreateInstance and cast to Extra, so it must be a concrete
            /// Extra subclass with a parameterless constructor.
            /// </summary>
            public Type formType;
            public string KND;
            
        }
    }
    #endregion
}
