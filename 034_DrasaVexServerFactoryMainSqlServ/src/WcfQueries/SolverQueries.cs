/*
 * Provides static data-access helpers over SQL Server for license records, text-part sharing
 * events, report streams and taxpayers, document details, a settings flag, and a 12-digit database
 * anchor. Each public method takes its connection or transaction manager from the
 * IWcfQueryContext, runs raw parameterised SQL, a stored procedure or an Entity Framework query,
 * disposes it, and keeps no state between calls except what is in the database. The anchor digits
 * are hidden in the GUIDs of a minority of rows in an anchor table. PackDbAnchorItem and
 * UnpackDbAnchorItem encode and decode a position and a digit inside a GUID's text. GetDbAnchor
 * reads the anchor and, when asked, regenerates the whole table through GenerateAnchorList and
 * IntCreateDbAnchor, then reads it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Csla.Data;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Server.Factory.Main.SqlServer.Util;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries {
    /// <summary>
    /// Группа запросов для Solver'а.
    /// </summary>
    internal static class SolverQueries {

        /// <summary>
        /// GUID привязан к конкретной БД - гарантирует уникальность одинаковых БД.</para>
        /// Это может понадобится при экспорте и импорте и других ситуациях.</para>
        /// </summary>
        private const int cDbAnchorLength = 12;

        /// <summary>
        /// Для якоря...
        /// </summary>
        private const int cAnchorDiv = 337;

        /// <summary>
        /// Для якоря...
        /// </summary>
        private const int cAnchorRem = 187;

        /// <summary>
        /// Ключ для режима безопасности.
        /// </summary>
        private const string cPermSystemModeParam = "SecurityMode";

        #region "Anchor" 

        /// <summary>
        /// Поичтать якоря из базы, если ошибка - возврат NULL.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <returns>Или якорь, или NULL если якоря некорректные.</returns>
        private static string IntReadDbAnchor(IWcfQueryContext aCtx) {

            // One slot per anchor position. A '?' marks a slot that no row has filled, and
            // anchExists tracks filling separately, so a real digit can't be mistaken for the
            // placeholder.
            char[] anchLetters = new char[cDbAnchorLength];
            bool[] anchExists = new bool[cDbAnchorLength];

            // Sets every slot to the placeholder; bool arrays already start false, so the loop
            // matters mainly for the '?' characters.
            for (int i = 0; i < cDbAnchorLength; i++) {
                anchExists[i] = false;
                anchLetters[i] = '?';
            }

            // Reads every row of the anchor table. Only the ID column is used below; the other
            // selected columns are not read.
            using (var dbm = aCtx.GetDbManager()) {

                string sql =
                 "SELECT " +
                            "[ID], " +
                            "[SUBDOC_ID], " +
                            "[DC_COOKIE], " +
                            "[DC_TYPE], " +
                            "[DC_STATE], " +
                            "[LEGACY_FLAG] " +
                    "from [dbo].[" + AnchorTableName() + "];"
                 ;

                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(dbm, sql)) {
                    using (SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleResult)) {
                        while (rdr.Read()) {

                            // The GUID's 36-character hyphenated text is the form
                            // UnpackDbAnchorItem expects. Rows whose IDs fail the remainder test
                            // are skipped as filler.
                            string idStr = ServerUtils.XGetGuid(rdr, 0).ToString();
                            int index;
                            int num;

                            bool res = UnpackDbAnchorItem(idStr, out index, out num);
                            if (res) {
                                // The range check protects the array and limits digits: the index
                                // must be 0..11 and the digit 0..9. Example: a row that unpacks to
                                // index 4 and num 7 stores '7' in slot 4. A later row with the
                                // same index overwrites the earlier one.
                                if ((index >= 0) && (index < cDbAnchorLength) && (num >= 0) && (num < 10)) {
                                    anchLetters[index] = (char)(num + (int)'0');
                                    anchExists[index] = true;
                                }
                            }
                        }
                        rdr.Close();
                    }
                } //using 
            } //using

            // Any unfilled slot means the set is missing or incomplete, so the method returns null
            // instead of a partial string such as "35?172948610". GetDbAnchor treats null as
            // absent.
            if (anchExists.Any(x => x == false))
                return null; //#############################################################################

            // Example: slots filled with 3,5,0,1,7,2,9,4,8,6,1,0 give "350172948610".
            return new string(anchLetters);
        }

        /// <summary>
        /// Создать и записать в базу якоря.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        private static void IntCreateDbAnchor(IWcfQueryContext aCtx) {

            // Rows are generated before the transaction opens, so the transaction covers only the
            // delete and the inserts.
            List<AnchorItem> anchList = GenerateAnchorList();

            using (TransactionManager<SqlConnection, SqlTransaction> tran = aCtx.GetTranManager()) {

                string sql;

                // Removes every existing row first, so old marked GUIDs can't mix with new ones
                // and make IntReadDbAnchor decode a blend of two anchors.
                sql = "delete from [dbo].[" + AnchorTableName() + "]; ";

                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(tran, sql))
                    cmd.ExecuteNonQuery();

                // One parameterised insert per generated item, all inside the same transaction.
                foreach (var item in anchList) {

                    sql =
                        "insert into [dbo].[" + AnchorTableName() + "] (" +
                        "ID, " +
                        "SUBDOC_ID, " +
                        "DC_COOKIE, " +
                        "DC_TYPE, " +
                        "DC_STATE, " +
                        "LEGACY_FLAG " +
                        ") " +
                        "Values (" +
                        "@ID, " +
                        "@SUBDOC_ID, " +
                        "@DC_COOKIE, " +
                        "@DC_TYPE, " +
                        "@DC_STATE, " +
                        "@LEGACY_FLAG " +
                        ");"
                        ;

                    using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(tran, sql)) {
                        ServerUtils.AddParam(cmd, "@ID", item.ID);
                        ServerUtils.AddParam(cmd, "@SUBDOC_ID", item.SubDocID);
                        // DcCookie is passed through Denull before binding; the other fields are
                        // bound as they are.
                        ServerUtils.AddParam(cmd, "@DC_COOKIE", item.DcCookie.Denull());
                        ServerUtils.AddParam(cmd, "@DC_TYPE", item.DcType);
                        ServerUtils.AddParam(cmd, "@DC_STATE", item.DcState);
                        ServerUtils.AddParam(cmd, "@LEGACY_FLAG", item.LegFlag);
                        cmd.ExecuteNonQuery();
                    }

                }

                // Commit runs only after every insert has executed, so the delete and the new rows
                // are committed together.
                tran.Commit();
            }
            
        }

        /// <summary>
        /// Названи таблицы для якорей.
        /// </summary>
        /// <returns></returns>
        private static string AnchorTableName() {
            // Builds the anchor table name from string fragments on each call. IntReadDbAnchor and
            // IntCreateDbAnchor both use it, so they address the same table.
            string tab = "C";
            string nat = "N_S";
            string sed = "E_D";
            tab = sed + tab;
            nat = nat + "TAT" + tab;
            return "B2" + nat;
        }


        /// <summary>
        /// Запаковать в GUID положительное целое - индекс в якоре.
        /// </summary>
        /// <param name="aSrc">Исходный GUID.</param>
        /// <param name="aNum">Номер вора.</param>
        /// <param name="aInfo">Доп. инфа.</param>
        /// <returns>Упакованный GUID.</returns>
        private static string PackDbAnchorItem(string aSrc, int aNum, int aInfo) {
            // Works on the GUID's text form. Each step overwrites a fixed slice through
            // ReplaceStrFragment with a slice of the same length, so the dash positions stay where
            // aSrc had them.
            string res = aSrc;
            // Reads the six hex digits starting at offset 1 as a number from 0 to 0xFFFFFF.
            int m6 = int.Parse(aSrc.XSubstring(1, 6), System.Globalization.NumberStyles.HexNumber);

            // Rounds down to a multiple of cAnchorDiv and adds cAnchorRem, so the value passes the
            // remainder test in UnpackDbAnchorItem. Example: 0x100000 = 1048576; 1048576 / 337 =
            // 3111; 3111 * 337 = 1048407; adding 187 gives 1048594 = 0x100012.
            int n1 = m6 / cAnchorDiv;
            m6 = n1 * cAnchorDiv + cAnchorRem;
            // Overflow case: for 0xFFFFFF = 16777215 the step above gives 16777208 + 187 =
            // 16777395, which needs more than six hex digits. Subtracting cAnchorDiv gives
            // 16777058, which keeps the same remainder and fits.
            if (m6 > 0xFFFFFF) m6 = m6 - cAnchorDiv;

            // The x6 format pads to exactly six lowercase hex digits, so the replacement keeps the
            // string length.
            string s1 = m6.ToString("x6");
            res = ReplaceStrFragment(res, s1, 1, 6);

            // The index is stored XORed with 0xD as the single hex digit at offset 27, inside the
            // last GUID group. Example: index 0 is written 'd' and index 11 is written '6'. Every
            // value up to 15 fits in one hex digit.
            int iss = aNum ^ 0xD;
            res = ReplaceStrFragment(res, iss.ToString("x1"), 3 * 8 + 3, 1);

            // The digit is stored XORed with 0x9 at offset 31. Example: digit 7 becomes 14 and is
            // written 'e'.
            int n2 = aInfo ^ 0x9;
            res = ReplaceStrFragment(res, n2.ToString("x1"), 3 * 8 + 7, 1);

            // Only hex characters were replaced, so the result still parses as a GUID;
            // GenerateAnchorList passes it to new Guid.
            return res;
        }

        /// <summary>
        /// Достать индекс и инфу из GUID. If fail - return false.
        /// </summary>
        /// <param name="aSrc">Исходны GUID.</param>
        /// <param name="rNum">Результирующий индекс.</param>
        /// <param name="rInfo">Результирующая строка.</param>
        /// <returns></returns>
        private static bool UnpackDbAnchorItem(string aSrc, out int rNum, out int rInfo) {
            // Outputs are zeroed first, so they hold 0 on every false return.
            rNum = 0;
            rInfo = 0;
            // Only the 36-character hyphenated form is accepted. That form puts the fixed offsets
            // 1, 27 and 31 on hex digits.
            if (aSrc.IsNullOrEmpty() || (aSrc.Length != 36)) return false;

            int n1 = int.Parse(aSrc.XSubstring(1, 6), System.Globalization.NumberStyles.HexNumber);

            // The remainder test separates carriers from filler. A random GUID passes by chance
            // with a probability of about 1 in 337, which is why GetEmptyDbAnchorItem screens
            // filler GUIDs with the same test.
            if (n1 % cAnchorDiv != cAnchorRem) return false;


            // XOR is its own inverse, so applying the same masks as PackDbAnchorItem restores the
            // values. Example: 'd' is 13, and 13 ^ 0xD = 0.
            rNum = (int.Parse(aSrc.XSubstring(3 * 8 + 3, 1), System.Globalization.NumberStyles.HexNumber) ^ 0XD);
            // Example: 'e' is 14, and 14 ^ 0x9 = 7. Values here can reach 15; IntReadDbAnchor
            // drops anything outside 0..9.
            rInfo = (int.Parse(aSrc.XSubstring(3 * 8 + 7, 1), System.Globalization.NumberStyles.HexNumber) ^ 0x9);

            return true;
        }


        /// <summary>
        /// Получить чистый GUID не содержащий цифру в установленной позиции в якоре.
        /// </summary>
        /// <returns>GUID</returns>
        private static string GetEmptyDbAnchorItem() {
            // Draws up to 100 random GUIDs and returns the first that fails the remainder test, so
            // filler rows never unpack as anchor digits. Each draw is rejected only with a chance
            // of about 1 in 337, so using up all 100 draws is practically unreachable.
            for (int i = 0; i < 100; i++) {

                string wrk = Guid.NewGuid().ToString();
                int n1 = int.Parse(wrk.XSubstring(1, 6), System.Globalization.NumberStyles.HexNumber);
                if (n1 % cAnchorDiv != cAnchorRem) return wrk; //########################################
            }
            // Reached only when all 100 draws happened to meet the marker rule.
            throw new InvalidOperationException("Cannot read database serial number."); //###############
        }

        /// <summary>
        /// Заменить в строке подстроку.
        /// </summary>
        /// <param name="aSrc">Исходная строка.</param>
        /// <param name="aWith">Чем заменяем.</param>
        /// <param name="aStart">Начиная с какого места начинаем замену.</param>
        /// <param name="aLen">Сколько символов заменяем.</param>
        /// <returns>Результат.</returns>
        private static string ReplaceStrFragment(string aSrc, string aWith, int aStart, int aLen) {
            // Keeps the prefix before aStart and the suffix after aStart + aLen. Example:
            // ("abcdef", "XY", 1, 2) gives "aXYdef". If aWith is longer or shorter than aLen, the
            // string length changes.
            return aSrc.XSubstring(0, aStart) + aWith + aSrc.XSubstring(aStart + aLen);
        }

        /// <summary>
        /// Сгенерить новый список якорей.
        /// </summary>
        /// <returns></returns>
        private static List<AnchorItem> GenerateAnchorList() {
            // A single Random instance drives every choice below, from digits to shuffling to
            // filler field values.
            Random rnd = new Random();

            int[] wrkNums = new int[cDbAnchorLength];
            // The first digit comes from 1..9 and the rest from 0..9, so the 12-digit anchor never
            // starts with zero.
            wrkNums[0] = rnd.Next(1, 10);
            for (int i = 1; i < cDbAnchorLength; i++)
                wrkNums[i] = rnd.Next(0, 10);


            List<AnchorItem> tmp0 = new List<AnchorItem>();

            // Exactly one marked GUID per index 0..11, each carrying its digit through
            // PackDbAnchorItem.
            for (int i = 0; i < cDbAnchorLength; i++) {
                AnchorItem item = new AnchorItem();
                string wrk0 = Guid.NewGuid().ToString();
                string wrk = PackDbAnchorItem(wrk0, i, wrkNums[i]);
                item.ID = new Guid(wrk);
                tmp0.Add(item);
            }

            // Adds 50 to 99 filler rows whose GUIDs fail the marker test, so carriers are a
            // minority of the table.
            int cnt = rnd.Next(50, 100);
            for (int i = 0; i < cnt; i++) {
                AnchorItem item = new AnchorItem();
                string wrk = GetEmptyDbAnchorItem();
                item.ID = new Guid(wrk);
                tmp0.Add(item);
            }

            // 5000 random swaps mix carriers and filler; a draw where both indexes are equal swaps
            // nothing. Row order carries no position information, because each GUID holds its own
            // index.
            for (int i = 0; i < 5000; i++) {

                int idx1 = rnd.Next(0, tmp0.Count);
                int idx2 = rnd.Next(0, tmp0.Count);
                if (idx1 != idx2) {
                    AnchorItem wrk = tmp0[idx2];
                    tmp0[idx2] = tmp0[idx1];
                    tmp0[idx1] = wrk;
                }
            }

            // SubDocID starts from 25 and rises by 4..39 per row in shuffled order, so values
            // strictly increase and are unique within the set. Example: steps of 10 and 6 give 35
            // and then 41.
            Int64 nsd = 25;
            foreach (AnchorItem itm in tmp0) {
                nsd = nsd + rnd.Next(4, 40);
                itm.SubDocID = nsd;

                // The cookie text is "SID:", then a GUID with its dashes removed, then ";". It is
                // stored as the Base64 of its UTF-8 bytes.
                string wrk = "SID:" + Guid.NewGuid().ToString().DeleteChar('-') + ";";
                itm.DcCookie = Convert.ToBase64String(Stuff.UTF8WithoutBom.GetBytes(wrk));

                // Next(0, 101) yields 0..100, so DcType is 1 in 80 of 101 draws and otherwise 3 or
                // 4.
                if (rnd.Next(0, 101) < 80)
                    itm.DcType = 1;
                else
                    itm.DcType = rnd.Next(3, 5);

                // DcState is 3 in 90 of 101 draws and otherwise 1 or 2.
                if (rnd.Next(0, 101) < 90)
                    itm.DcState = 3;
                else
                    itm.DcState = rnd.Next(1, 3);

                // LegFlag is 0 in 94 of 101 draws and otherwise 1.
                itm.LegFlag = ((rnd.Next(0, 101) < 94)) ? 0 : 1;
                
            }

            // Carriers and filler have the same shape and the same kinds of field values; they
            // differ only in whether their IDs pass the remainder test.
            return tmp0;
        }



        /// <summary>
        /// Запись для якорей.
        /// </summary>
        private class AnchorItem {

            /// <summary>
            /// Якорный GUID.
            /// </summary>
            public Guid ID;

            /// <summary>
            /// ID потока/сабдока.
            /// </summary>
            public Int64 SubDocID;

            /// <summary>
            /// Кука протокола.
            /// </summary>
            public string DcCookie;

            /// <summary>
            /// Тип протокола.
            /// </summary>
            public int DcType;

            /// <summary>
            /// Состояние протокола.
            /// </summary>
            public int DcState;

            /// <summary>
            /// Легаси-флаг.
            /// </summary>
            public int LegFlag;

        }

        #endregion //"Anchor"

        /// <summary>
        /// Загрузить все записи.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <returns>Записи.</returns>
        public static List<SolvRecord> GetAllRecords(IWcfQueryContext aCtx) {

            // Returns an empty list when the table has no rows.
            List<SolvRecord> rVal = new List<SolvRecord>();

            // Reads every row of B2N_LICENSES in one pass. The reader ordinals below follow the
            // SELECT column order, so adding or moving a column means renumbering the reads.
            using (IOiDbManager dbm = aCtx.GetDbManager()) {

                string sql =
                 "SELECT " +
               "[ID], [MAIN_TYPE], [SUB_TYPE], [BIND_TYPE], [TERM_YEAR], [TERM_MONTH], [INN], " +
               "[KPP], [SID], [USERS_COUNT], [BRANCHES_COUNT], [ITEMS_COUNT], [ANCHOR], " +
               "[KEY_NUM], [SIGNATURE], [DONT_REMIND_LATER], [UNIQUE_HASH] " +
               "FROM [dbo].[B2N_LICENSES] "
                  ;

                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(dbm, sql)) {
                    using (SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleResult)) {
                        while (rdr.Read()) {
                            SolvRecord itm = new SolvRecord();

                            itm.ID = ServerUtils.XGetGuid(rdr, 0);
                            // For integer columns, 0 is the value passed to XGetInt32 for a
                            // missing entry.
                            itm.MainType = ServerUtils.XGetInt32(rdr, 1, 0);
                            itm.SubType = ServerUtils.XGetInt32(rdr, 2, 0);
                            itm.BindType = ServerUtils.XGetInt32(rdr, 3, 0);
                            itm.TermYear = ServerUtils.XGetInt32(rdr, 4, 0);
                            itm.TermMonth = ServerUtils.XGetInt32(rdr, 5, 0);
                            itm.Inn = ServerUtils.XGetString(rdr, 6);
                            itm.Kpp = ServerUtils.XGetString(rdr, 7);
                            itm.SID = ServerUtils.XGetString(rdr, 8);
                            itm.UsersCount = ServerUtils.XGetInt32(rdr, 9, 0);
                            itm.BranchesCount = ServerUtils.XGetInt32(rdr, 10, 0);
                            itm.ItemsCount = ServerUtils.XGetInt32(rdr, 11, 0);
                            itm.Anchor = ServerUtils.XGetString(rdr, cDbAnchorLength);
                            itm.KeyNum = ServerUtils.XGetInt32(rdr, 13, 0);
                            itm.Signature = ServerUtils.XGetString(rdr, 14);
                            // The integer flag maps to bool as nonzero = true, which matches
                            // AddRecord writing 1 or 0.
                            itm.DontRemindLater = ServerUtils.XGetInt32(rdr, 15, 0) != 0;
                            itm.UniqueHash = ServerUtils.XGetString(rdr, 16);

                            rVal.Add(itm);
                        }
                        rdr.Close();
                    }
                } //using 
            } //using

            return rVal;
        }

        /// <summary>
        /// Добавить одну запись.</para>
        /// Если запись с таким UniqueHash уже есть, то записи не будет.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aRecord">Запись.</param>
        /// <returns>Добавлена запись или нет.</returns>
        public static bool AddRecord(IWcfQueryContext aCtx, SolvRecord aRecord) {
            // Stays 0 unless the procedure reports a save through @R_Saved.
            int wrk = 0;

            // An empty ID is replaced on the caller's own record, so after the call aRecord.ID
            // holds the key that was sent.
            if (aRecord.ID.IsEmpty()) aRecord.ID = Guid.NewGuid();



            using (TransactionManager<SqlConnection, SqlTransaction> tran = aCtx.GetTranManager()) {
                // The insert and the duplicate decision happen in the stored procedure
                // InsertLicense. This method only binds parameters and reads back the output flag.
                using (SqlCommand cmd = ServerUtils.OpenStoredProcedure(tran, "InsertLicense")) {

                    ServerUtils.AddParam(cmd, "@ID", aRecord.ID);
                    ServerUtils.AddParam(cmd, "@MainType", aRecord.MainType);
                    ServerUtils.AddParam(cmd, "@SubType", aRecord.SubType);
                    ServerUtils.AddParam(cmd, "@BindType", aRecord.BindType);
                    ServerUtils.AddParam(cmd, "@TermYear", aRecord.TermYear);
                    ServerUtils.AddParam(cmd, "@TermMonth", aRecord.TermMonth);
                    ServerUtils.AddParam(cmd, "@Inn", aRecord.Inn);
                    ServerUtils.AddParam(cmd, "@Kpp", aRecord.Kpp);
                    ServerUtils.AddParam(cmd, "@SID", aRecord.SID);
                    ServerUtils.AddParam(cmd, "@UsersCount", aRecord.UsersCount);
                    ServerUtils.AddParam(cmd, "@BranchesCount", aRecord.BranchesCount);
                    ServerUtils.AddParam(cmd, "@ItemsCount", aRecord.ItemsCount);
                    ServerUtils.AddParam(cmd, "@Anchor", aRecord.Anchor);
                    ServerUtils.AddParam(cmd, "@KeyNum", aRecord.KeyNum);
                    ServerUtils.AddParam(cmd, "@Signature", aRecord.Signature);
                    // The bool is sent as 1 or 0; GetAllRecords reads it back as nonzero = true.
                    ServerUtils.AddParam(cmd, "@DontRemindLater", aRecord.DontRemindLater ? 1 : 0);
                    ServerUtils.AddParam(cmd, "@UniqueHash", aRecord.UniqueHash);

                    var retPar = ServerUtils.AddOutputParam(cmd, "@R_Saved", SqlDbType.Int);

                    cmd.ExecuteNonQuery();

                    // The output parameter is read after execution; a nonzero value means the row
                    // was saved.
                    ServerUtils.ConvertTo(retPar, out wrk);

                    // Commit runs whether or not the procedure saved a row.
                    tran.Commit();
                }
            } //using

            return wrk != 0;
        }

        /// <summary>
        /// Добавить пачку записей.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aRecords">Записи.</param>
        /// <returns>Сколько записей вставлено.</returns>
        public static int AddRecords(IWcfQueryContext aCtx, List<SolvRecord> aRecords) {

            // Each record goes through AddRecord with its own transaction, so a failure partway
            // leaves the earlier records committed. The count covers only rows the procedure
            // reported as saved, and an empty list returns 0.
            int cnt = 0;
            foreach (SolvRecord itm in aRecords) {
                if (AddRecord(aCtx, itm)) ++cnt;
            }
            return cnt;
        }


        /// <summary>
        /// Удалить запись по ID.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aID">ID.</param>
        public static void DeleteRecord(IWcfQueryContext aCtx, Guid aID) {
            using (TransactionManager<SqlConnection, SqlTransaction> tran = aCtx.GetTranManager()) {
                // Deleting an ID that isn't present affects no rows and raises nothing here.
                string sql = "delete from [dbo].[B2N_LICENSES] where [ID] = @Id; ";

                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(tran, sql)) {
                    ServerUtils.AddParam(cmd, "@Id", aID);
                    cmd.ExecuteNonQuery();
                }

                tran.Commit();
            }
        }

        /// <summary>
        /// Удалить кучку записей по ID.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aIDs">ID.</param>
        public static void DeleteRecords(IWcfQueryContext aCtx, List<Guid> aIDs) {
            // Runs one transaction per ID through DeleteRecord, not one for the whole batch. An
            // earlier delete stays committed if a later one fails.
            foreach (var id in aIDs)
                DeleteRecord(aCtx, id);
        }

        /// <summary>
        /// Есть ли такой UniqueHash.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aUniqueHash">UniqueHash.</param>
        /// <returns>Есть или нет.</returns>
        public static bool HasUniqueHash(IWcfQueryContext aCtx, string aUniqueHash) {

            // The EXISTS wrapper always returns one row holding 1 or 0, so QueryFirstOrDefault
            // gets a value even when no license matches.
            string sql = "select case when exists (select top 1 * from [dbo].[B2N_LICENSES] where [UNIQUE_HASH] = @UniqueHash) then 1 else 0 end AS x;";
            int rVal = 0;

            using (IOiDbManager dbm = aCtx.GetDbManager()) {

                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(dbm, sql)) {

                    ServerUtils.AddParam(cmd, "@UniqueHash", aUniqueHash);

                    ServerUtils.QueryFirstOrDefault(cmd, out rVal);
                }
            } //using

            return rVal != 0;
        }

        #region "Text Parts Sharing"

        /// <summary>
        /// Получить количество токенов, которые уже вводили аналогичный текст.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aReportStreamID">GUID потока.</param>
        /// <param name="aYear">Год.</param>
        /// <param name="aMonthID">Месяц.</param>
        /// <param name="aGrp">Грруппа.</param>
        /// <param name="aExcludeToken">Исключить этот токен (что б считать, например, количество других токенов).</param>
        /// <param name="aSeekRange">На сколько дней назад искать? 0 = сегодня.</param>
        /// <returns>Количество (у кого текст такой же - включая и их самих).</returns>
        public static int GetSharingCount(IWcfQueryContext aCtx, Guid aReportStreamID, int aYear, int aMonthID, int aGrp, string aExcludeToken, double aSeekRange) {
            int rVal = 0;

            using (IOiDbManager dbm = aCtx.GetDbManager()) {

                // The window starts at the unified server time minus aSeekRange days, and
                // fractional values work. Example: aSeekRange 1.5 covers the last 36 hours.
                DateTime startDat = CommonQueries.UnifiedNowDateTime().AddDays(-aSeekRange);

                // The UTOKEN filter is appended only for a non-empty aExcludeToken. The @UToken
                // parameter below uses the same test, so the SQL text and the parameters stay in
                // step.
                string sql =
                 "SELECT count(*) as x " +
                 "from [dbo].[B2N_TEXT_PARTS] " +
                 "where [REPORT_STREAM_ID] = @StreamID and [PYEAR] = @PYear and [MONTH_ID] = @MonthID and [GRP] = @Grp and " + //см.ДС
                 (aExcludeToken.NotNullOrEmpty() ? "[UTOKEN] <> @UToken and " : "") +
                 "[LAST_TIME] >= @LastTime;"; //см.ДС

                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(dbm, sql)) {

                    ServerUtils.AddParam(cmd, "@StreamID", aReportStreamID);
                    ServerUtils.AddParam(cmd, "@PYear", aYear);
                    ServerUtils.AddParam(cmd, "@MonthID", aMonthID);
                    ServerUtils.AddParam(cmd, "@Grp", aGrp);

                    // The excluded token is normalised with GetUToken, the same lower-cased form
                    // that RegisterSharingEvent sends as @UToken, so letter case doesn't affect
                    // the match.
                    if (aExcludeToken.NotNullOrEmpty())
                        ServerUtils.AddParam(cmd, "@UToken", GetUToken(aExcludeToken));

                    // The cut-off is bound as datetime2 with its time part kept, so it is exact to
                    // the moment rather than the day.
                    ServerUtils.AddParam(cmd, "@LastTime", startDat, SqlCmdDateOptions.AsSqlDateTime2 | SqlCmdDateOptions.KeepTime);

                    // COUNT returns a single row, with 0 when nothing matches.
                    ServerUtils.QueryFirstOrDefault(cmd, out rVal);
                }
            } //using
            return rVal;
        }

        /// <summary>
        /// Получить список токенов.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aReportStreamID">GUID потока.</param>
        /// <param name="aYear">Год.</param>
        /// <param name="aMonthID">Месяц.</param>
        /// <param name="aGrp">Грруппа.</param>
        /// <param name="aSeekRange">На сколько дней назад искать? 0 = сегодня.</param>
        /// <returns>Список: токен + записать были.</returns>
        public static List<Tuple<string, DateTime>> GetSharingList(IWcfQueryContext aCtx, Guid aReportStreamID, int aYear, int aMonthID, int aGrp, double aSeekRange) {
            List<Tuple<string, DateTime>> rVal = new List<Tuple<string, DateTime>>();

            using (IOiDbManager dbm = aCtx.GetDbManager()) {

                // Uses the same window and filters as GetSharingCount but excludes no token.
                DateTime startDat = CommonQueries.UnifiedNowDateTime().AddDays(-aSeekRange);

                string sql =
                 "SELECT [ORIGINAL_TOKEN], [LAST_TIME] " +
                 "from [dbo].[B2N_TEXT_PARTS] " +
                 "where [REPORT_STREAM_ID] = @StreamID and [PYEAR] = @PYear and [MONTH_ID] = @MonthID and [GRP] = @Grp and [LAST_TIME] >= @LastTime;"; //см.ДС

                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(dbm, sql)) {

                    ServerUtils.AddParam(cmd, "@StreamID", aReportStreamID);
                    ServerUtils.AddParam(cmd, "@PYear", aYear);
                    ServerUtils.AddParam(cmd, "@MonthID", aMonthID);
                    ServerUtils.AddParam(cmd, "@Grp", aGrp);

                    ServerUtils.AddParam(cmd, "@LastTime", startDat, SqlCmdDateOptions.AsSqlDateTime2 | SqlCmdDateOptions.KeepTime);

                    // Each row yields the ORIGINAL_TOKEN text as stored, together with its
                    // LAST_TIME. An empty window gives an empty list.
                    using (SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleResult)) {
                        while (rdr.Read()) {

                            Tuple<string, DateTime> itm = new Tuple<string, DateTime>(
                                ServerUtils.XGetString(rdr, 0),
                                ServerUtils.XGetDateTime(rdr, 1)
                                );

                            rVal.Add(itm);
                        }
                        rdr.Close();
                    }
                } //using 
            } //using
            return rVal;
        }

        /// <summary>
        /// Получить список токенов.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <returns>Список: токен (только оригинал) + записать были.</returns>
        public static List<Tuple<string, DateTime>> GetAllSharingTokensList(IWcfQueryContext aCtx) {
            List<Tuple<string, DateTime>> rVal = new List<Tuple<string, DateTime>>();

            using (IOiDbManager dbm = aCtx.GetDbManager()) {

                // Lists each distinct ORIGINAL_TOKEN once across all streams and periods, paired
                // with the latest LAST_TIME among its rows. Results are sorted by the upper-cased
                // token, so the order ignores letter case.
                string sql =
@"select a.[ORIGINAL_TOKEN], (select max(b.[LAST_TIME]) from [dbo].[B2N_TEXT_PARTS] AS b where b.[ORIGINAL_TOKEN] = a.ORIGINAL_TOKEN ) AS [LAST_TIME]
from
( SELECT distinct [ORIGINAL_TOKEN] FROM [dbo].[B2N_TEXT_PARTS] ) AS a
order by UPPER(a.[ORIGINAL_TOKEN]);";

                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(dbm, sql)) {

                    using (SqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.SingleResult)) {
                        while (rdr.Read()) {

                            Tuple<string, DateTime> itm = new Tuple<string, DateTime>(
                                ServerUtils.XGetString(rdr, 0),
                                ServerUtils.XGetDateTime(rdr, 1)
                                );

                            rVal.Add(itm);
                        }
                        rdr.Close();
                    }
                } //using 
            } //using
            return rVal;
        }

        /// <summary>
        /// Удалить все записи с указанным токеном.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aToken">Токен.</param>
        public static void DeleteSharingToken(IWcfQueryContext aCtx, string aToken) {
            using (TransactionManager<SqlConnection, SqlTransaction> tran = aCtx.GetTranManager()) {
                // Both the column and the parameter are upper-cased, so rows whose ORIGINAL_TOKEN
                // differs only in letter case are deleted together.
                string sql = "delete from [dbo].[B2N_TEXT_PARTS] where UPPER([ORIGINAL_TOKEN]) = @Token; ";

                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(tran, sql)) {
                    ServerUtils.AddParam(cmd, "@Token", aToken.Denull().ToUpperInvariant());
                    cmd.ExecuteNonQuery();
                }

                tran.Commit();
            }
        }


        /// <summary>
        /// Регистрация события использования текста - заполнения текстовых частей.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aReportStreamID">GUID потока.</param>
        /// <param name="aYear">Год.</param>
        /// <param name="aMonthID">Месяц.</param>
        /// <param name="aGrp">Группа.</param>
        /// <param name="aToken">Токен.</param>
        public static void RegisterSharingEvent(IWcfQueryContext aCtx, Guid aReportStreamID, int aYear, int aMonthID, int aGrp, string aToken) {
            // Denull runs first, then Right(50) keeps at most the rightmost 50 characters before
            // anything is stored.
            aToken = aToken.Denull().Right(50); //защита от слишком длинных строк
            // The normalised token is derived from the already trimmed token and trimmed again. It
            // is the lower-cased form that GetSharingCount compares against.
            string utok = GetUToken(aToken).Right(50);

            // The time is taken once, before the transaction, and sent as LAST_TIME.
            var now = CommonQueries.UnifiedNowDateTime();

            using (TransactionManager<SqlConnection, SqlTransaction> tran = aCtx.GetTranManager()) {
                // The stored procedure RegisterSharingEvent does the actual write. This side sends
                // both the original token and its normalised form.
                using (SqlCommand cmd = ServerUtils.OpenStoredProcedure(tran, "RegisterSharingEvent")) {
                    ServerUtils.AddParam(cmd, "@ReportStreamID", aReportStreamID);
                    ServerUtils.AddParam(cmd, "@PYear", aYear);
                    ServerUtils.AddParam(cmd, "@MonthID", aMonthID);
                    ServerUtils.AddParam(cmd, "@Grp", aGrp);
                    ServerUtils.AddParam(cmd, "@UToken", utok);
                    ServerUtils.AddParam(cmd, "@LastTime", now, SqlCmdDateOptions.AsSqlDateTime2 | SqlCmdDateOptions.KeepTime);
                    ServerUtils.AddParam(cmd, "@OriginalToken", aToken);
                    cmd.ExecuteNonQuery();
                    // Commit happens inside the command's using block, right after execution.
                    tran.Commit();
                }
            }
        }

        /// <summary>
        /// Нормализовать токен.
        /// </summary>
        /// <param name="aToken">Токен.</param>
        /// <returns>Итог.</returns>
        private static string GetUToken(string aToken) {
            // Lower-casing with the invariant culture gives the same result under any server
            // locale. Both RegisterSharingEvent and the exclusion in GetSharingCount go through
            // here.
            return aToken.Denull().ToLowerInvariant();
        }

        #endregion //"Text Parts Sharing"


        #region "Get Acc Streams For Solver"

        /// <summary>
        /// Загрузить лс, которые могут понадобиться в клиентском окне лицензий.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <returns>Толбл.</returns>
        public static OiDataTable GetAccStreamsForSolver(IWcfQueryContext aCtx) {

            // The column order here must match the order of the values passed to AddRow below.
            OiDataTable rVal = new OiDataTable(
                "AccStreamID", typeof(Guid),
                "Nature", typeof(int),
                "AccStreamName", typeof(string),
                "Inn", typeof(string),
                "Kpp", typeof(string),
                "Category", typeof(int),
                "Giin", typeof(string),
                "AccStreamType", typeof(int),
                "TaxpayerName", typeof(string),
                "ContoraCode1", typeof(string),
                "ContoraCode2", typeof(string),
                "LastYear", typeof(int?),
                "LastMonth", typeof(int?)
                );

            using (IOiDbManager dbSource = aCtx.GetDbManager()) {

                // The related taxpayer, subject, stream type and both receiver offices are loaded
                // eagerly. The query is not materialised, so rows stream from the database while
                // the loop runs inside the using block.
                var rows = dbSource
                    .DbContext
                    .B2NReportStream
                    .Include(x => x.B2NTaxPayer)
                    .Include(x => x.B2NTaxPayer.B2NSubject)
                    .Include(x => x.B2NReportStreamType)
                    .Include(x => x.B2NStateAgencyOffice_ReceiverId)
                    .Include(x => x.B2NStateAgencyOffice_Receiver2Id)
                    ;

                foreach (var item in rows) {

                    PersonNature nature = PersonNature.Undefined;
                    // Only legal and physical persons map to a PersonNature. Any other subject
                    // type skips the stream entirely.
                    switch (item.B2NTaxPayer.B2NSubject.Type) {
                        case (short)SubjectType.JurPerson:
                            nature = PersonNature.JurPerson;
                            break;
                        case (short)SubjectType.PhysPerson:
                            nature = PersonNature.PhysPerson;
                            break;
                        default:
                            continue; //#####################################################
                    }

                    // TaxPayerType goes through Denull before the int cast. The taxpayer name
                    // falls back to FullName when ShortName is null or empty, and a missing
                    // receiver office gives a null code.
                    rVal.AddRow(new object[] {

                        item.Id, //+
                        (int)nature, //+
                        item.Name, //+
                        item.B2NTaxPayer.B2NSubject.Inn, //+
                        item.Kpp, //+
                        (int)item.B2NTaxPayer.TaxPayerType.Denull(), //+
                        item.OfrForeignTaxCode, //+
                        item.B2NReportStreamType.Code, //+
                        item.B2NTaxPayer.B2NSubject.ShortName.CaseNullOrEmpty(item.B2NTaxPayer.B2NSubject.FullName), //+
                        item.B2NStateAgencyOffice_ReceiverId != null ? item.B2NStateAgencyOffice_ReceiverId.Code : null, //+
                        item.B2NStateAgencyOffice_Receiver2Id != null ? item.B2NStateAgencyOffice_Receiver2Id.Code : null, //+
                        item.LastYear,
                        item.LastMonth
                    });
                }
            } //using

            return rVal;
        }

        #endregion //"Get Acc Streams For Solver"

        #region "Get Acc Streams For Map Solver"

        /// <summary>
        /// Загрузить лс, которые могут понадобиться в клиентском окне лицензий.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <returns>Толбл.</returns>
        public static OiDataTable GetAccStreamsForMapSolver(IWcfQueryContext aCtx) {

            // Has the same first thirteen columns as GetAccStreamsForSolver, plus three IDs that
            // link streams to head organisations.
            OiDataTable rVal = new OiDataTable(
                "AccStreamID", typeof(Guid),
                "Nature", typeof(int),
                "AccStreamName", typeof(string),
                "Inn", typeof(string),
                "Kpp", typeof(string),
                "Category", typeof(int),
                "Giin", typeof(string),
                "AccStreamType", typeof(int),
                "TaxpayerName", typeof(string),
                "ContoraCode1", typeof(string),
                "ContoraCode2", typeof(string),
                "LastYear", typeof(int?),
                "LastMonth", typeof(int?),
                "TaxpayerID", typeof(Guid?),
                "SubjectID", typeof(Guid?),
                "MainOrgSubjectID", typeof(Guid?)
                );


            using (IOiDbManager dbSource = aCtx.GetDbManager()) {

                // ToList loads every stream and its related rows into memory before the loop,
                // unlike GetAccStreamsForSolver.
                var rows = dbSource
                    .DbContext
                    .B2NReportStream
                    .Include(x => x.B2NTaxPayer)
                    .Include(x => x.B2NTaxPayer.B2NSubject)
                    .Include(x => x.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(x => x.B2NReportStreamType)
                    .Include(x => x.B2NStateAgencyOffice_ReceiverId)
                    .Include(x => x.B2NStateAgencyOffice_Receiver2Id)
                    .ToList(); //load all to memory

                foreach (var item in rows) {

                    PersonNature nature = PersonNature.Undefined;
                    switch (item.B2NTaxPayer.B2NSubject.Type) {
                        case (short)SubjectType.JurPerson:
                            nature = PersonNature.JurPerson;
                            break;
                        case (short)SubjectType.PhysPerson:
                            nature = PersonNature.PhysPerson;
                            break;
                        default:
                            continue; //#####################################################
                    }

                    Guid? taxpayerID = item.B2NTaxPayer.Id;
                    Guid? subjectID = item.B2NTaxPayer.SubjectId;
                    Guid? mainSubjectID = null;


                    // A subject with branch-office link rows counts as a branch, and the parent
                    // subject of its first link becomes MainOrgSubjectID. Subjects without links
                    // keep null.
                    if ((item.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId != null) && item.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.Any()) {
                        mainSubjectID = item.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault().B2NSubject_ParentId.Id;
                    }


                    // The values must follow the order of the sixteen columns declared above.
                    rVal.AddRow(
                        item.Id,
                        (int)nature,
                        item.Name,
                        item.B2NTaxPayer.B2NSubject.Inn,
                        item.Kpp,
                        (int)item.B2NTaxPayer.TaxPayerType.Denull(),
                        item.OfrForeignTaxCode,
                        item.B2NReportStreamType.Code,
                        item.B2NTaxPayer.B2NSubject.ShortName.CaseNullOrEmpty(item.B2NTaxPayer.B2NSubject.FullName),
                        item.B2NStateAgencyOffice_ReceiverId != null ? item.B2NStateAgencyOffice_ReceiverId.Code : null,
                        item.B2NStateAgencyOffice_Receiver2Id != null ? item.B2NStateAgencyOffice_Receiver2Id.Code : null,
                        item.LastYear,
                        item.LastMonth,

                        taxpayerID,
                        subjectID,
                        mainSubjectID
                        );
                }
            } //using

            return rVal;
        }

        #endregion //"Get Acc Streams For Map Solver"

        #region "Get Main Orgs For Map Solver"

        /// <summary>
        /// Загрузить головные организации, которые могут понадобиться для карты доставки.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <returns>Таблица.</returns>
        public static OiDataTable GetMainOrgsForMapSolver(IWcfQueryContext aCtx) {
            OiDataTable rVal = new OiDataTable(
               "SubjectID", typeof(Guid),
               "TaxpayerID", typeof(Guid),
               "Nature", typeof(int),
               "TaxpayerName", typeof(string),
               "Inn", typeof(string),
               "Kpp", typeof(string),
               "IsArchived", typeof(bool)
               );


            using (IOiDbManager dbSource = aCtx.GetDbManager()) {

                // The filter runs in SQL, so only taxpayers whose subject has no branch-office
                // link rows are returned; the results are then loaded into memory.
                var rows = dbSource
                    .DbContext
                    .B2NTaxPayer
                    .Include(x => x.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(x => x.B2NSubject.B2NLegalPerson)
                    .Include(x => x.B2NSubject.B2NPrivatePerson)
                    .Where(x => x.B2NSubject.B2NBranchOffice_ChildId.Count == 0) // те кто с не нулём - это филлиалы!
                    .ToList(); //load all to memory

                foreach (var item in rows) {

                    PersonNature nature = PersonNature.Undefined;
                    // Subjects that are neither legal nor physical persons are skipped.
                    switch (item.B2NSubject.Type) {
                        case (short)SubjectType.JurPerson:
                            nature = PersonNature.JurPerson;
                            break;
                        case (short)SubjectType.PhysPerson:
                            nature = PersonNature.PhysPerson;
                            break;
                        default:
                            continue; //#####################################################
                    }


                    Guid subjectID = item.SubjectId;
                    Guid taxpayerID = item.Id;
                    string inn = item.B2NSubject.Inn;
                    string kpp = item.B2NSubject.Kpp;
                    bool isArchived = item.Archived;

                    string taxpayerName = null;
                    // Physical persons get the "ИП " prefix in front of FullName, and ShortName is
                    // not used for them.
                    if (item.B2NSubject.Type == (short)SubjectType.PhysPerson) { //физик
                        //для физика добавляем приставку
                        taxpayerName = "ИП " + item.B2NSubject.FullName;

                    } else { //остальные
                        // Other subjects use ShortName and fall back to FullName when ShortName is
                        // null, empty or whitespace. This test is stricter than the
                        // CaseNullOrEmpty used in the stream queries.
                        taxpayerName = item.B2NSubject.ShortName.CaseNullOrWhiteSpace(item.B2NSubject.FullName);
                    }

                    rVal.AddRow(
                        subjectID,
                        taxpayerID,
                        (int)nature,
                        taxpayerName,
                        inn,
                        kpp,
                        isArchived
                        );
                }
            } //using

            return rVal;
        }

        #endregion //Get Main Orgs For Map Solver

        #region "Doc Data For Solver"

        /// <summary>
        /// Получить детальные данные для документа.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aDocID">GUID документа.</param>
        /// <param name="rAccStreamID">Результат: GUID лс.</param>
        /// <param name="rPeriodID">Результат: GUID периода.</param>
        /// <param name="rPeriodYear">Результат: Год периода.</param>
        /// <param name="rPeriodMonth">Результат: месяц периода.</param>
        /// <param name="rTemplateID">Результат: GUID шаблона.</param>
        /// <param name="rTemplTypeID">Результат: GUID типа шаблона.</param>
        /// <returns>True - нормально / не найден GUID документа.</returns>
        public static bool GetDocInfo(
            IWcfQueryContext aCtx,
            Guid aDocID,
            out Guid rAccStreamID,
            out Guid rPeriodID,
            out int rPeriodYear,
            out B2WMonth rPeriodMonth,
            out Guid rTemplateID,
            out Guid rTemplTypeID
            ) {

            // Every output gets a default first, so all of them are assigned on the not-found path
            // too, where the method returns false.
            rAccStreamID = default(Guid);
            rPeriodID = default(Guid);
            rPeriodYear = default(int);
            rPeriodMonth = default(B2WMonth);
            rTemplateID = default(Guid);
            rTemplTypeID = default(Guid);
            bool rVal = false;

            using (IOiDbManager dbm = aCtx.GetDbManager()) {

                // Loads the document with its period and the period's level, filtered by ID.
                // FirstOrDefault gives null when no document matches.
                var doc = dbm
                    .DbContext
                    .B2NDocument
                    .Include(x => x.B2NReportPeriod)
                    .Include(x => x.B2NReportPeriod.B2NReportLevel) //таблицу месяцев!
                    .Where(x => x.Id == aDocID)
                    .FirstOrDefault();
                
                if(doc != null) {
                    // Nullable foreign keys pass through Denull before being returned.
                    rAccStreamID = doc.ReportStreamId.Denull();
                    rPeriodID = doc.ReportPeriodId.Denull();


                    //год и период
                    if ((doc.B2NReportPeriod != null) && (doc.B2NReportPeriod.B2NReportLevel != null)) {
                        // Year and month are filled only when both the period and its level were
                        // loaded; otherwise they keep their defaults. The month is the level's
                        // B2WLevelId cast to B2WMonth.
                        rPeriodYear = doc.B2NReportPeriod.PeriodIndex.Denull();
                        rPeriodMonth = (B2WMonth)doc.B2NReportPeriod.B2NReportLevel.B2WLevelId.Denull();
                    }

                    //шаблон
                    rTemplateID = doc.DocFormId.Denull();
                    // DocTypeId is assigned directly, without Denull.
                    rTemplTypeID = doc.DocTypeId;

                    // True means the document was found, even if the period or template outputs
                    // stayed at their defaults.
                    rVal = true;
                }


            }//using

            return rVal;
        }

        /// <summary>
        /// Получить количество типов докуменов в периоде, для указанного лс.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aReportStreamID">GUID лс.</param>
        /// <param name="aPeriodID">GUID периода.</param>
        /// <param name="aExcludeDocTypeID">GUID типа шаблона который исключить из расчётов (NULL = не исключать).</param>
        /// <returns>Количество.</returns>
        public static int GetDocTypesCountInPeriod(
            IWcfQueryContext aCtx,
            Guid aReportStreamID,
            Guid aPeriodID,
            Guid? aExcludeDocTypeID
            ) {

            // Stays 0 if the query yields no value.
            int rVal = 0;

            using (IOiDbManager dbm = aCtx.GetDbManager()) {

                // Counts distinct DOC_TYPE_ID values among the stream's documents in the period,
                // so several documents of one type count once. Example: types A, A, B give 2, and
                // excluding B gives 1. The exclusion clause and its parameter both depend on
                // aExcludeDocTypeID being non-null.
                string sql =
                 "select count(*) as x " +
                 "from ( " +
                    "select distinct [DOC_TYPE_ID] " +
                    "from [dbo].[B2N_DOCUMENT] " +
                    "where [REPORT_STREAM_ID] = @StreamID and [REPORT_PERIOD_ID] = @PeriodID " +
                    ((aExcludeDocTypeID != null) ? " and [DOC_TYPE_ID] <> @ExcludeDocTypeID " : "") +
                 ") as a;"
                ;

                using (SqlCommand cmd = ServerUtils.CreateTextSqlCommand(dbm, sql)) {

                    ServerUtils.AddParam(cmd, "@StreamID", aReportStreamID);
                    ServerUtils.AddParam(cmd, "@PeriodID", aPeriodID);
                    if (aExcludeDocTypeID != null) ServerUtils.AddParam(cmd, "@ExcludeDocTypeID", aExcludeDocTypeID.Value);

                    ServerUtils.QueryFirstOrDefault(cmd, out rVal);
                }
            } //using

            return rVal;
        }


        #endregion //"Doc Data For Solver"

        /// <summary>
        /// Получить DB-Anchor.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aCreateIfNotExists">Сгенерить если еще нету.</param>
        /// <returns>Якорь.</returns>
        public static string GetDbAnchor(IWcfQueryContext aCtx, bool aCreateIfNotExists) {
            string rVal;
            // A complete set of carriers is returned as decoded, without touching the table.
            rVal = IntReadDbAnchor(aCtx);
            if (rVal.NotNullOrEmpty()) return rVal; //###################################################

            if (aCreateIfNotExists) {
                // Creation replaces all anchor rows, and the value is then re-read through the
                // same decoding path. The caller therefore gets exactly what the table now decodes
                // to.
                IntCreateDbAnchor(aCtx);
                return IntReadDbAnchor(aCtx);
            } else {
                // If creation isn't allowed, a missing or incomplete anchor gives null.
                return null; //##########################################################################
            }
        }


        #region "Permissive System" 

        /// <summary>
        /// Включить/выключить режим разрешительной системы.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aActivate">Включить или нет.</param>
        public static void SetActivationOfPermSystem(IWcfQueryContext aCtx, bool aActivate) {

            using (IOiDbManager dbm = aCtx.GetDbManager()) {


                // Activation upserts the setting: a missing row is added with Value "1", and an
                // existing row is set to "1".
                if (aActivate) {

                    var row =
                        dbm.DbContext.B2NSettings
                        .Where(x => x.Key == cPermSystemModeParam)
                        .FirstOrDefault();

                    if (row == null) {
                        dbm.DbContext.B2NSettings.Add(
                            new B2NSettings() { Key = cPermSystemModeParam, Value = "1", DisplayName = "Режим безопасности" }
                        );
                    } else {
                        row.Value = "1";
                    }

                    // SaveChanges writes the insert or the update through the manager's DbContext.
                    dbm.DbContext.SaveChanges();


                } else {

                    // Deactivation only sets an existing row to "0". With no row, nothing is
                    // inserted, and IsPermSystemActive already reads a missing row as inactive.
                    var row =
                        dbm.DbContext.B2NSettings
                        .Where(x => x.Key == cPermSystemModeParam)
                        .FirstOrDefault();

                    if (row != null) {
                        row.Value = "0";
                    }

                    dbm.DbContext.SaveChanges();

                }


            }//using
        }

        /// <summary>
        /// Проверить активация ли режима разрешительной системы.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <returns>Да/нет.</returns>
        public static bool IsPermSystemActive(IWcfQueryContext aCtx) {
            // Defaults to inactive when the setting row is missing.
            bool rVal = false;
            using (IOiDbManager dbm = aCtx.GetDbManager()) {

                var row =
                    dbm.DbContext.B2NSettings
                    .Where(x => x.Key == cPermSystemModeParam)
                    .FirstOrDefault();

                if(row != null) {
                    // Only the exact string "1" counts as active. "0", an empty value or any other
                    // text is inactive.
                    rVal = row.Value == "1";
                }

            }//using

            return rVal;
        }

        /// <summary>
        /// Получить количество типов документов в периоде с учётом разрешительной системы.
        /// </summary>
        /// <param name="aCtx">Контекст.</param>
        /// <param name="aAccStreamID">ID потока.</param>
        /// <param name="aPeriodID">GUID периода.</param>
        /// <param name="aExcludeTemplTypeID">GUID типа шаблона который исключить из расчётов (NULL = не исключать).</param>
        /// <param name="aForImnsFolder">True - для корневой папки ИМНС.</param>
        /// <returns>Количество.</returns>
        public static int GetDocTypesCountForTaxmon(
            IWcfQueryContext aCtx,
            Guid aAccStreamID,
            Guid aPeriodID,
            Guid? aExcludeTemplTypeID,
            bool aForImnsFolder
            ) {

            // For the IMNS root folder the count is always 0, and the database is not queried.
            if (aForImnsFolder) return 0; //###################################################################################

            // Otherwise the result is the same as GetDocTypesCountInPeriod for the given stream
            // and period.
            return GetDocTypesCountInPeriod(aCtx, aAccStreamID, aPeriodID, aExcludeTemplTypeID);
        }



        #endregion //"Permissive System"

    }//class SolverQueries
}
