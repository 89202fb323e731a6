// Stand-in for B2TinChecker.Lib (the foreign TIN checking COM component): a format check of the number only,
// without the component's per-country rules.
using System.Linq;

namespace B2TinChecker.Lib
{
    public class B2TinCheckerCom
    {
        /// <summary>
        /// Checks a foreign taxpayer number: 0 when it is well formed, 1 when not, 2 when there is nothing to check.
        /// The number is the first of the second and third arguments that is given; the corrected number (upper
        /// case, without blanks and separators) comes back in the third out value's place of the first.
        /// </summary>
        public int CheckTin(string country, string tin, string tin2, string arg4, string arg5,
            out string message, out string corrected, out string checkDigit, out string version,
            out string longCorrect, out string shortCorrect, out string longIncorrect)
        {
            checkDigit = version = longCorrect = shortCorrect = longIncorrect = "";
            var number = !string.IsNullOrWhiteSpace(tin) ? tin : tin2;
            corrected = number == null ? "" : new string(number.Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
            if (string.IsNullOrWhiteSpace(country) || string.IsNullOrWhiteSpace(number))
            {
                message = string.IsNullOrWhiteSpace(country) ? "Не указан код страны." : "Не указан номер.";
                return 2;
            }
            if (corrected.Length < 2 || corrected.Length > 30 || number.Any(c => !char.IsLetterOrDigit(c) && " -/.".IndexOf(c) < 0))
            {
                message = "Номер содержит недопустимые символы или имеет недопустимую длину.";
                return 1;
            }
            message = "";
            shortCorrect = corrected;
            return 0;
        }
    }
}
