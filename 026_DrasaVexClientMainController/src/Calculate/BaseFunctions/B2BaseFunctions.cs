using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    public partial class B2BaseFunctions
    {
        #region properties

        public bool IsExist8 = false;
        public bool IsExist81 = false;
        public bool IsExist9 = false;
        public bool IsExist91 = false;
        public bool IsExist10 = false;
        public bool IsExist11 = false;
        public bool IsExist12 = false;

        public int Id8 = 0;
        public int Id81 = 0;
        public int Id9 = 0;
        public int Id91 = 0;
        public int Id10 = 0;
        public int Id11 = 0;
        public int Id12 = 0;

        public bool IsExist34 = false;
        public int Id34 = 0;
        public bool IsExist32 = false;
        public bool IsExist33 = false;
        public bool IsExist42 = false;
        public int Id32 = 0;
        public int Id33 = 0;
        public int Id42 = 0;

        public bool IsExist300 = false;
        public bool IsExist3100 = false;
        public bool IsExist400 = false;
        public bool IsExist4100 = false;
        public int Id3 = 0;
        public int Id31 = 0;
        public int Id4 = 0;
        public int Id41 = 0;

        public B2CalculateContextList Cl;

        public const string Fix3_844 = "0200022XXX";
        public const string Fix31_844 = "0300001XXX";
        public const string Fix4_844 = "0400022XXX";
        public const string Fix41_844 = "0500001XXX";

        public const string Fix32_990 = "0200022XXX";
        public const string Fix33_990 = "0300001XXX";
        public const string Fix42_990 = "1100022XXX";

        private const string MassCyr = "АБВГДЕЁЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЫЬЭЮЯабвгдеёжзийклмнопрстуфхцчшщъыьэюя";
        private const string MassLat = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";

        private readonly string _reportId;
        private readonly B2KeyBindingContainer Kb;
        private DrasaVex.Client.Main.Controller.Calculate.Dynamic.B2DynamicContainer Dc;
        private B2Parsing Parent;

        private string _cell;

        private int?[] _orderNums;
        private int _numSheet;
        private int _numRow;

        private int _orderNumSheet;
        private int _orderNumRow;

        private ReportParams RepPar;

        private string _idDocPrev = "..";
        #endregion
        //Контроль формы 730
        //строка 070 = росска 050 * 2 + прописью 060
        public bool V0731_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            //выполняем проверку
            rezL = null;
            rezR = null;
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                // A null result or "0" from the filter returns false, which tells the caller to
                // skip the check. rezL and rezR stay null in that case.
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            // The left side is a single stored cell, while the right side is a column sum taken
            // from another form's table.
            rezL = Kb.GetValue2("700000500003");

            // This sums column "7" over the table identified by Id12. The call retries a lock up
            // to 30 times, waiting 2 seconds between tries.
            var listValues = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol",
                new List<string>(new[] { "7" }), Id12);
            var listRezValues = listValues as List<string>;
            if (listRezValues != null && listRezValues.Any())
            {
                decimal val;
                if (decimal.TryParse(listRezValues[0], out val))
                {
                    // The sum is rounded to a whole number before it is formatted. With the
                    // default midpoint rounding of Math.Round, 12.5 becomes 12 and 13.5 becomes
                    // 14. If the text does not parse as a decimal, rezR stays null.
                    rezR = Math.Round(val).ToString(DrasaVex.Core.B2Culture.ClientCulture);
                }
            }
            return true;
        }

        //Контроль формы 729
        //строка 050 = строке 040 + строке 041
        public bool V079_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            //выполняем проверку
            rezL = null;
            rezR = null;
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            // GetSumManyCol is given columns 22, 23 and 27 plus a second column-name list of "2"
            // and "06". The identical call that follows differs only in its table id, Id91 instead
            // of Id9.
            var listValues1 = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumManyCol",
                new List<string>(new[] { "22", "23", "27" }), Id9);
            var listValues2 = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumManyCol",
                new List<string>(new[] { "22", "23", "27" }), Id91);
            //объединим
            var listRezValues = listValues1 as List<string>;
            // Result lists from both the Id9 and Id91 tables are joined here, and their totals
            // are added further down.
            listRezValues.AddRange(listValues2 as List<string>);
            if (listRezValues != null && listRezValues.Any())
            {
                decimal val;
                if (listRezValues.All(s => decimal.TryParse(s, out val)))
                {
                    // The Id9 and Id91 totals are added, rounded to a whole number.
                    rezL = Math.Round(listRezValues.Sum(s => decimal.Parse(s))).ToString(DrasaVex.Core.B2Culture.ClientCulture);
                }
            }
            //значение в любом случае устанавливаем 0 - так как разница была сформирована ранее
            rezR = "0.00";
            return true;
        }

        //контроль для форм №=0116, 810 и 820
        public bool V0116_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            //выполняем проверку
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            // When ExpressL evaluates to null, the left side falls back to "0" instead of staying
            // null.
            rezL = ((Parent.Calculate(checkup.ExpressL) ?? "0")).ToString();
            var listValues1 = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumManyCol",
                new List<string>(new[] { "22", "23", "27" }), Id9);
            var listValues2 = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumManyCol",
                new List<string>(new[] { "22", "23", "27" }), Id91);
            //объединим
            var listRezValues = listValues1 as List<string>;
            // As in V079_1054, the Id9 and Id91 totals of the combined list are added.
            listRezValues.AddRange(listValues2 as List<string>);
            if (listRezValues != null && listRezValues.Any())
            {
                decimal val;
                if (listRezValues.All(s => decimal.TryParse(s, out val)))
                {
                    rezR = Math.Round(listRezValues.Sum(s => decimal.Parse(s))).ToString(DrasaVex.Core.B2Culture.ClientCulture);
                }
            }

            return true;
        }
        //130(139), 200(207) РАЗДЕЛ 2 Сведения о выполнении обязательств в части уплаты единого сельскохозяйственного налога, 
        //И
        //НАЛОГОВ В СВЯЗИ С ПРИМЕНЕНИЕМ СПЕЦИАЛЬНЫХ НАЛОГОВЫХ РЕЖИМОВ  КОНТРОЛЬ ФОРМЫ  
        //ЕСЛИ гр3  #РАЗДЕЛ 3 строка 220>0
        //ТО гр3  #РАЗДЕЛ 3 строка 220<=(гр3 #Раздел 1 строка 390 - гр4 #Раздел 1 строка 390) ИНАЧЕ нет
        public bool V0139_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            // The four wrappers below differ only in the cell key whose value is compared and the
            // column number that gets summed.
            return V_2025_1(checkup, out rezL, out rezR, "090003800004", "26");
        }

        //140(200), 207 РАЗДЕЛ 2 Сведения о выполнении обязательств в части уплаты налогов в связи с применением специальных налоговых режимов, строка 130, 200
        //И
        //КОНТРОЛЬ ФОРМЫ
        //ЕСЛИ гр3 #РАЗДЕЛ 3 строка 180=0 и гр3 #РАЗДЕЛ 3 строка 190=0   ТО гр3 #РАЗДЕЛ 3 строка 080<=(гр3 #Раздел 1 строка 360 - гр4 #Раздел 1 строка 360) Иначе нет
        public bool V0140_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            return V_2025_1(checkup, out rezL, out rezR, "090002300004", "20");
        }

        //141(210), 207 РАЗДЕЛ 2 Сведения о выполнении обязательств в части уплаты единого налога на вмененный доход для отдельных видов деятельности, строка 140, 210
        //И
        //КОНТРОЛЬ ФОРМЫ
        //ЕСЛИ гр3 #РАЗДЕЛ 3 строка 180<>0   ТО гр3 #РАЗДЕЛ 3 строка 080<=(гр3 #Раздел 1 строка 370 - гр4 #Раздел 1 строка 370) Иначе квадрат 
        public bool V0141_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            return V_2025_1(checkup, out rezL, out rezR, "090002400004", "21");
        }
        public bool V0147_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            return V_2025_1(checkup, out rezL, out rezR, "090002200004", "19");
        }

        //813 гр3 строки 030 = сумме строк 040, 050, 060, 070 и формулы гр3 строки 452 
        public bool V0811_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            //выполняем проверку
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            // The right side is the stored cell. The left side is the raw sum text from column 19
            // of Id8, passed on without parsing or rounding.
            rezR = Kb.GetValue2("090001000004");

            var listValues = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol",
                new List<string>(new[] { "19" }), Id8);
            var listRezValues = listValues as List<string>;
            if (listRezValues != null && listRezValues.Any())
            {
                // This value is not rounded, unlike V0731_1054, so it is compared as returned by
                // the query.
                rezL = listRezValues[0];
            }
            return true;
        }


        //821 формула для вычисления строки 030 =сумма значений строк 040, 050, 060 и формулы для вычисления гр3 строки 453
        public bool V0821_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            //выполняем проверку
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            rezR = Kb.GetValue2("090001300004");
            // val1 and val2 both start at 0, so a value that fails to parse adds nothing. For
            // example, a cell value of 100 and a column sum of 25.50 give a left side of 125.50.
            decimal val1 = 0, val2 = 0;
            decimal.TryParse(Kb.GetValue2("090001200004"), out val1);

            var listValues = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol",
                new List<string>(new[] { "19" }), Id81);
            var listRezValues = listValues as List<string>;
            if (listRezValues != null && listRezValues.Any())
            {
                decimal.TryParse(listRezValues[0], out val2);
                // rezL is set only when the column query returns data. If it returns nothing, the
                // cell value val1 is not reported either, and the left side stays null.
                rezL = (val1 + val2).ToString(DrasaVex.Core.B2Culture.ClientCulture);
            }
            return true;
        }

        public bool V01081_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            //выполняем проверку
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            rezR = Kb.GetValue2("090003700004");

            // Columns 27, 23 and 22 of Id9 are read in this method and the next two, each compared
            // with its own stored cell.
            var listValues = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol",
                new List<string>(new[] { "27" }), Id9);
            var listRezValues = listValues as List<string>;
            if (listRezValues != null && listRezValues.Any())
            {
                rezL = listRezValues[0];
            }
            return true;
        }

        public bool V0871_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            //выполняем проверку
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            rezR = Kb.GetValue2("090001900004");

            var listValues = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol",
                new List<string>(new[] { "23" }), Id9);
            var listRezValues = listValues as List<string>;
            if (listRezValues != null && listRezValues.Any())
            {
                rezL = listRezValues[0];
            }
            return true;
        }

        public bool V0861_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            //выполняем проверку
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            rezR = Kb.GetValue2("090001800004");

            var listValues = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol",
                new List<string>(new[] { "22" }), Id9);
            var listRezValues = listValues as List<string>;
            if (listRezValues != null && listRezValues.Any())
            {
                rezL = listRezValues[0];
            }
            return true;
        }

        #region Контроль формы 990
        //строка 090 = строке 040
        //3 4
        public bool V01101_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            //выполняем проверку
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            rezR = Kb.GetValue2("090004100004");

            decimal val1 = 0, val2 = 0;
            // The left side is this form's own cell plus column 27 of the Id91 table. Compare
            // V0921_1054, which uses column 23, and V0911_1054, which uses column 22.
            decimal.TryParse(Kb.GetValue2("090003900004"), out val1);

            var listValues1 = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol",
                new List<string>(new[] { "27" }), Id91);
            var listRezValues1 = listValues1 as List<string>;
            if (listRezValues1 != null && listRezValues1.Any())
            {
                decimal.TryParse(listRezValues1[0], out val2);
                // If the query returns no rows, rezL stays null even when val1 is nonzero.
                rezL = (val1 + val2).ToString(DrasaVex.Core.B2Culture.ClientCulture);
            }
            return true;
        }

        //строка 030 = строке 020
        //3 4
        public bool V0921_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            //выполняем проверку
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            rezR = Kb.GetValue2("090003200004");
            decimal val1 = 0, val2 = 0;
            decimal.TryParse(Kb.GetValue2("090002600004"), out val1);

            var listValues1 = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol",
                new List<string>(new[] { "23" }), Id91);
            var listRezValues1 = listValues1 as List<string>;
            if (listRezValues1 != null && listRezValues1.Any())
            {
                decimal.TryParse(listRezValues1[0], out val2);
                // The sum is not rounded, so its decimal places come from the parsed values.
                rezL = (val1 + val2).ToString(DrasaVex.Core.B2Culture.ClientCulture);
            }
            return true;
        }

        //строка 010 = строке 010
        public bool V0911_1054(B2Checkup checkup, out string rezL, out string rezR)
        {
            rezL = null;
            rezR = null;
            //выполняем проверку
            if (!string.IsNullOrWhiteSpace(checkup.Filter))
            {
                var calc = Parent.Calculate(checkup.Filter);
                if (calc == null || (string)calc == "0") return false; //значит либо не применимо, либо не его период
            }
            rezR = Kb.GetValue2("090003100004");
            decimal val1 = 0, val2 = 0;
            decimal.TryParse(Kb.GetValue2("090002500004"), out val1);

            var listValues1 = DrasaVex.Domain.BigData.Command.CalculateCommand.Execute(new Guid(RepPar.DocId), RepPar.DbName, RepPar.TableNo, "GetSumCol",
                new List<string>(new[] { "22" }), Id91);
            var listRezValues1 = listValues1 as List<string>;
            if (listRezValues1 != null && listRezValues1.Any())
            {
                decimal.TryParse(listRezValues1[0], out val2);
                // This follows the same rule as V01101_1054: the left side is left null when the
                // column query returns nothing.
                rezL = (val1 + val2).ToString(DrasaVex.Core.B2Culture.ClientCulture);
            }
            return true;
        }
        #endregion
    }
}
