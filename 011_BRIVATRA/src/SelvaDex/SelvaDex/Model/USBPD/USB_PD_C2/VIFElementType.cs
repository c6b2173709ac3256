/*
 * Holds one VIF entry: decoded and spec text, an enum tag and a unit. A new entry starts as NotSet
 * with no unit, and it prints as its tag.
 */
using System;

namespace SelvaDex
{
    public class VIFElementType
    {
        public String DecodedValue;
        public String SpecValue;
        public USB_PD_Module_C2_Enums Enum;
        public MeasurementUnit Units;

        public VIFElementType()
        {
            Enum = USB_PD_Module_C2_Enums.NotSet;
            Units = MeasurementUnit.NOT_SET;
        }

        public override string ToString()
        {
            return $"{Enum}";
        }
    }
}
