/*
 * Describes one VIF field's display metadata and finds a descriptor by its VifFieldEnum in the
 * shared UsbPDHelper.metaDataEle list.
 */
namespace SelvaDex
{
    public class MetaDataElements
    {
        public string VifFieldEnum { get; set; }
        public int VifFieldType { get; set; }
        public string VifFieldValue { get; set; }
        public string DisplayString { get; set; }
        public string Units { get; set; }
        public string MinValue { get; set; }
        public string MaxValue { get; set; }
        public string[] ComboBoxEntries { get; set; }
        public string[] SubFields { get; set; }

       
        public MetaDataElements GetMetaDataElement(string field)
        {
            MetaDataElements ele = null;
          
            // Scans the whole list without stopping, so the last match wins. If nothing matches,
            // the method returns null.
            for (int i = 0; i < UsbPDHelper.metaDataEle.Count; i++)
            {
                if (UsbPDHelper.metaDataEle[i].VifFieldEnum == field)
                {
                    ele = UsbPDHelper.metaDataEle[i];
                }
            }
            return ele;
        }
    }
}
