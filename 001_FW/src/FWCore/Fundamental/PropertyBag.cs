using Newtonsoft.Json;

namespace AppFrameWork
{
    /// <summary>
    /// Holds application properties keyed by PropertyItem. Editable entries are saved as JSON in
    /// AppProperty.json under AppRoot; read-only entries are kept in memory only.
    /// </summary>
    public class PropertyBag
    {
        /// <summary>
        /// Both dictionaries are static but the constructor assigns them, so each new PropertyBag
        /// replaces the entries seen by every instance.
        /// </summary>
        private static Dictionary<PropertyItem, Property> _mProperties;
        private static Dictionary<PropertyItem, Property> _mReadOnlyProperties;
        private string _mPropertyFile;

        public string AppRoot
        {
            get { return _AppRoot; }
        }
        private string _AppRoot;

        JsonSerializer serializer = new JsonSerializer();

        public PropertyBag(string AppRoot)
        {
            _mProperties = new Dictionary<PropertyItem, Property>();
            _mReadOnlyProperties = new Dictionary<PropertyItem, Property>();
            _AppRoot = AppRoot;
        }

        /// <summary>
        /// Keyed by property.PropertyType, so adding a second property of the same type replaces
        /// the first.
        /// </summary>
        public void AddProperty(Property property)
        {
            if (_mProperties.ContainsKey(property.PropertyType))
                _mProperties[property.PropertyType] = property;
            else
                _mProperties.Add(property.PropertyType, property);
        }

        public void AddProperty(PropertyItem propertyType, Type dataType, dynamic value, dynamic defaultValue)
        {
            Property prop = new Property(propertyType, dataType, value, defaultValue);

            AddProperty(prop);
        }


        /// <summary>
        /// Retrieves the value of the specified property.
        /// </summary>
        /// <param name="propertyType"></param>
        /// <returns></returns>
        public dynamic GetPropertyValue(PropertyItem propertyType)
        {

            // The writable dictionary is checked first, so if a key exists in both, the writable
            // value is returned.
            if (_mProperties.ContainsKey(propertyType))
                return _mProperties[propertyType].GetPropertyValue();
            else if (_mReadOnlyProperties.ContainsKey(propertyType))
                return _mReadOnlyProperties[propertyType].GetPropertyValue();
            else
                throw new Exception($"Property type \"{propertyType}\" not found, Please make sure the property has been added into the property bag");

        }

        /// <summary>
        /// Writes only the writable dictionary. The path is set by _LoadProperyFile, so that must
        /// run first. Any failure is logged, not thrown.
        /// </summary>
        public void SavePropertyFile()
        {
            try
            {
                // Locking on this instance's serializer keeps two saves from writing the file at
                // once.
                lock (serializer)
                {
                    using (StreamWriter sw = new StreamWriter(_mPropertyFile))
                    using (JsonWriter writer = new JsonTextWriter(sw))
                    {
                        serializer.Serialize(writer, _mProperties);
                    }
                }
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Propertybag : SavePropertyFile() - Critical", ex);
            }
        }

        /// <summary>
        /// Updates the property value for the specified property.
        /// </summary>
        /// <param name="propertyType"></param>
        /// <param name="value"></param>
        public void UpdateProperty(PropertyItem propertyType, dynamic value)
        {
            // Check if the property has a valid value
            if (value == null)
                return;

            // The runtime type must equal ValueDataType exactly; for example, an int given to a
            // long property throws.
            if (_mProperties.ContainsKey(propertyType))
            {
                // Validate if same data type add into the property
                if (value.GetType() == _mProperties[propertyType].ValueDataType)
                {
                    _mProperties[propertyType].PropertyValue = value;
                }
                else
                {
                    throw new Exception(String.Format(
	                    "Invalid data type \"{0}\" being added into property \"{1}\" of type \"{2}\".", value.GetType(), propertyType, _mProperties[propertyType].ValueDataType));
				}
            }
            else
                throw new Exception($"Property type \"{propertyType}\" not found, Please add property data into the property bag before trying to update it.");

            // Each successful update rewrites the whole file.
            this.SavePropertyFile();
        }

        public void _LoadProperyFile()
        {
            _mPropertyFile = Path.Combine(AppRoot, "AppProperty.json");
            string readLine = "";

            if (File.Exists(_mPropertyFile))
            {
                using (StreamReader sr = new StreamReader(_mPropertyFile))
                {
                    readLine = sr.ReadToEnd();
                }

                {
                    try
                    {
                        Dictionary<PropertyItem, Property> deserilizedObject = JsonConvert.DeserializeObject<Dictionary<PropertyItem, Property>>(readLine);
                        if (deserilizedObject != null)
                        {
                            foreach (PropertyItem p in deserilizedObject.Keys)
                            {
                                // Enum values go through UpdateProperty or AddProperty. An update
                                // to an existing property therefore also rewrites the file while
                                // loading is still in progress.
                                if (deserilizedObject[p].ValueDataType.IsEnum)
                                {
                                    // Make sure we convert the ending data type from Int64 to enum type before update in property bag which prevent problem down the stream
                                    var valueAsEnum = Enum.ToObject(deserilizedObject[p].ValueDataType, deserilizedObject[p].PropertyValue);

                                    // If the stored type differs, UpdateProperty throws. The catch
                                    // below then stops the loop, so the remaining keys are not
                                    // loaded.
                                    if (_mProperties.ContainsKey(p))
                                        UpdateProperty(p, valueAsEnum);
                                    else
                                        AddProperty(p, deserilizedObject[p].ValueDataType, valueAsEnum, valueAsEnum);
                                }
                                else
                                {
                                    // Override the existing property type.
                                    if (_mProperties.ContainsKey(p))
                                        _mProperties[p] = new Property(deserilizedObject[p]);
                                    else
                                        _mProperties.Add(p, new Property(deserilizedObject[p]));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Properties applied before the failure stay in the bag.
                        FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "Propertybag : _LoadPropertyFile() - Critical", ex);

                    }
                }
            }
            else
            {
                // Creates an empty file and disposes the handle at once, so later saves can open
                // it. On the next load, a null deserialize result is skipped.
                using (File.Create(_mPropertyFile))
                {

                }
            }
        }

        /// <summary>
        /// Read-only entries can only be read through GetPropertyValue and are never saved.
        /// </summary>
        private void AddReadOnlyProperty(Property property)
        {
            if (_mReadOnlyProperties.ContainsKey(property.PropertyType))
                _mReadOnlyProperties[property.PropertyType] = property;
            else
                _mReadOnlyProperties.Add(property.PropertyType, property);
        }

        public string GetValue(string v)
        {
            return "";
        }
    }
}
