using NorveVo.AMS_validation;
using SelvaDex;
using Xunit;

namespace NorveVo.Tests
{
    /// <summary>PD message lists grouped into Atomic Message Sequences (USB PD 3.x, 8.3.2) and checked.</summary>
    public class AMSGeneratorTests
    {
        // (type, tester?, data objects, spec revision field) -> PDMessage as the decoder leaves it
        static List<PDMessage> Messages(params (MsgType type, bool tester, int nDO, int rev)[] list)
        {
            TestHost.Create();
            var msgs = new List<PDMessage>();
            for (int i = 0; i < list.Length; i++)
            {
                var (type, tester, nDO, rev) = list[i];
                bool source = !tester;   // DUT is the source, tester the sink
                var msg = new PDMessage
                {
                    msgType = type,
                    IsTesterMsg = tester,
                    sopType = SOP_TYPE.SOP,
                    m_MsgCategory = MsgCatagory.PDMessage,
                    msgPwrRole = source ? Port_Power_Role.Source : Port_Power_Role.Sink,
                    msgDataRole = source ? PD_PORT_Type.DFP : PD_PORT_Type.UFP,
                    Header = (uint)((PdBits.Header(UsbPDHelper.GetIntegerFromMessageType(type), source, source, i & 7, nDO) & ~0xC0) | (rev << 6)),
                    dStartTime = i * 1e-3,
                    dStopTime = i * 1e-3 + 2e-4,
                };
                msg.GlobalIndex = i;
                msgs.Add(msg);
            }
            return msgs;
        }

        const bool DUT = false, TESTER = true;

        [Fact]
        public void FullPowerNegotiationIsOneCompleteAms()
        {
            var msgs = Messages(
                (MsgType.SourceCap, DUT, 1, 2), (MsgType.GoodCRC, TESTER, 0, 2),
                (MsgType.Request, TESTER, 1, 1), (MsgType.GoodCRC, DUT, 0, 2),
                (MsgType.Accept, DUT, 0, 2), (MsgType.GoodCRC, TESTER, 0, 2),
                (MsgType.PS_RDY, DUT, 0, 2), (MsgType.GoodCRC, TESTER, 0, 2));

            List<AtomicMessageSequence> ams = new AMSGenerator().GenerateAMSList(msgs);

            AtomicMessageSequence pn = Assert.Single(ams);
            Assert.Equal(AMSName.Power_Negotiation, pn.m_AMSName);
            Assert.Equal(AMSStatus.COMPLETE, pn.AMSCompletionStatus);
            Assert.False(pn.BIsTesterInit);
            Assert.Equal(7, pn.GlobalSpIndex);
            // the tester's Request is Rev 2.0: the rest of the sequence is aligned to it
            Assert.Equal(SpecificationRevision_PD.Revision_2, msgs[6].SpecRevAlgn);
        }

        [Fact]
        public void NegotiationWithoutPsRdyIsPartial()
        {
            var msgs = Messages(
                (MsgType.SourceCap, DUT, 1, 2), (MsgType.GoodCRC, TESTER, 0, 2),
                (MsgType.Request, TESTER, 1, 2), (MsgType.GoodCRC, DUT, 0, 2),
                (MsgType.Accept, DUT, 0, 2), (MsgType.GoodCRC, TESTER, 0, 2));

            AtomicMessageSequence pn = new AMSGenerator().GenerateAMSList(msgs)[0];

            Assert.Equal(AMSName.Power_Negotiation, pn.m_AMSName);
            Assert.Equal(AMSStatus.PARTIAL_DUT_PACKET_MISSING, pn.AMSCompletionStatus);
        }

        [Fact]
        public void MissingGoodCrcIsReported()
        {
            var msgs = Messages(
                (MsgType.SourceCap, DUT, 1, 2), (MsgType.GoodCRC, TESTER, 0, 2),
                (MsgType.Request, TESTER, 1, 2), (MsgType.GoodCRC, DUT, 0, 2),
                (MsgType.Accept, DUT, 0, 2), (MsgType.GoodCRC, TESTER, 0, 2),
                (MsgType.PS_RDY, DUT, 0, 2));

            AtomicMessageSequence pn = new AMSGenerator().GenerateAMSList(msgs)[0];

            Assert.Equal(AMSStatus.PARTIAL_TESTER_GOODCRC_MISSING, pn.AMSCompletionStatus);
        }

        [Fact]
        public void SoftResetFollowedByNegotiation()
        {
            var msgs = Messages(
                (MsgType.SoftReset, TESTER, 0, 2), (MsgType.GoodCRC, DUT, 0, 2),
                (MsgType.Accept, DUT, 0, 2), (MsgType.GoodCRC, TESTER, 0, 2),
                (MsgType.SourceCap, DUT, 1, 2), (MsgType.GoodCRC, TESTER, 0, 2),
                (MsgType.Request, TESTER, 1, 2), (MsgType.GoodCRC, DUT, 0, 2),
                (MsgType.Accept, DUT, 0, 2), (MsgType.GoodCRC, TESTER, 0, 2),
                (MsgType.PS_RDY, DUT, 0, 2), (MsgType.GoodCRC, TESTER, 0, 2));

            List<AtomicMessageSequence> ams = new AMSGenerator().GenerateAMSList(msgs);

            Assert.Equal(AMSName.Soft_Reset, ams[0].m_AMSName);
            Assert.Equal(AMSStatus.COMPLETE, ams[0].AMSCompletionStatus);
            Assert.True(ams[0].BIsTesterInit);
            Assert.Contains(ams, a => a.m_AMSName == AMSName.Power_Negotiation && a.AMSCompletionStatus == AMSStatus.COMPLETE);
        }
    }
}
