using System;

namespace SelvaDex
{
    /// <summary>
    /// Controller flags; every flag starts false on a new instance.
    /// </summary>
    public class ControllerStatus
    {
        // Flag for source or sink
        public bool IsSource = false;
        // Flag for DFP
        public bool IsDFP = false;
        // Flag for attached
        public bool IsAttach = false;
        // Flag to capture Detach.
        public bool IsDetach = false;
        // Flag for tester connected
        public bool IsTesterConnected = false;
        // Flag to store flip
        public bool IsFlip = false;
        // Flag used to store the APDO status
        public bool IsAPDOEnabled = false;
        public ControllerStatus()
        {
            IsSource = false;
            IsDFP = false;
            IsAttach = false;
            IsDetach = false;
            IsTesterConnected = false;
            IsAPDOEnabled = false;
            IsFlip = false;
        }
    }
    /// <summary>
    /// Starts with no Rp value and no Ra detected.
    /// </summary>
    public class Rp_Ra_Status
    {
        public RpValue RpVal = RpValue.NONE;
        public bool IsRaDetected = false;
        public Rp_Ra_Status()
        {
            RpVal = RpValue.NONE;
            IsRaDetected = false;
        }
    }
    /// <summary>
    /// With its default arguments the constructor gives a 5 V, 0.1 A, externally powered Fixed
    /// supply.
    /// </summary>
    public class PowerProfile
    {
        public int Index = 0; //This is a temporary fix as in multiple source caps packet Fast role swap there were only two PDOs parsed 
        public double Voltage = 0;
        public double Current = 0;
        public double MinVoltage = 0;
        public double MaxCurrent = 0;
        public double operationalPower = 0;
        /// <summary>
        /// The flags below start with mixed defaults. The constructor resets only Voltage, Current,
        /// IsExtPowered, supplyType, Fast_Role_Swap_USB_Type_C_Current and Index.
        /// </summary>
        public bool IsExtPowered = true;
        public bool dataRoleSwapbitCleared = false;
        public bool USBCommCapbitCleared = false;
        public bool USBSuspendedbitSet = true;
        public bool HigherCapbitCleared = false;
        public bool DualRolePowerbitSet = true;
        public bool Isunchunked = true;
        public FRSwap Fast_Role_Swap_USB_Type_C_Current = FRSwap.Default_USB_power;
        public double PeakCurrent = 0;
        /// <summary>
        /// The constructor always assigns this, so AVS holds only when it is passed explicitly.
        /// </summary>
        public PowerSupplyType supplyType = PowerSupplyType.AVS;
        public double dpower = 0;
        public PowerProfile(double dV = 5, double dC = 0.1, bool extPowered = true, PowerSupplyType suppType = PowerSupplyType.Fixed,int index =0)
        {
            Voltage = dV;
            Current = dC;
            IsExtPowered = extPowered;
            supplyType = suppType;
            Fast_Role_Swap_USB_Type_C_Current = FRSwap.Default_USB_power;
            Index = index;
        }
    }
    
}
