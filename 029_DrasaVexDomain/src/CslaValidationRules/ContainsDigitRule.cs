using Csla.Core;
using Csla.Rules;
using System.Linq;

namespace DrasaVex.Domain.CslaValidationRules
{
    /// <summary>
    /// Правило валидации, которое проверяет, содержит ли свойство цифры.
    /// </summary>
    public class ContainsDigitRule : BusinessRule
    {
        /// <summary>
        /// The rule adds a warning, not an error, so a value that contains digits still passes
        /// validation.
        /// </summary>
        public ContainsDigitRule(IPropertyInfo primaryProperty) : base(primaryProperty)
        { }

        protected override void Execute(RuleContext context)
        {
            // A null value throws on AsEnumerable, so the property is expected to hold a string.
            string value = (string)ReadProperty(context.Target, PrimaryProperty);

            // using LINQ to check each character in the string as to
            // whether it's a digit...
            if (value.AsEnumerable().Any(char.IsDigit))
                // ...and adding a result if we find any
                context.AddWarningResult(string.Format("Поле \"{0}\" не должно содержать цифр.", PrimaryProperty.FriendlyName));
        }
    }
}
