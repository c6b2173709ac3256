/*
 * DecodeEngine accepts a list of AUX packets, but its body does no work and returns without
 * reading them.
 */
namespace DPAuxDecoder.Models
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    public class AUXAMS
    {
        public void DecodeEngine(List<DPAuxPacket> packets)
        {
            try
            {
            }
            catch (Exception)
            {
            }
        }
    }
}
