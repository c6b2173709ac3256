/*
 * Declares an internal helper class with an empty constructor and no state.
 */
namespace DPAuxDecoder.Decoder
{
    internal class AUXAMSHelper
    {
        public AUXAMSHelper()
        {

        }
    }
}
