/*
 * Holds one VIF entry made of flat fields plus nested sub-entries, each sub-entry being another
 * instance of the same type. Fields are looked up by their enum tag, either at the top level or
 * inside one sub-entry chosen by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelvaDex
{
    public class VIFComplexType
    {
        public List<VIFElementType> VifFieldList;
        public List<VIFComplexType> VifSubFieldList; //Complex VDO objects

        public VIFComplexType()
        {
            VifFieldList = new List<VIFElementType>();
            VifSubFieldList = new List<VIFComplexType>();
        }

        public void AddVifElement(VIFElementType obj)
        {
            VifFieldList.Add(obj);
        }

        public void AddVifComplexElement(VIFComplexType obj)
        {
            VifSubFieldList.Add(obj);
        }

        /// <summary>
        /// Finds the first field with the tag and converts it through UsbPDHelper; returns null if
        /// none matches, and because the result is dynamic, misuse fails only at run time.
        /// </summary>
        public dynamic GetVifElement(USB_PD_Module_C2_Enums enumVal)
        {
            dynamic objRet = null;
            for (int ind = 0; ind < VifFieldList.Count; ind++)
            {
                if (VifFieldList[ind].Enum == enumVal)
                {
                    objRet = VifFieldList[ind];
                    dynamic dynamicUsbPDHelper = UsbPDHelper.ConvertVIFElementToDynamicObject(enumVal, (dynamic)objRet);
                    objRet = dynamicUsbPDHelper;
                    break;
                }
            }
            return objRet;
        }
        public int VifSubFieldCount()
        {
            return VifSubFieldList.Count;
        }

        public int VifFieldCount()
        {
            return VifFieldList.Count;
        }

        /// <summary>
        /// Searches only the sub-entry at iComplexIndex; an index past the end or no match gives a
        /// new NotSet element rather than null, and a match comes back unconverted.
        /// </summary>
        public VIFElementType GetVifComplexElement(USB_PD_Module_C2_Enums enumVal, int iComplexIndex)
        {
            VIFElementType retObjectVif = new VIFElementType();
            if (iComplexIndex < VifSubFieldList.Count)
            {
                for (int i = 0; i < VifSubFieldList[iComplexIndex].VifFieldList.Count; i++)
                {
                    if (VifSubFieldList[iComplexIndex].VifFieldList[i].Enum == enumVal)
                    {
                        retObjectVif = VifSubFieldList[iComplexIndex].VifFieldList[i];
                        break;
                    }
                }
            }
            return retObjectVif;
        }
    }
}
