/*
 * Collects consecutive SB packets that share a transaction type into AMS records. It appends those
 * records to SRDecoderHelper.PktDataMang.TransList_SB. SB_AMSInfo holds one record: the start and
 * stop packet index, the timestamps and a generated "AMS" name. SB_AMS_Generator.Construct_AMS_SB
 * walks a slice of PktList_SB and either extends the current record or opens a new one each time
 * the type changes. Its packet counter and AMS number live in fields that ResetData does not
 * clear, so indices and names keep counting across successive calls.
 */
using Brivatra.Core.CC.Decode;
using System;
using System.Collections.Generic;
using AppFrameWork;

namespace HDMIProtocolDecode
{
    ///<summary>
    /// A class for defining SB AMS Params.
    ///</summary>
    public class SB_AMSInfo
    {
        /// <summary>
        /// Index of the first packet in the run.
        /// </summary>
        int stIndex = 0;
        /// <summary>
        /// One past the index of the last packet in the run, so StopIndex minus StartIndex is the
        /// packet count.
        /// </summary>
        int spIndex = 0;
        UInt64 startTime = 0;
        UInt64 stopTime = 0;
        SB_AMSNameEnum amsType = SB_AMSNameEnum.AddressedRT;
        string amsDesc = "";
        string amsName = "";

        /// <summary>
        /// Creates an AMS info with default values.
        /// </summary>
        public SB_AMSInfo()
        {
            stIndex = 0;
            spIndex = 0;
            amsType = SB_AMSNameEnum.AddressedRT;
            amsDesc = "";
            startTime = 0;
            stopTime = 0;
            amsName = "";
        }
        /// <summary>
        /// Copy constructor that copies every field of another record.
        /// </summary>
        public SB_AMSInfo(SB_AMSInfo obj)
        {
            stIndex = obj.stIndex;
            spIndex = obj.spIndex;
            amsType = obj.amsType;
            amsDesc = obj.amsDesc;
            startTime = obj.startTime;
            stopTime = obj.stopTime;
            amsName = obj.amsName;
        }
        public int StartIndex 
        { 
            get => stIndex;
            set => stIndex = value;
        }
        public int StopIndex
        {
            get => spIndex;
            set => spIndex = value;
        }
        public SB_AMSNameEnum AmsType 
        { 
            get => amsType; 
            set => amsType = value; 
        }
        public string AmsDesc 
        {
            get => amsDesc;
            set => amsDesc = value;
        }
        public UInt64 StartTime
        {
            get => startTime;
            set => startTime = value;
        }
        public UInt64 StopTime
        {
            get => stopTime;
            set => stopTime = value;
        }
        public string AmsName 
        {
            get => amsName; 
            set => amsName = value; 
        }
    }
    internal class SB_AMS_Generator
    {
        /// <summary>
        /// Position inside the current slice. It is reset to 0 at the start of each
        /// Construct_AMS_SB call.
        /// </summary>
        int iStPktIndForTransDec = 0;
        SB_AMSInfo objAmsSB = null;
        SB_AMSNameEnum amsState = SB_AMSNameEnum.NotAssigned;
        SBTransType prevSBTransType = SBTransType.Unknown;
        /// <summary>
        /// Number used in the next "AMS" name. It is only incremented and ResetData does not reset
        /// it.
        /// </summary>
        int amsNum = 1;
        /// <summary>
        /// Running packet index across all calls, used for StartIndex and StopIndex. ResetData does
        /// not reset it.
        /// </summary>
        int transPktndex = 0; 
        public SB_AMS_Generator()
        {
            iStPktIndForTransDec = 0;
            objAmsSB = new SB_AMSInfo();
            amsState = SB_AMSNameEnum.NotAssigned;
            prevSBTransType = SBTransType.Unknown;
        }
        public void ResetData()
        {
            iStPktIndForTransDec = 0;
            objAmsSB = new SB_AMSInfo();
            amsState = SB_AMSNameEnum.NotAssigned;
        }

        public void Construct_AMS_SB(int startIndx, int count)
        {
            try
            {
                iStPktIndForTransDec = 0;
                // GetRange throws when the range falls outside PktList_SB. The catch below
                // swallows that, and nothing is added for the call.
                List<PacketInfo> SbPackets = SRDecoderHelper.PktDataMang.PktList_SB.GetRange(startIndx, count);
                if (SbPackets != null && SbPackets.Count > 0)
                {
                    // Each call opens a new record for its first packet, even when that packet's
                    // type matches the last record of the previous call.
                    prevSBTransType = SbPackets[0].TransType;
                    SB_AMSInfo objAmsSb = new SB_AMSInfo();
                    objAmsSb.StartTime = SbPackets[0].TimeStamp;
                    objAmsSb.StartIndex = transPktndex;
                    objAmsSb.StopIndex = transPktndex + 1;
                    objAmsSb.StopTime = SbPackets[0].TimeStamp;
                    // Converts between the two enums by numeric value, so SBTransType and
                    // SB_AMSNameEnum must keep matching numbers.
                    objAmsSb.AmsType = (SB_AMSNameEnum)(prevSBTransType);
                    objAmsSb.AmsName = "AMS" + amsNum.ToString();
                    SRDecoderHelper.PktDataMang.TransList_SB.Add(objAmsSb);
                    iStPktIndForTransDec++;
                    transPktndex++;
                    // For example, types A, A, B starting at index 0 give AMS1 with StartIndex 0
                    // and StopIndex 2, then AMS2 with StartIndex 2 and StopIndex 3.
                    for (int i = iStPktIndForTransDec; i < SbPackets.Count; i++)
                    {
                        if (prevSBTransType == SbPackets[i].TransType)
                        {
                            // The record is already in TransList_SB, so updating it here extends
                            // the stored entry in place.
                            objAmsSb.StopIndex = transPktndex + 1;
                            objAmsSb.StopTime = SbPackets[i].TimeStamp;
                        }
                        else
                        {
                            objAmsSb = new SB_AMSInfo();
                            objAmsSb.StartIndex = transPktndex;
                            objAmsSb.StartTime = SbPackets[i].TimeStamp;
                            objAmsSb.StopIndex = transPktndex + 1;
                            objAmsSb.StopTime = SbPackets[i].TimeStamp;
                            objAmsSb.AmsType = (SB_AMSNameEnum)(SbPackets[i].TransType);
                            amsNum++;
                            objAmsSb.AmsName = "AMS" + amsNum.ToString();
                            SRDecoderHelper.PktDataMang.TransList_SB.Add(objAmsSb);
                        }
                        prevSBTransType = SbPackets[i].TransType;
                        iStPktIndForTransDec++;
                        transPktndex++;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
