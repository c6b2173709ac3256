/*
 * Holds a decoded power data object as a list of typed fields, each of which can carry its own
 * subfields. Lookups by field type return the first match. When nothing matches, they return a
 * fresh placeholder with PdoType Unknown, ParamValue 0xFFFFFFFF and DecValue -1 instead of null,
 * so callers test those values to detect absence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelvaDex
{
    public class PDOData
    {
        public List<PDOElement> ElementList = new List<PDOElement>();
        public string PdoDesc = "";
        public UInt32 PdoRawData = 0;
        public int ByteCount = 0;

        public PDOData(string desc = "")
        {
            ElementList = new List<PDOElement>();
            PdoDesc = desc;
            PdoRawData = 0;
            ByteCount = 0;
        }
        public PDOElement GetPDOElement(PDOEnum en, string strIndexRange = "")
        {
            PDOElement ele = new PDOElement();
            // With a nonempty strIndexRange, an element must also contain that text somewhere in
            // its BitIndexRange. This is a substring test, not an exact match, and the first
            // element that passes wins.
            foreach (PDOElement element in ElementList)
            {
                if (element.PdoType == en)
                {
                    if (strIndexRange == "")
                    {
                        return element;
                    }
                    else
                    {
                        if (element.BitIndexRange.Contains(strIndexRange))
                        {
                            return element;
                        }
                    }
                }
            }
            return ele;
        }

    }
    public class PDOElement
    {
        public PDOEnum PdoType = PDOEnum.Unknown;
        public UInt32 ParamValue = 0;
        public Double DecValue = 0;
        public string Desc = "";
        public string BitIndexRange = "";
        public int NumberOfBits = 0;
        public List<PDOElement> SubElementList = new List<PDOElement>();
        /// <summary>
        /// These sentinel values mark a missing element; BitIndexRange stays empty and NumberOfBits
        /// stays zero.
        /// </summary>
        public PDOElement()
        {
            PdoType = PDOEnum.Unknown;
            ParamValue = 0xFFFFFFFF;
            DecValue = -1;
            Desc = "";
        }
        public PDOElement(PDOEnum en, UInt32 paramVal, Double devVal = 0, string str = "", string strBitIndex = "", int iNumBits = 0)
        {
            PdoType = en;
            ParamValue = paramVal;
            DecValue = devVal;
            Desc = str;
            BitIndexRange = strBitIndex;
            NumberOfBits = iNumBits;
        }
        public PDOElement GetPDOSub_Element(PDOEnum en)
        {
            PDOElement ele = new PDOElement();
            foreach (PDOElement element in SubElementList)
            {
                if (element.PdoType == en)
                    return element;
            }
            return ele;
        }
        public string getBitIndex(PDOEnum en)
        {
            // Uses the enum passed in, not this element's PdoType, followed by this element's bit
            // range.
            string str = en.ToString() + " " + BitIndexRange;
            return str;
        }
        public override string ToString()
        {
            string str = "";
            // A placeholder element prints as "Unknown ParVal:4294967295 DecVal:-1".
            str = $"{PdoType} ParVal:{ParamValue} DecVal:{DecValue}";
            return str;
        }
    }
}
