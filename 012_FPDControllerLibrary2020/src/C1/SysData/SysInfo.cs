/*
 * SystemSerialNumber holds the system serial number plus board and sniffer numbers and revisions.
 * All of these are integers that start at 0.
 */
namespace BeltaRex.SysData
{
    public class SystemSerialNumber
    {
        public int SYSTEM_SERIAL_NUMBER { get; set; }
        public int SOM_BOARD_NUMBER { get; set; }
        public int SOM_BOARD_REV { get; set; }
        public int BASE_BOARD_NUMBER { get; set; }
        public int BASE_BOARD_REV { get; set; }
        public int SNIFFER_NUMBER { get; set; }
        public int SNIFFER_Rev { get; set; }

        public SystemSerialNumber()
        {
            this.SYSTEM_SERIAL_NUMBER = 0;
            this.SOM_BOARD_NUMBER = 0;
            this.SOM_BOARD_REV = 0;
            this.BASE_BOARD_NUMBER = 0;
            this.BASE_BOARD_REV = 0;
        }

        /// <summary>
        /// Builds one "NAME: value" line per entry, each ending with \n. Only the system, SOM and
        /// base-board fields are listed, and the sniffer fields are not.
        /// </summary>
        public override string ToString()
        {
            string trsultStr = "";

            trsultStr += $"SYSTEM_SERIAL_NUMBER: {this.SYSTEM_SERIAL_NUMBER}\n";
            trsultStr += $"SOM_BOARD_NUMBER: {this.SOM_BOARD_NUMBER}\n";
            trsultStr += $"SOM_BOARD_REV: {this.SOM_BOARD_REV}\n";
            trsultStr += $"BASE_BOARD_NUMBER: {this.BASE_BOARD_NUMBER}\n";
            trsultStr += $"BASE_BOARD_REV: {this.BASE_BOARD_REV}\n";

            return trsultStr;
        }
    }
}
