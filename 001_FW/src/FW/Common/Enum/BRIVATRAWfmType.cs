namespace AppFrameWork
{
    public enum BRIVATRAWfmType
    {
        AdcWaveForm,
        ScopeWaveForm,
        QDWaveForm
    }
}
