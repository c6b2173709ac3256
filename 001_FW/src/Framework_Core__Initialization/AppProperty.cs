/*
 * Holds one named setting as a string, together with its type, optional min and max bounds, a
 * format string, default text and an attached object, and checks candidate values by parsing them
 * as that type. Every constructor goes through Initialize, which stores the fields and, when
 * validation is on, throws if the initial value fails. After construction the value changes
 * through the Value setter, which keeps the old value when the new one fails, or through Update,
 * which throws instead.
 */
using System;
using System.IO;

namespace AppFrameWork
{
    public class AppProperty
    {
        /// <summary>
        /// m_Min and m_Max are text; a bound applies only when it parses as the property's numeric
        /// type, so the "NA" passed by the shorter constructors means no bound.
        /// </summary>
        private string m_Default;
        private string m_FormatString;
        private string m_Max;
        private string m_Min;
        private string m_Name;
        private object m_PropertyObject;
        private PropertyType m_Type;
        private bool m_Validate;
        private string m_Value;

        /// <summary>
        /// Creates an unvalidated STRING property whose name and value are both "NA".
        /// </summary>
        public AppProperty()
        {
            Initialize("NA", "NA", PropertyType.STRING, false, "NA", "NA", "");
        }

        public AppProperty(string name, string value, PropertyType type, bool validationReq)
        {
            Initialize(name, value, type, validationReq, "NA", "NA", "");
        }

        /// <summary>
        /// The attached object is stored after Initialize and plays no part in validation.
        /// </summary>
        public AppProperty(string name, string value, PropertyType type, bool validationReq, object obj)
        {
            Initialize(name, value, type, validationReq, "NA", "NA", "");
            m_PropertyObject = obj;
        }

        public AppProperty(string name, string value, PropertyType type,
                           bool validationReq, string minValue, string maxValue,
                           string formatString)
        {
            Initialize(name, value, type, validationReq, minValue, maxValue, formatString);
            m_FormatString = formatString;
        }

        public string Default
        {
            get { return m_Default; }
            set { m_Default = value; }
        }

        public string FormatString
        {
            get { return m_FormatString; }
            set { m_FormatString = value; }
        }

        public string Max
        {
            get { return m_Max; }
            set { m_Max = value; }
        }

        public string Min
        {
            get { return m_Min; }
            set { m_Min = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public object PropertyObject
        {
            get { return m_PropertyObject; }
            set { m_PropertyObject = value; }
        }

        public PropertyType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public bool Validate
        {
            get { return m_Validate; }
            set { m_Validate = value; }
        }

        public string Value
        {
            get { return m_Value; }
            set
            {
                // An invalid value is dropped without an exception; the caller can only notice by
                // reading Value or GetValue afterwards.
                var status = ValidateValue(value);
                if (status)
                {
                    m_Value = value;
                }
            }
        }

        public string GetValue()
        {
            return m_Value;
        }

        /// <summary>
        /// The bounds must be assigned before ValidateValue runs, because it reads m_Min and m_Max;
        /// m_Default is reset to empty on every call.
        /// </summary>
        public void Initialize(string name, string value, PropertyType type,
                               bool validationReq, string minValue, string maxValue,
                               string formatString)
        {
            m_Name = name;
            m_Value = value;
            m_Type = type;
            m_Validate = validationReq;
            m_Min = minValue;
            m_Max = maxValue;
            if(validationReq)
            {
               if( ValidateValue(m_Value) == false)
               {
                  throw new ArgumentOutOfRangeException("Parameter name: " + name + ", Value : " + value + ", Min value: " + minValue + ", max Value: " + maxValue);
               }
            }
            m_FormatString = formatString;
            m_Default = "";
        }

        /// <summary>
        /// With validation on, a failing value raises ArgumentOutOfRangeException and m_Value stays
        /// unchanged; otherwise val is stored and true returned, so false is never returned.
        /// </summary>
        public bool Update(string val)
        {
            if (m_Validate)
            {
                if (ValidateValue(val) == false)
                {
                    throw new ArgumentOutOfRangeException("Parameter name: " + m_Name + ", Value : " + m_Value + ", Min value: " + m_Min +
                        ", max Value: " + m_Max);
                }

            }
            m_Value = val;
            return true;
        }

        /// <summary>
        /// Returns true for any input when validation is off. Numeric types must parse using the
        /// current culture and lie within every bound that parses, bounds inclusive; e.g. INT with
        /// Min "0" and Max "10" accepts "10" but rejects "11" and "abc", and with Max "NA" accepts
        /// any int of 0 or more.
        /// </summary>
        public bool ValidateValue(string val)
        {
            var retValue = false;
            if (!m_Validate)
                return true;

            switch (m_Type)
            {
                // BOOL accepts only text that bool.TryParse understands, such as "true" or
                // "False", and has no bounds.
                case PropertyType.BOOL:
                    var tmpBoolVal = false;
                    retValue = bool.TryParse(val, out tmpBoolVal);
                    break;
                case PropertyType.DOUBLE:
                    double tmpDoubleVal = 0;
                    
                    
                    retValue = double.TryParse(val, out tmpDoubleVal);
                    if (retValue && m_Validate)
                    {
                        // Bounds are parsed anew on each call; the max check runs only if the min
                        // check has passed.
                        double fMin = 0, fMax = 0;
                        var minSet = double.TryParse(m_Min, out fMin);
                        var maxSet = double.TryParse(m_Max, out fMax);
                        
                        //check if fMin Value has been set.
                        if (minSet)
                        {
                            if (tmpDoubleVal < fMin)
                            {
                                retValue = false;
                            }
                        }
                        //Check if Max value has been set

                        if (retValue && maxSet)
                        {
                            if (tmpDoubleVal > fMax)
                            {
                                retValue = false;
                            }
                        }
                        
                    }
                    break;
                case PropertyType.FLOAT:
                    float tmpFloatVal = 0;
                    retValue = float.TryParse(val, out tmpFloatVal);
                    if (retValue && m_Validate)
                    {
                        float fMin = 0, fMax = 0;
                        var minSet = float.TryParse(m_Min, out fMin);
                        var maxSet = float.TryParse(m_Max, out fMax);
                        
                        //check if fMin Value has been set.
                        if (minSet)
                        {
                            if (tmpFloatVal < fMin)
                            {
                                retValue = false;
                            }
                            
                        }
                        //Check if Max value has been set

                        if (retValue && maxSet)
                        {
                            if (tmpFloatVal > fMax)
                            {
                                retValue = false;
                            }
                        }
                        
                    }
                    break;
                case PropertyType.INT:
                    var tmpIntVal = 0;

                    retValue = int.TryParse(val, out tmpIntVal);
                    if (retValue && m_Validate)
                    {
                        int fMin=0, fMax = 0; 
                        
                         if (int.TryParse(m_Min, out fMin))
                        {
                            if (tmpIntVal < fMin)
                            {
                                retValue = false;
                            }
                            
                        }
                        //Check if Max value has been set.
                        if (retValue && int.TryParse(m_Max, out fMax))
                        {
                            if (tmpIntVal > fMax)
                            {
                                retValue = false;
                            }
                        }
                    }
                    break;
                // A path is valid only if it exists when checked; any exception raised by the
                // existence check counts as invalid.
                case PropertyType.DIRECTORY_PATH:
                    try
                    {
                        retValue = Directory.Exists(val);
                    }
                    catch (Exception)
                    {
                        retValue = false;
                    }
                    break;
                case PropertyType.FILE_PATH:
                    try
                    {
                        retValue = File.Exists(val);
                    }
                    catch (Exception)
                    {
                        retValue = false;
                    }
                    break;
                // STRING and every other type accept any value.
                default:
                    retValue = true;
                    break;
            }
            return retValue;
        }
    }
}
