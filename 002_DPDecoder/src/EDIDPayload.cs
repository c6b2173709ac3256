/*
 * Represents one decoded field identified by an I2CFieldId, with its value, byte range, raw
 * payload bytes and nested sub-fields. UpdateSubFld keeps the sub-fields unique by start address.
 */
using DPAuxDecoder.Enums;
using Brivatra.Helper;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DPAuxDecoder.Models
{
    public class EDIDPayload
    {
        public EDIDPayload(I2CFieldId field, int value, string description, int address, int stBy, int spBy, string fldNameDisp, string dataDesc, List<byte>? pldData = null, int byteCnt = -1)
        {
            FldName = field;
            Value = value;
            Desc = description;
            Addr = address;
            StAddr = stBy;
            EndAddr = spBy;
            BytCnt = byteCnt;
            // Written in hex with the end byte first; for example, stBy 0x08 and spBy 0x09 give
            // "[9:8]B".
            ByteRangeDesc = $"[{spBy.ToString("X")}:{stBy.ToString("X")}]B";
            FldNameDisp = fldNameDisp;
            DataDesc = dataDesc;
            PldData = pldData;
            // A null payload is replaced with an empty list, so this constructor always leaves
            // PldData non-null. The parameterless constructor leaves it null.
            if (pldData == null) PldData = new List<byte>();
            SubFlds = new List<EDIDPayload>();
        }
        public EDIDPayload()
        {
            SubFlds = new List<EDIDPayload>();
        }
        public I2CFieldId FldName { get; private set; }
        public int Value { get; private set; }
        public string Desc { get; private set; }
        public int Addr { get; private set; }
        public int StAddr { get; private set; }
        public int EndAddr { get; private set; }
        public int BytCnt { get; set; }
        public List<EDIDPayload> SubFlds { get; set; }
        /// <summary>
        /// Bytes
        /// </summary>
        public string ByteRangeDesc { get; set; }
        public string FldNameDisp { get; set; }
        public string DataDesc { get; set; }
        public List<byte> PldData { get; set; }
        public void UpdateSubFld(EDIDPayload fld)
        {
            // A sub-field with the same StAddr is replaced, and the new one is appended at the
            // end.
            int ind = SubFlds.FindIndex(x => x.StAddr == fld.StAddr);
            if (ind != -1)
                SubFlds.RemoveAt(ind);
            SubFlds.Add(fld);
        }
        public void UpdateSubFld(List<EDIDPayload> flds)
        {
            for (int i = 0; i < flds.Count; i++)
            {
                UpdateSubFld(flds[i]);
            }

        }
        public override string ToString()
        {
            string s = "";
            if (PldData != null)
                s = CommonHelper.ConvertBytesToString(PldData, PldData.Count).Result;
            return $"{this.FldName} {this.Value} {this.StAddr.ToString("X")}:{this.EndAddr.ToString("X")} 0x: {s}";
        }
    }
}
