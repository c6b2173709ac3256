/*
 * Parses a byte stream of firmware frames into FWMessage objects that are appended to MsgList.
 * UpdateMsgs walks the stream frame by frame and hands each body to UpdateHeaderAndPayload for
 * decoding. A frame is a length byte whose bit 0 marks a tester message, then a body, then an
 * 8-byte timestamp pair. The body's first byte packs type and status, followed by a 16-bit header
 * and 32-bit payload words. A run of four zero bytes ends parsing, and problems are collected as
 * text in ErrMsg rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelvaDex;

namespace BeltaRex
{
    public class FWReader
    {
        /// <summary>
        /// UpdateMsgs appends to this list and never clears it, so repeated calls keep the messages
        /// from earlier calls.
        /// </summary>
        public List<FWMessage> MsgList = null;
        /// <summary>
        /// Reset to empty at the start of each UpdateMsgs call; each failure appends a text with
        /// its stream index.
        /// </summary>
        public string ErrMsg = "";

        public FWReader()
        {
            MsgList = new List<FWMessage>();
        }
        
        /// <summary>
        /// Returns true only when parsing ends with ErrMsg still empty; an exception is swallowed
        /// and gives false, and messages decoded before it stay in MsgList.
        /// </summary>
        public bool UpdateMsgs(List<byte> byteArr)
        {
            bool status = false;
            ErrMsg = "";
            try
            {
                bool process = true;
                for (int c = 0; c < byteArr.Count; c++)
                {
                    if (process == false) continue;
                    byte tmp = (byte)byteArr[c];
                    // Length byte layout: bit 0 is the tester flag and bits 1–7 give msgLen; the
                    // frame has msgLen + 1 bytes after this one, the last 8 being the timestamp.
                    UInt32 tstrMasg = (UInt32)(tmp & 0x01);
                    UInt32 msgLen = (UInt32)((tmp >> 1) & 0x7F);
                    // A zero byte starts an end check: three more zeros right after it stop the
                    // whole parse, while a non-zero byte among them records an error and parsing
                    // resumes at the next index.
                    if(tmp == 0)
                    {
                        int nullCount = 0;
                        for(int n=c+1; n < byteArr.Count; n++)
                        {
                            if (byteArr[n] == 0)
                            {
                                nullCount++;
                                if (nullCount >= 3) break;
                            }
                            else
                            {
                                ErrMsg = ErrMsg + "Insufficient data payload. Index = " + c.ToString();
                                break;
                            }
                        }
                        if (nullCount >= 3) break;
                    }
                    if (tmp != 0)
                    {
                        List<byte> tstamp = new List<byte>();
                        // Rejects a frame whose msgLen + 1 bytes would run past the array end;
                        // this error stops parsing.
                        if (msgLen + 1 > byteArr.Count - (c+1))
                        {
                            ErrMsg = ErrMsg + "Insufficient data payload. Index = " + c.ToString();
                            break;
                        }
                        byte commandValue = byteArr[c + 1];
                        // Example: length byte 0x1C gives tester flag 0 and msgLen 14; msgLen
                        // becomes 6, the body takes 7 bytes at c+1 (type byte, two header bytes,
                        // one payload word) and the timestamp takes the next 8.
                        msgLen = msgLen - 8;
                        List<byte> hmsg = byteArr.GetRange((c + 1), (int)msgLen + 1);
                        tstamp = byteArr.GetRange((c + hmsg.Count + 1), 8);

                        UpdateHeaderAndPayload(hmsg, tstamp, tstrMasg);
                        // Leaves c on the last timestamp byte so the loop's c++ lands on the next
                        // length byte; for the 16-byte frame above, c moves to c + 15.
                        c = (c + (int)msgLen) + (int)tstamp.Count + 1;
                    }
                }
                status = ErrMsg == "";

            }
            catch(Exception ex)
            {

            }
            return status;
        }

        /// <summary>
        /// Decodes one frame body into an FWMessage and appends it to MsgList; returns false when
        /// the body is dropped as empty or decoding throws, a result UpdateMsgs ignores.
        /// </summary>
        private bool UpdateHeaderAndPayload(List<byte> byteArr, List<byte> timestammsg, UInt32 uiTstrMsg)
        {
            bool rVal = true;
            try
            {
                FWMessage fwMsg = new FWMessage();
                if (uiTstrMsg == 0)
                    fwMsg.IsTesterMsg = false;
                else
                    fwMsg.IsTesterMsg = true;
                if (byteArr.Count >= 1)
                {
                    UInt32 val0 = (UInt32)byteArr[0];
                    UInt32 msgtype = (UInt32)(val0 & 0x07);
                    UInt32 msgstatus = (UInt32)(val0 >> 3) & 0x07;
                    bool isValidSopType = false;
                    if (msgtype == (UInt32)SourceType.BMC_CC1_ACTIVE) //0x6 Regular SOP1
                        fwMsg.sopType = SOP_TYPE.SOP3;
                    else if (msgtype == (UInt32)SourceType.BMC_CC2_ACTIVE)
                        fwMsg.sopType = SOP_TYPE.SOP4;
                    if(isValidSopType)
                        MsgList.Add(fwMsg);
                }
                // Bodies shorter than three bytes carry no header and produce no message.
                if (byteArr.Count >= 3)
                {
                    UInt32 val0 = (UInt32)byteArr[0];
                    // Type byte layout: bits 0–2 message type, bits 3–5 status; e.g. 0x0A gives
                    // type 2, status 1.
                    UInt32 msgtype = (UInt32)(val0 & 0x07);
                    UInt32 msgstatus = (UInt32)(val0 >> 3) & 0x07;
                    if (msgtype == (UInt32)SourceType.BMC_CC1_ACTIVE) //0x6 Regular SOP1
                        fwMsg.sopType = SOP_TYPE.SOP3;
                    else if (msgtype == (UInt32)SourceType.BMC_CC2_ACTIVE)
                        fwMsg.sopType = SOP_TYPE.SOP4;
                    else
                    {
                        // For tester messages, any type other than SOP_TYPE.SOP is shifted down by
                        // 3 before the cast to SOP_TYPE.
                        if (uiTstrMsg == 1 && msgtype != (UInt32)SOP_TYPE.SOP)
                        {
                            msgtype -= (UInt32)3;
                        }
                        fwMsg.sopType = (SOP_TYPE)msgtype;                        
                    }
                    fwMsg.MsgStatus = (FwMsgStatus)msgstatus;
                    UInt32 v0 = byteArr[1];
                    UInt32 v1 = byteArr[2];
                    // Little-endian header: bytes 0x61, 0x10 give 0x1061.
                    fwMsg.Header = (v1 << 8) | v0;
                    // Payload words are little-endian groups of four starting at index 3; trailing
                    // bytes that do not fill a word are dropped, so a 9-byte body yields one word
                    // from bytes 3–6.
                    for(int c= 3; c < byteArr.Count; c+=4)
                    {
                        if ((c + 4) > byteArr.Count) break;
                        UInt32 b0 = byteArr[c + 0];
                        UInt32 b1 = byteArr[c + 1];
                        UInt32 b2 = byteArr[c + 2];
                        UInt32 b3 = byteArr[c + 3];
                        UInt32 tmp = (b3 << 24) |  (b2 << 16) | (b1 << 8) | (b0);
                        fwMsg.PayloadList.Add(tmp);
                    }
                    // The 8 timestamp bytes give two little-endian words, the first for start and
                    // the second for stop, each kept raw and scaled by 2.005e-6.
                    for (int c = 0; c < timestammsg.Count; c+=4)
                    {
                        UInt32 b0 = timestammsg[c + 0];
                        UInt32 b1 = timestammsg[c + 1];
                        UInt32 b2 = timestammsg[c + 2];
                        UInt32 b3 = timestammsg[c + 3];
                        UInt32 tmp = (b3 << 24) | (b2 << 16) | (b1 << 8) | (b0);
                        if (c == 0)
                        {
                            fwMsg.dStartTime = (double)tmp * 2.005e-6;
                            fwMsg.strStartTime = fwMsg.dStartTime.ToString();
                            fwMsg.firmTimeValStart = tmp;
                        }
                        else
                        {
                            if(!fwMsg.IsTesterMsg)
                            {
                                // Non-tester stop times get 25.0e-6 added; a raw 1000 gives a
                                // start of 0.002005 but a non-tester stop of 0.00203.
                                fwMsg.dStopTime = ((double)tmp * 2.005e-6) + 25.0e-6;
                                fwMsg.strStopTime = fwMsg.dStopTime.ToString();
                                fwMsg.firmTimeValStop = tmp;
                            }
                            else
                            {
                                fwMsg.dStopTime = (double)tmp * 2.005e-6;
                                fwMsg.strStopTime = fwMsg.dStopTime.ToString();
                                fwMsg.firmTimeValStop = tmp;
                            }
                        }
                    }
                    // A body with a zero header and no payload is dropped unless its type is SOP3,
                    // SOP4 or HARD_RESET.
                    if(fwMsg.Header == 0 && fwMsg.PayloadList.Count==0)
                    {
                        if (fwMsg.sopType != SOP_TYPE.SOP3
                            && fwMsg.sopType != SOP_TYPE.SOP4 
                            && fwMsg.sopType != SOP_TYPE.HARD_RESET)
                        {
                            rVal = false;
                            return rVal;
                        }
                    }
                    MsgList.Add(fwMsg);
                }
            }
            catch(Exception ex)
            {
                rVal = false;
            }
            return rVal;
        }
    }
}
