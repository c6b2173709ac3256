using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using AppFrameWork;

namespace BeltaRex.SysData.Data
{    
#if FRAMDATA_OWN_ENUMS // FramInput and FramByte are built once, in BeltaRex (cs/USBController.cs)
    enum FramInput
    {
        File,
        String
    }

    enum FramByte
    {
        ONE = 1,
        TWO = 2,
        FOUR = 4,
    }
#endif
    enum FramDecoding
    {
        TEXT = 1,
        ONEBYTE, 
        TWOBYTE, 
    }
    internal class FramData
    {
        public int ReadOffset { get; set; }
        public int SetOffset { get; set; }
        public List<byte> RawData { get; private set; }
        public List<byte> SetRawData { get; private set; }
        
        private int endofFRAMIndication = 0;

        private PD_Controller pD_Controller;

        public FramData()
        {
            RawData = new List<byte>();
            ReadOffset = 0;
            pD_Controller = new PD_Controller();
        }

        public List<byte> GetFRAMdata()
        {
            int startOffset = 0;
            int BULKREAD = 200;
            RawData = new List<byte>();

            endofFRAMIndication = 0;
            Read(startOffset, 4);
            int sd = Get2ByteInt(0);
            if (sd != 0x0A0A)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT, "FRAM Start data was not proper", 
                    DebLogIdentifierHost.Host_Logger);
                return RawData;
            }
            int bytestoread = Get2ByteInt(2);
            startOffset+=4;
            int remainder = bytestoread - startOffset;

            bool result = false;
            if (bytestoread >BULKREAD)
            {
                while(bytestoread > startOffset)
                {
                    result = Read(startOffset, BULKREAD);
                    startOffset += BULKREAD;
                    remainder -= BULKREAD;
                    if( result == false || remainder <= BULKREAD)
                        break;
                }
            }

            if (remainder > 0)
            {
                 result = Read(startOffset, remainder);
            }

            //Check End of data
            if( result == true)
            {
                result = false;
                endofFRAMIndication = 0;
                if (bytestoread == RawData.Count)
                {

                    for (int countendIndication = 0; countendIndication < 4; countendIndication++)
                    {
                        if (RawData[RawData.Count - 1 - countendIndication] == ';')
                        {
                            endofFRAMIndication++;
                            if (endofFRAMIndication == 4)
                            {
                                result = true;
                                break;
                            }                            
                        }
                        else
                        {
                            endofFRAMIndication = 0;
                        }
                    }
                }
                if(result == false)
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT
                        , "System Details data length is improper "+RawData.Count.ToString()
                        , DebLogIdentifierHost.Host_Logger);
            }

            return RawData;
        }

        public bool Read(int startOffset, int length)
        {
            bool value = true;
            try
            {
                pD_Controller.InitiateCalibrationData((uint)startOffset, (uint)length);

                Wait(100);
                byte[] byteData = new byte[1024];
                pD_Controller.GetCalibrationData(ref byteData);
                for (int counter = 0; counter < length; counter++)
                {
                    RawData.Add(byteData[counter]);
                    if (byteData[counter] == ';')
                    {
                        endofFRAMIndication++;
                        if (endofFRAMIndication == 4)
                        {
                            value = false;
                            break;
                        }
                    }
                    else
                    {
                        endofFRAMIndication = 0;
                    }
                }
            }
            catch (Exception error)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT, "WriteToFile : ReadValuesFromFRAM()" + error, 
                    DebLogIdentifierHost.Host_Logger);
            }
            return value;
        }

        public bool Write(List<byte> FRAMInput, int inofbytes, uint uioffset)
        {
            bool result = false;

            try
            {
                if(FWAppObj.FWHost.ApplicationType == AppType.TC67)//For C2
                {
                    int packetLength = 0;
                    int startCounter = 0;
                    int chunkMaxLen = 100;
                    int delayTime = chunkMaxLen;
                    int dataLen = 94;
                    int headerLen = 6;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOGEVENT
                        , $"Start Address : {uioffset} , " +
                        $"number of bytes : {inofbytes}", (DebLogIdentifierHost)8);
                    //Packet byte Length
                    byte[] writeByteInfo = new byte[dataLen + headerLen];//94 + 6

                    int bufferIndex = 0;

                    packetLength = FRAMInput.Count;
                    startCounter = headerLen;

                    if (packetLength >= chunkMaxLen)
                    {
                        inofbytes = dataLen;
                        //Add header
                        do
                        {
                            writeByteInfo[0] = 0x6B;
                            writeByteInfo[1] = 0x01;
                            writeByteInfo[2] = (byte)'V';//For R/W
                            writeByteInfo[3] = (byte)(inofbytes + 2);// no of bytes + address
                            writeByteInfo[4] = (byte)(uioffset >> 8);//offset
                            writeByteInfo[5] = (byte)(uioffset);

                            for (int counter = 0; counter < dataLen; counter++)
                            {
                                writeByteInfo[counter + headerLen] = FRAMInput[bufferIndex];
                                bufferIndex += 1;
                            }

                            result = PD_Controller.EthernetCommunication.Write(writeByteInfo, String.Empty);
                            Wait(delayTime);
                            packetLength -= dataLen;
                            uioffset += (uint)dataLen;//update the offset
                        } while (packetLength > dataLen);

                        if (packetLength > 0)
                        {
                            //send the remaining packet
                            writeByteInfo[0] = 0x6B;
                            writeByteInfo[1] = 0x01;
                            writeByteInfo[2] = (byte)'V';//For R/W
                            writeByteInfo[3] = (byte)(packetLength + 2);// no of bytes + address
                            writeByteInfo[4] = (byte)(uioffset >> 8);//offset
                            writeByteInfo[5] = (byte)(uioffset);

                            for (int counter = 0; counter < packetLength; counter++)
                            {
                                writeByteInfo[counter + headerLen] = FRAMInput[bufferIndex];
                                bufferIndex += 1;
                            }

                            result = PD_Controller.EthernetCommunication.Write(writeByteInfo, String.Empty);
                            Wait(delayTime);
                        }
                    }
                    else
                    {
                        writeByteInfo = new byte[headerLen + FRAMInput.Count];
                        writeByteInfo[0] = 0x6B;
                        writeByteInfo[1] = 0x01;
                        writeByteInfo[2] = (byte)'V';//For R/W
                        writeByteInfo[3] = (byte)(inofbytes + 2);// no of bytes + address
                        writeByteInfo[4] = (byte)(uioffset >> 8);//offset
                        writeByteInfo[5] = (byte)(uioffset);

                        for (int counter = 0; counter < FRAMInput.Count; counter++)
                            writeByteInfo[counter + headerLen] = FRAMInput[counter];

                        result = PD_Controller.EthernetCommunication.Write(writeByteInfo, String.Empty);
                        Wait(delayTime);
                    }
                }
                else//For Plus
                {
                    //Write buffer by buffer
                    int packetLength = 0;
                    int startCounter = 0;
                    int chunkMaxLen = 100;
                    int delayTime = chunkMaxLen;

                    int dataLen = 94;
                    int headerLen = 6;
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOGEVENT
                        , $"Start Address : {uioffset} , " +
                        $"number of bytes : {inofbytes}", (DebLogIdentifierHost)8);
                    //Packet byte Length
                    byte[] writeByteInfo = new byte[dataLen + headerLen];//94 + 6

                    int bufferIndex = 0;

                    packetLength = FRAMInput.Count;
                    startCounter = headerLen;

                    if (packetLength >= chunkMaxLen)
                    {
                        inofbytes = dataLen;
                        //Add header
                        do
                        {
                            writeByteInfo[0] = 0x6B;
                            writeByteInfo[1] = 0x01;
                            writeByteInfo[2] = (byte)'P';//For R/W
                            writeByteInfo[3] = (byte)(inofbytes + 2);// no of bytes + address
                            writeByteInfo[4] = (byte)(uioffset >> 8);//offset
                            writeByteInfo[5] = (byte)(uioffset);

                            for (int counter = 0; counter < dataLen; counter++)
                            {
                                writeByteInfo[counter + headerLen] = FRAMInput[bufferIndex];
                                bufferIndex += 1;
                            }

                            result = PD_Controller.EthernetCommunication.Write(writeByteInfo, String.Empty);
                            Wait(delayTime);
                            packetLength -= dataLen;
                            uioffset += (uint)dataLen;//update the offset
                        } while (packetLength > dataLen);

                        if (packetLength > 0)
                        {
                            //send the remaining packet
                            writeByteInfo[0] = 0x6B;
                            writeByteInfo[1] = 0x01;
                            writeByteInfo[2] = (byte)'P';//For R/W
                            writeByteInfo[3] = (byte)(packetLength + 2);// no of bytes + address
                            writeByteInfo[4] = (byte)(uioffset >> 8);//offset
                            writeByteInfo[5] = (byte)(uioffset);

                            for (int counter = 0; counter < packetLength; counter++)
                            {
                                writeByteInfo[counter + headerLen] = FRAMInput[bufferIndex];
                                bufferIndex += 1;
                            }

                            result = PD_Controller.EthernetCommunication.Write(writeByteInfo, String.Empty);
                            Wait(delayTime);
                        }
                    }
                    else
                    {
                        writeByteInfo = new byte[headerLen + FRAMInput.Count];
                        writeByteInfo[0] = 0x6B;
                        writeByteInfo[1] = 0x01;
                        writeByteInfo[2] = (byte)'P';//For R/W
                        writeByteInfo[3] = (byte)(inofbytes + 2);// no of bytes + address
                        writeByteInfo[4] = (byte)(uioffset >> 8);//offset
                        writeByteInfo[5] = (byte)(uioffset);

                        for (int counter = 0; counter < FRAMInput.Count; counter++)
                            writeByteInfo[counter + headerLen] = FRAMInput[counter];

                        result = PD_Controller.EthernetCommunication.Write(writeByteInfo, String.Empty);
                        Wait(delayTime);
                    }                    
                }
            }
            catch (Exception error)
            {
                result = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOGEVENT
                    , "Error: FRAM Write failed : Please restart the board and Upload again - "
                    + error.ToString(), DebLogIdentifierHost.Host_Logger);
            }
            return result;
        }
        public bool Write(int FRAMInput, FramByte inofbytes, uint uioffset)
        {
            bool result = false;
            int delayTime = 100;
            int headerLen = 6;
            int buffersize = 0;

            try
            {
                if (inofbytes == FramByte.ONE)
                    buffersize = headerLen + 1;
                else if (inofbytes == FramByte.TWO)
                    buffersize = headerLen + 2;
                else if (inofbytes == FramByte.FOUR)
                    buffersize = headerLen + 4;

                byte[] writeInfo = new byte[buffersize];
                writeInfo[0] = 0x6B;
                writeInfo[1] = 0x01;
                writeInfo[2] = (byte)'P';//For R/W
                if (FWAppObj.FWHost.ApplicationType == AppType.TC67) writeInfo[2] = (byte)'V';//For R/W

                writeInfo[3] = (byte)(inofbytes + 2);// no of bytes + address
                writeInfo[4] = (byte)(uioffset >> 8);//offset
                writeInfo[5] = (byte)(uioffset);

                if (inofbytes == FramByte.ONE)
                {
                    writeInfo[6] = (byte)(FRAMInput);
                }
                else if (inofbytes == FramByte.TWO)
                {
                    writeInfo[6] = (byte)(FRAMInput & 0xFF);
                    writeInfo[7] = (byte)((FRAMInput >> 8) & 0xFF);
                }
                else if (inofbytes == FramByte.FOUR)
                {
                    writeInfo[6] = (byte)(FRAMInput & 0xFF);
                    writeInfo[7] = (byte)((FRAMInput >> 8) & 0xFF);
                    writeInfo[8] = (byte)((FRAMInput >> 16) & 0xFF);
                    writeInfo[9] = (byte)((FRAMInput >> 24) & 0xFF);
                }
                result = PD_Controller.EthernetCommunication.Write(writeInfo, String.Empty);
                Wait(delayTime);

            }
            catch (Exception error)
            {
                result = false;
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOGEVENT
                    , "FRAM Write Failed : Please restart the board and Upload again -  "
                    + error.ToString(), DebLogIdentifierHost.Host_Logger);
            }           
            return result;
        }
        #region member function
        public int Get2ByteInt()
        {
            ReadOffset++;
            int value = 0;
            try
            {
                int offset = ReadOffset + 1;
                if (offset < RawData.Count)
                {

                    value = (RawData[offset] << 8) + RawData[ReadOffset];
                    ReadOffset = ReadOffset + 1;

                }
            }
            catch (Exception error)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT, "C2SystemData : Get2ByteInt()" + error, DebLogIdentifierHost.Host_Logger);
            }
            return value;
        }

        public int Get2ByteInt(int address)
        {
            int value = 0;
            try
            {
                value = (RawData[address + 1] << 8) + RawData[address];
            }
            catch (Exception error)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT, "C2SystemData : Get2ByteInt()" + error
                    , DebLogIdentifierHost.Host_Logger);
            }
            return value;
        }

        public void Set2ByteInt(int value)
        {
            SetRawData.Add((byte)((value) & 0xFF));
            SetRawData.Add((byte)((value >> 8) & 0xFF));
        }

        public void Set1ByteInt(int value)
        {
             SetRawData.Add((byte)((value) ));
        }

        public void SetString(string value, int length)
        {
            try
            {
                Byte[] readByteArray = System.Text.Encoding.UTF8.GetBytes(value);
                if (readByteArray.Length > length)
                {
                    FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT, "C2SystemData : SetString() value longer than field, truncated",
                        DebLogIdentifierHost.Host_Logger);
                    Array.Resize(ref readByteArray, length);
                }
                byte[] resultBytes = new byte[(readByteArray.Length) + (length - readByteArray.Length)];
                for (int i = 0; i < readByteArray.Length; i++)
                    resultBytes[i] = readByteArray[i];

                for(int counter = 0; counter < resultBytes.Length; counter++)
                {
                    SetRawData.Add(resultBytes[counter]);
                }
            }
            catch (Exception error)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT, "C2SystemData : SetString()" + error, 
                    DebLogIdentifierHost.Host_Logger);
            }
        }

        public int Get1ByteInt()
        {          
            int value = 0;
            ReadOffset++;
            value = RawData[ReadOffset];
            return value;
        }

        public string GetString(int length)        
        {
            string value = " ";
            Byte[] readByteArray = new Byte[length];
            int counter = 0;
            try
            {
                for (int i = ReadOffset; i < RawData.Count && counter < length; i++, counter++)
                {
                    ReadOffset++;
                    readByteArray[counter] = RawData[i];
                }
                value = System.Text.Encoding.UTF8.GetString(readByteArray, 0, readByteArray.Length)
                    .Replace("\0", "").Replace("\x01", "").Replace("\x07", "").Trim();
            }
            catch (Exception error)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.RELIABLE_LOGEVENT, "WriteToTextFile : ConvertString()" + error, 
                    DebLogIdentifierHost.Host_Logger);
            }
            return value;
        }

        public void ClearSetRawData()
        {
            SetRawData = new List<byte>();
            SetOffset = 0;
        }

        public void ClearRawData()
        {
            RawData = new List<byte>();
            ReadOffset = 0;            
        }

        #region Decode the data

        public List<RowData> Decodethesheet(string strFileName, FramInput fRAMInput = FramInput.File)
        {
            int totalno_of_bytes = 0;
            int blockid = 0;
                  List<RowData> returnvalueres = new List<RowData>();
            string[] res= new string[0];
            try
            {
                
                if(fRAMInput == FramInput.File)
                {
                    string[] getfromasfile = System.IO.File.ReadAllLines(strFileName);
                    res = new string[getfromasfile.Length];

                    res = getfromasfile;
                }
                if(fRAMInput == FramInput.String)
                {
                    string[] getfromasStr = strFileName.Split('|');
                    res = new string[getfromasStr.Length];
                    res = getfromasStr;
                }
                for(int count = 0; count < res.Length; count++)
                {
                    string[] str = res[count].Split(',');
                    if(str.Length < 5)
                    { 
                        continue;
                    }

                    if (str[0] == "ID")
                        continue;
                    FRAM_ID id = FRAM_ID.NONE;
                    Enum.TryParse<FRAM_ID>(str[0], out id);
                    //If BLOCK ID
                    if (id == FRAM_ID.BLOCK_ID)
                        Int32.TryParse(str[3], out blockid);

                    uint startAddress = Convert.ToUInt32(str[1], 16);
                    int noOfBytes = Convert.ToInt32(str[2], 10);
                    totalno_of_bytes += noOfBytes;
                    string Value = str[3];
                    byte[] actualByteToWrite = new byte[noOfBytes];

                    int fRAMDecodingType = Convert.ToInt32(str[5], 10);

                    if(fRAMDecodingType == (int)FramDecoding.TEXT)
                    {
                        var byteValue = System.Text.Encoding.UTF8.GetBytes(Value);
                        for (int counter = 0; counter < byteValue.Length; counter++)
                            actualByteToWrite[counter] = byteValue[counter];
                    }
                    else 
                    { 
                        if(Value == "")
                        {
                            Value = "0";  
                        }
                        if (Value == "0A0A")// Data bytes In order 
                        {
                            uint tempdata_2B = Convert.ToUInt32(Value, 16);
                            if (noOfBytes > 0)
                                actualByteToWrite[0] = (byte)(tempdata_2B & 0xFF);
                            if (noOfBytes > 1)
                                actualByteToWrite[1] = (byte)((tempdata_2B >> 8) & 0xFF);
                        }
                        else
                        {
                            uint tempdata_2B = Convert.ToUInt32(Value, 10);
                            if (noOfBytes > 0)
                                actualByteToWrite[0] = (byte)(tempdata_2B & 0xFF);
                            tempdata_2B = tempdata_2B >> 8;
                            if (noOfBytes > 1)
                                actualByteToWrite[1] = (byte)(tempdata_2B & 0xFF);
                        }
                    }

                    RowData rowData = new RowData(id, startAddress, noOfBytes, Value, actualByteToWrite)
                    {
                        FramBlock = (FRAM_Blocks)blockid,
                        Description = str[4]
                    };
                    returnvalueres.Add(rowData);
                }
            }
            catch (Exception e)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOGEVENT, $"{e}", (DebLogIdentifierHost)8);
                returnvalueres.Clear();
            }
            return returnvalueres;
        }

        public bool DecodeFRAMDataandWriteToFile(string fileName, int startAddress, FramInput framInput = FramInput.String)
        {
            int totoalNumberOfBytes = 0;
            List<byte> buffer = new List<byte>();
            List<RowData> writeData = Decodethesheet(fileName, framInput);
            bool result;
            if (writeData.Count == 0)
                return false;
            for (int counter = 0; counter < writeData.Count; counter++)
            {
                var sheetRowData = writeData[counter];
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.LOGEVENT, $"{sheetRowData}", (DebLogIdentifierHost)8);

                //Append the data
                buffer.AddRange(sheetRowData.ByteValue);
                totoalNumberOfBytes += sheetRowData.ByteValue.Length;
            }
            result = Write(buffer, buffer.Count, (uint)startAddress);
            return result;
        }
        #endregion  
        public void Wait(int waitTimeMilli)
        {
            if (waitTimeMilli <= 0)
                waitTimeMilli = 1;
            int waitCounter = 0;
            System.Timers.Timer aTimer = new System.Timers.Timer(waitTimeMilli);

            aTimer.AutoReset = false;
            aTimer.Elapsed += (object s, System.Timers.ElapsedEventArgs args) =>
            {
                waitCounter = 1;
            };
            aTimer.Start();

            while (waitCounter == 0) { }
        }
        #endregion
    }

    internal class RowData
    {
        public FRAM_ID FramID { get; set; } = FRAM_ID.NONE;
        public FRAM_Blocks FramBlock { get; set; } = FRAM_Blocks.NONE;
        public UInt32 StartAddress { get; set; } = 0;
        public int NumberOfBytes { get; set; } = 0;
        public string StringValue { get; set; } = "";
        public byte[] ByteValue { get; set; }  = null;
        public string Description { get; set; } = "";
        public RowData(FRAM_ID framID, UInt32 startAddress, int noOfBytes, string stringValue, byte[] byteValue)
        {
            FramID = framID;
            StartAddress = startAddress;
            NumberOfBytes = noOfBytes;
            StringValue = stringValue;
            ByteValue = byteValue;
        }

        public override string ToString()
        {
            return $"FRAM ID : {FramID} , FramBlock : {FramBlock}, Start Address : {StartAddress}, " +
                $"No of bytes : {NumberOfBytes}, String Value : {StringValue}, Byte Value : {ByteValue}, Desc : {Description}";
        }
    }
}
