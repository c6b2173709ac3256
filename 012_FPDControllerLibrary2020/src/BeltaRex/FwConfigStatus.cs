/*
 * Carries a completion flag and an ExecutedpckCount counter, starting at false and zero.
 */
using System;

namespace BeltaRex
{
    public class FwConfigStatus
    {
        public bool IsExecutionCompleted = false;
        public UInt32 ExecutedpckCount = 0;

        public FwConfigStatus()
        {
            IsExecutionCompleted = false;
            ExecutedpckCount = 0;
        }
    }
}
