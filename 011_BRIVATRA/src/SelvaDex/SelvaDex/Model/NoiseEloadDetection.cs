/*
 * Holds three detection flags, one for a noise board and one each for port 0 and port 1, all
 * defaulting to false.
 */
namespace SelvaDex
{
    public class NoiseEloadDetection
    {
        public bool NoiseBoard = false;
        public bool Port_0_Elaod = false;
        public bool Port_1_Eload = false;
        public NoiseEloadDetection(bool noiseBoard = false, bool port0Eload = false,bool port1Eload=false)
        {
            this.NoiseBoard = noiseBoard;
            this.Port_0_Elaod = port0Eload;
            this.Port_1_Eload = port1Eload;
        }
    }
}
