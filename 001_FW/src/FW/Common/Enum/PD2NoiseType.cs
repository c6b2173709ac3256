using System.ComponentModel;

namespace AppFrameWork
{
    /// <summary>
    /// Defines the noise type for Cst
    /// </summary>
    public enum PD2NoiseType
    {
        /// <summary>
        /// Two_Tone is 0, the value of an unset field. The Descriptions are display text.
        /// </summary>
        [Description("Two Tone Noise")]
        Two_Tone = 0,

        [Description("Square Wave Noise")]
        Square_Wave = 1
    }
}
