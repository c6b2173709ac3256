/*
 * Describes one validation error found in an atomic message sequence: the PD message index it
 * points at, its error type, a text description, and capture start and stop times.
 */
using SelvaDex;

namespace NorveVo.AMS_validation
{
    public class AMSError
    {
        #region Properites
        private int _pdMsgInd;
        public int PDMsgIndex
        {
            // Any negative index is stored as -1, so -5 reads back as -1.
            set
            {
                if (value >= 0)
                {
                    _pdMsgInd = value;
                }
                else
                {
                    _pdMsgInd = -1;
                }
            }
            get => _pdMsgInd;
        }
        public AMSErrorType m_AMSErrType;
        private string _errrorDesc;
        public int SignalCapStTime { 
            // Negative times are ignored and the previous value is kept; values are held as double
            // but read back truncated to int.
            set
            {
                if (value >= 0)
                {
                    _signalCaptureStTime = value;
                }
            }
            get => (int)_signalCaptureStTime;
        }
        public int SignalCapSpTime
        {
            set
            {
                if (value >= 0)
                {
                    _signalCaptureSpTime = value;
                }
            }
            get => (int)_signalCaptureSpTime;
        }
        private double _signalCaptureStTime;
        private double _signalCaptureSpTime;
        public string ErrorDescription
        {
            set
            {
                _errrorDesc = value;
            }
            get => _errrorDesc;
        }

        #endregion Properites
        #region Constructors

        /// <summary>
        /// Starts with an empty description and both capture times at 0.
        /// </summary>
        public AMSError(int iPDMsgInd, AMSErrorType errType)
        {
            PDMsgIndex = iPDMsgInd;
            m_AMSErrType = errType;
            ErrorDescription = "";
            SignalCapStTime = 0;
            SignalCapSpTime = 0;
        }

        #endregion Constructors
    }
}
