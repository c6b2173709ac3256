/*
 * Plain data holders for per-suite test settings; each field gets a default from its initializer
 * or constructor, so a new instance is usable without further setup. FivePortMoiConfig builds one
 * instance of every class here except CommonTestConfiguration and Pd3Configuration and exposes
 * them as fields. Several settings are kept as the text returned by EnumHelper.GetEnumDescription
 * rather than as enum values, so code reading them compares strings.
 */
using System.Collections.Generic;

namespace AppFrameWork.C2MoiConfigurations
{
    public class CommonTestConfiguration
    {
        public bool IsDisableAllPopupChecked = false;
        public int DefaultTimerForPopup = 0;
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add to it or enumerate it at
        /// once.
        /// </summary>
        public List<string> ReRunCondition = new List<string>();
        public bool EnableDebugMode = false;
    }
    public class FunctionalConfiguration
    {
        public bool IsHSValidationEnabled = false;
        public bool IsValidationAutomated = false;
        public bool IsBatteryConnectedToTheDut = false;
        public bool isFrSwapBoardConnected = false;
        public string ServerURL = "";
        public int NumberofType_C_Ports = 0;
        public int NumberofMicroBPorts = 0;
        /// <summary>
        /// Has no initializer, so it starts false like the other flags.
        /// </summary>
        public bool IsConnectedHub;
       
    }
    public class BC_1_2_Configuration
    {        
        /// <summary>
        /// Defaults to None, the third member (value 2), not to the enum's zero value, Implemented.
        /// </summary>
        public BC_1_2_SecondaryDetectionEnum Secondary_detection=BC_1_2_SecondaryDetectionEnum.None;        
        public int BC_1_2_MaxCurrent=0;
    }

    public class CBConfiguration
    {
        public bool Is_FRSwapConnected = false;
        public bool Is_FLIRConnected = false;
    }

    public class MfiChargerConfiguration
    {
        public bool isCaptiveLightningPlugChecked = false;
        public int SelectedEloadChannel = 1;
    }

    public class DeterministicConfiguration
    {
        public VconnVoltage VconnVoltage = VconnVoltage._2_75V;
    }
    public class DpAltModeConfiguration
    {
        public DPAltModeDeviceType DPAltModeDeviceType;
        public DPALtModeDeviceCaps DPAltModeDeviceCaps;        
        public DPAltModeSinkType DPAltModeSinkType;

        /// <summary>
        /// Sets in the constructor the kind of defaults the other classes set through field
        /// initializers: a DP sink device, DFP source caps and a Type-C DP adaptor sink.
        /// </summary>
        public DpAltModeConfiguration()
        {
            DPAltModeDeviceType = DPAltModeDeviceType.DP_Sink;
            DPAltModeDeviceCaps = DPALtModeDeviceCaps.DFP_Source;
            DPAltModeSinkType = DPAltModeSinkType.TypeC_DP_Adaptor;
        }
    }
    public class Pd2Configuration
    {
        /// <summary>
        /// Holds the description text of Two_Tone, not the enum value, so anything that compares or
        /// stores this setting works with that string.
        /// </summary>
        public string NoiseType = EnumHelper.GetEnumDescription(PD2NoiseType.Two_Tone);
        public VconnVoltage VconnVoltage_CE = VconnVoltage._2_75V;        
    }

    public class Pd3Configuration
    {
        public VconnVoltage VconnVoltage_PD3 = VconnVoltage._2_75V;
        public bool IsFrSwapIncluded=false;
    }

    public class PDMConfiguration
    {
        public string NoiseType = EnumHelper.GetEnumDescription(PD2NoiseType.Two_Tone);
        public PDM_CableEnd cableEnd = PDM_CableEnd.End1;
        public bool IsEPRFixtureConnected = false;
    }

    public class Qc3Configuration
    {
        /// <summary>
        /// These three fields and the other string fields below hold enum description text; nothing
        /// here limits them to those descriptions.
        /// </summary>
        public string DutType = EnumHelper.GetEnumDescription(QCLegacy_DUT_Type.Others);
        public string ConnectorType = EnumHelper.GetEnumDescription(QCconnectorType.Others);
        public string ConnectorTypeCable = EnumHelper.GetEnumDescription(QCConnectorTypeCableType.Others);
        /// <summary>
        /// The m suffix makes 0.22 an exact decimal; the rated currents and power below are integer
        /// literals converted to decimal.
        /// </summary>
        public decimal IrDrop = 0.22m;
        public decimal RatedCurrent5V = 3;
        public decimal RatedCurrent9V = 3;
        public decimal RatedCurrent12V = 3;
        public decimal RatedCurrent20V = 3;
        public decimal DutRatedPower = 18;
        public string Ports = EnumHelper.GetEnumDescription(QC3PortEnum.Unknown);
        public string PdSupported = EnumHelper.GetEnumDescription(QCDUTSuppots.Unknown);
        public string QcDUTtype = EnumHelper.GetEnumDescription(QCDUTtype.Power_Adaptor);
        public int InputSupplyVoltage = 0;
        public bool IsUUTSupports20V = false;
    }

    public class Qc4Configuration
    {
        public QC4DUTTypeEnum DutType = QC4DUTTypeEnum.QC4;
        public int RoomTemperature = 24;
    }

    public class SptConfiguration
    {
        public PortCount PortType = PortCount.Unknown;
    }

    public class TbtConfiguration
    {
        public TBTVersion TBT_Version=TBTVersion.TBT_3;
        public PortCount PortType=PortCount.Unknown;
        public TBTPoweredtype PoweredType=TBTPoweredtype.Unknown;
        public TBTDeviceType DeviceType=TBTDeviceType.Other;
        public int StressTiming=25;
        /// <summary>
        /// The capability-mismatch flags start set for both ports, while the give-back flags start
        /// cleared.
        /// </summary>
        public bool IsPortACapMisMatchSet=true;
        public bool IsPortBCapMisMatchSet=true;
        public bool IsPortAGiveBackSet=false;
        public bool IsPortBGiveBackSet=false;
    }

}
