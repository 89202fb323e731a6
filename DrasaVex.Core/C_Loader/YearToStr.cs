/*
 * Spells out a date in Russian as one upper-case phrase. The phrase has three parts: the day as a
 * neuter ordinal, the month in the genitive, and the year as a genitive ordinal followed by
 * "года". The word tables are indexed by digit value, and slot 0 holds "" so that zero digits
 * disappear. YearWords splits the year into thousands, hundreds and the last two digits, then
 * picks cardinal or ordinal forms so that only the final word is an ordinal.
 */
using System;

namespace DrasaVex.Core.C_Loader
{
    /// <summary>Dates in words for documents such as warrants: "ПЕРВОЕ ЯНВАРЯ ДВЕ ТЫСЯЧИ ДВАДЦАТЬ ПЯТОГО ГОДА".</summary>
    public static class YearToStr
    {
        private static readonly string[] DayOnes = { "", "первое", "второе", "третье", "четвертое", "пятое", "шестое", "седьмое", "восьмое", "девятое", "десятое",
            "одиннадцатое", "двенадцатое", "тринадцатое", "четырнадцатое", "пятнадцатое", "шестнадцатое", "семнадцатое", "восемнадцатое", "девятнадцатое", "двадцатое" };
        private static readonly string[] Months = { "января", "февраля", "марта", "апреля", "мая", "июня", "июля", "августа", "сентября", "октября", "ноября", "декабря" };
        private static readonly string[] Ones = { "", "одна", "две", "три", "четыре", "пять", "шесть", "семь", "восемь", "девять", "десять",
            "одиннадцать", "двенадцать", "тринадцать", "четырнадцать", "пятнадцать", "шестнадцать", "семнадцать", "восемнадцать", "девятнадцать" };
        private static readonly string[] OnesOrd = { "", "первого", "второго", "третьего", "четвертого", "пятого", "шестого", "седьмого", "восьмого", "девятого", "десятого",
            "одиннадцатого", "двенадцатого", "тринадцатого", "четырнадцатого", "пятнадцатого", "шестнадцатого", "семнадцатого", "восемнадцатого", "девятнадцатого" };
        private static readonly string[] Tens = { "", "", "двадцать", "тридцать", "сорок", "пятьдесят", "шестьдесят", "семьдесят", "восемьдесят", "девяносто" };
        private static readonly string[] TensOrd = { "", "", "двадцатого", "тридцатого", "сорокового", "пятидесятого", "шестидесятого", "семидесятого", "восьмидесятого", "девяностого" };
        private static readonly string[] Hundreds = { "", "сто", "двести", "триста", "четыреста", "пятьсот", "шестьсот", "семьсот", "восемьсот", "девятьсот" };
        private static readonly string[] HundredsOrd = { "", "сотого", "двухсотого", "трехсотого", "четырехсотого", "пятисотого", "шестисотого", "семисотого", "восьмисотого", "девятисотого" };

        /// <summary>Upper-case date in words; empty for no date.</summary>
        public static string dateToStr(DateTime? date)
        {
            if (date == null) return string.Empty;
            var d = date.Value;
            // Days 1 to 20 come straight from DayOnes. Later days join a tens cardinal with a
            // DayOnes unit, so 25 gives "двадцать пятое" and 31 gives "тридцать первое".
            string day = d.Day <= 20 ? DayOnes[d.Day] : Tens[d.Day / 10] + (d.Day % 10 == 0 ? "" : " " + DayOnes[d.Day % 10]);
            // For day 30 the expression above yields only the cardinal "тридцать", so the ordinal
            // form is set here instead.
            if (d.Day == 30) day = "тридцатое";
            return (day + " " + Months[d.Month - 1] + " " + YearWords(d.Year) + " года").ToUpperInvariant();
        }

        /// <summary>The year as an ordinal in the genitive: 2025 -> "две тысячи двадцать пятого".</summary>
        private static string YearWords(int y)
        {
            // For 2025 this gives th = 2, h = 0 and rest = 25. A DateTime year never exceeds 9999,
            // so th always stays within the Ones table.
            int th = y / 1000, h = y / 100 % 10, rest = y % 100;
            // Counts 2 to 4 take "тысячи" and 5 to 9 take "тысяч", so 2025 gives "две тысячи".
            // This part is empty for years below 1000.
            string thousands = th == 0 ? "" : th == 1 ? "одна тысяча" : Ones[th] + (th < 5 ? " тысячи" : " тысяч");
            string tail;
            if (rest == 0)
                tail = h != 0 ? HundredsOrd[h] : th == 1 ? "тысячного" : th == 2 ? "двухтысячного" : Ones[th] + " тысячного";
            else
            {
                // For 2025, rest = 25 gives "двадцать пятого", and the result is "две тысячи
                // двадцать пятого". Round tens such as 40 use TensOrd alone.
                string r = rest < 20 ? OnesOrd[rest] : rest % 10 == 0 ? TensOrd[rest / 10] : Tens[rest / 10] + " " + OnesOrd[rest % 10];
                tail = (h == 0 ? "" : Hundreds[h] + " ") + r;
            }
            // Trim removes the leading space left when there are no thousands, as for years below
            // 1000.
            return rest == 0 && h == 0 ? tail : (thousands + " " + tail).Trim();
        }
    }
}
