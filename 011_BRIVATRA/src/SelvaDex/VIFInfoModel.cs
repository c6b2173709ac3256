/*
 * Stores parsed VIF data: elements that belong to no component, plus one VIFComponentModel per
 * port holding static port elements and source PDO, sink PDO and SVID entries keyed from 1.
 * VIFInfoModelNew picks a component by explicit index or by its stored compliance or secondary
 * port index, and lookups by enum tag return values converted through UsbPDHelper as dynamic. The
 * Reset methods clear collections in place, so lists handed out earlier are emptied too.
 */
using System;
using System.Collections.Generic;

namespace SelvaDex
{
    public class VIFInfoModelNew
    {
        /// <summary>
        /// Default port used by GetVIFComponentModel_CTS; GetCompliancePortInd and GetPortIndex
        /// both return this same value.
        /// </summary>
        int CompliancePortIndex = 0;
        /// <summary>
        /// Used only when GetVIFComponentModel_CTS is asked for the secondary port;
        /// ResetVIFInfoModelNew leaves it unchanged.
        /// </summary>
        int SecondaryPortIndex = 0;
        private List<VIFElementType> m_NonComponentVIFElements;
        private List<VIFComponentModel> m_VifComponents;

        public List<VIFElementType> NonComponentVIFElements
        {
            get { return m_NonComponentVIFElements; }
            set { m_NonComponentVIFElements = value; }
        }

        public List<VIFComponentModel> VifComponents
        {
            get { return m_VifComponents; }
            set { m_VifComponents = value; }
        }

        public int GetCompliancePortInd
        {
            get { return CompliancePortIndex; }
        }

        public VIFInfoModelNew()
        {
            m_NonComponentVIFElements = new List<VIFElementType>();
            m_VifComponents = new List<VIFComponentModel>();
        }

        public void SetCompliancePortIndex(int ind)
        {
            CompliancePortIndex = ind;
        }

        public void SetSecondaryPortIndex(int ind)  //selects port ordering index
        {
            SecondaryPortIndex = ind;
        }

        public int GetPortIndex
        {
            get { return CompliancePortIndex; }
        }

        /// <summary>
        /// Returns null when PortIndex is past the end, for example index 2 with two components.
        /// </summary>
        public VIFComponentModel GetVIFComponentModel(int PortIndex)
        {
            VIFComponentModel retValue = null;
            if (m_VifComponents.Count > PortIndex)
                retValue = m_VifComponents[PortIndex];
            return retValue;
        }

        /// <summary>
        /// An index out of range gives a fresh empty component instead of null, so reads see empty
        /// collections, but anything added to that instance is not kept in the model.
        /// </summary>
        public VIFComponentModel GetVIFComponentModel_CTS(bool selectSecondary=false)
        {
            VIFComponentModel retValue = new VIFComponentModel();
            int iPortInd = CompliancePortIndex;
            if (selectSecondary) iPortInd = SecondaryPortIndex;
            if (m_VifComponents.Count > iPortInd)
                retValue = m_VifComponents[iPortInd];
            return retValue;
        }

        /// <summary>
        /// Returns the first match by tag, converted through UsbPDHelper, or null.
        /// </summary>
        public dynamic GetNonComponentVIFElements(USB_PD_Module_C2_Enums enumVal)
        {
            dynamic objRet = null;
            for (int ind = 0; ind < m_NonComponentVIFElements.Count; ind++)
            {
                if (m_NonComponentVIFElements[ind].Enum == enumVal)
                {
                    objRet = m_NonComponentVIFElements[ind];
                    dynamic dynamicUsbPDHelper = UsbPDHelper.ConvertVIFElementToDynamicObject(enumVal, (dynamic)objRet);
                    objRet = dynamicUsbPDHelper;
                    break;
                }
            }
            return objRet;
        }

        /// <summary>
        /// Resets the compliance index to 0 but not the secondary index.
        /// </summary>
        public void ResetVIFInfoModelNew()
        {
            m_NonComponentVIFElements.Clear();
            m_VifComponents.Clear();
            CompliancePortIndex = 0;
        }
    }

    public class VIFComponentModel
    {
        private Dictionary<int, VIFComplexType> m_sinkPDOs;
        private Dictionary<int, VIFComplexType> m_sourcePDOs;
        private List<VIFElementType> m_staticPortElements;
        private Dictionary<int, VIFComplexType> m_sVIDs;

        /// <summary>
        /// The setters replace the whole collection, and the Add and Get methods then work on the
        /// new one.
        /// </summary>
        public List<VIFElementType> StaticPortElements { get { return m_staticPortElements; } set { m_staticPortElements = value; } }
        public Dictionary<int, VIFComplexType> SinkPDOs { get { return m_sinkPDOs; } set { m_sinkPDOs = value; } }

        public Dictionary<int, VIFComplexType> SourcePDOs { get { return m_sourcePDOs; } set { m_sourcePDOs = value; } }

        public Dictionary<int, VIFComplexType> SVIDs { get { return m_sVIDs; } set { m_sVIDs = value; } }

        public List<VIFElementType> GetStaticPortElements()
        {
            return m_staticPortElements;
        }

        /// <summary>
        /// Updates or inserts by tag: a new tag adds the passed object, while an existing tag has
        /// DecodedValue, SpecValue and Units copied into the stored object, so the passed object
        /// itself is not kept.
        /// </summary>
        public void AddStaticPortElements(VIFElementType obj)
        {
            if (m_staticPortElements.Find(e => e.Enum == obj.Enum) == null)
            {
                m_staticPortElements.Add(obj);
            }
            else
            {
                int iPresentInd = m_staticPortElements.FindIndex(e => e.Enum == obj.Enum);
                if (iPresentInd > -1)
                {
                    m_staticPortElements[iPresentInd].DecodedValue = obj.DecodedValue;
                    m_staticPortElements[iPresentInd].SpecValue = obj.SpecValue;
                    m_staticPortElements[iPresentInd].Units = obj.Units;
                }
            }
        }

        public Dictionary<int, VIFComplexType> GetSVIDs()
        {
            return m_sVIDs;
        }

        /// <summary>
        /// Stores under key + 1, so index 0 becomes key 1; if that key already exists the call is
        /// ignored, so AddSVID(0, a) followed by AddSVID(0, b) keeps a.
        /// </summary>
        public void AddSVID(int key, VIFComplexType val)
        {
            if (!m_sVIDs.ContainsKey(key + 1))
                m_sVIDs.Add(key + 1, val);
        }

        public Dictionary<int, VIFComplexType> GetSourcePDO()
        {
            return m_sourcePDOs;
        }

        /// <summary>
        /// Follows the same key + 1 rule as AddSVID: the first value stored for a key wins.
        /// </summary>
        public void AddSourcePdo(int key, VIFComplexType val)
        {
            if (!m_sourcePDOs.ContainsKey(key + 1))
                m_sourcePDOs.Add(key + 1, val);
        }


        public Dictionary<int, VIFComplexType> GetSinkPDO()
        {
            return m_sinkPDOs;
        }

        /// <summary>
        /// Follows the same first-wins, key + 1 rule as AddSourcePdo.
        /// </summary>
        public void AddSinkPdo(int key, VIFComplexType val)
        {
            if (!m_sinkPDOs.ContainsKey(key + 1))
                m_sinkPDOs.Add(key + 1, val);
        }

        public VIFComponentModel()
        {
            m_sinkPDOs = new Dictionary<int, VIFComplexType>();
            m_sourcePDOs = new Dictionary<int, VIFComplexType>();
            m_staticPortElements = new List<VIFElementType>();
            m_sVIDs = new Dictionary<int, VIFComplexType>();
        }

        /// <summary>
        /// For Modal_Operation_Supported_SOP a missing entry yields Status.NO instead of null;
        /// other tags give the converted element or null.
        /// </summary>
        public dynamic GetStaticPortElement(USB_PD_Module_C2_Enums enumVal)
        {
            dynamic objRet = null;
            for (int ind = 0; ind < m_staticPortElements.Count; ind++)
            {
                if (m_staticPortElements[ind].Enum == enumVal)
                {
                    objRet = m_staticPortElements[ind];
                    dynamic dynamicUsbPDHelper = UsbPDHelper.ConvertVIFElementToDynamicObject(enumVal, (dynamic)objRet);
                    objRet = dynamicUsbPDHelper;
                    break;
                }
            }

            if (enumVal == USB_PD_Module_C2_Enums.Modal_Operation_Supported_SOP)
            {
                if (objRet == null)
                {
                    objRet = Status.NO;
                }
            }

            return objRet;
        }

        /// <summary>
        /// Empties the four collections in place, keeping the same instances.
        /// </summary>
        public void ResetVIFComponentModel()
        {
            m_sinkPDOs.Clear();
            m_sourcePDOs.Clear();
            m_staticPortElements.Clear();
            m_sVIDs.Clear();
        }
    }
}
