/*
 * Validates an ИНН property in two stages. InnMaskValidate first checks the digit count: 10 digits
 * for a legal person, 12 otherwise. A failure there is added as an error and stops the rule. Only
 * a value that passes reaches InnCrcValidate, which recomputes the check digits. A checksum
 * mismatch is added only as a warning.
 */
using Csla.Core;
using Csla.Rules;
using System;
using System.Text.RegularExpressions;

namespace DrasaVex.Domain.CslaValidationRules
{
    /// <summary>
    /// Правило валидации, которое проверяет, корректно ли заполнен ИНН.
    /// </summary>
    public class InnRule : BusinessRule
    {
        /// <summary>
        /// Result of one validation stage. ErrorMessage is set only when IsValid is false.
        /// </summary>
        public class InnValidatorResult
        {
            public bool IsValid { get; set; }
            public string ErrorMessage { get; set; }
            public InnValidatorResult()
            {
            }
        }

        /// <summary>
        /// Chooses the 10-digit mask when true and the 12-digit mask when false.
        /// </summary>
        private readonly bool _isLegalPerson;
        /// <summary>
        /// When true, a null or empty value passes without either stage running.
        /// </summary>
        private readonly bool _emptyInnAllow;

        public InnRule(IPropertyInfo primaryProperty, bool isLegalPerson, bool emptyInnAllow = false) : base(primaryProperty)
        {
            _isLegalPerson = isLegalPerson;
            _emptyInnAllow = emptyInnAllow;
        }

        protected override void Execute(RuleContext context)
        {
            string inn = (string)ReadProperty(context.Target, PrimaryProperty);
            if (_emptyInnAllow && string.IsNullOrEmpty(inn)) return;
            // Runs the mask check first, so the checksum stage only ever sees 10 or 12 ASCII
            // digits from Execute.
            InnValidatorResult maskResult = InnMaskValidate(inn, _isLegalPerson);
            if (!maskResult.IsValid)
            {
                context.AddErrorResult(maskResult.ErrorMessage);
                return;
            }
            else
            {
                InnValidatorResult crcResult = InnCrcValidate(inn);
                if (!crcResult.IsValid)
                {
                    // A warning, unlike an error, does not make the CSLA object invalid, so a
                    // wrong checksum still lets the object be saved.
                    context.AddWarningResult(crcResult.ErrorMessage);
                    return;
                }
            }
        }

        public InnValidatorResult InnCrcValidate(string inn)
        {
            // A blank or whitespace-only string counts as valid here.
            if (string.IsNullOrWhiteSpace(inn.Trim()))
            {
                return new InnValidatorResult() { IsValid = true };
            }

            // Weight tables. n10 weights the first 9 digits of a 10-digit number. n11 weights the
            // first 10 digits and n12 the first 11 digits of a 12-digit number.
            int[] n10 = { 2, 4, 10, 3, 5, 9, 4, 6, 8 };
            int[] n11 = { 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };
            int[] n12 = { 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 };
            bool IsDigit = true;
            if (inn.Trim().Length > 0)
            {
                if (inn.Length != 10 && inn.Length != 12)
                {
                    return new InnValidatorResult() { IsValid = false, ErrorMessage = "В ИНН не совпадает контрольное число" };
                }
            }
            // Rejects any character outside '0'..'9', so the Int32.Parse calls below cannot fail.
            foreach (char c in inn)
                if (c < '0' || c > '9')
                    return new InnValidatorResult() { IsValid = false, ErrorMessage = "В ИНН не совпадает контрольное число." };
            if (inn.Length == 10)
            {
                double n = 0;
                for (int i = 0; i < n10.Length; i++)
                {
                    n = n + n10[i] * Int32.Parse(inn[i].ToString());
                }
                // Example: for 1000000002 the weighted sum is 1*2 = 2, and 2 % 11 % 10 = 2, which
                // matches the last digit, so the number passes.
                double n1 = n % 11 % 10;
                IsDigit = n1.ToString() == inn[9].ToString();
                if (!IsDigit)
                {
                    return new InnRule.InnValidatorResult() { IsValid = false, ErrorMessage = "В ИНН не совпадает контрольное число." };
                }
                return new InnRule.InnValidatorResult() { IsValid = true };
            }
            else
            {
                if (inn.Length == 12)
                {
                    double n = 0;
                    for (int i = 0; i < n11.Length; i++)
                    {
                        n = n + n11[i] * Int32.Parse(inn[i].ToString());
                    }
                    // The first check digit comes from the first 10 digits and is compared with
                    // the 11th character.
                    double n1 = n % 11 % 10;
                    n = 0;
                    for (int i = 0; i < n12.Length; i++)
                    {
                        n = n + n12[i] * Int32.Parse(inn[i].ToString());
                    }
                    // The second check digit also includes the 11th digit, so both must match for
                    // the number to pass.
                    double n2 = n % 11 % 10;
                    IsDigit = n1.ToString() == inn[10].ToString() && n2.ToString() == inn[11].ToString();
                    if (!IsDigit)
                    {
                        return new InnRule.InnValidatorResult() { IsValid = false, ErrorMessage = "В ИНН не совпадает контрольное число." };
                    }
                    return new InnRule.InnValidatorResult() { IsValid = true };
                }
                else
                {
                    return new InnRule.InnValidatorResult() { IsValid = true };
                }
            }
        }

        public InnValidatorResult InnMaskValidate(string inn, bool isLegalPerson)
        {
            // \z anchors at the very end of the string, so a trailing newline fails the match.
            var regInn = isLegalPerson
                             ? new Regex(@"^[0-9]{10}\z")
                             : new Regex(@"^[0-9]{12}\z");
            bool valid = regInn.IsMatch(inn);
            if (!valid)
            {
                return new InnValidatorResult() { IsValid = false, ErrorMessage = isLegalPerson ? "ИНН должен содержать 10 цифр" : "ИНН должен содержать 12 цифр" };
            }
            return new InnValidatorResult() { IsValid = true };
        }
    }
}
