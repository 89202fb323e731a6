using System;

namespace DrasaVex.Core.Attributes
{
    /// <summary>Text of an enum value for lists and its place in them.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DescriptionPositionAttribute : Attribute
    {
        public DescriptionPositionAttribute(string description, int position)
        {
            Description = description;
            Position = position;
        }

        public string Description { get; }
        public int Position { get; set; }
    }
}
