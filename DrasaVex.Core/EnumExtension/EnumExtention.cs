/*
 * Reads display text for enum values from their attributes through reflection. When no attribute
 * is present, it falls back to the member name and the numeric value.
 */
using System;
using DrasaVex.Core.Attributes;

namespace DrasaVex.Core.EnumExtension
{
    public static class EnumExtention
    {
        public struct DescriptionPosition
        {
            public string description;
            public int position;
        }

        /// <summary>The value's DescriptionPositionAttribute; without one, its name and its number.</summary>
        public static DescriptionPosition GetDescriptionPosition(Enum value)
        {
            // GetField returns null for a value that has no single named member, such as a
            // combination of flags or an undefined number. Such a value gets its ToString text and
            // its number.
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionPositionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionPositionAttribute));
            // Convert.ToInt32 throws OverflowException for an underlying value outside the int
            // range, for example a large ulong member.
            return attr == null
                ? new DescriptionPosition { description = value.ToString(), position = Convert.ToInt32(value) }
                : new DescriptionPosition { description = attr.Description, position = attr.Position };
        }

        /// <summary>The DescriptionAttribute text of a member with this value (aliases share it); without one, its name.</summary>
        public static string GetDescription(this Enum value)
        {
            // The method scans every public static field and compares values, so an alias that
            // shares a value with a described member returns the first description found.
            foreach (var field in value.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
                if (Equals(field.GetValue(null), value) && Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute)) is System.ComponentModel.DescriptionAttribute attr)
                    return attr.Description;
            return GetDescriptionPosition(value).description;
        }
    }
}
