/*
 * Reflection-based extension helpers that convert between enum members and their
 * DescriptionAttribute text. GetEnumDescriptions lists the display text of every member of an enum
 * type. GetValueFromDescription goes the other way, returning the first member whose description,
 * or whose name if it has no description, equals a given string. The two share no state and can be
 * called in any order. Round-tripping a member through its text works only when no two members end
 * up with the same text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reflection;

namespace Common
{
    public static class CommonMethods
    {
        /// <summary>
        ///     Gets all of the descriptions from the input enum type
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns>list of strings</returns>
        public static List<string> GetEnumDescriptions(this Type enumType)
        {
            List<string> allEnums = new List<string>();
            // Nullable.GetUnderlyingType returns null for non-nullable types, so type equals
            // enumType unless enumType is a Nullable<T>.
            Type type = Nullable.GetUnderlyingType(enumType) ?? enumType;
            // Nullable enums and non-enum types are not expanded. Both typeof(MyEnum?) and
            // typeof(int) produce a one-element list holding null, never an empty list or an
            // exception.
            if (type != enumType || !type.IsEnum)
            {
                allEnums.Add(null);
            }
            else
            {
                foreach (var val in Enum.GetValues(enumType))
                {
                    // ToString on an enum value gives the member name, which is both the fallback
                    // text and the key for looking up its field.
                    string description = val.ToString();
                    object[] attribs = enumType.GetField(description).GetCustomAttributes(typeof(DescriptionAttribute), false);
                    // Only the first DescriptionAttribute is used. A member without one keeps its
                    // plain name in the list.
                    if ((attribs != null) && (attribs.Length > 0))
                    {
                        description = ((DescriptionAttribute)attribs[0]).Description;
                    }
                    allEnums.Add(description);
                }
            }
            return allEnums;
        }

        /// <summary>
        ///     Gets the value from a string that matches the description of an enum.
        ///     Throws an exception if the value is not found.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="description"></param>
        /// <returns></returns>
        public static T GetValueFromDescription<T>(this string description)
        {
            var type = typeof(T);
            // A non-enum T fails at once with an InvalidOperationException that carries no
            // message.
            if (!type.IsEnum)
            {
                throw new InvalidOperationException();
            }

            foreach (var field in type.GetFields())
            {
                // A member that has a DescriptionAttribute is matched only by that text and never
                // by its name. For example, if Foo is marked with Description("Bar"), the string
                // "Bar" returns Foo but "Foo" does not.
                if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
                {
                    // String equality here is ordinal and case-sensitive, so "bar" would not match
                    // "Bar".
                    if (attribute.Description == description)
                    {
                        return (T)field.GetValue(null);
                    }
                }
                else
                {
                    if (field.Name == description)
                    {
                        return (T)field.GetValue(null);
                    }
                }
            }

            // Reached when nothing matches, including when description is null.
            throw new ArgumentException("Not found.", nameof(description));
        }
    }
}
