/*
 * Builds a fixed table in which each row pairs a 12-digit code with a target name starting with
 * "П". The inherited FillDict runs first, and then four pages are appended under it. Pages come
 * from appendDynaPg or appendPg. Rows are grouped through addRows or through addDynaRows, which
 * takes a group code. The local rows variable always refers to the group created last, so the
 * order of statements decides which group every addRow joins. Some rows carry a Transform that
 * rewrites their text: either a cut to 120 characters or rowInfo.strZeroOne. The class keeps no
 * fields of its own, so no other state is shared.
 */
using System;

namespace DrasaVex.Client.Main.Export.ExtraImpExp 
{
    public class dictExpImp163 : filledDictExpImp
    {
        /// <summary>
        /// Purely declarative, with no branches and no input: this override adds the same pages,
        /// groups and rows on every call, in exactly the order written.
        /// </summary>
        protected override void FillDict()
        {
            // Runs the inherited filling first, so anything the base class adds is in place before
            // these pages are appended; moving this call changes that order.
            base.FillDict();
            // The returned page is kept in page01 so that a second group can be attached to it
            // after the first one is filled.
            dictPage page01 = this.appendDynaPg("010000000000");
            // Rows are added through the group returned here, not through the page itself; each
            // addRows call opens a new group on the page.
            dictRows rows = page01.addRows();
            rows.addRow("010000200003", "П000010001003");
            rows.addRow("010000300003", "П000010002003");
            rows.addRow("010000400003", "П000010003003");
            rows.addRow("010000500003", "П000010004003");
            rows.addRow("010000600003", "П000010005003");
            rows.addRow("010000700003", "П000010006003");
            // Reassigning rows starts a second group on page01, and the ten rows below belong to
            // it. Moving a line across this assignment moves that row into the other group.
            rows = page01.addRows();
            rows.addRow("010000900003", "П000010007003");
            rows.addRow("010001000003", "П000010008003");
            rows.addRow("010001100003", "П000010009003");
            rows.addRow("010001200003", "П000010010003");
            rows.addRow("010001300003", "П000010011003");
            rows.addRow("010001500003", "П000010012003");
            rows.addRow("010001600003", "П000010013003");
            rows.addRow("010001700003", "П000010014003");
            rows.addRow("010001900003", "П000010015003");
            rows.addRow("010002000003", "П000010016003");
            // The first group on this page uses keys beginning "02", but its later groups use keys
            // beginning "03". A key's leading digits therefore need not match the code of the page
            // it is attached to.
            dictPage page02 = this.appendDynaPg("020000000000");
            rows = page02.addRows();
            rows.addRow("020000100003", "П000020001003");
            rows.addRow("020000200003", "П000020002003");
            rows.addRow("020000300003", "П000020003003");
            rows.addRow("020000400003", "П000020004003");
            rows.addRow("020000500003", "П000020005003");
            rows.addRow("020000600003", "П000020006003");
            rows.addRow("020000700003", "П000020007003");
            rows.addRow("020000800003", "П000020008003");
            rows.addRow("020000900003", "П000020009003");
            // Each key in this addDynaRows group repeats the first ten characters of the group
            // code "030000100000" and differs only in its last two (02, 03, 04, 07, 08).
            rows = page02.addDynaRows("030000100000");
            // Keeps at most the first 120 characters: a 200-character text becomes its first 120,
            // and a 50-character text comes back unchanged. Math.Min keeps Substring in range for
            // short input, while a null text would throw at txt.Length.
            rows.addRow("030000100002", "П000020010002", new Transform(txt => txt.Substring(0, Math.Min(120, txt.Length))));
            rows.addRow("030000100003", "П000020010003");
            rows.addRow("030000100004", "П000020010004");
            // From here the target suffix is one higher than the key suffix (key 07 pairs with
            // 008, key 08 with 009), so each pair must be kept exactly as written.
            rows.addRow("030000100007", "П000020010008");
            rows.addRow("030000100008", "П000020010009");
            // Plain group of keys starting "030000200". Key 04 pairs with target 004, but keys 05
            // to 08 pair with target suffixes one higher (006 to 009).
            rows = page02.addRows();
            rows.addRow("030000200004", "П000020011004");
            rows.addRow("030000200005", "П000020011006");
            rows.addRow("030000200006", "П000020011007");
            rows.addRow("030000200007", "П000020011008");
            rows.addRow("030000200008", "П000020011009");
            dictPage page04 = this.appendDynaPg("040000000000");
            rows = page04.addRows();
            rows.addRow("040000100003", "П000030001003");
            rows.addRow("040000200003", "П000030002003");
            rows.addRow("040000300003", "П000030003003");
            rows.addRow("040000400003", "П000030004003");
            rows.addRow("040000500003", "П000030005003");
            rows = page04.addRows();
            // A plain group holding three keys with the "050000100" prefix and no transforms.
            rows.addRow("050000100005", "П000030006005");
            rows.addRow("050000100007", "П000030006007");
            rows.addRow("050000100008", "П000030006008");
            // Seven addDynaRows groups follow on this page. Each one opens with a key ending in 02
            // that gets the same 120-character cut, except the "050000800000" group, which has no
            // 02 key. The other rows carry no transform.
            rows = page04.addDynaRows("050000300000");
            rows.addRow("050000300002", "П000030007002", new Transform(txt => txt.Substring(0, Math.Min(120, txt.Length))));
            rows.addRow("050000300004", "П000030007004");
            rows.addRow("050000300005", "П000030007005");
            rows.addRow("050000300007", "П000030007007");
            rows.addRow("050000300008", "П000030007008");
            rows = page04.addDynaRows("050000500000");
            rows.addRow("050000500002", "П000030008002", new Transform(txt => txt.Substring(0, Math.Min(120, txt.Length))));
            rows.addRow("050000500004", "П000030008004");
            rows.addRow("050000500005", "П000030008005");
            rows.addRow("050000500007", "П000030008007");
            rows.addRow("050000500008", "П000030008008");
            rows = page04.addDynaRows("050000700000");
            rows.addRow("050000700002", "П000030009002", new Transform(txt => txt.Substring(0, Math.Min(120, txt.Length))));
            rows.addRow("050000700004", "П000030009004");
            rows.addRow("050000700005", "П000030009005");
            rows.addRow("050000700006", "П000030009006");
            rows.addRow("050000700007", "П000030009007");
            rows.addRow("050000700008", "П000030009008");
            // This group has only keys ending 05, 07 and 08, and so no truncated row.
            rows = page04.addDynaRows("050000800000");
            rows.addRow("050000800005", "П000030010005");
            rows.addRow("050000800007", "П000030010007");
            rows.addRow("050000800008", "П000030010008");
            rows = page04.addDynaRows("050001000000");
            rows.addRow("050001000002", "П000030011002", new Transform(txt => txt.Substring(0, Math.Min(120, txt.Length))));
            rows.addRow("050001000004", "П000030011004");
            rows.addRow("050001000005", "П000030011005");
            rows.addRow("050001000007", "П000030011007");
            rows.addRow("050001000008", "П000030011008");
            rows = page04.addDynaRows("050001200000");
            rows.addRow("050001200002", "П000030012002", new Transform(txt => txt.Substring(0, Math.Min(120, txt.Length))));
            rows.addRow("050001200004", "П000030012004");
            rows.addRow("050001200005", "П000030012005");
            rows.addRow("050001200007", "П000030012007");
            rows.addRow("050001200008", "П000030012008");
            rows = page04.addDynaRows("050001400000");
            rows.addRow("050001400002", "П000030013002", new Transform(txt => txt.Substring(0, Math.Min(120, txt.Length))));
            rows.addRow("050001400004", "П000030013004");
            rows.addRow("050001400005", "П000030013005");
            rows.addRow("050001400006", "П000030013006");
            rows.addRow("050001400008", "П000030013008");
            // Unlike the three pages above, this page is made with appendPg. All of its rows sit
            // in a single plain group.
            dictPage page06 = this.appendPg("060000000000");
            rows = page06.addRows();
            // On this page every key ending in 03 or 04 goes through rowInfo.strZeroOne. Its
            // target suffix is one higher than the key's: 03 pairs with 004, and 04 with 005.
            rows.addRow("060000200003", "П000040001004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000200004", "П000040001005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000300003", "П000040002004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000300004", "П000040002005", new Transform(txt => rowInfo.strZeroOne(txt)));
            // Keys ending in 01 occur only for rows 04, 10, 16 and 20. They pair with a target
            // ending 001 and carry no transform.
            rows.addRow("060000400001", "П000040003001");
            rows.addRow("060000400004", "П000040003005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000600003", "П000040004004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000600004", "П000040004005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000700003", "П000040005004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000700004", "П000040005005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000800003", "П000040006004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000800004", "П000040006005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000900003", "П000040007004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060000900004", "П000040007005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001000001", "П000040008001");
            rows.addRow("060001000004", "П000040008005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001200003", "П000040009004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001200004", "П000040009005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001300003", "П000040010004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001300004", "П000040010005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001400003", "П000040011004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001400004", "П000040011005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001500003", "П000040012004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001500004", "П000040012005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001600001", "П000040013001");
            rows.addRow("060001600004", "П000040013005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001800003", "П000040014004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001800004", "П000040014005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001900003", "П000040015004", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060001900004", "П000040015005", new Transform(txt => rowInfo.strZeroOne(txt)));
            rows.addRow("060002000001", "П000040016001");
            rows.addRow("060002000004", "П000040016005", new Transform(txt => rowInfo.strZeroOne(txt)));
        }

        /// <summary>
        /// Does nothing itself; every entry of this class is defined in FillDict.
        /// </summary>
        public dictExpImp163()
        {
        }
    }
}
