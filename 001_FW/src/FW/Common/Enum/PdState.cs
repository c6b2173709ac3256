/*
 * PD state values: DPMode 0, PDMode 1, Disconnected 2.
 */
namespace AppFrameWork
{
    public enum PdState
    {
        DPMode = 0,

        PDMode = 1,

        Disconnected = 2
    }
}
