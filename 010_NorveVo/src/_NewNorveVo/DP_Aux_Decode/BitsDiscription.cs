/*
 * Pairs a bits string with its text description; the parameterless constructor starts both as
 * empty strings rather than null.
 */
namespace NorveVo.DP_Aux_Decode
{
    public class BitsDiscription
    {
        public BitsDiscription()
        {
            Bits = "";
            Discription = "";
        }

        public BitsDiscription(string bits, string discription)
        {
            Bits = bits;
            Discription = discription;
        }

        public string Bits;
        public string Discription;
    }
}
