// Moved out of Enums.cs: the built copy of DPAuxDecoder.Enums.TransactionType is in 005 (Decoder_Code/PDOInfo.cs); this one is left out of the build.
namespace DPAuxDecoder.Enums
{
    public enum TransactionType : sbyte
    {
        None,
        Nat,
        I2C
    }
}
