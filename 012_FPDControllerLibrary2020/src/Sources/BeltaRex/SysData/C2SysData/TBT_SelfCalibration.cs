/*
 * Holds eleven public int properties for a calibration record, four named and seven numbered Byte4
 * to Byte10, with no logic of its own.
 */
namespace BeltaRex.SysData.C2SysData
{
    public class TBT_SelfCalibration
    {
        public int PA_CC1 { get;  set; }         
        public int PA_CC2 { get;  set; }         
        public int PB_CC1 { get;  set; }        
        public int PB_CC2 { get;  set; }
        /// <summary>
        /// Byte4 to Byte10 carry no meaning here beyond their position in the list.
        /// </summary>
        public int Byte4 { get;  set; }   
        public int Byte5 { get;  set; }
        public int Byte6 { get;  set; }
        public int Byte7 { get;  set; }    
        public int Byte8 { get;  set; }   
        public int Byte9 { get;  set; }
        public int Byte10 { get;  set; }

        /// <summary>
        /// Starts every property at zero, so an unfilled instance reads as an all-zero record.
        /// </summary>
        public TBT_SelfCalibration()
        { 
            PA_CC1 = 0;      
            PA_CC2 = 0;         
            PB_CC1 = 0;         
            PB_CC2 = 0;                 
            Byte4 = 0;        
            Byte5 = 0;        
            Byte6 = 0;         
            Byte7 = 0;        
            Byte8 = 0;        
            Byte9 = 0;         
            Byte10 = 0;      
        }
    }
}
