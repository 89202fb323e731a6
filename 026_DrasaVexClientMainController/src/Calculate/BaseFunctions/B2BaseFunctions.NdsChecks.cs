/*
 * Runs the NDS control-ratio checks for B2BaseFunctions. Each public V… method fills a left value
 * rezL and a right value rezR for a B2Checkup and returns whether that pair should be compared.
 * Most of them first run checkup.Filter through Parent.Calculate and stop with false when the
 * filter yields null or "0". The values come from two sources: CalculateCommand.Execute queries
 * ("GetSumCol", "GetSumManyCol", "GetCount") against the part ids Id8, Id81, Id9, Id91 and Id12,
 * and single cell values read with GetValue2 by cell key. InitCalcCheck_NDS sets those part ids,
 * so it has to run during report initialization before any check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.CoreDb;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Client.Main.Controller.Bindings;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions {
    public partial class B2BaseFunctions {

        /// <summary>
        ///     1054kv пр.7 письмо 26/2025
        /// </summary>
        public bool V0162_1054(B2Checkup checkup, out string rezL, out string rezR) {
            // Passes a cell key and column "29" to V_2025_1, which puts the part 9.1 column total
            // plus that cell's value in rezL and ExpressR in rezR. V0163 and V0164 differ only in
            // their key and column.
            return V_2025_1(checkup, out rezL, out rezR, "090004600004", "29");
        }

        /// <summary>
        ///     1054kv пр.7 письмо 26/2025
        /// </summary>
        public bool V0163_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_1(checkup, out rezL, out rezR, "090004700004", "30");
        }

        /// <summary>
        ///     1054kv пр.7 письмо 26/2025
        /// </summary>
        public bool V0164_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_1(checkup, out rezL, out rezR, "090004800004", "31");
        }

        /// <summary>
        /// Follows the same V_2025_1 pattern as the three checks above, with column "32" and its
        /// own cell key.
        /// </summary>
        public bool V0165_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_1(checkup, out rezL, out rezR, "090004900004", "32");
        }

        /// <summary>
        /// V0134 to V0161 all delegate to V_2025_2. It puts the part 9 total of the given column in
        /// rezL and the raw value of the given cell in rezR, without adding them together.
        /// </summary>
        public bool V0134_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_2(checkup, out rezL, out rezR, "090003600004", "26");
        }

        public bool V0135_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_2(checkup, out rezL, out rezR, "090001600004", "20");
        }

        public bool V0136_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_2(checkup, out rezL, out rezR, "090001700004", "21");
        }

        public bool V0145_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_2(checkup, out rezL, out rezR, "090001500004", "19");
        }

        /// <summary>
        /// Columns "29" to "32" are the same ones that V0162–V0165 sum over part 9.1. These four
        /// checks sum them over part 9 instead.
        /// </summary>
        public bool V0158_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_2(checkup, out rezL, out rezR, "090004200004", "29");
        }

        public bool V0159_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_2(checkup, out rezL, out rezR, "090004300004", "30");
        }

        public bool V0160_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_2(checkup, out rezL, out rezR, "090004400004", "31");
        }

        public bool V0161_1054(B2Checkup checkup, out string rezL, out string rezR) {
            return V_2025_2(checkup, out rezL, out rezR, "090004500004", "32");
        }

        /// <summary>
        /// 1054kv от 2025 года описание смотри в задаче T0057870
        /// </summary>
        public bool V046_1054(B2Checkup checkup, out string rezL, out string rezR) {
            // Both outputs stay null when the method returns false, so callers get values only
            // after the row-count test passes.
            rezL = null;
            rezR = null;

            // Counts rows of part 8 through GetCount with the extra arguments 30, 2 and the list
            // {"2", "02"}. The first element of the returned list holds the count as a string.
            string countF1 = ((List<string>)DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId),
                RepPar.DbName, RepPar.TableNo, "GetCount", null, Id8, null, null, null, Convert.ToInt16(30),
                Convert.ToInt16(2), new List<string> { "2", "02" }))[0];

            // Runs the same count over part 8.1 with identical arguments, so the test covers both
            // parts.
            string countF2 = ((List<string>)DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId),
                RepPar.DbName, RepPar.TableNo, "GetCount", null, Id81, null, null, null, Convert.ToInt16(30),
                Convert.ToInt16(2), new List<string> { "2", "02" }))[0];

            // The counts are compared as strings. countF1 "0" with countF2 "3" evaluates both
            // expressions and returns true, while "0" with "0" returns false. Any count text other
            // than exactly "0" counts as non-zero.
            if ((countF1 != "0") || (countF2 != "0"))
            {
                // A null expression result is replaced by "0" before ToString, so neither output
                // is null on the true path.
                rezR = (Parent.Calculate(checkup.ExpressR) ?? "0").ToString();
                rezL = (Parent.Calculate(checkup.ExpressL) ?? "0").ToString();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Контрольное соотношение 196/1054
        /// </summary>
        /// <param name="rezL">Значение для проверки</param>
        /// <param name="rezR">Значение для проверки правого выражения</param>
        private bool V_2025_1(B2Checkup checkup, out string rezL, out string rezR, string keyCell, string numCol)
        {
            rezL = null;
            rezR = null;

            // A non-blank Filter gates the check: a null result or the string "0" ends it with
            // false and null outputs. A blank filter lets the check run. The same gate recurs in
            // the methods below and behaves the same way.
            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            // rezR is set before the column query, so it is filled even when the sum list comes
            // back empty and rezL stays null.
            rezR = (Parent.Calculate(checkup.ExpressR) ?? "0").ToString();

            var sumCol = new List<string>();
            // считаем сумму по КОП
            var sumColData = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { numCol}, Id91);
            // Copies the GetSumCol result for part 9.1 into sumCol. Only its first element is used
            // below.
            sumCol.AddRange(sumColData as List<string>);

            // When the query returns no elements, the method still returns true and leaves rezL
            // null.
            if (sumCol.Any())
            {
                // A null or blank cell value becomes "0.00", so a missing cell adds zero instead
                // of failing the parse.
                var valB2Next = Kb.GetValue2(keyCell, 0, 0, "", false) ?? "0.00";
                if (String.IsNullOrWhiteSpace(valB2Next.ToString()))
                {
                    valB2Next = "0.00";
                }

                // прибавим к сумме КОП - Б2 Next; для ККМ 1054
                decimal sumColNew, valB2New;
                // Both strings are parsed with the current culture. For a column total of 100.50
                // and a cell value of 20.00, rezL is 120.50 written in B2Culture.ClientCulture
                // format. If either parse fails, rezL is "0.00".
                if (decimal.TryParse(sumCol[0], out sumColNew) && decimal.TryParse(valB2Next, out valB2New))
                {
                    rezL = (sumColNew + valB2New).ToString(B2Culture.ClientCulture);
                }
                else
                {
                    rezL = "0.00";
                }
            }

            return true;
        }


        private bool V_2025_2(B2Checkup checkup, out string rezL, out string rezR, string keyCell, string numCol)
        {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            // Sums the given column over part 9 (Id9) and hands back the first element as is, with
            // no parsing or rounding.
            var sumCol = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { numCol }, Id9) as List<string>;
            rezL = sumCol[0];
            // A null cell value becomes "0.00". Unlike V_2025_1, a blank string is passed through
            // unchanged.
            rezR = Kb.GetValue2(keyCell, 0, 0, "", false) ?? "0.00";

            return true;
        }

        /// <summary>
        /// 1661kv
        /// </summary>
        public bool V1661_1054(B2Checkup checkup, out string rezL, out string rezR) {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string) isnotnull) == "0") return false;
            }

            // sumParam accumulates the counts for the seven listed codes across parts 8 and 8.1.
            var sumParam = 0;

            foreach (var letter in new List<string> {"01", "16", "17", "18", "22", "26", "43"})
                {
                    // Each count arrives as a string and goes through Convert.ToInt32, which
                    // throws on non-numeric text. A code found in both parts adds both counts.
                    sumParam += Convert.ToInt32(((List<string>)DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                                            RepPar.TableNo, "GetCount", null, Id8, null, null, null, Convert.ToInt16(30), Convert.ToInt16(2), new List<string> {"2", letter}))[0]);

                    sumParam += Convert.ToInt32(((List<string>)DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                                            RepPar.TableNo, "GetCount", null, Id81, null, null, null, Convert.ToInt16(30), Convert.ToInt16(2), new List<string> {"2", letter }))[0]);
                }

            // countF1 is the row count of parts 8 and 8.1 with a null last argument instead of a
            // code list. Example: code "01" counted 2 and 1, other codes 0, and totals of 5 and 2
            // give rezL "3" and rezR "7".
            var countF1 = Convert.ToInt32(((List<string>)DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                                            RepPar.TableNo, "GetCount", null, Id8, null, null, null, Convert.ToInt16(30), Convert.ToInt16(2), null))[0]) +
                          Convert.ToInt32(((List<string>)DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName,
                                            RepPar.TableNo, "GetCount", null, Id81, null, null, null, Convert.ToInt16(30), Convert.ToInt16(2), null))[0]);

            rezL = sumParam.ToString();
            rezR = countF1.ToString();
            return true;
        }

        /// <summary>
        /// Инициализирует необходимые для НДС-отчетности переменные расчета контрольных сравнений.
        /// </summary>
        /// <remarks>Необходима, так как должна выполняться при инициализации отчета.</remarks>
        public void InitCalcCheck_NDS(bool isFull = false)
        {
            // Only big-data NDS forms set these fields. For any other form they keep whatever
            // values they already had.
            if (TemplateUtils.IsNdsBigData(RepPar.DocFormNum))
            {
                // The part ids are fetched first because each IsEmptyPart_All call below takes the
                // id assigned here.
                Id8 = GetPartId_All("8");
                Id81 = GetPartId_All("8.1");
                Id9 = GetPartId_All("9");
                Id91 = GetPartId_All("9.1");
                Id10 = GetPartId_All("10");
                Id11 = GetPartId_All("11");
                Id12 = GetPartId_All("12");

                IsExist8 = IsEmptyPart_All(Id8);
                IsExist81 = IsEmptyPart_All(Id81);
                IsExist9 = IsEmptyPart_All(Id9);
                IsExist91 = IsEmptyPart_All(Id91);
                IsExist10 = IsEmptyPart_All(Id10);
                IsExist11 = IsEmptyPart_All(Id11);
                IsExist12 = IsEmptyPart_All(Id12);
            }
        }

        public bool V0811_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            // rezR is read before the query, so it is set even when rezL stays null because
            // GetSumCol returned nothing.
            rezR = Kb.GetValue2("090001000004", 0, 0, "", false);

            var sumCol = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { "19" }, Id8) as List<string>; // суммируем данные в виде строки в столбце <Графа 20>

            // A null or empty result leaves rezL null, while the method still returns true.
            if (sumCol != null && sumCol.Any())
            {
                rezL = sumCol[0];
            }

            return true;
        }

        public bool V0821_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            // rezR is the cell value as returned. The part 8.1 total is compared against it after
            // being added to a second cell.
            rezR = Kb.GetValue2("090001300004", 0, 0, "", false);

            var valB2Next = 0M; // получаем число по коду строки из Б2Next
            var sumCol = 0M;
            // decimal.TryParse writes 0 to valB2Next when the cell text is null or not a number,
            // so a missing cell adds nothing.
            decimal.TryParse(Kb.GetValue2("090001200004", 0, 0, "", false), out valB2Next);

            var sumData = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { "19" }, Id81) as List<string>; // суммируем данные в виде строки в столбце <Графа 20>

            // rezL is built only when the part 8.1 query returns data, and an unparsable total is
            // taken as 0. Example: cell 200 and column total 50.25 give 250.25 in client culture
            // format.
            if (sumData != null && sumData.Any())
            {
                decimal.TryParse(sumData[0], out sumCol);
                rezL = (valB2Next + sumCol).ToString(B2Culture.ClientCulture);
            }

            return true;
        }

        public bool V01081_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            rezR = Kb.GetValue2("090003700004", 0, 0, "", false);

            // Has the same shape as V0811_752, but sums column "27" over part 9. V0871_752 and
            // V0861_752 below use columns "23" and "22".
            var sumData = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { "27" }, Id9) as List<string>;

            if (sumData != null && sumData.Any())
            {
                rezL = sumData[0];
            }

            return true;
        }

        public bool V0871_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            rezR = Kb.GetValue2("090001900004", 0, 0, "", false);

            var sumData = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { "23" }, Id9) as List<string>;

            if (sumData != null && sumData.Any())
            {
                // rezL is the raw total string, so its formatting is whatever the query returns.
                rezL = sumData[0];
            }

            return true;
        }

        public bool V0861_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            rezR = Kb.GetValue2("090001800004", 0, 0, "", false);

            var sumData = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { "22" }, Id9) as List<string>;

            if (sumData != null && sumData.Any())
            {
                rezL = sumData[0];
            }

            return true;
        }

        public bool V01101_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            rezR = Kb.GetValue2("090004100004", 0, 0, "", false);

            var valB2Next = 0M; // получаем число по коду строки из Б2Next
            var sumCol = 0M;
            // Uses the same cell-plus-total scheme as V0821_752, here over part 9.1 column "27".
            // V0921_752 and V0911_752 use columns "23" and "22", each with its own pair of cells.
            decimal.TryParse(Kb.GetValue2("090003900004", 0, 0, "", false), out valB2Next);

            var sumData = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { "27" }, Id91) as List<string>;

            if (sumData != null && sumData.Any())
            {
                decimal.TryParse(sumData[0], out sumCol);
                rezL = (valB2Next + sumCol).ToString(B2Culture.ClientCulture);
            }

            return true;
        }

        public bool V0921_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            rezR = Kb.GetValue2("090003200004", 0, 0, "", false);

            var valB2Next = 0M; // получаем число по коду строки из Б2Next
            var sumCol = 0M;
            decimal.TryParse(Kb.GetValue2("090002600004", 0, 0, "", false), out valB2Next);

            var sumData = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { "23" }, Id91) as List<string>;

            // If the query yields nothing, rezL stays null even though valB2Next was already read.
            if (sumData != null && sumData.Any())
            {
                decimal.TryParse(sumData[0], out sumCol);
                rezL = (valB2Next + sumCol).ToString(B2Culture.ClientCulture);
            }

            return true;
        }

        public bool V0911_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            rezR = Kb.GetValue2("090003100004", 0, 0, "", false);

            var valB2Next = 0M; // получаем число по коду строки из Б2Next
            var sumCol = 0M;
            decimal.TryParse(Kb.GetValue2("090002500004", 0, 0, "", false), out valB2Next);

            var sumData = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { "22" }, Id91) as List<string>;

            // When the total parses, rezL adds it to the cell value. Example: cell 10 and total
            // 5.5 give 15.5.
            if (sumData != null && sumData.Any())
            {
                decimal.TryParse(sumData[0], out sumCol);
                rezL = (valB2Next + sumCol).ToString(B2Culture.ClientCulture);
            }

            return true;
        }






        public bool V0731_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;


            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            // Here the sides are reversed: the cell value goes to rezL and the part 12 column
            // total goes to rezR.
            rezL = Kb.GetValue2("700000500003", 0, 0, "", false); // строка внешней части 700000500003

            var sumCol = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumCol", new List<string> { "7" }, Id12) as List<string>;
            decimal val1;
            // rezR is set only when the total parses. Math.Round on a decimal rounds halves to
            // even, so 2.5 gives 2 and 3.5 gives 4.
            if (sumCol != null && sumCol.Any() && decimal.TryParse(sumCol[0], out val1))
            {
                rezR = Math.Round(val1).ToString(B2Culture.ClientCulture);                
            }

            return true;
        }

        /// <summary>
        /// Итоговая строка 9 раздела. Для декларации за 4 квартал 2014 г.
        /// </summary>
        public bool V078_752(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;

            if (!String.IsNullOrWhiteSpace((checkup.Filter)))
            {
                var isnotnull = Parent.Calculate(checkup.Filter);
                if (isnotnull == null || ((string)isnotnull) == "0") return false;
            }

            // rezL is ExpressL, with "0" standing in for a null result.
            rezL = (Parent.Calculate(checkup.ExpressL) ?? "0").ToString();

            // Sums columns 22, 23 and 27 over part 9 with the extra arguments 30, 2 and {"2",
            // "06"}. The next call repeats this for part 9.1.
            var sumData = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumManyCol", new List<string> { "22", "23", "27" }, Id9, null,null,null,Convert.ToInt16(30), Convert.ToInt16(2),
                new List<string> { "2", "06" }) as List<string>;

            var sumData1 = CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo,
                "GetSumManyCol", new List<string> { "22", "23", "27" }, Id91, null, null, null, Convert.ToInt16(30),
                Convert.ToInt16(2), new List<string> { "2", "06" });

            // Results are appended after the part 9 list, and the part 9 and part 9.1 totals are
            // added below.
            sumData.AddRange(sumData1 as List<string>);

            decimal sumParam;
            // rezR is set only when the combined list is non-empty and every string parses, so one
            // bad entry leaves rezR null. Example: {"10.4", "5.2"} and {"1.0"} sum to 16.6, which
            // rounds to 17.
            if (sumData.Any() && sumData.All(s => decimal.TryParse(s, out sumParam)))
            {
                rezR = Math.Round(sumData.Sum(s => decimal.Parse(s))).ToString(B2Culture.ClientCulture);
            }

            return true;
        }
    }
}
