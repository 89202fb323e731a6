using Csla.Core;
using Csla.Rules;
using System;

namespace DrasaVex.Domain.CslaValidationRules
{
    /// <summary>
    /// Правило валидации, которое проверяет, является ли значение свойства не равным образцу.
    /// </summary>
    public class NotEqualRule<T> : BusinessRule
        where T : IComparable<T>
    {
        // internal field to hold our comparison value
        private readonly T _sample;

        // constructor accepts the name of our comparison property and
        // sample value
        public NotEqualRule(IPropertyInfo primaryProperty, T sample)
            : base(primaryProperty)
        {
            this._sample = sample;
        }


        /// <summary>
        /// Values count as equal here when Object.Equals reports them as equal.
        /// </summary>
        protected override void Execute(RuleContext context)
        {
            T value = (T)ReadProperty(context.Target, PrimaryProperty);

            // if the two values are equal, add an error result...
            if (object.Equals(value, _sample))
                context.AddErrorResult(string.Format("Значение \"{0}\" не должно быть равно {1}", PrimaryProperty.FriendlyName, _sample.ToString()));
        }
    }
}
