/*
 * Keeps CR, EQ and SL elements per lane along with the latest value of each DPCD sub field.
 * LaneDet maps each LaneIndex to a LaneDetail holding three AUXStElement entries. The query
 * methods pick one of the three by flag, checking IsCR, then IsEQ, then IsSL. Updates whose
 * description is empty are ignored per lane and in AddSubField, so earlier values remain.
 */
namespace DPAuxDecoder.Models
{
    using DPAuxDecoder.Enums;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    public class AUXState
    {
        public Dictionary<DPCDSubFields, AUXStElement> DPCDSubFldVal { get; private set; }

        public AUXState()
        {
            LaneDet = new Dictionary<LaneIndex, LaneDetail>();
            DPCDSubFldVal = new Dictionary<DPCDSubFields, AUXStElement>();
        }

        public Dictionary<LaneIndex, LaneDetail> LaneDet { get; private set; }

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the lane is already present;
        /// UpdateLaneDetail changes existing lanes instead.
        /// </summary>
        public void AddLaneDetail(LaneIndex key, LaneDetail laneDet)
        {
            LaneDet.Add(key, laneDet);
        }

        /// <summary>
        /// Changes only a lane that has already been added; an unknown key is ignored and nothing
        /// is added. Within the lane, each element is replaced only when the new one has a
        /// non-empty description.
        /// </summary>
        public void UpdateLaneDetail(LaneIndex key, LaneDetail laneDet)
        {
            foreach (var item in LaneDet)
            {
                //update fields only for avaible lanedetail
                if (item.Key == key)
                    item.Value.UpdateLaneDetail(laneDet.CR, laneDet.EQ, laneDet.SL);
            }
        }

        /// <summary>
        /// Concatenates the chosen element's description for each lane in dictionary order, each
        /// followed by two spaces; with no flag set it returns an empty string.
        /// </summary>
        public string GetDetails(bool IsCR = false, bool IsEQ = false, bool IsSL = false)
        {
            string str = "";
            foreach (var item in LaneDet)
            {
                if (IsCR)
                {
                    str += item.Value.CR.Desc + "  ";
                }
                else if (IsEQ)
                {
                    str += item.Value.EQ.Desc + "  ";
                }
                else if (IsSL)
                {
                    str += item.Value.SL.Desc + "  ";
                }
            }

            return str;
        }

        /// <summary>
        /// Reports whether every lane among the first LaneCnt that exists in LaneDet has a non-zero
        /// value for the chosen element. A LaneCnt other than 1, 2 or 4 returns false. For example,
        /// LaneCnt 2 with CR 1 on L0 and 0 on L1 returns false. Lanes never added are not checked,
        /// a default element's -1 counts as passing, and with no flag set the result is true.
        /// </summary>
        public bool GetLTStatus(int LaneCnt, bool IsCR = false, bool IsEQ = false, bool IsSL = false)
        {
            bool status = true;

            List<LaneIndex> ltFields = new List<LaneIndex>();
            if (LaneCnt == 1)
            {
                ltFields.Add(LaneIndex.L0);
            }
            else if (LaneCnt == 2)
            {
                ltFields.Add(LaneIndex.L0);
                ltFields.Add(LaneIndex.L1);
            }
            else if (LaneCnt == 4)
            {
                ltFields.Add(LaneIndex.L0);
                ltFields.Add(LaneIndex.L1);
                ltFields.Add(LaneIndex.L2);
                ltFields.Add(LaneIndex.L3);
            }
            else
            {
                status = false;
                return status;
            }

            foreach (var item in LaneDet)
            {
                if (ltFields.Contains(item.Key))
                {
                    if (IsCR)
                    {
                        if (item.Value.CR.Value == 0)
                        {
                            status = false;
                            break;
                        }
                    }
                    else if (IsEQ)
                    {
                        if (item.Value.EQ.Value == 0)
                        {
                            status = false;
                            break;
                        }
                    }
                    else if (IsSL)
                    {
                        if (item.Value.SL.Value == 0)
                        {
                            status = false;
                            break;
                        }
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Replaces or adds the sub field's entry only when desc is non-empty; a null desc throws
        /// NullReferenceException.
        /// </summary>
        public void AddSubField(DPCDSubFields fld, string desc, int value)
        {
            if (!desc.Equals(""))
            {
                AUXStElement val = new AUXStElement(value, desc);
                if (DPCDSubFldVal.ContainsKey(fld))
                    DPCDSubFldVal[fld] = val;
                else
                    DPCDSubFldVal.Add(fld, val);
            }
        }

        /// <summary>
        /// Splits the lanes into two groups: those whose chosen value is 1 go under the '=1('
        /// label, and all others, including 0 and -1, go under '=0('. The '=1' group comes first in
        /// the result. With no flag the labels stay CR and every lane lands in the CR=0 group,
        /// because tempVal stays 0.
        /// </summary>
        public string GetLTDetails(bool IsCR = false, bool IsEQ = false, bool IsSL = false)
        {
            string str = "";
            string strDes0 = "CR=0(";
            string strDes1 = "CR=1(";
            if (IsEQ)
            {
                strDes0 = "EQ=0(";
                strDes1 = "EQ=1(";
            }
            else if (IsSL)
            {
                strDes0 = "SL=0(";
                strDes1 = "SL=1(";
            }
            foreach (var item in LaneDet)
            {
                int tempVal = 0;
                if (IsCR)
                {
                    tempVal = item.Value.CR.Value;
                }
                else if (IsEQ)
                {
                    tempVal = item.Value.EQ.Value;
                }
                else if (IsSL)
                {
                    tempVal = item.Value.SL.Value;
                }

                if (tempVal == 1)
                    strDes1 += $"{item.Key},";
                else
                    strDes0 += $"{item.Key},";
            }

            if (strDes0.Contains(","))
                strDes0.Remove(strDes0.Length - 2, 1);
            if (strDes1.Contains(","))
                strDes1.Remove(strDes1.Length - 2, 1);
            strDes0 += ")";
            strDes1 += ")";
            str = strDes1+ ", " + strDes0;
            return str;
        }
    }

    /// <summary>
    /// Each element starts as an empty AUXStElement with Value -1. It is replaced by the given one
    /// only when that one's Desc is non-empty, and the given element is stored by reference, so
    /// later changes to it show here.
    /// </summary>
    public class LaneDetail
    {
        private AUXStElement m_CR = null;
        private AUXStElement m_EQ = null;
        private AUXStElement m_SL = null;

        public LaneDetail(AUXStElement cR, AUXStElement eQ, AUXStElement sL)
        {
            m_CR = new AUXStElement();
            m_EQ = new AUXStElement();
            m_SL = new AUXStElement();
            UpdateProp(ref m_CR, cR);
            UpdateProp(ref m_EQ, eQ);
            UpdateProp(ref m_SL, sL);
        }

        public AUXStElement CR
        {
            get { return m_CR; }
        }

        public AUXStElement EQ
        {
            get { return m_EQ; }
        }

        public AUXStElement SL
        {
            get { return m_SL; }
        }

        /// <summary>
        /// Keeps the current element when val has an empty description; a null val or Desc throws
        /// NullReferenceException.
        /// </summary>
        private void UpdateProp(ref AUXStElement prop, AUXStElement val)
        {
            prop = val.Desc.Equals("") ? prop : val;
        }

        public void UpdateLaneDetail(AUXStElement cR, AUXStElement eQ, AUXStElement sL)
        {
            UpdateProp(ref m_CR, cR);
            UpdateProp(ref m_EQ, eQ);
            UpdateProp(ref m_SL, sL);
        }
    }

    /// <summary>
    /// Value -1 with an empty Desc marks an element that has received no data; LaneDetail and
    /// AddSubField both treat an empty Desc as no update.
    /// </summary>
    public class AUXStElement
    {
        public int Value;
        public string Desc = "";

        public AUXStElement()
        {
            this.Value = -1;
            this.Desc = "";
        }

        public AUXStElement(int value, string desc)
        {
            this.Value = value;
            this.Desc = desc;
        }
    }
}
