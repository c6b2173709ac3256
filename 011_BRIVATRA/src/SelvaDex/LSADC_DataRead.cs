/*
 * Two plain data holders: one records a single ADC reading for a channel (scaled value, raw count,
 * voltage bounds and start/stop times), the other carries electronic load settings. The load
 * constructor also adjusts the VCONN loading option to match the chosen load index.
 */
using System;
using AppFrameWork;
namespace SelvaDex
{
    public class LSADC_DataRead
    {
        public LSADC_Channel m_Channel = LSADC_Channel.ELOAD_OCP2;
        public double dValue = 0;
        public UInt32 uiRawVal = 0;
        /// <summary>
        /// The constructor never sets these voltage bounds, so they stay 0 until assigned
        /// elsewhere.
        /// </summary>
        public double dminVolt = 0; 
        public double dmaxVolt = 0;
        public double dStTime = 0;
        public double dSpTime = 0;
        /// <summary>
        /// Start and stop times default to 0 when the caller omits them.
        /// </summary>
        public LSADC_DataRead(LSADC_Channel chnl,double dval,UInt32 raw,double ulStartTime=0,double ulStopTime=0)
        {
            m_Channel = chnl;
            dValue = dval;
            uiRawVal = raw;
            dStTime = ulStartTime;
            dSpTime = ulStopTime;
        }
    }
    public class EloadConfig
    {
        public C2EloadInd eloadInd=C2EloadInd.PortA_VBUS;
        public EloadMode Eloadmode=EloadMode.CC_Mode;
        public double dEloadValue=0;
        public bool IsFW_handle = false;
        public int iPercentSnkCrnt = 100;
        public VCONNLoading vconnldg = VCONNLoading.Disable_VCONN;
        public bool bTurnOffEloadWhenHR_Att_Det = true;
        public EloadConfig(C2EloadInd elodind, EloadMode elodmod, double dval,bool Isfwhandle, int percentsink, bool turnOffEloadWhenHR_Att_Det = true, VCONNLoading vConnLoad = VCONNLoading.Disable_VCONN)
        {
            eloadInd = elodind;
            Eloadmode = elodmod;
            dEloadValue = dval;
            IsFW_handle = Isfwhandle;
            iPercentSnkCrnt = percentsink;
            vconnldg = vConnLoad;
            // A VCONN load index combined with Disable_VCONN becomes VCONN_TO_CC2, so PortB_VCONN
            // with the default gives VCONN_TO_CC2. Any explicitly chosen loading, or a non-VCONN
            // index, keeps the passed value.
            if (vConnLoad == VCONNLoading.Disable_VCONN && (elodind==C2EloadInd.PortA_VCONN||eloadInd==C2EloadInd.PortB_VCONN))
            {
                vconnldg = VCONNLoading.VCONN_TO_CC2;
            }
            bTurnOffEloadWhenHR_Att_Det = turnOffEloadWhenHR_Att_Det;
        }
    }
}
