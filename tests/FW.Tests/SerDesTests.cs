using System.Numerics;
using AppFrameWork;
using Xunit;

namespace FW.Tests
{
    /// <summary>8b/10b encoding: each 10-bit code keeps the running disparity at -1 or +1 and decodes back to its byte.</summary>
    public class SerDesTests
    {
        // the running disparity after code, which must be 0 (balanced) or move rd by 2 towards the other side
        static int Next(int rd, int code)
        {
            int disparity = 2 * BitOperations.PopCount((uint)code) - 10;
            Assert.Contains(disparity, new[] { 0, -2 * rd });
            return disparity == 0 ? rd : -rd;
        }

        [Fact]
        public void DataBytes_InSequence_KeepTheRunningDisparity()
        {
            SerDes serDes = new SerDes();
            SerDes.m_LastParity = -1;
            int rd = Next(Next(-1, serDes.Get10BitDVal(0x21, -1)), serDes.Get10BitData(0x21, RD.RDP));   // D1.1 in the columns given
            foreach (int data in Enumerable.Range(0, 256).Concat(Enumerable.Range(0, 256).Reverse()))
            {
                int code = serDes.Get10BitDVal(data);
                rd = Next(rd, code);
                Assert.Equal(rd, SerDes.m_LastParity);
                Assert.Equal(data, serDes.Get8BitData(code, out bool isControl));
                Assert.False(isControl);
            }
        }

        [Fact]
        public void ControlCharacters_BetweenDataBytes_KeepTheRunningDisparity()
        {
            SerDes serDes = new SerDes();
            SerDes.m_LastParity = -1;
            int rd = -1;
            foreach (int control in new[] { 28, 60, 92, 124, 156, 188, 220, 252, 247, 251, 253, 254, 188, 188 })
            {
                int code = serDes.Get10BitKVal(control);
                rd = Next(rd, code);
                Assert.Equal(rd, SerDes.m_LastParity);
                Assert.Equal(control, serDes.Get8BitData(code, out bool isControl));
                Assert.True(isControl);
                rd = Next(rd, serDes.Get10BitDVal(0x21));       // D1.1, which changes the disparity
            }
        }
    }
}
