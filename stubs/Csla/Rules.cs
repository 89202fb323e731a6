// Stand-in for CSLA .NET (not served): business rules per type, broken rules per object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Csla.Core;

namespace Csla.Rules
{
    public enum RuleSeverity { Error, Warning, Information, Success }

    [Serializable]
    public class BrokenRule
    {
        public string RuleName { get; internal set; }
        public string Description { get; internal set; }
        public string Property { get; internal set; }
        public RuleSeverity Severity { get; internal set; }
        public override string ToString() => Description;
    }

    [Serializable]
    public class BrokenRulesCollection : List<BrokenRule>
    {
        public BrokenRulesCollection() { }
        public BrokenRulesCollection(IEnumerable<BrokenRule> items) : base(items) { }
        public int ErrorCount => this.Count(r => r.Severity == RuleSeverity.Error);
        public int WarningCount => this.Count(r => r.Severity == RuleSeverity.Warning);
        public int InformationCount => this.Count(r => r.Severity == RuleSeverity.Information);
        public BrokenRule GetFirstBrokenRule(string property) => this.FirstOrDefault(r => r.Property == property && r.Severity == RuleSeverity.Error);
        public BrokenRule GetFirstBrokenRule(IPropertyInfo property) => GetFirstBrokenRule(property.Name);
        public override string ToString() => ToString(Environment.NewLine);
        public string ToString(RuleSeverity severity) => ToString(Environment.NewLine, severity);
        public string ToString(string separator) => string.Join(separator, this.Select(r => r.Description));
        public string ToString(string separator, RuleSeverity severity) => string.Join(separator, this.Where(r => r.Severity == severity).Select(r => r.Description));
    }

    public class ValidationException : Exception
    {
        public ValidationException(string message) : base(message) { }
    }

    public class RuleContext
    {
        internal readonly List<KeyValuePair<RuleSeverity, string>> Results = new List<KeyValuePair<RuleSeverity, string>>();
        internal RuleContext(object target, BusinessRule rule) { Target = target; Rule = rule; }
        public object Target { get; }
        public BusinessRule Rule { get; }
        public void AddErrorResult(string description) => Results.Add(new KeyValuePair<RuleSeverity, string>(RuleSeverity.Error, description));
        public void AddWarningResult(string description) => Results.Add(new KeyValuePair<RuleSeverity, string>(RuleSeverity.Warning, description));
        public void AddInformationResult(string description) => Results.Add(new KeyValuePair<RuleSeverity, string>(RuleSeverity.Information, description));
    }

    public abstract class BusinessRule
    {
        protected BusinessRule() { }
        protected BusinessRule(IPropertyInfo primaryProperty) { PrimaryProperty = primaryProperty; }
        public IPropertyInfo PrimaryProperty { get; set; }
        public RuleSeverity Severity { get; set; } = RuleSeverity.Error;
        protected abstract void Execute(RuleContext context);
        internal void Run(RuleContext context) => Execute(context);
        protected object ReadProperty(object target, IPropertyInfo property) => ((IPortalTarget)target).ReadField(property);
    }

    /// <summary>Rules are held per type (filled once by AddBusinessRules), broken rules per object.</summary>
    [Serializable]
    public class BusinessRules
    {
        private static readonly Dictionary<Type, List<BusinessRule>> TypeRules = new Dictionary<Type, List<BusinessRule>>();
        private readonly Core.BusinessBase _target;
        [NonSerialized] private List<BusinessRule> _adding;
        internal List<BrokenRule> Broken = new List<BrokenRule>();

        internal BusinessRules(Core.BusinessBase target) { _target = target; }

        private List<BusinessRule> Rules
        {
            get
            {
                var t = _target.GetType();
                lock (TypeRules)
                {
                    if (TypeRules.TryGetValue(t, out var list)) return list;
                    _adding = new List<BusinessRule>();
                    try { _target.AddBusinessRules(); TypeRules[t] = _adding; return _adding; }
                    finally { _adding = null; }
                }
            }
        }

        public void AddRule(BusinessRule rule)
        {
            if (_adding != null) _adding.Add(rule);
            else Rules.Add(rule);
        }

        public void CheckRules() => Check(null);
        public void CheckRules(IPropertyInfo property) => Check(property);

        private void Check(IPropertyInfo property)
        {
            var rules = Rules;
            for (int i = 0; i < rules.Count; i++)
            {
                var rule = rules[i];
                if (property != null && (rule.PrimaryProperty == null || rule.PrimaryProperty.Name != property.Name)) continue;
                // Here the rule name is built from the rule's index in its type's list and its
                // class name. CSLA names rules by a rule URI built from the rule type and its
                // property instead.
                var name = "rule://" + i + "/" + rule.GetType().Name;
                Broken.RemoveAll(b => b.RuleName == name);
                var ctx = new RuleContext(_target, rule);
                rule.Run(ctx);
                foreach (var r in ctx.Results)
                    Broken.Add(new BrokenRule { RuleName = name, Description = r.Value, Property = rule.PrimaryProperty?.Name, Severity = r.Key });
            }
        }

        public BrokenRulesCollection GetBrokenRules() { Rules.GetType(); return new BrokenRulesCollection(Broken); }
    }
}

namespace Csla.Rules.CommonRules
{
    public class Required : BusinessRule
    {
        private readonly string _message;
        public Required(IPropertyInfo primaryProperty) : base(primaryProperty) { }
        public Required(IPropertyInfo primaryProperty, string message) : base(primaryProperty) { _message = message; }
        protected override void Execute(RuleContext context)
        {
            var v = ReadProperty(context.Target, PrimaryProperty);
            if (v == null || string.IsNullOrWhiteSpace(v.ToString()))
                context.AddErrorResult(_message ?? string.Format("{0} required", PrimaryProperty.FriendlyName));
        }
    }

    public class RegExMatch : BusinessRule
    {
        private readonly string _pattern, _message;
        public RegExMatch(IPropertyInfo primaryProperty, string expression) : this(primaryProperty, expression, null) { }
        public RegExMatch(IPropertyInfo primaryProperty, string expression, string message) : base(primaryProperty) { _pattern = expression; _message = message; }
        protected override void Execute(RuleContext context)
        {
            var v = ReadProperty(context.Target, PrimaryProperty)?.ToString() ?? string.Empty;
            if (!Regex.IsMatch(v, _pattern))
                context.AddErrorResult(_message ?? string.Format("{0} does not match regular expression", PrimaryProperty.FriendlyName));
        }
    }
}
