/*
 * Declares PayloadData, a class with no members.
 */
namespace DPAuxDecoder.Decoder
{
    public class PayloadData
    {
    }
}
