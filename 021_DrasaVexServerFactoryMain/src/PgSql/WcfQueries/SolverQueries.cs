/*
 * Stores and reads a twelve-digit database anchor, rows of B2N_LICENSES, per-token usage events in
 * B2N_TEXT_PARTS, and lookup tables of report streams, main organisations and document details.
 * The anchor is hidden in a table whose rows mostly carry nothing: GenerateAnchorList packs one
 * digit and its slot number into the GUID ID of twelve rows, mixes them with filler rows, and
 * IntCreateDbAnchor writes the whole set after deleting what was there. IntReadDbAnchor scans
 * every row, keeps only IDs that pass the marker check in UnpackDbAnchorItem, and rebuilds the
 * digit string; GetDbAnchor ties reading and recreation together. RegisterSharingEvent keeps at
 * most one row per stream, period, group and lowercased token, which GetSharingCount and
 * GetSharingList then filter by a time window. Each public method opens its own database manager
 * or transaction manager from the passed context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Npgsql;
using System.Data.Common;
using System.Data.Entity;
using Csla.Data;
using DrasaVex.Server.Solver;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using DrasaVex.Server.Factory.Main.PgSql.Util;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries {
    /// <summary>
    /// Запросы подсистемы "Решатель".
    /// </summary>
    internal static class SolverQueries {

        #region constants & nested declarations

        /// <summary>
        /// The anchor is a string of this many decimal digits; both the read and the create path
        /// size their arrays and loops by it, and slot numbers encoded in row IDs must stay below
        /// it.
        /// </summary>
        private const int cDbAnchorLength = 12;
        /// <summary>
        /// Marker rule shared by pack, unpack and the filler generator: a row ID carries a digit
        /// only when the six hex characters at offset 1 of its GUID string, taken as a number,
        /// leave remainder cAnchorRem on division by this value. Changing either constant makes
        /// every stored anchor unreadable, so GetDbAnchor with creation allowed would replace it
        /// with new random digits.
        /// </summary>
        private const int cAnchorDiv = 337;
        private const int cAnchorRem = 187;

        /// <summary>
        /// Key of the B2NSettings row that holds "1" or "0" for the mode written by
        /// SetActivationOfPermSystem and read by IsPermSystemActive.
        /// </summary>
        private const string cPermSystemModeParam = "SecurityMode";

        /// <summary>
        /// One row of the anchor table as inserted by IntCreateDbAnchor; only ID carries a digit,
        /// every other field is filled with random values in GenerateAnchorList.
        /// </summary>
        private class AnchorItem {
            public Guid ID;
            public long SubDocID;
            public string DcCookie;
            public int DcType;
            public int DcState;
            public int LegFlag;
        }

        #endregion

        #region private anchor implementation

        /// <summary>
        /// Прочитать anchor.
        /// Вернуть anchor по имеющемуся или null.
        /// </summary>
        private static string IntReadDbAnchor(IWcfQueryContext aCtx) {
            // cc holds one digit per slot and starts as '?', done marks which slots were filled;
            // the '?' never reaches a caller because any unfilled slot makes the method return
            // null.
            char[] cc = new char[cDbAnchorLength];
            bool[] done = new bool[cDbAnchorLength];
            //---инициализация
            for (int i = 0; i < cDbAnchorLength; i++) {
                done[i] = false;
                cc[i] = '?';
            }
            //---чтение
            using (IOiDbManager man = aCtx.GetDbManager()) {
                // Every row is scanned; rows whose ID fails the marker check are skipped without
                // error, and when two marked rows name the same slot, the one read later
                // overwrites the earlier.
                string sql = "SELECT ID, SUBDOC_ID, DC_COOKIE, DC_TYPE, DC_STATE, LEGACY_FLAG from " + AnchorTableName() + ";";
                using (NpgsqlCommand cmd = man.CreateTextSqlCommand(sql)) {
                    using (var rd = cmd.XExecuteReader(CommandBehavior.SingleResult)) {
                        while (rd.Read()) {
                            string sid = rd.XGetGuid(0).ToString();
                            int num, info;
                            if (UnpackDbAnchorItem(sid, out num, out info)) {
                                // Unpacking can give slot and digit values up to 15, since each
                                // comes from one hex character XORed with a mask, so this filter
                                // keeps only slots 0–11 and digits 0–9; for example slot 3 with
                                // digit 5 sets cc[3] to '5'.
                                if (num >= 0 && num < cDbAnchorLength && info >= 0 && info < 10) {
                                    cc[num] = (char)('0' + info);
                                    done[num] = true;
                                }
                            }
                        }//while rd
                        rd.Close();
                    }//using rd
                }//using cmd
            }//using man
            //---проверка
            if (done.Any(x => !x)) {
                return null;
            }
            else return new string(cc);
        }

        /// <summary>
        /// Создание новой anchor.
        /// Формируем набор записей и сохраняем.
        /// </summary>
        private static void IntCreateDbAnchor(IWcfQueryContext aCtx) {
            //---сформируем комплект записей
            List<AnchorItem> lst = GenerateAnchorList();
            // The anchor rows are generated before the transaction opens, so if
            // GetEmptyDbAnchorItem throws, the existing table is left untouched.
            string sql;
            //---удаляем всю таблицу и каждую запись добавляем заново
            using (TransactionManager<NpgsqlConnection, NpgsqlTransaction> tm = aCtx.GetTranManager()) {
                //---удалим все записи из таблицы
                sql = "delete from " + AnchorTableName() + "; ";
                // All old rows go first so the previous anchor cannot mix with the new one; the
                // delete and every insert share this transaction manager and are committed
                // together by the single Commit below.
                using (NpgsqlCommand cmd = tm.CreateTextSqlCommand(sql)) {
                    cmd.XExecuteNonQuery();
                }
                //---вставляем записи одну за другой
                foreach (var item in lst) {
                    // Each of the 62 to 111 rows gets its own parameterised insert; the ID GUID is
                    // the only column IntReadDbAnchor later decodes.
                    sql = "insert into " + AnchorTableName() + " (ID, SUBDOC_ID, DC_COOKIE, DC_TYPE, DC_STATE, LEGACY_FLAG ) Values (@ID, @SUBDOC_ID, @DC_COOKIE, @DC_TYPE, @DC_STATE, @LEGACY_FLAG );";
                    using (NpgsqlCommand cmd = tm.CreateTextSqlCommand(sql)) {
                        cmd.AddParam("ID", item.ID);
                        cmd.AddParam("SUBDOC_ID", item.SubDocID);
                        cmd.AddParam("DC_COOKIE", item.DcCookie.Denull());
                        cmd.AddParam("DC_TYPE", item.DcType);
                        cmd.AddParam("DC_STATE", item.DcState);
                        cmd.AddParam("LEGACY_FLAG", item.LegFlag);
                        cmd.XExecuteNonQuery();
                    }//using cmd
                }//foreach
                tm.Commit();
            }//using tm
        }

        /// <summary>
        /// Имя таблицы anchor.
        /// </summary>
        private static string AnchorTableName() {
            // The table name is built at run time from the string fragments below rather than
            // written as one literal; reading and creating both call this so they always use the
            // same table.
            string frag1 = "C";
            string frag2 = "N_S";
            string salt1 = "E_D";
            frag1 = salt1 + frag1;
            frag2 = frag2 + "TAT" + frag1;
            return "B2" + frag2;
        }

        /// <summary>
        /// Запаковать данные в одну запись.
        /// </summary>
        private static string PackDbAnchorItem(string aSrc, int aNum, int aInfo) {
            // Forces the marker onto the GUID: the six hex characters at offset 1 are rounded down
            // to a multiple of cAnchorDiv and cAnchorRem is added. Example: 0x123456 is 1193046,
            // 1193046 / 337 = 3540, 3540 * 337 + 187 = 1193167, written back as "1234cf", and
            // 1193167 % 337 is 187.
            string sid = aSrc;
            // первые шесть символов делаем остатком от деления на число
            int tv = int.Parse(aSrc.XSubstring(1, 6), System.Globalization.NumberStyles.HexNumber);
            int div = tv / cAnchorDiv;
            tv = div * cAnchorDiv + cAnchorRem;
            // Six hex characters hold at most 0xffffff (16777215); for values from 16777208 up the
            // rounded result is 16777208 + 187 = 16777395, which is too long, so one divisor is
            // subtracted to give 16777058, which still leaves remainder 187.
            if (tv > 0xffffff) {
                tv -= cAnchorDiv;
            }
            string t = tv.ToString("x6");
            sid = ReplaceStrFragment(sid, t, 1, 6);
            //запишем значения
            int td = (aNum ^ 13);
            sid = ReplaceStrFragment(sid, td.ToString("x1"), 27, 1);
            td = (aInfo ^ 9);
            sid = ReplaceStrFragment(sid, td.ToString("x1"), 31, 1);
            return sid;
        }

        /// <summary>
        /// Распаковать данные из записи.
        /// Если проверка не прошла - возвращает false.
        /// </summary>
        private static bool UnpackDbAnchorItem(string aSrc, out int rNum, out int rInfo) {
            // Outputs are zeroed first so every failing path still returns defined values
            // alongside false.
            rNum = 0;
            rInfo = 0;
            // Only the 36-character hyphenated form is accepted; IntReadDbAnchor passes
            // Guid.ToString(), which produces that form.
            if (aSrc.IsNullOrEmpty() || aSrc.Length != 36) return false;
            //---первые шесть символов
            int tt = int.Parse(aSrc.XSubstring(1, 6), System.Globalization.NumberStyles.HexNumber);
            // Marker check: "1234cf" from the packing example passes, while a random GUID fails
            // 336 times out of 337 on average, which is why most filler rows need no special
            // handling.
            if ((tt % cAnchorDiv) != cAnchorRem) return false;
            //---значения
            rNum = int.Parse(aSrc.XSubstring(27, 1), System.Globalization.NumberStyles.HexNumber) ^ 13;
            rInfo = int.Parse(aSrc.XSubstring(31, 1), System.Globalization.NumberStyles.HexNumber) ^ 9;
            return true;
        }

        /// <summary>
        /// Сгенерировать guid, не подходящий под условие:
        /// первые шесть символов guid, записанные в числовом виде, не должны при делении на 337 давать остаток 187.
        /// снача берём guid, если не получается, то повторяем до 100 раз.
        /// </summary>
        private static string GetEmptyDbAnchorItem() {
            // Up to 100 fresh GUIDs are tried, each failing the marker rule with chance 336/337,
            // so a row whose ID could be read as a digit is never stored as filler.
            for (int i = 0; i < 100; i++) {
                string sid = Guid.NewGuid().ToString();
                int tt = int.Parse(sid.XSubstring(1, 6), System.Globalization.NumberStyles.HexNumber);
                if ((tt % cAnchorDiv) != cAnchorRem) return sid;
            }
            // Reached only if all 100 tries hit the marker; GenerateAnchorList then throws out of
            // IntCreateDbAnchor before any row is deleted.
            throw new InvalidOperationException("Cannot read database serial number.");
        }

        /// <summary>
        /// Заменить фрагмент строки
        /// </summary>
        private static string ReplaceStrFragment(string aSrc, string aWith, int aStart, int aLen) {
            // Splices aWith over aLen characters starting at aStart; PackDbAnchorItem always
            // passes a replacement as long as aLen, so the result keeps 36 characters, e.g.
            // "a123456b…" with "1234cf" at 1, 6 becomes "a1234cfb…".
            return aSrc.XSubstring(0, aStart) + aWith + aSrc.XSubstring(aStart + aLen);
        }

        /// <summary>
        /// Builds the complete row set for IntCreateDbAnchor: twelve marked rows with random
        /// digits, 50–99 filler rows, a shuffle, and random values for the non-ID columns.
        /// </summary>
        private static List<AnchorItem> GenerateAnchorList() {
            Random rnd = new Random();
            //---сгенерируем 12 случайных значений
            int[] info = new int[cDbAnchorLength];
            // Random.Next excludes its upper bound, so the first digit is 1–9 and the anchor never
            // starts with zero, while the other eleven digits are 0–9.
            info[0] = rnd.Next(1, 10);
            for (int i = 1; i < cDbAnchorLength; i++) {
                info[i] = rnd.Next(0, 10);
            }
            //---создадим сформируем guid-ы подходящие под условие вместе с информацией
            var lst = new List<AnchorItem>();
            // Before shuffling, row i carries slot i; the slot number goes inside the ID, so list
            // order carries no meaning.
            for (int i = 0; i < cDbAnchorLength; i++) {
                var item = new AnchorItem();
                string fc = PackDbAnchorItem(Guid.NewGuid().ToString(), i, info[i]);
                item.ID = new Guid(fc);
                lst.Add(item);
            }
            //---добавим ещё от 50 до 100 записей
            int count = rnd.Next(50, 100);
            for (int i = 0; i < count; i++) {
                var item = new AnchorItem();
                string fc = GetEmptyDbAnchorItem();
                item.ID = new Guid(fc);
                lst.Add(item);
            }
            //---сделаем 5000 случайных перестановок в списке
            for (int i = 0; i < 5000; i++) {
                int n1 = rnd.Next(0, lst.Count);
                int n2 = rnd.Next(0, lst.Count);
                if (n1 == n2) continue;
                var t = lst[n2];
                lst[n2] = lst[n1];
                lst[n1] = t;
            }
            //---укажем случайные значения для каждой записи
            long subDocID = 25;
            foreach (var item in lst) {
                var dbi = item;
                subDocID += rnd.Next(4, 40);
                dbi.SubDocID = subDocID;
                // Each cookie is the Base64 of UTF-8 text "SID:" followed by a fresh GUID without
                // hyphens and ";".
                string ctx = "SID:" + Guid.NewGuid().ToString().DeleteChar('-') + ";";
                dbi.DcCookie = Convert.ToBase64String(Stuff.UTF8WithoutBom.GetBytes(ctx));
                // Next(0, 101) yields 0–100, so DcType is 1 for 80 of the 101 outcomes and
                // otherwise 3 or 4.
                if (rnd.Next(0, 101) < 80) {
                    dbi.DcType = 1;
                }
                else {
                    dbi.DcType = rnd.Next(3, 5);
                }
                // DcState is 3 for 90 of 101 outcomes and otherwise 1 or 2; LegFlag below is 0 for
                // 94 of 101 outcomes and otherwise 1.
                if (rnd.Next(0, 101) < 90) {
                    dbi.DcState = 3;
                }
                else {
                    dbi.DcState = rnd.Next(1, 3);
                }
                dbi.LegFlag = rnd.Next(0, 101) < 94 ? 0 : 1;
            }//foreach
            return lst;
        }

        #endregion

        #region private records implementation

        /// <summary>
        /// Получить все записи для сервиса решателя.
        /// </summary>
        public static List<SolvRecord> GetAllRecords(IWcfQueryContext aCtx) {
            // Reads every row with no filter; the ordinals passed to the reader calls must follow
            // the order of the SELECT list, and DONT_REMIND_LATER is stored as an integer and
            // turned into a bool by testing for non-zero.
            var rlist = new List<SolvRecord>();
            using (IOiDbManager man = aCtx.GetDbManager()) {
                string sql = "SELECT ID, MAIN_TYPE, SUB_TYPE, BIND_TYPE, TERM_YEAR, TERM_MONTH, INN, KPP, SID, USERS_COUNT, BRANCHES_COUNT, ITEMS_COUNT, ANCHOR, KEY_NUM, SIGNATURE, DONT_REMIND_LATER, UNIQUE_HASH FROM B2N_LICENSES ";
                using (NpgsqlCommand cmd = man.CreateTextSqlCommand(sql)) {
                    using (var rd = cmd.XExecuteReader(CommandBehavior.SingleResult)) {
                        while (rd.Read()) {
                            var r = new SolvRecord();
                            r.ID = rd.XGetGuid(0);
                            r.MainType = rd.XGetInt32(1, 0);
                            r.SubType = rd.XGetInt32(2, 0);
                            r.BindType = rd.XGetInt32(3, 0);
                            r.TermYear = rd.XGetInt32(4, 0);
                            r.TermMonth = rd.XGetInt32(5, 0);
                            r.Inn = rd.XGetString(6);
                            r.Kpp = rd.XGetString(7);
                            r.SID = rd.XGetString(8);
                            r.UsersCount = rd.XGetInt32(9, 0);
                            r.BranchesCount = rd.XGetInt32(10, 0);
                            r.ItemsCount = rd.XGetInt32(11, 0);
                            r.Anchor = rd.XGetString(12);
                            r.KeyNum = rd.XGetInt32(13, 0);
                            r.Signature = rd.XGetString(14);
                            r.DontRemindLater = rd.XGetInt32(15, 0) != 0;
                            r.UniqueHash = rd.XGetString(16);
                            rlist.Add(r);
                        }
                        rd.Close();
                    }
                }
            }
            return rlist;
        }

        /// <summary>
        /// Добавить новую запись.
        /// </summary>
        public static bool AddRecord(IWcfQueryContext aCtx, SolvRecord aRecord) {
            bool result = false;
            //---присвоим id в случае его отсутствия
            if (aRecord.ID.XIsEmpty()) {
                aRecord.ID = Guid.NewGuid();
            }
            //---сохраняем
            using (IOiDbManager man = aCtx.GetDbManager()) {
                //---проверка на существование записи с уникальными хэш
                bool exists = false;
                // Duplicates are detected only for a non-empty hash, so records with a null or
                // empty hash are always inserted; the check and the insert use the same manager.
                if (aRecord.UniqueHash.NotNullOrEmpty()) {
                    if (IntHasUniqueHash(man, aRecord.UniqueHash)) {
                        exists = true;
                    }
                }
                if (exists == false) {
                    var dc = new B2NLicenses();
                    dc.Id = aRecord.ID;
                    dc.MainType = aRecord.MainType;
                    dc.SubType = aRecord.SubType;
                    dc.BindType = aRecord.BindType;
                    dc.TermYear = aRecord.TermYear;
                    dc.TermMonth = aRecord.TermMonth;
                    dc.Inn = aRecord.Inn;
                    dc.Kpp = aRecord.Kpp;
                    dc.Sid = aRecord.SID;
                    dc.UsersCount = aRecord.UsersCount;
                    dc.BranchesCount = aRecord.BranchesCount;
                    dc.ItemsCount = aRecord.ItemsCount;
                    dc.Anchor = aRecord.Anchor;
                    dc.KeyNum = aRecord.KeyNum;
                    dc.Signature = aRecord.Signature;
                    // The bool is stored as 1 or 0, matching how GetAllRecords reads it back.
                    dc.DontRemindLater = aRecord.DontRemindLater ? 1:0;
                    dc.UniqueHash = aRecord.UniqueHash;
                    man.DbContext.B2NLicenses.Add(dc);
                    man.DbContext.XSaveChanges();
                    result = true;
                }
            }//using man
            return result;
        }

        /// <summary>
        /// Добавить комплект новых записей.
        /// </summary>
        public static int AddRecords(IWcfQueryContext aCtx, List<SolvRecord> aRecords) {
            // Each record goes through its own AddRecord call and manager, in list order, so a
            // later record with the same hash as an earlier one in the list is found by the check
            // and skipped; the result counts only inserted records.
            int result = 0;
            foreach (var rc in aRecords) {
                if (AddRecord(aCtx, rc)) {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Удалить запись.
        /// </summary>
        public static void DeleteRecord(IWcfQueryContext aCtx, Guid aID) {
            // Each delete runs in its own transaction; an ID with no matching row deletes nothing
            // and the commit still runs.
            using (TransactionManager<NpgsqlConnection, NpgsqlTransaction> tm = aCtx.GetTranManager()) {
                string sql = "delete from B2N_LICENSES where ID = @Id; ";
                using (NpgsqlCommand cmd = tm.CreateTextSqlCommand(sql)) {
                    cmd.AddParam("Id", aID);
                    cmd.XExecuteNonQuery();
                }
                tm.Commit();
            }//using tm
        }

        /// <summary>
        /// Удалить набор записей.
        /// </summary>
        public static void DeleteRecords(IWcfQueryContext aCtx, List<Guid> aIDs) {
            // Records are deleted one by one, each in a separate transaction, in list order.
            foreach (var id in aIDs) {
                DeleteRecord(aCtx, id);
            }
        }

        /// <summary>
        /// Имеется ли лицензия с таким уникальным хэш?
        /// </summary>
        public static bool HasUniqueHash(IWcfQueryContext aCtx, string aUniqueHash) {
            // Public wrapper that opens its own manager; AddRecord calls the private version with
            // the manager it already holds.
            using (IOiDbManager man = aCtx.GetDbManager()) {
                return IntHasUniqueHash(man, aUniqueHash);
            }//using man
        }

        /// <summary>
        /// Имеется ли лицензия с таким уникальным хэш?
        /// </summary>
        private static bool IntHasUniqueHash(IOiDbManager aMan, string aUniqueHash) {
            // EXISTS is turned into 1 or 0 so a single integer can be read; if nothing is read,
            // res stays 0 and the answer is false.
            string sql = "select case when exists (select 1 from B2N_LICENSES where UNIQUE_HASH = @UniqueHash Limit 1) then 1 else 0 end AS x;";
            int res = 0;
            using (NpgsqlCommand cmd = aMan.CreateTextSqlCommand(sql)) {
                cmd.AddParam("UniqueHash", aUniqueHash);
                cmd.QueryFirstOrDefault(out res, 0);
            }//using cmd
            return res != 0;
        }

        #endregion

        #region private sessions implementation

        /// <summary>
        /// Получить количество отчётов данного вида и за данный период, отправленных с разных ip-адресов, для одного отчётного комплекта.
        /// </summary>
        public static int GetSharingCount(IWcfQueryContext aCtx, Guid aReportStreamID, int aYear, int aMonthID, int aGrp, string aExcludeToken, double aSeekRange) {
            int result = 0;
            using (IOiDbManager man = aCtx.GetDbManager()) {
                // The window ends now and starts aSeekRange days earlier, fractions allowed: 0.5
                // moves the cut point back 12 hours, and rows with LAST_TIME at or after it are
                // counted.
                var cutDt = CommonQueries.UnifiedNowDateTime().AddDays(-aSeekRange);
                // The UTOKEN clause and its parameter are both added only when an exclusion token
                // is given, so the SQL text and the parameter list always match.
                string sql = "SELECT count(*) as x from B2N_TEXT_PARTS where REPORT_STREAM_ID = @StreamID and PYEAR = @PYear and MONTH_ID = @MonthID and GRP = @Grp and "
                    + ((aExcludeToken.NotNullOrEmpty()) ? "UTOKEN <> @UToken and " : "")
                    + "LAST_TIME >= @LastTime;";
                using (NpgsqlCommand cmd = man.CreateTextSqlCommand(sql)) {
                    cmd.AddParam("StreamID", aReportStreamID);
                    cmd.AddParam("PYear", aYear);
                    cmd.AddParam("MonthID", aMonthID);
                    cmd.AddParam("Grp", aGrp);
                    if (aExcludeToken.NotNullOrEmpty()) {
                        // The token is lowercased the same way RegisterSharingEvent builds UTOKEN,
                        // so the exclusion ignores letter case.
                        cmd.AddParam("UToken", GetUToken(aExcludeToken));
                    }
                    cmd.AddParam("LastTime", cutDt, SqlCmdDateOptions.AsSqlDateTime2 | SqlCmdDateOptions.KeepTime);
                    // Counts rows, not tokens; because RegisterSharingEvent collapses duplicates
                    // to one row per stream, period, group and lowercased token, this is normally
                    // the number of other tokens seen in the window.
                    cmd.QueryFirstOrDefault(out result, 0);
                }
            }//using man
            return result;
        }

        /// <summary>
        /// Получить список записей с данными.
        /// </summary>
        public static List<Tuple<string, DateTime>> GetSharingList(IWcfQueryContext aCtx, Guid aReportStreamID, int aYear, int aMonthID, int aGrp, double aSeekRange) {
            var rlist = new List<Tuple<string, DateTime>>();
            using (IOiDbManager man = aCtx.GetDbManager()) {
                // Same cut point and filters as GetSharingCount but with no token exclusion; each
                // row returns ORIGINAL_TOKEN with the case it was registered in, plus its last
                // time.
                var cutDt = CommonQueries.UnifiedNowDateTime().AddDays(-aSeekRange);
                string sql = "SELECT ORIGINAL_TOKEN, LAST_TIME from B2N_TEXT_PARTS "
                    + "where REPORT_STREAM_ID = @StreamID and PYEAR = @PYear and MONTH_ID = @MonthID and GRP = @Grp and LAST_TIME >= @LastTime;";
                using (NpgsqlCommand cmd = man.CreateTextSqlCommand(sql)) {
                    cmd.AddParam("StreamID", aReportStreamID);
                    cmd.AddParam("PYear", aYear);
                    cmd.AddParam("MonthID", aMonthID);
                    cmd.AddParam("Grp", aGrp);
                    cmd.AddParam("LastTime", cutDt, SqlCmdDateOptions.AsSqlDateTime2 | SqlCmdDateOptions.KeepTime);
                    using (var rd = cmd.XExecuteReader(CommandBehavior.SingleResult)) {
                        while (rd.Read()) {
                            var rc = new Tuple<string,DateTime> (rd.XGetString(0), rd.XGetDateTime(1) );
                            rlist.Add(rc);
                        }
                        rd.Close();
                    }
                }
            }//using man
            return rlist;
        }

        /// <summary>
        /// Получить перечень всех токенов записей сейшенов.
        /// В перечень включаются токены, которые совпадают по точному соответствию регистров.
        /// К примеру, "ABCD" - это отдельный токен от "abcd".
        /// </summary>
        public static List<Tuple<string, DateTime>> GetAllSharingTokensList(IWcfQueryContext aCtx) {
            var rlist = new List<Tuple<string, DateTime>>();
            using (IOiDbManager man = aCtx.GetDbManager()) {
                // DISTINCT on ORIGINAL_TOKEN is case-sensitive, so case variants appear as
                // separate entries; the subquery takes the latest LAST_TIME for each over every
                // stream and period, and ordering by UPPER puts the variants next to each other.
                string sql = "select a.ORIGINAL_TOKEN, (select max(b.LAST_TIME) from B2N_TEXT_PARTS AS b where b.ORIGINAL_TOKEN = a.ORIGINAL_TOKEN ) AS LAST_TIME "
                    + "from ( SELECT distinct ORIGINAL_TOKEN FROM B2N_TEXT_PARTS ) AS a "
                    + "order by UPPER(a.ORIGINAL_TOKEN);";
                using (NpgsqlCommand cmd = man.CreateTextSqlCommand(sql)) {
                    using (var rd = cmd.XExecuteReader(CommandBehavior.SingleResult)) {
                        while (rd.Read()) {
                            var rc = new Tuple<string, DateTime> (rd.XGetString(0), rd.XGetDateTime(1) );
                            rlist.Add(rc);
                        }
                        rd.Close();
                    }
                }
            }//using man
            return rlist;
        }

        /// <summary>
        /// Удалить токен сессий.
        /// Нечувствительно к регистрам.
        /// </summary>
        public static void DeleteSharingToken(IWcfQueryContext aCtx, string aToken) {
            using (TransactionManager<NpgsqlConnection, NpgsqlTransaction> tm = aCtx.GetTranManager()) {
                // UPPER on the column and ToUpperInvariant on the parameter make the delete remove
                // every case variant of the token across all streams and periods.
                string sql = "delete from B2N_TEXT_PARTS where UPPER(ORIGINAL_TOKEN) = @Token; ";
                using (NpgsqlCommand cmd = tm.CreateTextSqlCommand(sql)) {
                    cmd.AddParam("Token", aToken.Denull().ToUpperInvariant());
                    cmd.XExecuteNonQuery();
                }
                tm.Commit();
            }//using tm
        }

        /// <summary>
        /// Зарегистрировать факт обращения к решателю при формировании документа.
        /// </summary>
        public static void RegisterSharingEvent(IWcfQueryContext aCtx, Guid aReportStreamID, int aYear, int aMonthID, int aGrp, string aToken) {
            //---перезапишем, чтобы соответствовало слоту
            aToken = aToken.Denull().Right(50);
            // ORIGINAL_TOKEN keeps only the last 50 characters of the token, and UTOKEN is the
            // lowercase of that, cut to 50 again, so both fit the same length.
            string uToken = GetUToken(aToken).Right(50);
            // One timestamp is taken before any query and used for both the update and the insert
            // paths.
            DateTime tmstamp = CommonQueries.UnifiedNowDateTime();
            using (IOiDbManager man = aCtx.GetDbManager()) {
                using (var tran = man.BeginTransaction()) {
                    int allCount = 0;
                    // Counts existing rows for this exact key; the outcome picks one of three
                    // paths below.
                    string sql = "select COUNT(*) AS x from B2N_TEXT_PARTS where REPORT_STREAM_ID = @StreamID and PYEAR = @PYear and MONTH_ID = @MonthID and GRP = @Grp and UTOKEN = @UToken;";
                    using (var cmd = tran.CreateTextSqlCommand(sql)) {
                        cmd.AddParam("StreamID", aReportStreamID);
                        cmd.AddParam("PYear", aYear);
                        cmd.AddParam("MonthID", aMonthID);
                        cmd.AddParam("Grp", aGrp);
                        cmd.AddParam("UToken", uToken);
                        cmd.QueryFirstOrDefault(out allCount, 0);
                    }//using cmd
                    // Exactly one row: only its LAST_TIME is refreshed, and its ORIGINAL_TOKEN
                    // keeps the case from when it was first stored.
                    if (allCount == 1) {
                        sql = "Update B2N_TEXT_PARTS Set LAST_TIME = @LastTime where REPORT_STREAM_ID = @StreamID and PYEAR = @PYear and MONTH_ID = @MonthID and GRP = @Grp and UTOKEN = @UToken;";
                        using (var cmd = tran.CreateTextSqlCommand(sql)) {
                            cmd.AddParam("StreamID", aReportStreamID);
                            cmd.AddParam("PYear", aYear);
                            cmd.AddParam("MonthID", aMonthID);
                            cmd.AddParam("Grp", aGrp);
                            cmd.AddParam("UToken", uToken);
                            cmd.AddParam("LastTime", tmstamp, SqlCmdDateOptions.AsSqlDateTime2 | SqlCmdDateOptions.KeepTime);
                            cmd.XExecuteNonQuery();
                        }//using cmd
                    }
                    else {
                        // More than one row: all of them are deleted before the insert below, so
                        // the key ends with a single row; with zero rows only the insert runs.
                        if (allCount > 1) {
                            sql = "Delete from B2N_TEXT_PARTS where REPORT_STREAM_ID = @StreamID and PYEAR = @PYear and MONTH_ID = @MonthID and GRP = @Grp and UTOKEN = @UToken;";
                            using (var cmd = tran.CreateTextSqlCommand(sql)) {
                                cmd.AddParam("StreamID", aReportStreamID);
                                cmd.AddParam("PYear", aYear);
                                cmd.AddParam("MonthID", aMonthID);
                                cmd.AddParam("Grp", aGrp);
                                cmd.AddParam("UToken", uToken);
                                cmd.XExecuteNonQuery();
                            }//using cmd
                        }
                        // The new row gets a fresh ID and is saved through the DbContext of the
                        // same manager that opened the transaction.
                        var dc = new B2NTextParts();
                        dc.Id = Guid.NewGuid();
                        dc.ReportStreamId = aReportStreamID;
                        dc.Pyear = aYear;
                        dc.MonthId = aMonthID;
                        dc.Grp = aGrp;
                        dc.Utoken = uToken;
                        dc.LastTime = tmstamp;
                        dc.OriginalToken = aToken;
                        man.DbContext.B2NTextParts.Add(dc);
                        man.DbContext.XSaveChanges();
                    }
                    tran.Commit();
                }//using tran
            }//using man
        }

        /// <summary>
        /// Lowercases with the invariant culture so token comparison ignores case;
        /// RegisterSharingEvent and GetSharingCount both use it, so stored and compared keys agree.
        /// </summary>
        private static string GetUToken(string aToken) {
            return aToken.Denull().ToLowerInvariant();
        }

        #endregion

        #region private forged implementation

        /// <summary>
        /// Получить список потоков отчётности в данных решателя для определения знаков 99 и 199 для номера ИФНС.
        /// </summary>
        public static OiDataTable GetAccStreamsForSolver(IWcfQueryContext aCtx) {
            // The column order declared here must match the argument order of AddRow below;
            // LastYear and LastMonth are nullable.
            var tbl = new OiDataTable(
                  "AccStreamID", typeof(Guid)
                , "Nature", typeof(int), "AccStreamName", typeof(string), "Inn", typeof(string), "Kpp", typeof(string)
                , "Category", typeof(int), "Giin", typeof(string), "AccStreamType", typeof(int), "TaxpayerName", typeof(string)
                , "ContoraCode1", typeof(string), "ContoraCode2", typeof(string), "LastYear", typeof(int?), "LastMonth", typeof(int?)
                );
            using (IOiDbManager man = aCtx.GetDbManager()) {
                // The taxpayer, its subject, the stream type and both receivers are loaded by
                // Include as part of this query, and the loop iterates the query directly.
                IQueryable<B2NReportStream> cursor =
                    from x in man.DbContext.B2NReportStream.Include(x => x.B2NTaxPayer).Include(x => x.B2NTaxPayer.B2NSubject).Include(x => x.B2NReportStreamType)
                    .Include(x => x.Receiver).Include(x => x.Receiver2)
                    select x;
                foreach (var item in cursor) {
                    // Subject type 0 maps to Individual and 1 to Legal; any other type reaches
                    // continue, which skips the stream entirely, so the initial Legal value is
                    // always replaced before use.
                    PersonNature? pn = PersonNature.Legal;
                    switch (item.B2NTaxPayer.B2NSubject.Type) {
                        case 0:
                            pn = PersonNature.Individual;
                            break;
                        case 1:
                            pn = PersonNature.Legal;
                            break;
                        default:
                            continue;
                    }
                    // Category comes from the taxpayer type through Denull, the taxpayer name
                    // falls back from short name to full name when the short name is null or
                    // empty, and a missing receiver gives a null code.
                    tbl.AddRow(item.Id, (int)pn, item.Name, item.B2NTaxPayer.B2NSubject.Inn, item.Kpp, (int)item.B2NTaxPayer.TaxPayerType.Denull()
                        , item.OfrForeignTaxCode, item.B2NReportStreamType.Code
                        , (item.B2NTaxPayer.B2NSubject.ShortName.CaseNullOrEmpty(item.B2NTaxPayer.B2NSubject.FullName)), (item.Receiver != null ? item.Receiver.Code : null), (item.Receiver2 != null ? item.Receiver2.Code : null)
                        , item.LastYear, item.LastMonth);
                }//foreach
            }//using man
            return tbl;
        }

        /// <summary>
        /// Получить список подразделений в данных решателя для определения знаков 99 для номера ИФНС и для карты контролов.
        /// </summary>
        public static OiDataTable GetAccStreamsForMapSolver(IWcfQueryContext aCtx) {
            // Same thirteen columns as GetAccStreamsForSolver, followed by the taxpayer, subject
            // and parent-subject IDs.
            var tbl = new OiDataTable(
                  "AccStreamID", typeof(Guid)
                , "Nature", typeof(int), "AccStreamName", typeof(string), "Inn", typeof(string), "Kpp", typeof(string)
                , "Category", typeof(int), "Giin", typeof(string), "AccStreamType", typeof(int), "TaxpayerName", typeof(string)
                , "ContoraCode1", typeof(string), "ContoraCode2", typeof(string), "LastYear", typeof(int?), "LastMonth", typeof(int?)
                , "TaxpayerID", typeof(Guid?), "SubjectID", typeof(Guid?), "MainOrgSubjectID", typeof(Guid?)
                );
            using (IOiDbManager man = aCtx.GetDbManager()) {
                IQueryable<B2NReportStream> cursor =
                    from x in man.DbContext.B2NReportStream
                    .Include(x => x.B2NTaxPayer)
                    .Include(x => x.B2NTaxPayer.B2NSubject)
                    .Include(x => x.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(x => x.B2NReportStreamType)
                    .Include(x => x.Receiver)
                    .Include(x => x.Receiver2)
                    select x;
                // ToList loads every stream before the loop starts, unlike GetAccStreamsForSolver,
                // which loops over the query itself.
                foreach (var item in cursor.ToList()) {
                    PersonNature? pn = PersonNature.Legal;
                    switch (item.B2NTaxPayer.B2NSubject.Type) {
                        case 0:
                            pn = PersonNature.Individual;
                            break;
                        case 1:
                            pn = PersonNature.Legal;
                            break;
                        default:
                            continue;
                    }
                    // TaxpayerID and SubjectID are set for every kept stream; MainOrgSubjectID
                    // stays null unless the subject appears as a child in at least one branch
                    // office link, in which case the first link's parent is used.
                    Guid? wTaxPayerID = item.B2NTaxPayer.Id;
                    Guid? wSubjectID = item.B2NTaxPayer.SubjectId;
                    Guid? wMainSubjectID = null;
                    if (item.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId != null &&
                        item.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.Any()) {
                        //B2NBranchOffice - данная связь "один к нескольким" должна по идее быть "один к одному"
                        wMainSubjectID = item.B2NTaxPayer.B2NSubject.B2NBranchOffice_ChildId.FirstOrDefault().Parent.Id;
                    }
                    tbl.AddRow(item.Id, (int)pn, item.Name, item.B2NTaxPayer.B2NSubject.Inn, item.Kpp, (int)item.B2NTaxPayer.TaxPayerType.Denull()
                        , item.OfrForeignTaxCode, item.B2NReportStreamType.Code
                        , (item.B2NTaxPayer.B2NSubject.ShortName.CaseNullOrEmpty(item.B2NTaxPayer.B2NSubject.FullName)), (item.Receiver != null ? item.Receiver.Code : null), (item.Receiver2 != null ? item.Receiver2.Code : null)
                        , item.LastYear, item.LastMonth, wTaxPayerID, wSubjectID, wMainSubjectID);
                }//foreach
            }//using man
            return tbl;
        }

        /// <summary>
        /// получить список главных организаций в данных решателя для определения знаков 99 для номера ИФНС.
        /// </summary>
        public static OiDataTable GetMainOrgsForMapSolver(IWcfQueryContext aCtx) {
            var tbl = new OiDataTable(
                  "SubjectID", typeof(Guid), "TaxpayerID", typeof(Guid), "Nature", typeof(int), "TaxpayerName", typeof(string), "Inn", typeof(string), "Kpp", typeof(string)
                , "IsArchived", typeof(bool)
                );
            using (IOiDbManager man = aCtx.GetDbManager()) {
                // Keeps only taxpayers whose subject is not a child in any branch office link, so
                // every row describes an organisation with no parent.
                var dbResult = man.DbContext.B2NTaxPayer
                    .Include(x => x.B2NSubject.B2NBranchOffice_ChildId)
                    .Include(x => x.B2NSubject.B2NLegalPerson)
                    .Include(x => x.B2NSubject.B2NPrivatePerson)
                    .Where(x => x.B2NSubject.B2NBranchOffice_ChildId.Count == 0)
                    .ToList();
                foreach (var item in dbResult) {
                    PersonNature? pn = PersonNature.Legal;
                    switch (item.B2NSubject.Type) {
                        case 0:
                            pn = PersonNature.Individual;
                            break;
                        case 1:
                            pn = PersonNature.Legal;
                            break;
                        default:
                            continue;
                    }
                    Guid? wSubjectID = item.SubjectId;
                    Guid? wTaxPayerID = item.Id;
                    string inn = item.B2NSubject.Inn;
                    string kpp = item.B2NSubject.Kpp;
                    bool iar = item.Archived;
                    //---ФИО или организация (форма отчётности)
                    string inam = null;
                    // Individuals get the "ИП " prefix before their full name; for other subjects
                    // the short name is used unless it is null or whitespace, when the full name
                    // is used instead.
                    if (item.B2NSubject.Type == 0) {
                        inam = "ИП " + item.B2NSubject.FullName;
                    }
                    else {
                        inam = item.B2NSubject.ShortName.CaseNullOrWhiteSpace( item.B2NSubject.FullName );
                    }
                    tbl.AddRow(wSubjectID, wTaxPayerID, (int)pn, inam, inn, kpp, iar);
                }
            }//using man
            return tbl;
        }

        /// <summary>
        /// Получить реквизиты документа.
        /// </summary>
        public static bool GetDocInfo(IWcfQueryContext aCtx, Guid aDocID
            , out Guid rAccStreamID, out Guid rPeriodID, out int rPeriodYear, out B2WMonth rPeriodMonth, out Guid rTemplateID, out Guid rTemplTypeID) {
            // Every output is set to a default first, so when the document is not found the method
            // returns false with empty GUIDs, year 0 and B2WMonth.Any.
            bool result = false;
            rAccStreamID = Guid.Empty;
            rPeriodID = Guid.Empty;
            rPeriodYear = 0;
            rPeriodMonth = B2WMonth.Any;
            rTemplateID = Guid.Empty;
            rTemplTypeID = Guid.Empty;
            using (IOiDbManager man = aCtx.GetDbManager()) {
                var rq = man.DbContext.B2NDocument.Include(x => x.B2NReportPeriod).Include(x => x.B2NReportPeriod.B2NReportLevel)
                    .Where(x => x.Id == aDocID)
                    .FirstOrDefault();
                if (rq != null) {
                    rAccStreamID = rq.ReportStreamId.Denull();
                    rPeriodID = rq.ReportPeriodId.Denull();
                    // Year and month are filled only when both the period and its level are
                    // loaded; otherwise they keep 0 and B2WMonth.Any while the other outputs are
                    // still set and the result is true.
                    if (rq.B2NReportPeriod != null && rq.B2NReportPeriod.B2NReportLevel != null) {
                        rPeriodYear = rq.B2NReportPeriod.PeriodIndex.Denull();
                        // The month is the level's B2WLevelId cast to B2WMonth, and the year is
                        // the period's PeriodIndex.
                        rPeriodMonth = (B2WMonth)rq.B2NReportPeriod.B2NReportLevel.B2WLevelId.Denull();
                    }
                    rTemplateID = rq.DocFormId.Denull();
                    rTemplTypeID = rq.DocTypeId;
                    result = true;
                }
            }//using man
            return result;
        }

        /// <summary>
        /// Получить количество различных DOC_TYPE_ID для aReportStreamID и aPeriodID, найденных в B2N_DOCUMENT, с исключением aExcludeDocTypeID.
        /// </summary>
        public static int GetDocTypesCountInPeriod(IWcfQueryContext aCtx, Guid aReportStreamID, Guid aPeriodID, Guid? aExcludeDocTypeID) {
            int result = 0;
            using (IOiDbManager man = aCtx.GetDbManager()) {
                // Counts distinct DOC_TYPE_ID values for one stream and period; the exclusion
                // clause and its parameter are added together only when aExcludeDocTypeID has a
                // value.
                string sql = "select count(*) as x from ( select distinct DOC_TYPE_ID from B2N_DOCUMENT where REPORT_STREAM_ID = @StreamID and REPORT_PERIOD_ID = @PeriodID "
                    + ((aExcludeDocTypeID.HasValue) ? " and DOC_TYPE_ID <> @ExcludeDocTypeID " : "")
                    + ") as a;";
                using (NpgsqlCommand cmd = man.CreateTextSqlCommand(sql)) {
                    cmd.AddParam("StreamID", aReportStreamID);
                    cmd.AddParam("PeriodID", aPeriodID);
                    if (aExcludeDocTypeID.HasValue) {
                        cmd.AddParam("ExcludeDocTypeID", aExcludeDocTypeID.Value);
                    }
                    cmd.QueryFirstOrDefault(out result, 0);
                }//using cmd
            }//using man
            return result;
        }

        /// <summary>
        /// Получить anchor из базы.
        /// </summary>
        /// <param name="aCtx">Контекст для запросов.</param>
        /// <param name="aCreateIfNotExists">Создать если данных на сервере нет, или они некорректны?</param>
        public static string GetDbAnchor(IWcfQueryContext aCtx, bool aCreateIfNotExists) {
            // A complete stored anchor is returned as it is; otherwise, when creation is allowed,
            // the table is rebuilt with new random digits and read again, so the result is a fresh
            // twelve-digit string or null if that read finds a slot missing.
            string r1 = IntReadDbAnchor(aCtx);
            if (r1.NotNullOrEmpty()) return r1;
            if (aCreateIfNotExists) {
                IntCreateDbAnchor(aCtx);
                return IntReadDbAnchor(aCtx);
            }
            else return null;
        }

        /// <summary>
        /// Активация или отключение страховочной системы.
        /// </summary>
        public static void SetActivationOfPermSystem(IWcfQueryContext aCtx, bool aActivate) {
            // Activation inserts the row with "1" or sets an existing one to "1"; deactivation
            // only sets an existing row to "0" and leaves a missing row missing, which
            // IsPermSystemActive also reads as inactive.
            using (IOiDbManager man = aCtx.GetDbManager()) {
                if (aActivate) {
                    var row = man.DbContext.B2NSettings.FirstOrDefault(x => x.Key == cPermSystemModeParam);
                    if (row == null) {
                        man.DbContext.B2NSettings.Add(new B2NSettings() { Key = cPermSystemModeParam, Value = "1", DisplayName = "Режим безопасности" });
                    }
                    else {
                        row.Value = "1";
                    }
                    man.DbContext.XSaveChanges();
                }
                else {
                    var row = man.DbContext.B2NSettings.FirstOrDefault(x => x.Key == cPermSystemModeParam);
                    if (row != null) {
                        row.Value = "0";
                    }
                    man.DbContext.XSaveChanges();
                }
            }//using man
        }

        /// <summary>
        /// Проверить, активирована ли страховочная система.
        /// </summary>
        public static bool IsPermSystemActive(IWcfQueryContext aCtx) {
            bool result = false;
            using (IOiDbManager man = aCtx.GetDbManager()) {
                var row = man.DbContext.B2NSettings.FirstOrDefault(x => x.Key == cPermSystemModeParam);
                if (row != null) {
                    // Only the exact value "1" counts as active; a missing row or any other value
                    // gives false.
                    result = row.Value == "1";
                }
            }//using man
            return result;
        }

        /// <summary>
        /// Получить значение счётчика для таксмон, используемого для расчёта КПМ.
        /// </summary>
        public static int GetDocTypesCountForTaxmon(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid? aExcludeTemplTypeID, bool aForImnsFolder) {
            // When aForImnsFolder is true the result is 0 and no query runs; otherwise the count
            // comes from GetDocTypesCountInPeriod with the given exclusion.
            if ( aForImnsFolder ) {
                return 0;
            }
            else {
                return GetDocTypesCountInPeriod(aCtx, aAccStreamID, aPeriodID, aExcludeTemplTypeID);
            }
        }



        #endregion

    }
}
