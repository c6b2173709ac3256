/*
 * Keeps calibration points for one channel in a SortedList keyed by resistance, with
 * ChannelElement values holding an ADC count and a slope. The lowest, highest and middle points
 * are read by sorted key position. SlopCalculation then turns each point's slope into the rise to
 * the next point. CalData must be assigned before any method is called.
 */
using System;
using System.Collections;
using System.Reflection;
using AppFrameWork;
using SelvaDex;

namespace BeltaRex.SysData
{
    public class ChannelBaseClass
    {
        /// <summary>
        /// Keys are resistance values and values are ChannelElement objects, kept in ascending key
        /// order by SortedList.
        /// </summary>
        public SortedList CalData { get; set; }

        /// <summary>
        /// A resistance already present is ignored, so the first element added for a key is kept.
        /// The method returns true even then.
        /// </summary>
        public bool AddCalData(ChannelElement channelVal, double resValue)
        {
            bool isreceived = true;

            if (!CalData.ContainsKey(resValue))
                CalData.Add(resValue, channelVal);

            return isreceived;
        }

        /// <summary>
        /// Reads the entry with the smallest resistance. An empty list gives 0 and 0 with false.
        /// </summary>
        public bool GetMinValuePair(out int adcCount, out double resValue)
        {
            bool isreceived = true;
            if (CalData.Count >= 1)
            {
                resValue = Convert.ToDouble(CalData.GetKey(0));
                adcCount = ((ChannelElement)CalData.GetByIndex(0)).ADCCount;
            }
            else
            {
                adcCount = 0;
                resValue = 0;
                isreceived = false;
            }

            return isreceived;
        }

        /// <summary>
        /// Reads the entry with the largest resistance, at index Count - 1.
        /// </summary>
        public bool GetMaxValuePair(out int adcCount, out double resValue)
        {
            bool isreceived = true;
            if (CalData.Count >= 1)
            {
                resValue = Convert.ToDouble(CalData.GetKey(CalData.Count - 1));
                adcCount = ((ChannelElement)CalData.GetByIndex(CalData.Count - 1)).ADCCount;
            }
            else
            {
                adcCount = 0;
                resValue = 0;
                isreceived = false;
            }

            return isreceived;
        }

        /// <summary>
        /// Index is Count / 2 by integer division: 4 or 5 entries both give index 2, which is the
        /// upper middle entry for even counts.
        /// </summary>
        public bool GetMidValuePair(out int adcCount, out double resValue)
        {
            bool isreceived = true;
            if (CalData.Count >= 1)
            {
                int midVale = Convert.ToInt32(CalData.Count / 2);
                resValue = Convert.ToDouble(CalData.GetKey(midVale));
                adcCount = ((ChannelElement)CalData.GetByIndex(midVale)).ADCCount;
            }
            else
            {
                adcCount = 0;
                resValue = 0;
                isreceived = false;
            }

            return isreceived;
        }

        /// <summary>
        /// Returns the ADC count at sorted position ind as a double. An index outside the list
        /// throws from SortedList.
        /// </summary>
        public double GetValueIndex(int ind)
        {
            double adcCount = ((ChannelElement)CalData.GetByIndex(ind)).ADCCount;
            return adcCount;
        }
        
        /// <summary>
        /// For each adjacent pair, the slope is key change over ADC change: keys 10 and 20 with
        /// counts 100 and 150 store 0.2 at index 0. The last entry keeps its slope. Equal counts
        /// give an infinite or NaN slope rather than an exception. The ADC counts are kept, so
        /// running this again gives the same slopes.
        /// </summary>
        public bool SlopCalculation()
        {
            bool isreceived = false;

            try
            {
                double slopeValue = 0.0;
                for (int index = 0; index < CalData.Count - 1; index++)
                {
                    int xVal = ((ChannelElement)CalData.GetByIndex(index)).ADCCount;
                    double yVal = Convert.ToDouble(CalData.GetKey(index));
                    int nextXVal = ((ChannelElement)CalData.GetByIndex(index + 1)).ADCCount;
                    double nextYVal = Convert.ToDouble(CalData.GetKey(index + 1));

                    slopeValue = (nextYVal - yVal) / (nextXVal - xVal);
                    ChannelElement channelElement = new ChannelElement(xVal, slopeValue);
                    CalData.SetByIndex(index, channelElement);

                }
                isreceived = true;

            }
            catch (Exception exd)
            {
                // A failure is logged at Info level. Entries already replaced stay replaced.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Info,
                                                    MethodBase.GetCurrentMethod().Name +
                                                    exd.ToString());
            }


            return isreceived;
        }
    }

    /// <summary>
    /// Holds one calibration point's ADC count and, after SlopCalculation, the slope to the next
    /// point.
    /// </summary>
    public class ChannelElement
    {
        public int ADCCount = 0; //VBUS_RSENSE_ADC
        public double SlopeVal = 0; //m
        public ChannelElement(int adcCount = 0, double slopeVal = 0)
        {
            this.ADCCount = adcCount;
            this.SlopeVal = slopeVal;
        }
        public override string ToString()
        {
            return $"ADCCnt:{this.ADCCount} SlopeVal:{this.SlopeVal}";
        }
    }    
}
