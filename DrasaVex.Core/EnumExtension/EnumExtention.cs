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
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (DescriptionPositionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionPositionAttribute));
            return attr == null
                ? new DescriptionPosition { description = value.ToString(), position = Convert.ToInt32(value) }
                : new DescriptionPosition { description = attr.Description, position = attr.Position };
        }

        /// <summary>The value's DescriptionAttribute text; without one, as GetDescriptionPosition gives it.</summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attr = field == null ? null : (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
            return attr != null ? attr.Description : GetDescriptionPosition(value).description;
        }
    }
}
