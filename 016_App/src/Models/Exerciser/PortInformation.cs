/*
 * Holds per-port HDMI data for the exerciser: raw EDID and SCDC bytes for source and sink, parsed
 * EDID payload, CEA and SCDC register lists with register metadata, row counts, sub-field counts,
 * and source/sink area and field flags. Reset returns every member to empty, zero or false. The
 * lists become new empty lists and the four raw-byte dictionaries become null.
 */
using System.Collections.Generic;
using DPAuxDecoder.Models;
using DPDecoder.Models;

namespace SideBandApp.Models.Exerciser
{
    public class PortInformation
    {
        public int SubFieldsCount { get; set; }
        public int SubFieldsCountCEA { get; set; }
        public bool fieldOnScdcSrc { get; set; }
        public bool fieldOnEdidSrc { get; set; }
        public bool fieldOnScdcSnk { get; set; }
        public bool fieldOnEdidSnk { get; set; }
        public bool isSrcArea { get; set; }
        public bool SrcArea { get; set; }
        public bool SinkArea { get; set; }
        /// <summary>
        /// Each of these four dictionaries maps a uint key to one byte. They have no initializer,
        /// so they are null until assigned and again after Reset, and readers must handle null.
        /// </summary>
        public Dictionary<uint, byte> scdcsRawdataModelSink { get; set; }
        public Dictionary<uint, byte> scdcsRawdataModelSrc { get; set; }
        public Dictionary<uint, byte> edidRawdataModelSink { get; set; }
        public Dictionary<uint, byte> edidRawdataModelSrc { get; set; }
        /// <summary>
        /// These lists start empty rather than null, and Reset replaces them with new instances
        /// instead of clearing the existing ones.
        /// </summary>
        public List<EDIDPayload> EDIDPayloadListModelHdmi = new();
        public List<EDIDCEAMainEle> EDIDCEARegListHdmi = new();
        public List<RegisterMetaData> registerMetaDataModelCeaHdmi = new();
        public List<SCDCSpldMainEle> scdcsRegListModelHdmi = new();
        public List<RegisterMetaData> registerMetaDataModel = new();
        public int RowCntEDIDSrc { get; set; }
        public int RowCntEDIDSink { get; set; }
        public int RowCntSCDCSSrc { get; set; }
        public int RowCntSCDCSSink { get; set; }

        public void Reset()
        {
            EDIDPayloadListModelHdmi = new List<EDIDPayload>();
            EDIDCEARegListHdmi = new List<EDIDCEAMainEle>();
            registerMetaDataModelCeaHdmi = new List<RegisterMetaData>();
            scdcsRegListModelHdmi = new List<SCDCSpldMainEle>();
            registerMetaDataModel = new List<RegisterMetaData>();

            SubFieldsCount = 0;
            SubFieldsCountCEA = 0;

            fieldOnScdcSrc = false;

            fieldOnEdidSrc = false;

            fieldOnScdcSnk = false;

            fieldOnEdidSnk = false;

            isSrcArea = false;

            SrcArea = false;

            SinkArea = false;

            scdcsRawdataModelSink = null;


            scdcsRawdataModelSrc = null;


            edidRawdataModelSink = null;

            edidRawdataModelSrc = null;

            RowCntEDIDSrc = 0;
            RowCntEDIDSink = 0;
            RowCntSCDCSSrc = 0;
            RowCntSCDCSSink = 0;
        }

    }
}
