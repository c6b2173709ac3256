using System.Collections.Generic;

namespace Brivatra.Core.ConnectionManager
{
    /// <summary>
    /// This class creates the list of raw data for the Dp Aux
    /// </summary>
    public class DmaList
    {
        public static Queue<byte> _rawData;

        public DmaList()
        {
            // The queue is static, so every new instance replaces it for all users.
            _rawData = new Queue<byte>();
        }
    }
}
