/*
 * Writes cable IR-drop calibration values into FRAM through one FramData instance.
 * UpdateIrDropValues builds a record in mFramData's SetRawData buffer and writes it at a base
 * address chosen by the host application type and the cable location. UpdateOffsetValues writes a
 * list of two-byte values at addresses spaced four apart. Both methods share mFramData, so its
 * buffer is cleared before each record is built.
 */
using System;
using System.Collections.Generic;
using BeltaRex.SysData.Data;
using SelvaDex;
using AppFrameWork;

namespace BeltaRex.SysData
{
    public class IRDropUpdate
    {
        /// <summary>
        /// Shared writer for both methods; its SetRawData buffer holds the record being built.
        /// </summary>
        FramData mFramData;
        public IRDropUpdate()
        {
            mFramData = new FramData();
        }

        /// <summary>
        /// Returns the result of the FRAM write, or false if any exception is thrown while building
        /// or writing the record.
        /// </summary>
        public bool UpdateIrDropValues(CableType cableType, IrDropCableLocation loc, string cableName, int vbusValue, int cc1Value, int cc2Value)
        {
            bool retVal = false;

            try
            {
                // CONCEPT2 hosts use a different base address; the record layout and location
                // choice match the other branch.
                if (FWAppObj.FWHost.ApplicationType == AppType.CONCEPT2)
                {
                    // Addresses are 2656 for RP_CABLE, 2691 for RP_CABLE_DEBUG, 2726 for RC_CABLE
                    // and 2761 for RC_CABLE_DEBUG, so each slot is 35 bytes apart.
                    uint BRIVATRA_PWR_BLOCK = 0x0A60; //2656
                    uint BRIVATRA_DEBUG_BLOCK_START = BRIVATRA_PWR_BLOCK + 35;
                    uint SPL_PWR_BLOCK = BRIVATRA_PWR_BLOCK + 70;
                    uint SPL_DEBUG_BLOCK_START = SPL_PWR_BLOCK + 35;

                    int intCableType = 0;
                    intCableType = (int)cableType;

                    // Without this clear, bytes from an earlier record would stay ahead of the new
                    // fields and shift them.
                    mFramData.ClearSetRawData();

                    // Field order: cable type, the name passed with length 20, a constant 1, then
                    // VBUS, CC2 and CC1. CC2 comes before CC1, unlike the parameter order.
                    mFramData.Set1ByteInt(intCableType);
                    mFramData.SetString(cableName, 20);
                    mFramData.Set1ByteInt(1);

                    mFramData.Set2ByteInt(vbusValue);
                    mFramData.Set2ByteInt(cc2Value);
                    mFramData.Set2ByteInt(cc1Value);

                    // The same three values are appended a second time, so the record holds each
                    // of them twice.
                    mFramData.Set2ByteInt(vbusValue);
                    mFramData.Set2ByteInt(cc2Value);
                    mFramData.Set2ByteInt(cc1Value);

                    // If loc matches none of the four cases, the record goes to the RP_CABLE
                    // address.
                    uint location = BRIVATRA_PWR_BLOCK;

                    if (loc == IrDropCableLocation.RP_CABLE)
                    {
                        location = BRIVATRA_PWR_BLOCK;
                    }
                    else if (loc == IrDropCableLocation.RC_CABLE)
                    {
                        location = SPL_PWR_BLOCK;
                    }
                    else if (loc == IrDropCableLocation.RP_CABLE_DEBUG)
                    {
                        location = BRIVATRA_DEBUG_BLOCK_START;
                    }
                    else if (loc == IrDropCableLocation.RC_CABLE_DEBUG)
                    {
                        location = SPL_DEBUG_BLOCK_START;
                    }

                    // The whole buffer is written from the chosen address, and its length comes
                    // from the buffer itself.
                    retVal = mFramData.Write(mFramData.SetRawData, mFramData.SetRawData.Count, location);
                }
                else
                {
                    // Addresses are 1241 for RP_CABLE, 1276 for RP_CABLE_DEBUG, 1311 for RC_CABLE
                    // and 1346 for RC_CABLE_DEBUG.
                    uint PWR_BLOCK_IR_DROP = 0x04D9; //1241

                    uint PA_PWR_BLOCK = PWR_BLOCK_IR_DROP; 
                    uint PA_DEBUG_BLOCK_START = PA_PWR_BLOCK + 35;

                    uint PB_PWR_BLOCK = PA_PWR_BLOCK + 70; 
                    uint PB_DEBUG_BLOCK_START = PB_PWR_BLOCK + 35;


                    int intCableType = 0;
                    intCableType = (int)cableType;

                    mFramData.ClearSetRawData();

                    mFramData.Set1ByteInt(intCableType);
                    mFramData.SetString(cableName, 20);
                    mFramData.Set1ByteInt(1);

                    mFramData.Set2ByteInt(vbusValue);
                    mFramData.Set2ByteInt(cc2Value);
                    mFramData.Set2ByteInt(cc1Value);

                    mFramData.Set2ByteInt(vbusValue);
                    mFramData.Set2ByteInt(cc2Value);
                    mFramData.Set2ByteInt(cc1Value);

                    uint location = PA_PWR_BLOCK;

                    if(loc == IrDropCableLocation.RP_CABLE)
                    {
                        location = PA_PWR_BLOCK;
                    }
                    else if(loc == IrDropCableLocation.RC_CABLE)
                    {
                        location = PB_PWR_BLOCK;
                    }
                    else if (loc == IrDropCableLocation.RP_CABLE_DEBUG)
                    {
                        location = PA_DEBUG_BLOCK_START;
                    }
                    else if (loc == IrDropCableLocation.RC_CABLE_DEBUG)
                    {
                        location = PB_DEBUG_BLOCK_START;
                    }

                    retVal = mFramData.Write(mFramData.SetRawData, mFramData.SetRawData.Count, location);
                }
            }
            catch (Exception exd)
            {
                retVal = false;
                // The exception text is logged at Error level, and callers only see the false
                // result.
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Error, "IRDropUpdate : UpdateIrDropValues()" + exd.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Writes each value as two bytes starting at 0x01D3 (467), stepping by 4: three values go
        /// to 0x01D3, 0x01D7 and 0x01DB. The result is that of the last write only. An empty list
        /// returns false, and exceptions are not caught here.
        /// </summary>
        public bool UpdateOffsetValues(List<int> idata)
        {
            bool retVal = false;

            uint offsetVal = 0x01D3; // + 4

            for (int index = 0; index < idata.Count; index++)
            {
                retVal = mFramData.Write(idata[index], FramByte.TWO, offsetVal);
                offsetVal = offsetVal + 4;
            }

            return retVal;
        }
    }
}
