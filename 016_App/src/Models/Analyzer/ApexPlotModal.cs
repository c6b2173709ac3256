/*
 * Holds eight sample series for plotting, one SimpleValue list per measured line: VBUS current and
 * DC voltage, D+ and D-, and CC1 and CC2 voltage and current. Reset swaps each list for a new
 * empty one instead of clearing it, so a caller still holding an old list keeps its samples.
 */
using SideBandApp.Components;
using System.Collections.Generic;

namespace SideBandApp.Models.Analyzer
{
    public class ApexPlotModal
    {
        public List<SimpleValue> VBUS_CURRENT = new List<SimpleValue>();
        public List<SimpleValue> D_PLUS = new List<SimpleValue>();
        public List<SimpleValue> D_MINUS = new List<SimpleValue>();
        public List<SimpleValue> CC1_VOLTAGE = new List<SimpleValue>();
        public List<SimpleValue> CC2_VOLTAGE = new List<SimpleValue>();
        public List<SimpleValue> VBUS_DC_VOLTAGE = new List<SimpleValue>();
        public List<SimpleValue> CC1_CURRENT = new List<SimpleValue>();
        public List<SimpleValue> CC2_CURRENT = new List<SimpleValue>();

        public void Reset()
        {
            VBUS_CURRENT = new List<SimpleValue>();
            D_PLUS = new List<SimpleValue>();
            D_MINUS = new List<SimpleValue>();
            CC1_VOLTAGE = new List<SimpleValue>();
            CC2_VOLTAGE = new List<SimpleValue>();
            VBUS_DC_VOLTAGE = new List<SimpleValue>();
            CC1_CURRENT = new List<SimpleValue>();
            CC2_CURRENT = new List<SimpleValue>();
        }
    }
}
