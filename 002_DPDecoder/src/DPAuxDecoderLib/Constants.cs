/*
 * Shared sync bit pattern and fixed bit counts read by the decoding code.
 */
namespace DPAuxDecoder
{
    public static class Constants
    {
        public static string SYNC = "11110000";
        public static int COMMBITCOUNT = 4;
        public static int ADDRESSBITCOUNT = 20;
        public static int LENGTHBITCOUNT = 8;
    }
}
