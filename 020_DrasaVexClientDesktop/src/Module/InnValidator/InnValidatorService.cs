/*
 * Checks a Russian taxpayer number (ИНН) in two independent ways, each returning an
 * InnValidatorResult whose ErrorMessage is set only on failure. InnCrcValidate recomputes check
 * digits from weighted digit sums, and InnMaskValidate checks only that the string has the digit
 * count expected for the person type. Both treat an empty or whitespace-only input as valid, so
 * they check the format only when a value is present.
 */
namespace DrasaVex.Client.Desktop.Module.InnValidator
{
    using DrasaVex.Client.Desktop.Module.Interface;
    using System;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Сервис проверки введеного ИНН
    /// </summary>
    public class InnValidatorService : IInnValidator
    {
        /// <summary>
        /// Accepts 10 digits (one check digit) or 12 digits (two check digits); the length test
        /// above compares the untrimmed string, so surrounding spaces pass it and then fail the
        /// digit loop.
        /// </summary>
        public InnValidatorResult InnCrcValidate(string inn)
        {
            if(String.IsNullOrWhiteSpace(inn.Trim()))
                return new InnValidatorResult() { IsValid = true };
            
            // Массив-маска для контрольной суммы ИНН (юр. лица 10 символов)
            int[] mPersonMask = new [] { 2, 4, 10, 3, 5, 9, 4, 6, 8 };
            // The 11-weight mask is this one with 3 prepended, so it covers one more digit and
            // yields the last check digit.
            int[] mPhysicalMask1 = new [] { 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };
            int[] mPhysicalMask2 = new[] { 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };

            // Рассчитанные контрольные числа 
            double crcSum;
            double validationCrc;
            double validationCrc10;
            double validationCrc11;

            // Если введено ИНН не равное 10 и не равное 12, выводим сообщение 
            if (inn.Trim().Length > 0 && inn.Length != 10 && inn.Length != 12)
                return new InnValidatorResult() { IsValid = false, ErrorMessage = "В ИНН не совпадает контрольное число" };

            // Any character outside '0'..'9', including a space, fails here, which is what lets
            // Int32.Parse below work on every character.
            foreach (char c in inn)
                if (c < '0' || c > '9')
                    return new InnValidatorResult() { IsValid = false, ErrorMessage = "В ИНН не совпадает контрольное число." };

            if (inn.Length == 10)
            {               
                // Расчет контрольного числа
                crcSum = 0;
                // Only the first nine digits are weighted. For example, 1234567894 sums to 279,
                // and 279 % 11 = 4, then 4 % 10 = 4, which matches the tenth digit.
                for (int i = 0; i < mPersonMask.Length; i++)
                {
                    crcSum = crcSum + mPersonMask[i] * Int32.Parse(inn[i].ToString());
                }

                // Высчитанное контрольное число
                validationCrc = (crcSum % 11) % 10;

                // Проверка контрольного числа для юр. лица
                bool isLegalPersonValidationSuccess = validationCrc.ToString() == inn[9].ToString();

                // Если контрольное число не совпадает
                if (!isLegalPersonValidationSuccess)
                    return new InnValidatorResult() {IsValid = false, ErrorMessage = "В ИНН не совпадает контрольное число."};
                
                return new InnValidatorResult() { IsValid = true };

            }

            if (inn.Length == 12)
            {
                
                // Расчет 1-ого контрольного числа
                crcSum = 0;
                // The first ten digits give the check digit that must equal position 10 (the
                // eleventh character).
                for (int i = 0; i < mPhysicalMask1.Length; i++)
                {
                    crcSum = crcSum + mPhysicalMask1[i] * Int32.Parse(inn[i].ToString());
                }

                // Высчитанное 1-ое контрольное число
                validationCrc10 = (crcSum % 11) % 10;

                // Рассчет 2-ого контрольного числа
                crcSum = 0;
                // This sum covers the first eleven digits, including the check digit just
                // verified, and must match the twelfth character.
                for (int i = 0; i < mPhysicalMask2.Length; i++)
                {
                    crcSum = crcSum + mPhysicalMask2[i] * Int32.Parse(inn[i].ToString());
                }

                // Высчитанное 2-ое контрольное число
                validationCrc11 = (crcSum % 11) % 10;

                // Проверка контрольного числа для физ. лица               
                bool isPhysicalPersonValidationSuccess = validationCrc10.ToString() == inn[10].ToString() && validationCrc11.ToString() == inn[11].ToString();

                // Если контрольное число не совпадает
                if (!isPhysicalPersonValidationSuccess)
                    return new InnValidatorResult() {IsValid = false, ErrorMessage = "В ИНН не совпадает контрольное число."};
                    
                return new InnValidatorResult() { IsValid = true };
            }

            return new InnValidatorResult() { IsValid = true };
        }

        public InnValidatorResult InnMaskValidate(string inn, bool isLegalPerson)
        {
            if (string.IsNullOrEmpty(inn.Trim()))
                return new InnValidatorResult() { IsValid = true };

            // The regex runs on the untrimmed input, so any leading or trailing whitespace makes
            // it fail.
            Regex regex = isLegalPerson ? new Regex(@"^\d{10}$") : new Regex(@"^\d{12}$");
            bool isMatch = regex.IsMatch(inn);
            if (isMatch)
                return new InnValidatorResult() { IsValid = true };
            
            return new InnValidatorResult() { IsValid = false, ErrorMessage = isLegalPerson ? "ИНН должен содержать 10 цифр" : "ИНН должен содержать 12 цифр" };
        }
    }
}
