/*
 * Rule that adds an error when a Guid property equals Guid.Empty. Because it is an error, it marks
 * the CSLA object invalid.
 */
using Csla.Core;
using Csla.Rules;
using System;

namespace DrasaVex.Domain.CslaValidationRules
{
    /// <summary>
    /// Правило валидации, которое проверяет, что значение свойство Guid не пустое.
    /// </summary>
    public class GuidRequiredRule : BusinessRule
    {
        public GuidRequiredRule(IPropertyInfo primaryProperty) : base(primaryProperty)
        { }

        protected override void Execute(RuleContext context)
        {
            // The property must store a Guid, because the cast unboxes the value read from the
            // target.
            Guid s = (Guid)ReadProperty(context.Target, PrimaryProperty);
            if (s == Guid.Empty)
                context.AddErrorResult(string.Format("Значение \"{0}\" не может быть пустым", PrimaryProperty.FriendlyName));
        }
    }
}
