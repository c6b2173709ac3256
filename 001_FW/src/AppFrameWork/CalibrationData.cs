/*
 * Defines data holders for debug capture and ADC calibration. DebugData pairs a timestamp with
 * either a real-time data chunk or a CC line packet; each constructor fills one and leaves the
 * other null. CalibrationData keeps a linear gradient and constant offset per LSADC channel, plus
 * a list of HSADC count ranges. Each range in that list carries its own gradient and offset.
 */
using System;
using System.Collections.Generic;

namespace AppFrameWork
{
    public class DebugData
    {
        public long m_TimeStamp;
        public RTDataChunk m_DataChunk;
        public CClinePktData m_CCLinePkt;

        // constructor
        public DebugData(long timeStamp, RTDataChunk dataChunk)
        {
            m_TimeStamp = timeStamp;
            m_DataChunk = dataChunk;
        }

        // constructor for CC Line packet
        public DebugData(long timeStamp,  CClinePktData ccLinePkt)
        {
            m_TimeStamp = timeStamp;
            m_CCLinePkt = ccLinePkt;
        }

        /// <summary>
        /// Static, so one list is shared by every DebugData instance, not held per sample.
        /// </summary>
        public static List<List<byte>> m_RawData = new();
    }

    [Serializable]
    public class CalibrationData
    {
        // keep same as LSADC channel name
        public LSADCChannel LsadcChannel =  LSADCChannel.VBUS_RIPPLE_VOLTAGE_AC;

        public double ConstantOffset;

        public double Gradient;

        public double CableComponsation = 0;

        public List<HSADC_Grad_Off_Ref> lstGrad_Offset_HASDC;

        public CalibrationData(LSADCChannel ladcChannel,long midValue12BitCode, double midValue, double gradient)
        {
            try
            {
                this.LsadcChannel = ladcChannel;
                this.Gradient = gradient;
                // Long divided by double gives a double, so no integer truncation occurs. For
                // example, code 2048, gradient 2 and midValue 1000 give 1024 - 1000 = 24. A zero
                // gradient yields Infinity or NaN rather than an exception.
                this.ConstantOffset = midValue12BitCode / gradient - midValue;

                lstGrad_Offset_HASDC = new List<HSADC_Grad_Off_Ref>();

            }
            catch (Exception e)
            {
                // After logging, the object keeps whatever was assigned before the throw, so
                // lstGrad_Offset_HASDC may be null.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.HTMLFile, 
                    "CalibrationData - ComputeAndStoreMultiplier(): " + e, DebLogIdentifierHost.NONE);                
            }
        }

        // constructor with all the parameters
        public CalibrationData(LSADCChannel ladcChannel, double constantOffset, double gradient)
        {
            try
            {
                this.LsadcChannel = ladcChannel;
                this.Gradient = gradient;
                this.ConstantOffset = constantOffset;
                lstGrad_Offset_HASDC = new List<HSADC_Grad_Off_Ref>();

            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.HTMLFile,
                    "CalibrationData - ComputeAndStoreMultiplier(): " + e, DebLogIdentifierHost.NONE);
            }
        }
    }

    [Serializable]
    public class HSADC_Grad_Off_Ref
    {
        public double dMinAdcCount = 0;
        /// <summary>
        /// Defaults give a range open to the top; the constructor sets only the bounds, so gradient
        /// and offset remain 0 until assigned.
        /// </summary>
        public double dMaxAdcCount = double.MaxValue;
        public double dGradient = 0;
        public double dOffset = 0;

        public HSADC_Grad_Off_Ref( double dMinAdcCount, double dMaxAdcCount)
        {
            this.dMinAdcCount = dMinAdcCount;
            this.dMaxAdcCount = dMaxAdcCount;
        }

    }
}
