using System;
using System.Reflection;
using System.ComponentModel;

namespace AppFrameWork {
	public static class EnumHelper
	{
		/// <summary>
		/// The value must be a named member: for any other value GetField returns null and the next
		/// line throws. Returns an empty string when the member has no Description attribute.
		/// </summary>
		public static string GetEnumDescription(System.Enum value)
		{
			FieldInfo fi = value.GetType().GetField(value.ToString());

			DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

			if (attributes != null && attributes.Length > 0)
				return attributes[0].Description;
			else
				return "";
		}

		/// <summary>
		/// Get the type from description. If description is not a valid member of Enumeration, 
		/// Exception is raised while debugging, otherwise the default value is returned.
		/// </summary>
		/// <typeparam name="T">Enum</typeparam>
		/// <param name="description">Description</param>
		/// <returns>Value from Enum</returns>
		public static T GetEnumFromDescription<T>(string description)
		{
			Type type = typeof(T);
			string strErr;

			if (type.IsEnum)
			{
				foreach (FieldInfo field in type.GetFields())
				{
					if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
					{
						// The comparison ignores case. A field that has a Description is matched
						// only by that description, never by its name.
						if (attribute.Description.ToUpper() == description.ToUpper())
							return (T)field.GetValue(null);
					}
					else
					{
						// May be user treat field name describing Description attribute, see whether its matching.
						if (field.Name.ToUpper() == description.ToUpper())
							return (T)field.GetValue(null);
					}
				}
			}
			
			strErr = $"Invaid Enum descriptio {description} for enum type {type}";
			// Throws only while a debugger is attached; otherwise it logs and returns default(T),
			// which for an enum is its zero value.
			if (System.Diagnostics.Debugger.IsAttached)
				throw new Exception(strErr);
			else
				AppObjects.FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Critical Error ::" + strErr, DebLogIdentifierHost.NONE);

			return default(T);
		}

		/// <summary>
		/// Get the type from description. If description is not a valid member of Enumeration, 
		/// null is returned.
		/// </summary>
		/// <param name="description">Description</param>
		/// <param name="t">Enum type</param>
		/// <returns>Value from Enum</returns>
		public static object GetEnumForDescription(string description, Type t)
		{
			Type type = t;

			if (type.IsEnum)
			{
				foreach (FieldInfo field in type.GetFields())
				{
					if (Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute)) is DescriptionAttribute attribute)
					{
						// Spaces are ignored and case is folded for descriptions, but the name
						// fallback below removes spaces and stays case-sensitive. Returns null for
						// a non-enum type or when nothing matches.
						if (attribute.Description.Replace(" ", "").ToLower() == description.Replace(" ", "").ToLower())
							return (object)field.GetValue(null);
					}
					else
					{
						// May be user treat field name describing Description attribute, see whether its matching.
						if (field.Name.Replace(" ", "") == description.Replace(" ", ""))
							return (object)field.GetValue(null);
					}
				}
			}

			return null;
		}
	}

}
