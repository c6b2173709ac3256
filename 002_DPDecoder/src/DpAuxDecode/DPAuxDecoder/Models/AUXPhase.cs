/*
 * Records a phase as a start index, a stop index and a PhaseIndex tag; only the stop index can
 * change after construction, through UpdateSpInd.
 */
namespace DPAuxDecoder.Models
{
    using System.Collections.Concurrent;
    using DPAuxDecoder.Enums;

    public class AUXPhase
    {
        public AUXPhase(int stInd, int spInd, PhaseIndex phIndex)
        {
            this.StInd = stInd;
            this.SpInd = spInd;
            this.PhIndex = phIndex;
        }

        public int StInd { get; private set; }
        public int SpInd { get; private set; }
        public PhaseIndex PhIndex { get; private set; }

        public void UpdateSpInd(int spInd)
        {
            this.SpInd = spInd;
        }
    }
}
