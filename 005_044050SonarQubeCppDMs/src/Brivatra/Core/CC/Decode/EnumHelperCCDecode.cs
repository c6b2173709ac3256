/*
 * Reflection helpers that translate between enum members and the text of their
 * DescriptionAttribute, in both directions; a failed lookup by description either throws, logs and
 * returns a default, or returns null, depending on the method.
 */
using AppFrameWork;
using System;
using System.Reflection;
using System.ComponentModel;

namespace Brivatra.Core.CC.Decode
{

    public static class EnumHelperCCDecode
    {
        static EnumHelperCCDecode()
        {
        }

        /// <summary>
        /// returns the description for the enum
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetEnumDescription(Enum value)
        {
            // Finds the field whose name equals the value's ToString text and returns its first
            // Description, or an empty string when that member has no DescriptionAttribute.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes[0].Description;
            else
                return "";
        }

        /// <summary>
        /// gets the enum value for the given description
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="description"></param>
        /// <returns></returns>
        public static T GetEnumFromDescription<T>(string description)
        {
            Type type = typeof(T);

            if (type.IsEnum)
            {
                // Matching ignores case via ToUpper. A member with a DescriptionAttribute matches
                // only by its description, while one without matches by its field name; the first
                // match in field order wins.
                foreach (FieldInfo field in type.GetFields())
                {
                    DescriptionAttribute attribute =
                            Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute))
                            as DescriptionAttribute;

                    if (attribute != null)
                    {
                        if (attribute.Description.ToUpper() == description.ToUpper())
                            return (T)field.GetValue(null);
                    }
                    else
                    {
                        if (field.Name.ToUpper() == description.ToUpper())
                            return (T)field.GetValue(null);
                    }
                }
            }

            string exceptionMessage = $"Invaid Enum descriptio {description} for enum type {type}";
            // With a debugger attached a failed lookup throws; otherwise it is logged and
            // default(T) is returned, which for an enum is its zero value even if no member has
            // that value.
            if (System.Diagnostics.Debugger.IsAttached)
                throw new Exception(exceptionMessage);
            //Write Exception string to debug logger
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.ERROR, "Critical Error ::" + exceptionMessage, DebLogIdentifierHost.ERROR);
            return default(T);

        }

        public static object GetEnumForDescription(string description, Type t)
        {
            Type type = t;

            if (type.IsEnum)
            {
                foreach (FieldInfo field in type.GetFields())
                {
                    DescriptionAttribute attribute =
                            Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute))
                            as DescriptionAttribute;

                    if (attribute != null)
                    {
                        // Unlike GetEnumFromDescription, spaces are removed before comparing,
                        // description matches ignore case but name matches do not, and a failed
                        // lookup returns null without logging.
                        if (attribute.Description.Replace(" ", "").ToLower() == description.Replace(" ", "").ToLower())
                            return field.GetValue(null);
                    }
                    else
                    {
                        if (field.Name.Replace(" ", "") == description.Replace(" ", ""))
                            return field.GetValue(null);
                    }
                }
            }

            return null;
        }
    }
}
