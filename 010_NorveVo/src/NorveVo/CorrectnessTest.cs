using AppFrameWork;
using DPDecoder;
using PelvoTec;
using SelvaDex;
using System;
using System.Collections.Generic;

namespace NorveVo
{
#if DPCDF_MODELS_SECOND_COPY // DpCdf*Model are built from 011_BRIVATRA/src/BRIVATRAPlugin_COPPER/NorveVo/USB_PD_R2_0/Messages/DpCdfModels.cs
   public class DpCdfSimpleModel
    {
        public UInt32 Value;

        public DpCdfEnum Enum; // Common Name Enum
        public MeasurementUnit Units;

        public DpCdfSimpleModel()
        {
            Enum = DpCdfEnum.unkown_bitmap;
            Units = MeasurementUnit.NA;
        }

        public override string ToString()
        {
            string txt = $"{Enum}";

            return txt;
        }
    }

    public class DpCdfComplexModel
    {
        public List<DpCdfSimpleModel> dpCdfSimpleList;
        public List<DpCdfComplexModel> dpCdfComplexList;
        public DpCdfComplexModel()
        {
            dpCdfSimpleList = new List<DpCdfSimpleModel>();
            dpCdfComplexList = new List<DpCdfComplexModel>();
        }
    }

    public class DpCdfInfoModel
    {
        public List<DpCdfSimpleModel> dpCdfSimpleList;
        public List<DpCdfComplexModel> dpCdfComplexList;
        public DpCdfInfoModel()
        {
            dpCdfSimpleList = new List<DpCdfSimpleModel>();
            dpCdfComplexList = new List<DpCdfComplexModel>();
        }
    }
#endif

    public class PDMessageFieldModel
    {
        public UInt32 Value;

        public PDOEnumNew Enum; // Common Name Enum
        public MeasurementUnit Units;

        public PDMessageFieldModel()
        {
            Enum = PDOEnumNew.unkown_bitmapNew;
            Units = MeasurementUnit.NA;
        }

        public override string ToString()
        {
            string txt = $"{Enum}";

            return txt;
        }
    }

    public class PDMsgConfigComplexModel
    {
        public List<PDMessageFieldModel> pdMsgFieldList;
        public List<PDMsgConfigComplexModel> pdMsgPayloadList;
        public PDMsgConfigComplexModel()
        {
            pdMsgFieldList = new List<PDMessageFieldModel>();
            pdMsgPayloadList = new List<PDMsgConfigComplexModel>();
        }

        public object GetConfigElement(PDOEnumNew enumVal)
        {
            object configItem = null;
            for (int i = 0; i < pdMsgFieldList.Count; i++)
            {
                if (pdMsgFieldList[i].Enum == enumVal)
                {
                    configItem = pdMsgFieldList[i];
                    break;
                }
            }
            return configItem;
        }
    }

    public class PDConfigInfoModel
    {
        public List<PDMessageFieldModel> pdMsgFieldList;
        public List<PDMsgConfigComplexModel> pdMsgPayloadList;
        public int portIndex;
        public string selectedMessageType;
        public ConfigActionEnum action;
        public int selectedMessageHeader;
        public PDConfigInfoModel()
        {
            pdMsgFieldList = new List<PDMessageFieldModel>();
            pdMsgPayloadList = new List<PDMsgConfigComplexModel>();
        }
    }

    public class GroupMessageInfo
    {
        public object MessageDetail = null;
        public int iTxTimer = 100;    // Transmit Timer
        public GroupMessageInfo()
        {
        }
    }

    public class GroupMessageConfiguration
    {
        /// <summary>
        /// This Method will generate the Grouped Messages asked by the user. 
        /// </summary>
        /// 
        public void GetGroupMessages()
        {
            SourceCapability sourceCap = new SourceCapability(false);
            SinkCapability sinkCap = new SinkCapability();
            RequestMessage reqCap = new RequestMessage(false);
            VendorDefinedMessage vdmcap = new VendorDefinedMessage();
            BatteryStatusMesaage batStatus = new BatteryStatusMesaage();
            BISTMessage bistMsg = new BISTMessage();
        }

        /// <summary>
        /// This List object is meant store all the information about the Messages in the Group.
        /// </summary>
        public List<GroupMessageInfo> MessageList = new List<GroupMessageInfo>();
        public GroupMessageInfo groupMessageInfo = new GroupMessageInfo();

    }

    public class LSADCDebugData
    {
        public Int64 m_Timestamp = 0;
        public Int32 m_DmaCount = 0;

        public Int64 currTime;
        public Int64 m_EstiClkTick = 0;
        public Dictionary<Int32, Int32> ChDataLog;
        public Int32 m_TimeInd = 0;

        public LSADCDebugData()
        {
            m_Timestamp = 0;
            m_DmaCount = 0;
            currTime = 0;
            m_TimeInd = 0;
            ChDataLog = new Dictionary<int, int>();
        }

        public void AddTimeStampData(Int32  dmaCount)
        {
            m_DmaCount = dmaCount;
            currTime = DateTime.Now.Ticks;
        }

        public void AddTimeStamp(Int64 timeStamp , Int32 timeInd)
        {
            m_Timestamp = timeStamp;
            m_TimeInd = timeInd;
        }
    }

}
