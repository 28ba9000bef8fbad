using System;
using System.ComponentModel;
using System.Reflection;

namespace Common.Helpers
{
    /// <summary>
    /// Reads an enum member's Description text and finds the member for a text; a member without
    /// a Description stands for its own name.
    /// </summary>
    public static class EnumDescription
    {
        /// <summary>
        /// The member's [Description] text, or its name when it has none.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            string name = value.ToString();
            FieldInfo field = value.GetType().GetField(name);
            if (field != null && Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
            {
                return attribute.Description;
            }
            return name;
        }

        /// <summary>
        /// The member whose [Description] text (or, without one, name) equals the text; the enum's
        /// zero value when none does.
        /// </summary>
        public static object ValueOf(Type enumType, string description)
        {
            foreach (FieldInfo field in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                string text = Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute ? attribute.Description : field.Name;
                if (text == description)
                {
                    return field.GetValue(null);
                }
            }
            return Enum.ToObject(enumType, 0);
        }
    }
}
