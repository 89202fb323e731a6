/*
 * Tests the expression evaluator used by print forms and the requisites lookup by tax number. Each
 * evaluator test gets a fresh Evaluator from WithVariables, whose GetValue handler answers
 * variable names from a fixed dictionary. The test then checks the value ExecuteAlgoritm returns
 * for one expression. The lookup test expects the service to be unreachable and checks the error
 * it reports.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.ExternalComm.FocusApi;
using DrasaVex.Client.PrintDoc.Eval;
using Xunit;

namespace DrasaVex.Tests
{
    /// <summary>042's print-form expressions and 016's requisites lookup by tax number.</summary>
    public class PrintAndCommTests
    {
        static Evaluator WithVariables()
        {
            // The values mix double, int, string, DateTime, decimal and long so each kind can be
            // checked, and Пеня and Доля sit exactly on a rounding half.
            var vars = new Dictionary<string, object> { { "Сумма", 1234.567 }, { "Ставка", 13 }, { "ИНН", "7701234567" }, { "Дата", new DateTime(2026, 3, 15) },
                { "Пеня", -2.345 }, { "Доля", 0.005 }, { "Итог", 100.5m }, { "Строк", 2L } };
            var ev = new Evaluator();
            // A name found in the dictionary has its value written to r; names not in it leave r
            // unset.
            ev.GetValue += (string name, ref object r) => vars.TryGetValue(name, out r);
            return ev;
        }

        [Fact]
        public void EvaluatorComputesPrintFormExpressionsFromVariables()
        {
            var ev = WithVariables();
            // 1234.567 * 13 / 100 = 160.49371, which rounded to two places gives 160.49; the
            // comparison allows six decimal digits of error.
            Assert.Equal(160.49, (double)ev.ExecuteAlgoritm("Округлить(Сумма*Ставка/100 до: 2)"), 6);
            Assert.Equal("высокая", (string)ev.ExecuteAlgoritm("Если(Ставка>10 то: 'высокая' иначе: 'низкая')"));
            // Дата lies in March, so its quarter is 1.
            Assert.Equal(1, Convert.ToInt32(ev.ExecuteAlgoritm("Квартал(Дата)")));
            // The ten-digit ИНН is padded on the left with two '0' characters to reach twelve.
            Assert.Equal("007701234567", (string)ev.ExecuteAlgoritm("PadLeft(ИНН, 12, '0')"));
            Assert.Equal(20, Convert.ToInt32(ev.ExecuteAlgoritm("(2+3)*4")));
        }

        [Fact]
        public void EvaluatorRoundsAWholeNumber()
        {
            // An int with no fractional part stays 13 when rounded to two places.
            Assert.Equal(13, Convert.ToInt32(WithVariables().ExecuteAlgoritm("Округлить(Ставка до: 2)")));
        }

        [Fact]
        public void EvaluatorCountsDecimalAndLongValuesAsNumbers()
        {
            // 100.5 (decimal) + 2 (long) + 1 = 103.5, so both types must be read as numbers.
            Assert.Equal(103.5, Convert.ToDouble(WithVariables().ExecuteAlgoritm("Итог + Строк + 1")), 6);
        }

        [Fact]
        public void EvaluatorKeepsTwoSlashesInsideQuotes()
        {
            // The quoted literal contains two slashes and must come back unchanged.
            Assert.Equal("http://nalog.ru", (string)WithVariables().ExecuteAlgoritm("'http://nalog.ru'"));
        }

        [Fact]
        public void EvaluatorSpellsAnAmountInWords()
        {
            var ev = WithVariables();
            // The ruble word agrees with the number: два takes рубля, один takes рубль, and a
            // whole sum still prints 00 копеек.
            Assert.Equal("Двадцать два рубля 50 копеек", (string)ev.ExecuteAlgoritm("SummPropis(22.5)"));
            Assert.Equal("Двадцать один рубль 03 копейки", (string)ev.ExecuteAlgoritm("SummPropis(21.03)"));
            Assert.Equal("Два миллиона одна тысяча десять рублей 00 копеек", (string)ev.ExecuteAlgoritm("SummPropis(2001010)"));
        }

        [Fact]
        public void EvaluatorRoundsToKopecksWhereTheDecimalSeparatorIsAComma()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // ru-RU uses a comma as its decimal separator, yet the expected strings use a dot; the
            // old culture is restored in finally so other tests are unaffected.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
            try
            {
                var ev = WithVariables();
                // -2.345 gives -2.35 and 0.005 gives 0.01, so halves round away from zero.
                Assert.Equal("-2.35", (string)ev.ExecuteAlgoritm("tokop(Пеня, 2)"));
                Assert.Equal("0.01", (string)ev.ExecuteAlgoritm("tokop(Доля, 2)"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void EvaluatorReportsAMissingBracket()
        {
            // The bracket opened before 2+ is never closed.
            var error = Assert.ThrowsAny<Exception>(() => (object)WithVariables().ExecuteAlgoritm("Сумма*(2+"));
            Assert.Contains("Не хватает закрывающих скобок", error.Message);
        }

        [Fact]
        public void RequisitesLookupReportsTheServiceNotAvailable()
        {
            var api = new FocusApi();
            // With the service unreachable, GetByInn returns null and fills err with a connection
            // error.
            Assert.Null(api.GetByInn("7701234567", out var err));
            Assert.Contains("Ошибка соединения", err.Message);
        }
    }
}
