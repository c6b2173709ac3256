/*
 * Three waveform kinds, plus two alias names sharing values 0 and 2.
 */
namespace AppFrameWork
{
    public enum BRIVATRAWfmType
    {
        AdcWaveForm,
        ScopeWaveForm,
        QDWaveForm,
        GRLWFMSpectra = AdcWaveForm,
        GRLWFMU16 = QDWaveForm
    }
}
