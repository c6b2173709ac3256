/*
 * Holds a typed property value alongside a fallback default, and can copy another property. The
 * copy constructor shares primitive and string values directly but rebuilds any other value by
 * parsing its string form as JSON into ValueDataType. GetPropertyValue falls back to the default
 * whenever the current value is null or prints as empty.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AppFrameWork;

public class Property
{
    public dynamic DefaultValue;
    public PropertyItem PropertyType;
    public dynamic? PropertyValue;
    public Type ValueDataType;

    [JsonConstructor]
    public Property(PropertyItem propertyType, Type valueDataType, Object? propertyValue, Object? defaultValue)
    {
        PropertyType = propertyType;
        ValueDataType = valueDataType;
        PropertyValue = propertyValue;
        DefaultValue = defaultValue;
    }

    public Property(Property toClone)
    {
        PropertyType = toClone.PropertyType;
        ValueDataType = toClone.ValueDataType;
        // String is not primitive, so it is checked separately.
        if (ValueDataType.IsPrimitive || ValueDataType == typeof(string))
        {
            DefaultValue = toClone.DefaultValue;
            PropertyValue = toClone.PropertyValue;
        }
        else
        {
            // A null or empty string form leaves the value null; otherwise that text must parse as
            // JSON for ValueDataType.
            if (!string.IsNullOrEmpty(toClone?.PropertyValue?.ToString()))
            {
                PropertyValue = JsonConvert.DeserializeObject(toClone.PropertyValue.ToString(), ValueDataType);
            }

            if (!string.IsNullOrEmpty(toClone?.DefaultValue?.ToString()))
            {
                DefaultValue = JsonConvert.DeserializeObject(toClone.DefaultValue.ToString(), ValueDataType);
            }
        }
    }

    public object GetPropertyValue()
    {
        // For example, a PropertyValue of "" yields DefaultValue.
        return PropertyValue == null || PropertyValue.ToString() == "" ? DefaultValue : PropertyValue;
    }
}
