/*
 * Declares eleven ConfigVDM values, numbered 0 through 10 in order, with None last at 10.
 */
namespace DPAuxDecoder.Enums
{
    public enum ConfigVDM
    {
        DiscoverIDResponse,
        PDO1DiscoverIDXXXXXXXX,
        PDO2IDHeaderXXXXXXXX,
        PDO3CertStatVDOXXXXXXXX,
        PDO4ProductVDOXXXXXXXX,
        PDO5AMACableetcXXXXXXXX,
        SVIDResponse,
        SETSVIDResponderXXXXXXXXetc,
        DiscoverModeResponse,
        SetRawDataVDO,
        None
    }
}
