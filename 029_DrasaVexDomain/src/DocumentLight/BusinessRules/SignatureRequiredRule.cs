/*
 * Validation rule that marks the primary Guid? property as empty when the boolean secondary
 * property is true and, if a third boolean property was passed, that one is also true. Execute
 * reads all values from the rule target and adds a single error naming the primary property.
 */
using Csla.Core;
using Csla.Rules;
using System;

namespace DrasaVex.Domain.DocumentLight.BusinessRules
{
    public class SignatureRequiredRule : BusinessRule
    {
        private readonly IPropertyInfo _secondaryProperty;
        private readonly IPropertyInfo _thirdProperty;

        public SignatureRequiredRule(IPropertyInfo primaryProperty, IPropertyInfo secondaryProperty, IPropertyInfo thirdProperty = null)
            : base(primaryProperty)
        {
            _secondaryProperty = secondaryProperty;
            _thirdProperty = thirdProperty;
        }

        protected override void Execute(RuleContext context)
        {
              bool isSignature = (bool)ReadProperty(context.Target, _secondaryProperty);
              Guid? signatureValue = (Guid?)ReadProperty(context.Target, PrimaryProperty);
              bool thirdPropertyValue = false;
              if (_thirdProperty != null)
              {
                    thirdPropertyValue = (bool)ReadProperty(context.Target, _thirdProperty);
              }

              // Example: secondary true, primary Guid.Empty and no third property gives an error,
              // while passing a third property that holds false adds no error.
              if (isSignature && (!signatureValue.HasValue || signatureValue == Guid.Empty) && (_thirdProperty == null || thirdPropertyValue))
              {
                    context.AddErrorResult(string.Format("Значение \"{0}\" не может быть пустым", PrimaryProperty.FriendlyName));
              }
        }
    }
}
