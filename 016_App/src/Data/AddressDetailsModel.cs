/*
 * Plain data holder for a start address, an end address, a single address and a reference index
 * number.
 */
namespace SideBandApp.Data
{
    public class AddressDetailsModel
    {
        public int StartAddress { get; set; }
        public int EndAddress { get; set; }
        public int Address { get; set; }
        public int IdRefIndexNumber { get; set; }
    }
}
