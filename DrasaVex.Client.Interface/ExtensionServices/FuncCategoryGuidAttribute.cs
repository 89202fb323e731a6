using System;
using System.Linq;

namespace DrasaVex.Client.Interface.ExtensionServices
{
    /// <summary>Marks a check function of a form with its check category code and the ids of the checks it makes.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class FuncCategoryGuidAttribute : Attribute
    {
        public FuncCategoryGuidAttribute(string category, params string[] guids)
        {
            Category = category;
            Guids = guids.Select(g => new Guid(g)).ToArray();
        }

        public string Category { get; }
        public Guid[] Guids { get; }
    }
}
