using Csla.Core;
using Csla.Rules;
using System;

namespace DrasaVex.Domain.CslaValidationRules
{
    /// <summary>
    /// Правило валидации, которое проверяет, является ли значение свойства равным образцу.
    /// </summary>
    public class EqualRule<T> : BusinessRule
        where T : IComparable<T>
    {
        // internal field to hold our comparison value
        private readonly T _sample;

        // constructor accepts the name of our comparison property and
        // sample value
        public EqualRule(IPropertyInfo primaryProperty, T sample)
            : base(primaryProperty)
        {
            this._sample = sample;
        }


        /// <summary>
        /// Equality uses object.Equals, so a value and a sample of different boxed types never
        /// match.
        /// </summary>
        protected override void Execute(RuleContext context)
        {
            // The cast expects the property to hold a T; any other type throws.
            T value = (T)ReadProperty(context.Target, PrimaryProperty);

            // if the two values are not equal, add an error result...
            if (!Equals(value, _sample))
                context.AddErrorResult(string.Format("Значение \"{0}\" не равно {1}", PrimaryProperty.FriendlyName, _sample.ToString()));
        }
    }
}
