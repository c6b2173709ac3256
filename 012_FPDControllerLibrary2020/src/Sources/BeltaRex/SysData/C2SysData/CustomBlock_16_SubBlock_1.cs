/*
 * Stores one settings sub-block as twenty public int properties, four with descriptive names and
 * sixteen numbered DATA5 to DATA20, with no behaviour beyond holding the values and starting them
 * at zero.
 */
namespace BeltaRex.SysData.C2SysData
{
    public class CustomBlock_16_SubBlock_1
    {
        public int BUSIDLE_TWO_TONE_OFFSET { get;  set; }
        public int BUSIDLE_TWO_TONE_5M_PK_PK { get;  set; }
        public int BUSIDLE_TWO_TONE_750K_PK_PK { get;  set; }
        public int BUSIDLE_Voltage_Divider_Selection { get;  set; }
        /// <summary>
        /// The numbered properties are handled exactly like the named ones, and nothing in this
        /// class gives any of them a distinct meaning.
        /// </summary>
        public int DATA5 { get;  set; }
        public int DATA6 { get;  set; }
        public int DATA7 { get;  set; }
        public int DATA8 { get;  set; }
        public int DATA9 { get;  set; }
        public int DATA10 { get;  set; }
        public int DATA11 { get;  set; }
        public int DATA12 { get;  set; }
        public int DATA13 { get;  set; }
        public int DATA14 { get;  set; }
        public int DATA15 { get;  set; }
        public int DATA16 { get;  set; }
        public int DATA17 { get;  set; }
        public int DATA18 { get;  set; }
        public int DATA19 { get;  set; }
        public int DATA20 { get;  set; }

        /// <summary>
        /// Sets every property to zero, so a new instance describes an all-zero block until callers
        /// assign values.
        /// </summary>
        public CustomBlock_16_SubBlock_1()
        {
            BUSIDLE_TWO_TONE_OFFSET = 0;
            BUSIDLE_TWO_TONE_5M_PK_PK = 0;
            BUSIDLE_TWO_TONE_750K_PK_PK = 0;
            BUSIDLE_Voltage_Divider_Selection = 0;
            DATA5 = 0;
            DATA6 = 0;
            DATA7 = 0;
            DATA8 = 0;
            DATA9 = 0;
            DATA10 = 0;
            DATA11 = 0;
            DATA12 = 0;
            DATA13 = 0;
            DATA14 = 0;
            DATA15 = 0;
            DATA16 = 0;
            DATA17 = 0;
            DATA18 = 0;
            DATA19 = 0;
            DATA20 = 0;
            
        }
    }
}
