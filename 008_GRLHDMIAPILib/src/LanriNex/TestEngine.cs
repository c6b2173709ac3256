/*
 * Runs HDMI 2.0 sink EDID compliance checks by walking the CEA extensions in
 * HDMIHelperMethds.MainBlockBytes and comparing their data blocks with the capability flags in
 * HDMI20_CDF_FIELDS. Every public test first asks GetHotPlugStatus whether a sink is attached. It
 * then builds a list of TestReturnValue rows, one per check, and returns that list at once when
 * hot plug fails. Otherwise the rows start as SKIPPED and parsing replaces them by index with PASS
 * or FAIL, so a row's position is the only link between its placeholder and the check that fills
 * it. Exceptions during parsing are swallowed, and the rows filled so far are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brivatra.AppController;
using AppFrameWork;

namespace LanriNex
{
    using TestResult = HDMIHelperMethds.TestResult;

    /// <summary>
    /// Holds only the offline flag. EDID bytes and CDF flags are read from HDMIHelperMethds and
    /// HDMI20_CDF_FIELDS when a test runs, so results depend on what those hold at that moment. Two
    /// instances differ only in how hot plug is treated.
    /// </summary>
    public class TestEngine
    {
        /// <summary>
        /// When true, GetHotPlugStatus never queries the tester. Each test then marks its hot plug
        /// row SKIPPED instead of PASS, but still parses whatever EDID bytes MainBlockBytes already
        /// holds.
        /// </summary>
        private bool m_OffLineTesting = false;
        public TestEngine(bool OfflineModeTesting)
        {
            m_OffLineTesting = OfflineModeTesting;
        }
        
        /// <summary>
        /// Online, any HPDCtrlCheck value other than HPDCtrl.Off counts as attached; offline the
        /// answer is always true and the tester is not touched. An exception while reading the
        /// state is written to the framework debug logger with DebugModeType.StopOnFailure and
        /// reported as not attached, so the calling test returns only FAIL rows.
        /// </summary>
        public bool GetHotPlugStatus()
        {
            try
            {
                if (!m_OffLineTesting)
                {
                    if (HDMIHelperMethds.HPDCtrlCheck == HDMIHelperMethds.HPDCtrl.Off) return false;
                    else return true;
                }
                else
                    return true;
                    
            }
            catch (Exception)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.StopOnFailure, MethodBase.GetCurrentMethod().Name + "Fails to connect to Tester");
                return false;
            }
        }

        /// <summary>
        /// Builds the list of VICs the CDF declares, from two independent groups. The YCbCr 4:2:0
        /// group is read only when SINK_HDMI_YCBCR_420 is set, and the 21:9 group only when
        /// SINK_VIDEO_FORMATS_21BY9 is set. A per-VIC flag is ignored when its group flag is clear.
        /// VIC 107 belongs to both groups and is added twice when both sets flag it; the only
        /// caller tests membership, so the repeat changes no result.
        /// </summary>
        private List<int> GetVICsSpecifiedInCDF()
        {
            // Insertion follows the order of the flag checks below, not numeric order. A caller
            // that reports the last missing VIC therefore names the one latest in this order.
            List<int> CDFSpecifiedVICs = new List<int>();
            // Fill in the List using CDF Defines
            if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420)
            {
                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_101)
                {
                    CDFSpecifiedVICs.Add(101);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_102)
                {
                    CDFSpecifiedVICs.Add(102);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_107)
                {
                    CDFSpecifiedVICs.Add(107);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_96)
                {
                    CDFSpecifiedVICs.Add(96);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_97)
                {
                    CDFSpecifiedVICs.Add(97);
                }
            }

            if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_VIDEO_FORMATS_21BY9)
            {
                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_65)
                {
                    CDFSpecifiedVICs.Add(65);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_66)
                {
                    CDFSpecifiedVICs.Add(66);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_67)
                {
                    CDFSpecifiedVICs.Add(67);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_68)
                {
                    CDFSpecifiedVICs.Add(68);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_69)
                {
                    CDFSpecifiedVICs.Add(69);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_70)
                {
                    CDFSpecifiedVICs.Add(70);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_71)
                {
                    CDFSpecifiedVICs.Add(71);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_72)
                {
                    CDFSpecifiedVICs.Add(72);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_73)
                {
                    CDFSpecifiedVICs.Add(73);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_74)
                {
                    CDFSpecifiedVICs.Add(74);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_75)
                {
                    CDFSpecifiedVICs.Add(75);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_76)
                {
                    CDFSpecifiedVICs.Add(76);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_77)
                {
                    CDFSpecifiedVICs.Add(77);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_78)
                {
                    CDFSpecifiedVICs.Add(78);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_79)
                {
                    CDFSpecifiedVICs.Add(79);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_80)
                {
                    CDFSpecifiedVICs.Add(80);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_81)
                {
                    CDFSpecifiedVICs.Add(81);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_82)
                {
                    CDFSpecifiedVICs.Add(82);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_83)
                {
                    CDFSpecifiedVICs.Add(83);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_84)
                {
                    CDFSpecifiedVICs.Add(84);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_85)
                {
                    CDFSpecifiedVICs.Add(85);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_86)
                {
                    CDFSpecifiedVICs.Add(86);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_87)
                {
                    CDFSpecifiedVICs.Add(87);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_88)
                {
                    CDFSpecifiedVICs.Add(88);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_89)
                {
                    CDFSpecifiedVICs.Add(89);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_90)
                {
                    CDFSpecifiedVICs.Add(90);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_91)
                {
                    CDFSpecifiedVICs.Add(91);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_92)
                {
                    CDFSpecifiedVICs.Add(92);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_103)
                {
                    CDFSpecifiedVICs.Add(103);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_104)
                {
                    CDFSpecifiedVICs.Add(104);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_105)
                {
                    CDFSpecifiedVICs.Add(105);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_106)
                {
                    CDFSpecifiedVICs.Add(106);
                }

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_107)
                {
                    CDFSpecifiedVICs.Add(107);
                }
            }
            // When no per-VIC flag is set, the list is empty. In HF2-31 every Y420VDB VIC and
            // every CMDB-selected VIC then fails the CDF "N" checks.
            return CDFSpecifiedVICs;
        }

        /// <summary>
        /// Checks the YCbCr 4:2:0 declarations. Rows by index: 0 hot plug; 1 CDF
        /// Sink_HDMI_YCBCR_420; 2 CDF VICs found in the EDID; 3 Y420VDB or Y420CMDB present; 4
        /// Y420VDB length; 5 Y420CMDB bitmap not all zero; 6 a Y420VDB VIC repeated in a Video Data
        /// Block; 7 and 10 VICs from the fixed interlaced or pixel-repetition table; 8 and 11 VICs
        /// the CDF does not declare; 9 bitmap bits with a matching SVD. Each CEA extension is fully
        /// parsed before its lists are compared, and a later CEA extension overwrites the rows an
        /// earlier one wrote.
        /// </summary>
        public List<TestReturnValue> Sink_EDID_HF2_31_YCbCr420_Data_Block_Test()
        {
            List<TestReturnValue> result = new List<TestReturnValue>();
            // OverAllTestResult is the value every placeholder row after row 0 starts with: FAIL
            // when hot plug is missing, SKIPPED otherwise. It is not changed after the
            // placeholders are built.
            TestResult OverAllTestResult;
            string TestString = "Test ID HF2-31: YCbCr420 Data Block Test";
            // GetHotPlugStatus returns false both when HPD is off and when the tester query
            // throws, and the row text names both causes.
            if (!GetHotPlugStatus())
            {
                OverAllTestResult = TestResult.FAIL;
                result.Add(new TestReturnValue(TestString, OverAllTestResult, "EDID read Error or Hot Plug Not Detected", "EDID Read and Hot Plug Detect"));
            }
            else
            {
                OverAllTestResult = TestResult.SKIPPED;
                // Offline runs report detection as SKIPPED because no tester was queried, yet they
                // still go on to parse the stored EDID.
                if (m_OffLineTesting)
                    result.Add(new TestReturnValue(TestString, TestResult.SKIPPED, "", "EDID Read and Hot Plug Detect"));
                else
                    result.Add(new TestReturnValue(TestString, TestResult.PASS, "", "EDID Read and Hot Plug Detect"));
            }

            // Placeholders are added in the order the index writes below expect: result[1] is the
            // CDF row, result[2] the VIC comparison, and so on up to result[11]. Inserting a row
            // here would shift every later index. Row 1 starts with the "N" wording, which is
            // replaced with the "Y" wording when the flag is set.
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "CDF field Sink_HDMI_YCBCR_420 is “N”"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Testing Sink_HDMI_YCBCR_420_Video_Formats Block VICs"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check if Y420VDB and Y420CMDB Present"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check Length of Y420VDB"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check Y420CMDB Content"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Test Short Video Descriptors (VICS) included in the body of the Y420VDB"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Interlaced Video Format or a Video Format that requires pixel repetition in Y420VDB"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Sink_HDMI_YCBCR_420_Video_Formats set as \"N\" present in Y420VDB"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Testing Capability Bit Map of the Y420CMDB"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Interlaced Video Format or a Video Format that requires pixel repetition in Y420CMDB"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Sink_HDMI_YCBCR_420_Video_Formats set as \"N\" present in Y420CMDB"));



            if (OverAllTestResult == TestResult.FAIL)
                return result;

            try
            {
                // Without the YCbCr 4:2:0 CDF flag no EDID byte is inspected. Only row 1 changes,
                // to SKIPPED with a reason, and rows 2 through 11 keep their placeholders.
                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420)
                {
                    result[1] = new TestReturnValue(TestString, TestResult.PASS, "", "CDF field Sink_HDMI_YCBCR_420 is “Y”");
                    // Byte 126 of the base EDID block is its extension count, and extension i
                    // starts at offset 128 + i*128. With a count of 2, the extensions occupy
                    // offsets 128-255 and 256-383.
                    int NoOEx = HDMIHelperMethds.MainBlockBytes[126];
                    int DB_Length = 0;
                    bool Y420VDB_found = false;
                    bool Y420CMDB_found = false;

                    // i counts every extension, not only CEA ones. A non-CEA extension still
                    // advances the 128-byte stride, so a CEA extension after it is read from its
                    // own offset.
                    for (int i = 0; i < NoOEx; i++) /*Every i iteration is an 128 byte extn block processing*/
                    {
                        // Only extensions whose first byte is 2, the CEA-861 extension tag, are
                        // parsed. Any other extension leaves every row as it was.
                        if (HDMIHelperMethds.MainBlockBytes[128 + (i * 128)] == 2) //CEA extension
                        {
                            // Get the Start of the Data Block collection
                            List<int> Y420VDB_VIC = new List<int>();
                            // The three VIC lists are rebuilt for each CEA extension, so the
                            // comparisons after the scan never mix blocks from different
                            // extensions.
                            List<int> Y420CMDB_VIC = new List<int>();
                            List<int> SVDB_VIC = new List<int>();

                            int StartDBIndex = 128 + (i * 128);
                            // Byte 2 of a CEA extension gives the offset where the data block
                            // collection ends, and data blocks start at offset 4. Example: an
                            // extension at 128 whose byte 2 is 0x20 gives MaxLen 160, so headers
                            // are looked for at offsets 132 through 159.
                            DB_Length = HDMIHelperMethds.MainBlockBytes[StartDBIndex + 2];

                            int Byte_Index_EDID = StartDBIndex + 4;
                            int MaxLen = StartDBIndex + DB_Length;

                            // Headers are visited while the index is below MaxLen. The payload of
                            // a block is read by its own length, so the last block is read in full
                            // even if it reaches past MaxLen.
                            while (Byte_Index_EDID < MaxLen)
                            {
                                // Each data block header packs the tag code into bits 7-5 and the
                                // payload length into bits 4-0. Header 0xE4 gives tag 7 and length
                                // 4, so the block spans five bytes and the next header is at +5.
                                int TagCode = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xE0) >> 5;
                                int DataBlockLength = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x1F);
                                // Tag 7 is an extended tag, and the real block type is the byte
                                // after the header: 14 for the YCbCr 4:2:0 Video Data Block and 15
                                // for the YCbCr 4:2:0 Capability Map Data Block.
                                if (TagCode == 7)
                                {
                                    int TagCode2 = HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1];

                                    if (TagCode2 == 14)
                                    {
                                        Y420VDB_found = true;

                                        // A Y420VDB length of 1 covers only the extended tag byte,
                                        // so the block lists no VICs. A length above 1 gives
                                        // length-1 VICs at +2 through +length; for example, length
                                        // 4 yields three VICs at +2, +3 and +4.
                                        if (DataBlockLength == 1)
                                        {
                                            result[4] = new TestReturnValue(TestString, TestResult.FAIL, "Y420VDB Length equals one", "Check Length of Y420VDB");
                                        }
                                        else
                                        {
                                            result[4] = new TestReturnValue(TestString, TestResult.PASS, "Y420VDB Length greater than one", "Check Length of Y420VDB");
                                            //Reading Bytes for the DataBlock
                                            for (int j = Byte_Index_EDID + 2; j < Byte_Index_EDID + DataBlockLength + 1; j++)
                                            {
                                                // Y420VDB entries are stored exactly as read,
                                                // without masking bit 7, unlike the SVDs taken from
                                                // Video Data Blocks.
                                                Y420VDB_VIC.Add(HDMIHelperMethds.MainBlockBytes[j]);
                                            }
                                        }
                                    }
                                    else if (TagCode2 == 15)
                                    {
                                        Y420CMDB_found = true;
                                        // Checking Capability Map Data Block
                                        bool EmptyCMDB = false;
                                        for (int j = Byte_Index_EDID + 2; j < Byte_Index_EDID + 1 + DataBlockLength; j++)
                                        {
                                            // Every bitmap byte is kept for the bit-to-SVD mapping
                                            // after the scan. EmptyCMDB turns true as soon as one
                                            // byte is non-zero. Row 5 therefore fails only when
                                            // every bitmap byte is zero, or when a length of 1
                                            // leaves no bitmap bytes at all.
                                            Y420CMDB_VIC.Add(HDMIHelperMethds.MainBlockBytes[j]);
                                            if (HDMIHelperMethds.MainBlockBytes[j] != 0)
                                                EmptyCMDB = true;
                                        }
                                        if (!EmptyCMDB)
                                        {
                                            result[5] = new TestReturnValue(TestString, TestResult.FAIL, "No bits in Y420CMDB Capability Bit Map set", "Check Y420CMDB Content");
                                        }
                                        else
                                        {
                                            result[5] = new TestReturnValue(TestString, TestResult.PASS, "", "Check Y420CMDB Content");
                                        }

                                    }
                                }
                                else if (TagCode == 2)
                                {
                                    //ReadingSVDBs
                                    for (int l = (Byte_Index_EDID + 1); l < (Byte_Index_EDID + 1 + DataBlockLength); l++)
                                    {
                                        // Tag 2 is a Video Data Block, and each payload byte is an
                                        // SVD. Masking with 0x7F drops bit 7, so a byte 0x90 is
                                        // stored as VIC 16. SVD order is kept because the Y420CMDB
                                        // bitmap refers to SVDs by position.
                                        SVDB_VIC.Add((HDMIHelperMethds.MainBlockBytes[l] & 0x7F));
                                    }
                                }
                                // Skips the header byte plus DataBlockLength payload bytes, so the
                                // next pass starts on the following header. Blocks with any other
                                // tag are stepped over the same way without being read.
                                Byte_Index_EDID = Byte_Index_EDID + DataBlockLength + 1;

                            }

                            // Presence is judged per extension once the whole collection is
                            // scanned. Either block on its own is enough for PASS.
                            if (!(Y420VDB_found || Y420CMDB_found))
                            {
                                result[3] = new TestReturnValue(TestString, TestResult.FAIL, "Neither Y420VDB nor Y420CMDB is present in EDID", "Check if Y420VDB and Y420CMDB Present");
                            }
                            else
                            {
                                result[3] = new TestReturnValue(TestString, TestResult.PASS, "", "Check if Y420VDB and Y420CMDB Present");
                            }
                            //'Extracting the declared VICs from EDID
                            List<int> CDFSpecifiedVICs = GetVICsSpecifiedInCDF();

                            // A fixed table of VICs that rows 7 and 10 reject when they appear
                            // among the 4:2:0 declarations. Only membership is tested, and the
                            // order of the entries does not matter.
                            int[] InterlacedVIC = { 20, 21, 22, 25, 26, 39, 5, 6, 7, 10, 11, 40, 44, 45, 46, 50, 51, 54, 55, 58, 59, 8, 9, 12, 13, 14, 15, 23, 24, 27, 28, 29, 30, 35, 36, 37, 38 };
                            // A CDF VIC counts as present when it appears in any Video Data Block
                            // or in the Y420VDB of this extension. Union also drops repeated
                            // values.
                            List<int> EDIDVicList = new List<int>(SVDB_VIC.Union(Y420VDB_VIC));

                            // FailedVicNotPresentInEDID stays true while no CDF VIC is missing.
                            // Each missing VIC rewrites row 2, so the message names the last
                            // missing VIC in CDF list order. Example: with CDF VICs 101, 102 and
                            // 96 and only 102 in the EDID, the row ends with the message for 96.
                            bool FailedVicNotPresentInEDID = true;
                            foreach (int VIC in CDFSpecifiedVICs)
                            {
                                if (!EDIDVicList.Contains(VIC))
                                {
                                    FailedVicNotPresentInEDID = false;
                                    result[2] = new TestReturnValue(TestString, TestResult.FAIL, "VIC Specified in CDF Sink_HDMI_YCBCR_420_Video_Formats not present in EDID :" + VIC.ToString(),
                                        "Extracting the declared Short Video Descriptors (VICs) from EDID");
                                }
                            }
                            if (FailedVicNotPresentInEDID)
                            {
                                result[2] = new TestReturnValue(TestString, TestResult.PASS, "",
                                      "Extracting the declared Short Video Descriptors (VICs) from EDID");
                            }

                            // Test Short Video Descriptors (VICS) included in the body of the Y420VDB
                            bool FailedVICsVDB = true;
                            // A Y420VDB VIC must not also appear as an SVD in a Video Data Block
                            // of the same extension. Each repeat rewrites row 6, so the message
                            // carries the last repeated VIC, and the flag keeps the PASS below
                            // from replacing it.
                            foreach (int Y420VDB_ID in Y420VDB_VIC)
                            {
                                if (SVDB_VIC.Contains(Y420VDB_ID))
                                {
                                    FailedVICsVDB = false;
                                    result[6] = new TestReturnValue(TestString, TestResult.FAIL, "Same SVD (VIC) is included in the EDID's Video Data Block(s) and YCbCr 4:2:0 Video Data Block :"
                                        + Y420VDB_ID.ToString(), "Test Short Video Descriptors (VICS) included in the body of the Y420VDB");
                                }
                            }
                            if (FailedVICsVDB)
                            {
                                result[6] = new TestReturnValue(TestString, TestResult.PASS, "", "Test Short Video Descriptors (VICS) included in the body of the Y420VDB");
                            }
                            //=====================================================================================
                            //||                       Interlaced or pixel repetition
                            //=====================================================================================
                            bool FailedInterlacedvicY420VDB = true;
                            // Each Y420VDB VIC is looked up in the fixed table. Any hit sets row 7
                            // to FAIL naming that VIC, and the flag stops the PASS branch from
                            // overwriting it.
                            foreach (int Y420VDB_VIC_ID in Y420VDB_VIC)
                            {
                                if (InterlacedVIC.Contains(Y420VDB_VIC_ID))
                                {
                                    FailedInterlacedvicY420VDB = false;
                                    result[7] = new TestReturnValue(TestString, TestResult.FAIL, "VIC is that of an interlaced Video Format or a Video Format that requires pixel repetition :" +
                                        Y420VDB_VIC_ID.ToString(), "Interlaced Video Format or a Video Format that requires pixel repetition in Y420VDB");
                                }
                            }
                            if (FailedInterlacedvicY420VDB)
                            {
                                result[7] = new TestReturnValue(TestString, TestResult.PASS, "", "Interlaced Video Format or a Video Format that requires pixel repetition in Y420VDB");
                            }

                            //=====================================================================================
                            //||                       VIC indicated as N in CDF
                            //=====================================================================================
                            bool FailedVICNDVDB = true;
                            // Every Y420VDB VIC must be among the CDF-declared VICs, and one
                            // absent from that list counts as declared "N". The CDF list also
                            // holds the 21:9 VICs when their group flag is set, so a 21:9 VIC
                            // flagged in the CDF passes this check too.
                            foreach (int Y420VDB_VIC_ID in Y420VDB_VIC)
                            {
                                if (!CDFSpecifiedVICs.Contains(Y420VDB_VIC_ID))
                                {
                                    FailedVICNDVDB = false;
                                    result[8] = new TestReturnValue(TestString, TestResult.FAIL, "VIC is indicated in CDF field Sink_HDMI_YCBCR_420_Video_Formats as N :" +
                                        Y420VDB_VIC_ID.ToString(), "Sink_HDMI_YCBCR_420_Video_Formats set as \"N\" present in Y420VDB");
                                }
                            }
                            if (FailedVICNDVDB)
                            {
                                result[8] = new TestReturnValue(TestString, TestResult.PASS, "", "Sink_HDMI_YCBCR_420_Video_Formats set as \"N\" present in Y420VDB");
                            }

                            //' Testing CMDB
                            //' Test Pass Failed VICs not present in EDID

                            bool FailedVIC_NotInEDID_CMDB = false;
                            // Y420CMDB_VIC1 gathers the VICs that the capability bitmap selects.
                            // Bit j1 of bitmap byte i1 refers to SVD position i1*8 + j1, least
                            // significant bit first. Bitmap bytes 0x05, 0x01 select SVD positions
                            // 0, 2 and 8.
                            List<int> Y420CMDB_VIC1 = new List<int>();
                            for (int i1 = 0; i1 < Y420CMDB_VIC.Count; i1++)
                            {
                                for (int j1 = 0; j1 <= 7; j1++)
                                {
                                    // Shift binds tighter than &, so this reads as (byte >> j1) &
                                    // 1 and isolates bit j1.
                                    int BitVal = Y420CMDB_VIC[i1] >> j1 & 0x1;
                                    if (BitVal == 1)
                                    {
                                        try
                                        {
                                            // A position greater than the SVD count records FAIL
                                            // directly. A position exactly equal to the count
                                            // makes the list indexer throw, and the inner catch
                                            // records the same FAIL. Either way the scan goes on
                                            // with the next bit. Example: with 3 SVDs, bit 3 of
                                            // byte 0 reaches the indexer and fails there, and bit
                                            // 4 fails here.
                                            if (((i1 * 8) + j1) > SVDB_VIC.Count)
                                            {
                                                FailedVIC_NotInEDID_CMDB = true;
                                                result[9] = new TestReturnValue(TestString, TestResult.FAIL, "No SVD (VIC) corresponding to this bit in the EDID's Video Data Block",
                                                        "Testing Capability Bit Map of the Y420CMDB:");
                                            }
                                            else
                                            {
                                                // Positions inside the range add that SVD's VIC,
                                                // which already has bit 7 removed. The later checks
                                                // therefore compare the same kind of values as the
                                                // Video Data Block list.
                                                Y420CMDB_VIC1.Add(SVDB_VIC[(i1 * 8) + j1]);
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            FailedVIC_NotInEDID_CMDB = true;
                                            result[9] = new TestReturnValue(TestString, TestResult.FAIL, "No SVD (VIC) corresponding to this bit in the EDID's Video Data Block",
                                                     "Testing Capability Bit Map of the Y420CMDB:");
                                        }
                                    }
                                }
                            }

                            // Here the flag is true on failure, the reverse of the other flags in
                            // this method. Row 9 passes only when every set bit maps to an SVD.
                            if (!FailedVIC_NotInEDID_CMDB)
                            {
                                result[9] = new TestReturnValue(TestString, TestResult.PASS, "", "Testing Capability Bit Map of the Y420CMDB:");
                            }
                            // The VICs selected by the bitmap go through the same fixed-table
                            // check as the Y420VDB, writing row 10 instead of row 7.
                            bool FailedInterlacedvic = true;
                            foreach (int Y420CMDB_VIC_ID in Y420CMDB_VIC1)
                            {
                                if (InterlacedVIC.Contains(Y420CMDB_VIC_ID))
                                {
                                    FailedInterlacedvic = false;
                                    result[10] = new TestReturnValue(TestString, TestResult.FAIL, "VIC is that of an interlaced Video Format or a Video Format that requires pixel repetition :"
                                        + Y420CMDB_VIC_ID.ToString(), "Interlaced Video Format or a Video Format that requires pixel repetition in Y420CMDB");
                                }
                            }
                            if (FailedInterlacedvic)
                            {
                                result[10] = new TestReturnValue(TestString, TestResult.PASS, "", "Interlaced Video Format or a Video Format that requires pixel repetition in Y420CMDB");
                            }
                            //'VIC indicated as N in CDF
                            bool FailedVICND = true;
                            // Applies the same CDF membership rule as row 8 to the VICs selected
                            // by the bitmap. An all-zero bitmap selects nothing and leaves rows 9,
                            // 10 and 11 at PASS.
                            foreach (int Y420CMDB_VIC_ID in Y420CMDB_VIC1)
                            {
                                if (!CDFSpecifiedVICs.Contains(Y420CMDB_VIC_ID))
                                {
                                    FailedVICND = false;
                                    result[11] = new TestReturnValue(TestString, TestResult.FAIL, "VIC is indicated in CDF field Sink_HDMI_YCBCR_420_Video_Formats as N :" +
                                        Y420CMDB_VIC_ID.ToString(), "Sink_HDMI_YCBCR_420_Video_Formats set as \"N\" present in Y420CMDB");
                                }
                            }
                            if (FailedVICND)
                            {
                                result[11] = new TestReturnValue(TestString, TestResult.PASS, "", "Sink_HDMI_YCBCR_420_Video_Formats set as \"N\" present in Y420CMDB");
                            }

                            // The presence flags are cleared so the next CEA extension is judged
                            // on its own blocks, while the rows keep whatever this extension
                            // wrote. With no CEA extension at all, rows 2 through 11 stay SKIPPED.
                            Y420VDB_found = false;
                            Y420CMDB_found = false;
                        }
                    }
                }
                else
                {
                    result[1] = new TestReturnValue(TestString, TestResult.SKIPPED, "SKIPPED as SINK_HDMI_YCBCR_420 is not set in CDF", "CDF field Sink_HDMI_YCBCR_420 is “N”");
                }

            }

            catch (Exception)
            {
            }


            // The catch wraps the whole extension loop. An exception in one extension therefore
            // also stops every later extension from being checked.
            return result;
        }


        /// <summary>
        /// Checks the HF-VSDB when the sink claims Sink_Above_340. Rows: 0 hot plug; 1 CDF flag; 2
        /// HF-VSDB found; 3 HF-VSDB placed right after the H14b-VSDB; 4 length; 5 padding zero; 6
        /// version; 7 Max_TMDS_Character_Rate; 8 SCDC_Present. The HF-VSDB fields are read at fixed
        /// offsets from its header: version at +4, rate at +5 and the first flag byte at +6.
        /// </summary>
        public List<TestReturnValue> Sink_EDID_HF2_10_6G_HF_VSDB_Test()
        {
            List<TestReturnValue> result = new List<TestReturnValue>();
            TestResult OverAllTestResult;
            string TestString = "Test ID HF2-10: 6G HF VSDB Test";
            if (!GetHotPlugStatus())
            {
                OverAllTestResult = TestResult.FAIL;
                result.Add(new TestReturnValue(TestString, OverAllTestResult, "EDID read Error or Hot Plug Not Detected", "EDID Read and Hot Plug Detect"));
            }
            else
            {
                OverAllTestResult = TestResult.SKIPPED;
                if (m_OffLineTesting)
                    result.Add(new TestReturnValue(TestString, TestResult.SKIPPED, "", "EDID Read and Hot Plug Detect"));
                else
                    result.Add(new TestReturnValue(TestString, TestResult.PASS, "", "EDID Read and Hot Plug Detect"));
            }

            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF field Sink_Above_340"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Find HF-VSDB"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "HF-VSDB must be located immediately following the H14b-VSDB"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check VSDB_Length"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "VSDB Padding Bit Values"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check VSDB Version"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check Max_TMDS_Character_Rate Value"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check SCDCS_present Value"));

            if (OverAllTestResult == TestResult.FAIL)
                return result;

            try
            {
                // With Sink_Above_340 clear, no EDID byte is parsed and only row 1 changes, to
                // SKIPPED.
                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ABOVE_340)
                {
                    result[1] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF field Sink_Above_340");
                    int NoOEx = HDMIHelperMethds.MainBlockBytes[126];
                    int DB_Length = 0;
                    bool hf_vsdb_found = false;

                    for (int i = 0; i < NoOEx; i++) /*Every i iteration is an 128 byte extn block processing*/
                    {
                        if (HDMIHelperMethds.MainBlockBytes[128 + (i * 128)] == 2)
                        {

                            int StartDBIndex = 128 + (i * 128);
                            DB_Length = HDMIHelperMethds.MainBlockBytes[StartDBIndex + 2];

                            int Byte_Index_EDID = StartDBIndex + 4;
                            int MaxLen = StartDBIndex + DB_Length;
                            // hf_vsdb_found is reset for each CEA extension, so row 2 reflects
                            // only the last CEA extension scanned.
                            hf_vsdb_found = false;
                            while (Byte_Index_EDID < MaxLen)
                            {
                                int TagCode = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xE0) >> 5;
                                int DataBlockLength = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x1F);
                                // Tag 3 is a Vendor-Specific Data Block, told apart by the three
                                // bytes at +1..+3. The branches below treat 03 0C 00 as the
                                // H14b-VSDB and D8 5D C4 as the HF-VSDB.
                                if (TagCode == 3)
                                {
                                    // The single & evaluates all three comparisons; for bool
                                    // operands this gives the same answer as && but always reads
                                    // all three bytes.
                                    if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1] == 0x03 & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] == 0x0C &
                                           HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] == 0x00)
                                    {
                                        // check H14b
                                        int VSDB_IndexEDID = Byte_Index_EDID + DataBlockLength + 1;

                                        // For an H14b-VSDB, the next block's header is at
                                        // +DataBlockLength+1, and only that block's three
                                        // identifier bytes are compared, not its tag. A match sets
                                        // hf_vsdb_found early, so the out-of-order FAIL is not
                                        // written when the loop reaches the HF-VSDB. Example: H14b
                                        // header 0x6B has length 11, so the next header is 12
                                        // bytes further.
                                        if (HDMIHelperMethds.MainBlockBytes[VSDB_IndexEDID + 1] != 0xD8 | HDMIHelperMethds.MainBlockBytes[VSDB_IndexEDID + 2] != 0x5D | HDMIHelperMethds.MainBlockBytes[VSDB_IndexEDID + 3] != 0xC4)
                                        {
                                            result[3] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB is not immediately following the H14b-VSDB", "HF-VSDB must be located immediately following the H14b-VSDB");
                                        }
                                        else
                                        {
                                            result[3] = new TestReturnValue(TestString, TestResult.PASS, "HF-VSDB Found Immediately after H14b-VSDB", "HF-VSDB must be located immediately following the H14b-VSDB");
                                            hf_vsdb_found = true;
                                        }
                                    }
                                    else if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1] == 0xD8 & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] == 0x5D & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] == 0xC4)
                                    {
                                        //valid hf_vsdb
                                        if (!hf_vsdb_found)
                                        {
                                            // Reaching an HF-VSDB with hf_vsdb_found still false
                                            // means no H14b-VSDB came directly before it in this
                                            // extension, so row 3 fails. The flag is still set, so
                                            // row 2 reports the block as found.
                                            hf_vsdb_found = true;
                                            result[3] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB is not immediately following the H14b-VSDB", "HF-VSDB must be located immediately following the H14b-VSDB");
                                        }
                                        // Length counts payload bytes after the header; 7 covers
                                        // the identifier, the version, the rate and two flag
                                        // bytes. A shorter length fails. A longer one requires
                                        // every extra byte, +8 through +length, to be zero, so
                                        // length 9 checks +8 and +9.
                                        if (DataBlockLength < 7)
                                        {
                                            result[4] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB Length is less than 7", "Check VSDB_Length");
                                        }
                                        else if (DataBlockLength > 7)
                                        {
                                            //' Check 5
                                            bool DataNotZero = false;
                                            result[4] = new TestReturnValue(TestString, TestResult.PASS, "", "Check VSDB_Length");

                                            for (int s = Byte_Index_EDID + 8; s <= (Byte_Index_EDID + DataBlockLength); s++)
                                            {
                                                if (HDMIHelperMethds.MainBlockBytes[s] != 0)
                                                {
                                                    DataNotZero = true;
                                                    result[5] = new TestReturnValue(TestString, TestResult.FAIL,
                                                        "HF-VSDB Reserved Byte not set to 0", "VSDB Padding Bit Values");
                                                }
                                            }

                                            if (!DataNotZero)
                                            {
                                                result[5] = new TestReturnValue(TestString, TestResult.PASS,
                                                     "", "VSDB Padding Bit Values");
                                            }
                                        }
                                        else if (DataBlockLength == 7)
                                        {
                                            // With exactly 7 there are no padding bytes to test,
                                            // so row 5 keeps its placeholder.
                                            result[4] = new TestReturnValue(TestString, TestResult.PASS, "", "Check VSDB_Length");
                                        }

                                        // The version byte at +4 must be exactly 1. Any other
                                        // value, including 0, fails row 6.
                                        if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 4] != 1)  //' check for HF VSDB_version 1
                                        {
                                            result[6] = new TestReturnValue(TestString, TestResult.FAIL,
                                                "Illegal HF-VSDB Version", "Check VSDB Version");
                                        }
                                        else
                                        {
                                            result[6] = new TestReturnValue(TestString, TestResult.PASS, "", "Check VSDB Version");
                                        }
                                        //' Check 8
                                        if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] < 69) //' Check for MAx_TMDS_Character_Rate
                                        {
                                            // The rate byte counts in steps of 5, so the threshold
                                            // 69 is 345, the first step above 340. A byte of 68
                                            // (340) or 0 fails, and 69 or more passes.
                                            result[7] = new TestReturnValue(TestString, TestResult.FAIL,
                                                "Max_TDMS_Character_Rate is less than 345MHz", "Check Max_TMDS_Character_Rate Value");
                                        }
                                        else
                                        {
                                            result[7] = new TestReturnValue(TestString, TestResult.PASS, "", "Check Max_TMDS_Character_Rate Value");
                                        }
                                        //' Check 6 - SCDCS_present Test
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 0x80) >> 7) == 0) //' check for SCDC support
                                        {
                                            // Bit 7 of the first flag byte at +6 is SCDC_Present,
                                            // which this test requires whenever Sink_Above_340 is
                                            // set. Example: 0x80 passes and 0x7F fails.
                                            result[8] = new TestReturnValue(TestString, TestResult.FAIL,
                                                "SCDC_Present equals Zero", "Check SCDC_present Value");
                                        }
                                        else
                                        {
                                            result[8] = new TestReturnValue(TestString, TestResult.PASS, "", "Check SCDC_present Value");
                                        }


                                    }
                                    else
                                    {
                                        result[2] = new TestReturnValue(TestString, TestResult.FAIL,
                                                "VSDB block has illegal IEEE tags", "First CEA Timing Extension in the EDID Test");
                                    }

                                }

                                Byte_Index_EDID = Byte_Index_EDID + DataBlockLength + 1;
                            }
                            // Row 2 is set from hf_vsdb_found once the collection is scanned. Its
                            // final value therefore depends only on whether this extension held an
                            // HF-VSDB.
                            if (hf_vsdb_found)
                            {
                                result[2] = new TestReturnValue(TestString, TestResult.PASS, "", "Find HF-VSDB");
                            }
                            else
                            {
                                result[2] = new TestReturnValue(TestString, TestResult.FAIL, "HF VSDB Not Found", "Find HF-VSDB");
                            }
                        }
                    }
                }
                else
                {
                    result[1] = new TestReturnValue(TestString, TestResult.SKIPPED, "SKIPPED as Sink_Above_340 is not set", "Check CDF field Sink_Above_340");
                }

            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Checks BT.2020 YCbCr 4:2:0 colorimetry claims. Rows: 0 hot plug; 1 either BT2020 CDF
        /// flag set; 2-4 companion CDF flags for YCbCr 4:2:0, DC10 or DC12, and Above_340; 5
        /// Colorimetry Data Block found; 6 its length; 7 BT2020YCC bit; 8 BT2020cYCC bit.
        /// </summary>
        public List<TestReturnValue> Sink_EDID_HF2_32_YCbCr420_BT_2020_Data_Block_Test()
        {
            List<TestReturnValue> result = new List<TestReturnValue>();
            TestResult OverAllTestResult;
            string TestString = "Test ID HF2-32: YCbCr420 BT 2020 Data Block Test";
            if (!GetHotPlugStatus())
            {
                OverAllTestResult = TestResult.FAIL;
                result.Add(new TestReturnValue(TestString, OverAllTestResult, "EDID read Error or Hot Plug Not Detected", "EDID Read and Hot Plug Detect"));
            }
            else
            {
                OverAllTestResult = TestResult.SKIPPED;
                if (m_OffLineTesting)
                    result.Add(new TestReturnValue(TestString, TestResult.SKIPPED, "", "EDID Read and Hot Plug Detect"));
                else
                    result.Add(new TestReturnValue(TestString, TestResult.PASS, "", "EDID Read and Hot Plug Detect"));
            }
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF fields Sink_HDMI_YCBCR_420_BT2020_YCC and Sink_HDMI_YCBCR_420_BT2020_cYCC"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF field Sink_HDMI_YCBCR_420"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF fields Sink_HDMI_YCBCR_420_DC10 and Sink_HDMI_YCBCR_420_DC12"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF field Sink_Above_340"));

            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Examine the Colorimetry Data Block of the EDID"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Examine the Colorimetry Data Block Length"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Examine Byte 3 Bit 6 of the Colorimetry Data Block"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Examine Byte 3 Bit 5 of the Colorimetry Data Block"));

            if (OverAllTestResult == TestResult.FAIL)
                return result;

            try
            {
                // With both BT2020 flags clear, the test ends with row 1 SKIPPED and the companion
                // flags are not evaluated. One set flag is enough to continue.
                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_BT2020_YCC | HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_BT2020_CYCC)
                {
                    result[1] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF fields Sink_HDMI_YCBCR_420_BT2020_YCC and Sink_HDMI_YCBCR_420_BT2020_cYCC");
                    // These three CDF checks need no EDID data and run once before any extension
                    // is parsed. They are therefore filled even when the EDID has no CEA
                    // extension.
                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420)
                    {
                        result[2] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF field Sink_HDMI_YCBCR_420");
                    }
                    else
                    {
                        result[2] = new TestReturnValue(TestString, TestResult.FAIL, "CDF Field SINK_HDMI_YCBCR_420 is \"N\"", "Check CDF field Sink_HDMI_YCBCR_420");
                    }
                    // Either 10-bit or 12-bit 4:2:0 deep color satisfies row 3; this test does not
                    // consult a 16-bit flag.
                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC10 || HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC12)
                    {
                        result[3] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF fields Sink_HDMI_YCBCR_420_DC10 and Sink_HDMI_YCBCR_420_DC12");
                    }
                    else
                    {
                        result[3] = new TestReturnValue(TestString, TestResult.FAIL, "CDF fields Sink_HDMI_YCBCR_420_DC10 and Sink_HDMI_YCBCR_420_DC12 are both \"N\"", "Check CDF fields Sink_HDMI_YCBCR_420_DC10 and Sink_HDMI_YCBCR_420_DC12");
                    }

                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ABOVE_340)
                    {
                        result[4] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF field Sink_Above_340");
                    }
                    else
                    {
                        result[4] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_Above_340 is \"N\"", "Check CDF field Sink_Above_340");
                    }
                    int NoOEx = HDMIHelperMethds.MainBlockBytes[126];
                    int DB_Length = 0;
                    bool Colorimetry_found = false;

                    for (int i = 0; i < NoOEx; i++) /*Every i iteration is an 128 byte extn block processing*/
                    {
                        if (HDMIHelperMethds.MainBlockBytes[128 + (i * 128)] == 2)
                        {
                            // The flag is reset for each CEA extension, so row 5 reflects only the
                            // last CEA extension scanned.
                            Colorimetry_found = false;
                            int StartDBIndex = 128 + (i * 128);
                            DB_Length = HDMIHelperMethds.MainBlockBytes[StartDBIndex + 2];

                            int Byte_Index_EDID = StartDBIndex + 4;
                            int MaxLen = StartDBIndex + DB_Length;
                            while (Byte_Index_EDID < MaxLen)
                            {
                                int TagCode = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xE0) >> 5;
                                int DataBlockLength = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x1F);

                                if (TagCode == 7)
                                {
                                    int TagCode2 = HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1];

                                    // Extended tag 5 is the Colorimetry Data Block. Its length
                                    // must be 3: the extended tag byte plus two payload bytes.
                                    if (TagCode2 == 5)
                                    {
                                        Colorimetry_found = true;

                                        if (DataBlockLength != 3)
                                        {
                                            result[6] = new TestReturnValue(TestString, TestResult.FAIL, "Colorimetry Data Block Length is not Equal to Three", "Examine the Colorimetry Data Block Length");
                                        }
                                        else
                                        {
                                            result[6] = new TestReturnValue(TestString, TestResult.PASS, "", "Examine the Colorimetry Data Block Length");
                                        }


                                        // Get Bit 6 & 5 of the third byte

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_BT2020_YCC)
                                        {
                                            // The byte at +2, which the row text calls byte 3,
                                            // holds the BT.2020 flags. Masking with 64 and
                                            // shifting by 6 isolates bit 6, BT2020YCC, so 0x40 or
                                            // 0xC0 pass and 0x20 fails.
                                            if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] & 64) >> 6) != 1)
                                                result[7] = new TestReturnValue(TestString, TestResult.FAIL, "CDF Field HDMI_20_CDF_SINK_HDMI_YCBCR_420_BT2020_YCC is set to \"Y\" and Byte 3 Bit 6 of the Colorimetry Data Block equals one",
                                                  "Examine Byte 3 Bit 6 of the Colorimetry Data Block(BT2020YCC)");
                                            else
                                                result[7] = new TestReturnValue(TestString, TestResult.PASS, "",
                                                 "Examine Byte 3 Bit 6 of the Colorimetry Data Block(BT2020YCC)");
                                        }
                                        else
                                        {
                                            // A clear CDF flag leaves the matching bit untested.
                                            // The row becomes SKIPPED with a reason rather than
                                            // staying at its placeholder.
                                            result[7] = new TestReturnValue(TestString, TestResult.SKIPPED, "CDF Field HDMI_20_CDF_SINK_HDMI_YCBCR_420_BT2020_YCC is set to \"N\"",
                                                     "Examine Byte 3 Bit 6 of the Colorimetry Data Block(BT2020YCC)");
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_BT2020_CYCC)
                                        {
                                            // Masking with 32 and shifting by 5 isolates bit 5,
                                            // BT2020cYCC. Bytes 0x20 or 0x60 pass, and 0x40 alone
                                            // fails.
                                            if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] & 32) >> 5) != 1)
                                                result[8] = new TestReturnValue(TestString, TestResult.FAIL, "CDF Field HDMI_20_CDF_SINK_HDMI_YCBCR_420_BT2020_CYCC is set to \"Y\" and Byte 3 Bit 5 of the Colorimetry Data Block equals one",
                                                  "Examine Byte 3 Bit 5 of the Colorimetry Data Block(BT2020cYCC)");
                                            else
                                                result[8] = new TestReturnValue(TestString, TestResult.PASS, "",
                                                    "Examine Byte 3 Bit 5 of the Colorimetry Data Block(BT2020cYCC)");

                                        }
                                        else
                                        {
                                            result[8] = new TestReturnValue(TestString, TestResult.SKIPPED, "CDF Field HDMI_20_CDF_SINK_HDMI_YCBCR_420_BT2020_CYCC is set to \"N\"",
                                                     "Examine Byte 3 Bit 5 of the Colorimetry Data Block(BT2020cYCC)");
                                        }
                                    }

                                }

                                Byte_Index_EDID = Byte_Index_EDID + DataBlockLength + 1;
                            }
                            // Row 5 is judged after each CEA extension's scan. When no Colorimetry
                            // Data Block is found, rows 6 through 8 keep whatever they held
                            // before.
                            if (Colorimetry_found)
                            {
                                result[5] = new TestReturnValue(TestString, TestResult.PASS, "", "Examine the Colorimetry Data Block of the EDID");
                            }
                            else
                            {
                                result[5] = new TestReturnValue(TestString, TestResult.FAIL, "Colorimetry Data Block Not Present", "Examine the Colorimetry Data Block of the EDID");
                            }
                        }



                    }
                }
                else
                {
                    result[1] = new TestReturnValue(TestString, TestResult.SKIPPED, "CDF fields Sink_HDMI_YCBCR_420_BT2020_YCC and Sink_HDMI_YCBCR_420_BT2020_cYCC are both set to \"N\"", "Check CDF fields Sink_HDMI_YCBCR_420_BT2020_YCC and Sink_HDMI_YCBCR_420_BT2020_cYCC");
                }
            }

            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Checks the HDMI Audio Data Block for 3D and multi-stream audio. Rows 0-9 cover hot plug,
        /// the CDF flags, presence, byte 3 reserved bits, Max_Stream_Count, Supports_MS_NonMixed,
        /// byte 4 reserved bits, NUM_HDMI_3D_AD, descriptor presence and exact length. Rows 10-15
        /// check fields of each 3D audio descriptor, and rows 16-18 the speaker allocation
        /// descriptor. Row texts count the header as byte 1, so "byte 3" is offset +2.
        /// </summary>
        public List<TestReturnValue> Sink_HF2_39_EDID_3D_and_MultiStream_Audio_Data_Block()
        {
            List<TestReturnValue> result = new List<TestReturnValue>();
            TestResult OverAllTestResult;
            string TestString = "Test ID HF2-39: 3D and MultiStream Audio Data Block Test";
            if (!GetHotPlugStatus())
            {
                OverAllTestResult = TestResult.FAIL;
                result.Add(new TestReturnValue(TestString, OverAllTestResult, "EDID read Error or Hot Plug Not Detected", "EDID Read and Hot Plug Detect"));
            }
            else
            {
                OverAllTestResult = TestResult.SKIPPED;
                if (m_OffLineTesting)
                    result.Add(new TestReturnValue(TestString, TestResult.SKIPPED, "", "EDID Read and Hot Plug Detect"));
                else
                    result.Add(new TestReturnValue(TestString, TestResult.PASS, "", "EDID Read and Hot Plug Detect"));
            }
            // The descriptions are kept in locals, so each placeholder and every later replacement
            // of the same row use identical text.
            string CheckMultiStreamCDFField = "Check CDF field Sink_3D_Audio, Sink_One_Bit_3D_Audio, Sink_MS_Audio and Sink_One_Bit_MS_Audio values";
            string CheckforHDMIAudioDataBlock = "Check if HDMI Audio Data Block present";
            string CheckHDMIAudioDataByte3ReservedBits = "Check HDMI Audio Data Block Byte 3 Reserved Bits";
            string CheckHDMIAudioDataMaxStreamCount = "Check HDMI Audio Data Block Max_Stream_Count value";
            string CheckHDMIAudioSupports_MS_NonMixed = "Check HDMI Audio Data Block Supports_MS_NonMixed value";
            string CheckHDMIAudioByte4ReservedBits = "Check HDMI Audio Data Block Byte 4 Reserved Bits";
            string CheckHDMI3dAudioDescriptorPresent = "Check HDMI Audio Data Block NUM_HDMI_3D_AD Value";
            string CheckForHDMI3DAudioDescriptors = "Check for HDMI 3D Audio Descriptors";
            string CheckSpeakerAllocationDescriptor = "Check if HDMI 3D Audio Descriptor is not followed by an HDMI 3D Speaker Allocation Descriptor";
            string CheckHDMI3DAudioDescriptorByte1 = "Check HDMI 3D Audio Descriptor byte 1";
            string CheckHDMI3DAudioDescriptorByte2 = "Check HDMI 3D Audio Descriptor byte 2";
            string CheckHDMI3DAudioDescriptorByte3_bit7 = "Check HDMI 3D Audio Descriptor byte 3 bit 7";
            string CheckHDMI3DAudioDescriptorByte3_bit0_6 = "Check HDMI 3D Audio Descriptor byte 3 bit 6-0";
            string CheckHDMI3DAudioDescriptorByte4 = "Check HDMI 3D Audio Descriptor byte 4 Bits 2-0 (Test Only for L-PCM Audio Format)";
            string CheckHDMI3DAudioDescriptorByte4_Other = "Check HDMI 3D Audio Descriptor byte 4 Bits 7-3 (Test Only for L-PCM Audio Format)";
            string CheckSpeakerAllocationDescriptorByte4 = "Check HDMI 3D Speaker Allocation Descriptor Byte 4";
            string CheckSpeakerAllocationDescriptorByte3 = "Check HDMI 3D Speaker Allocation Descriptor Byte 3";
            string CheckSpeakerAllocationDescriptorByte1 = "Check HDMI 3D Speaker Allocation Descriptor Byte 1";

            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckMultiStreamCDFField));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckforHDMIAudioDataBlock));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMIAudioDataByte3ReservedBits));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMIAudioDataMaxStreamCount));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMIAudioSupports_MS_NonMixed));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMIAudioByte4ReservedBits));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMI3dAudioDescriptorPresent));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckForHDMI3DAudioDescriptors));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckSpeakerAllocationDescriptor));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMI3DAudioDescriptorByte1));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMI3DAudioDescriptorByte2));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMI3DAudioDescriptorByte3_bit7));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMI3DAudioDescriptorByte3_bit0_6));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMI3DAudioDescriptorByte4));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHDMI3DAudioDescriptorByte4_Other));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckSpeakerAllocationDescriptorByte4));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckSpeakerAllocationDescriptorByte3));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckSpeakerAllocationDescriptorByte1));
            if (OverAllTestResult == TestResult.FAIL)
                return result;

            try
            {
                // Any of the four audio CDF flags enables the test. With none set, only row 1
                // changes, to SKIPPED.
                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_3D_AUDI0 || HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_MS_AUDIO_MIXED || HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ONE_BIT_3D_AUDI0  || HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ONE_BIT_MS_AUDIO_MIXED)
                {
                    result[1] = new TestReturnValue(TestString, TestResult.PASS, "", CheckMultiStreamCDFField);
                    int NoOEx = HDMIHelperMethds.MainBlockBytes[126];
                    int DB_Length = 0;
                    bool hdmi_audio_block_found = false;

                    for (int i = 0; i < NoOEx; i++) /*Every i iteration is an 128 byte extn block processing*/
                    {
                        if (HDMIHelperMethds.MainBlockBytes[128 + (i * 128)] == 2)
                        {
                            // Reset for each CEA extension, so row 2 and the block-stepping choice
                            // below depend only on this extension.
                            hdmi_audio_block_found = false;
                            int StartDBIndex = 128 + (i * 128);
                            DB_Length = HDMIHelperMethds.MainBlockBytes[StartDBIndex + 2];

                            int Byte_Index_EDID = StartDBIndex + 4;
                            int MaxLen = StartDBIndex + DB_Length;
                            while (Byte_Index_EDID < MaxLen)
                            {
                                int TagCode = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xE0) >> 5;
                                int DataBlockLength = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x1F);
                                // The byte after the header is read for every block, whatever its
                                // tag. The check below must therefore test both TagCode and
                                // TagCode2 before treating a block as the audio block.
                                int TagCode2 = HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1];
                                // Saves the header position because the descriptor walk moves
                                // Byte_Index_EDID forward inside the block. The saved value is how
                                // the loop gets back to the block boundary.
                                int Block_Start_Index = Byte_Index_EDID;

                                // Extended tag 0x12 marks the HDMI Audio Data Block, the block
                                // whose absence row 2 reports.
                                if (TagCode2 == 0x12 & TagCode == 7)
                                {
                                    hdmi_audio_block_found = true;
                                    // The byte at +2 holds reserved bits 7-3, Supports_MS_NonMixed
                                    // in bit 2 and Max_Stream_Count in bits 1-0. For 0x05, the
                                    // reserved bits are clear, bit 2 is set and the count field is
                                    // 1.
                                    if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] & 0xF8) != 0)
                                    {
                                        result[3] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI Audio Block Byte 3 Bits 7-3 not equal to zero", CheckHDMIAudioDataByte3ReservedBits);
                                    }
                                    else
                                    {
                                        result[3] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMIAudioDataByte3ReservedBits);
                                    }

                                    // When either multi-stream CDF flag is set, the count field
                                    // must be non-zero. Supports_MS_NonMixed is checked only
                                    // against SINK_MS_AUDIO_MIXED, so with only the one-bit flag
                                    // set, row 5 keeps its placeholder.
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_MS_AUDIO_MIXED || HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ONE_BIT_MS_AUDIO_MIXED)
                                    {
                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_MS_AUDIO_MIXED)
                                        {
                                            if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] & 0x4) != 0)
                                            {
                                                result[5] = new TestReturnValue(TestString, TestResult.PASS, "",
                                                      CheckHDMIAudioSupports_MS_NonMixed);
                                            }
                                            else
                                            {
                                                result[5] = new TestReturnValue(TestString, TestResult.FAIL, "CDF_SINK_MS_AUDIO_MIXED is Set and Supports_MS_NonMixed is zero",
                                                     CheckHDMIAudioSupports_MS_NonMixed);
                                            }
                                        }

                                        if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] & 0x3) == 0)
                                        {
                                            result[4] = new TestReturnValue(TestString, TestResult.FAIL, "Max Stream Count Equals Zero", CheckHDMIAudioDataMaxStreamCount);
                                        }
                                        else
                                        {
                                            result[4] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMIAudioDataMaxStreamCount);
                                        }
                                    }

                                    // With both multi-stream flags clear, the count field must be
                                    // zero. Exactly one of these two branches writes row 4.
                                    if ((!HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_MS_AUDIO_MIXED) & (!HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ONE_BIT_MS_AUDIO_MIXED))
                                    {
                                        if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] & 0x3) != 0)
                                        {
                                            result[4] = new TestReturnValue(TestString, TestResult.FAIL, "Max Stream Count not Equal to Zero",
                                                CheckHDMIAudioDataMaxStreamCount);
                                        }
                                        else
                                        {
                                            result[4] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMIAudioDataMaxStreamCount);
                                        }

                                    }


                                    // The byte at +3 holds reserved bits 7-3 and NUM_HDMI_3D_AD in
                                    // bits 2-0. The 3-bit field can hold 7, the only value above
                                    // the limit of 6.
                                    if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] & 0xF8) != 0)
                                    {
                                        result[6] = new TestReturnValue(TestString, TestResult.FAIL, "Byte 4 Reserved Bits not equal to zero", CheckHDMIAudioByte4ReservedBits);
                                    }
                                    else
                                    {
                                        result[6] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMIAudioByte4ReservedBits);
                                    }
                                    if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] & 0x7) > 0x6)
                                    {
                                        result[7] = new TestReturnValue(TestString, TestResult.FAIL, "NUM_HDMI_3D_AD is greater than 6", CheckHDMI3dAudioDescriptorPresent);
                                    }
                                    else
                                    {
                                        result[7] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMI3dAudioDescriptorPresent);
                                    }

                                    if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] & 0x7) > 0)
                                    {
                                        int HDMI_NumOf3D_Audio_Descriptors = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] & 0x7);
                                        // The length must cover three fixed bytes (extended tag,
                                        // +2 and +3), four bytes per 3D audio descriptor and a
                                        // four-byte speaker allocation descriptor. With 2
                                        // descriptors that is 2*4 + 7 = 15. A shorter length fails
                                        // row 8 and nothing further is read; exactly 15 passes row
                                        // 9, and a longer length fails it.
                                        if (!(DataBlockLength < (HDMI_NumOf3D_Audio_Descriptors * 4) + 7))
                                        {
                                            result[8] = new TestReturnValue(TestString, TestResult.PASS, "", CheckForHDMI3DAudioDescriptors);
                                            if (!(DataBlockLength == (HDMI_NumOf3D_Audio_Descriptors * 4) + 7))
                                            {
                                                result[9] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI Speaker Allocation block missing", CheckSpeakerAllocationDescriptor);
                                            }
                                            else
                                            {
                                                result[9] = new TestReturnValue(TestString, TestResult.PASS, "", CheckSpeakerAllocationDescriptor);
                                            }

                                            // Steps past the header, the extended tag byte and the
                                            // bytes at +2 and +3 to the first descriptor, at +4.
                                            Byte_Index_EDID = Byte_Index_EDID + 3 + 1;

                                            for (int j = 0; j < HDMI_NumOf3D_Audio_Descriptors; j++)
                                            {
                                                // Descriptor byte 1 carries the audio format code in
                                                // bits 3-0, and bits 7-4 must be zero. The code is
                                                // kept because byte 4 is checked only for format 1,
                                                // the L-PCM case named in the row text.
                                                int VSI_AudioFormatCode = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xF);

                                                if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xF0) != 0)
                                                {
                                                    result[10] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI Audio Descriptor byte 1 bits 7, 6, 5, and 4 are not equal to 0", CheckHDMI3DAudioDescriptorByte1);
                                                }
                                                else
                                                {
                                                    result[10] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMI3DAudioDescriptorByte1);
                                                }
                                                Byte_Index_EDID = Byte_Index_EDID + 1;
                                                // Byte 2 of the descriptor must have bits 7-5 clear.
                                                // Example: 0x1F passes and 0x20 fails.
                                                if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xE0) != 0)
                                                {
                                                    result[11] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI Audio Descriptor byte 2 bits 7, 6, and 5 are not equal to 0", CheckHDMI3DAudioDescriptorByte2);
                                                }
                                                else
                                                {
                                                    result[11] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMI3DAudioDescriptorByte2);
                                                }
                                                Byte_Index_EDID = Byte_Index_EDID + 1;
                                                // Byte 3 must have bit 7 clear and at least one of
                                                // bits 6-0 set. Example: 0x01 passes, while 0x00 and
                                                // 0x80 each fail one of the two checks.
                                                if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x80) != 0)
                                                {
                                                    result[12] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI Audio Descriptor byte 3 bit 7 is not equal to 0", CheckHDMI3DAudioDescriptorByte3_bit7);
                                                }
                                                else
                                                {
                                                    result[12] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMI3DAudioDescriptorByte3_bit7);
                                                }
                                                if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x7F) == 0)
                                                {
                                                    result[13] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI Audio Descriptor byte 3 bits 6, 5, 4, 3, 2, 1, and 0 are equal to 0", CheckHDMI3DAudioDescriptorByte3_bit0_6);
                                                }
                                                else
                                                {
                                                    result[13] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMI3DAudioDescriptorByte3_bit0_6);
                                                }

                                                // For format 1, the pre-increment moves to byte 4,
                                                // which must have bits 2-0 non-zero and bits 7-3
                                                // zero, and then steps once more. Other formats skip
                                                // byte 4 with a step of 2. Both paths advance
                                                // exactly 4 bytes, leaving the index on the next
                                                // descriptor. Rows 10-15 are rewritten for each
                                                // descriptor, so they hold the last one checked (the
                                                // last L-PCM one for rows 14 and 15).
                                                if (VSI_AudioFormatCode == 1)
                                                {
                                                    if ((HDMIHelperMethds.MainBlockBytes[++Byte_Index_EDID] & 0x7) == 0)
                                                    {
                                                        result[14] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI Audio Descriptor byte 4 bits 2, 1 and 0 are equal to 0", CheckHDMI3DAudioDescriptorByte4);
                                                    }
                                                    else
                                                    {
                                                        result[14] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMI3DAudioDescriptorByte4);
                                                    }

                                                    if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xF8) != 0)
                                                    {
                                                        result[15] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI Audio Descriptor byte 4 bits 7, 6, 5, 4, and 3 are not equal to 0", CheckHDMI3DAudioDescriptorByte4_Other);
                                                    }
                                                    else
                                                    {
                                                        result[15] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHDMI3DAudioDescriptorByte4_Other);
                                                    }

                                                    Byte_Index_EDID = Byte_Index_EDID + 1;
                                                }
                                                else
                                                {
                                                    Byte_Index_EDID = Byte_Index_EDID + 2;
                                                }
                                            }

                                            // After the loop the index is on byte 1 of the speaker
                                            // allocation descriptor, whose bit 6 must be zero.
                                            if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x40) != 0)
                                            {
                                                result[18] = new TestReturnValue(TestString, TestResult.FAIL, "Speaker Descriptor byte 1 bit 6 is not equal to 0",
                                                    CheckSpeakerAllocationDescriptorByte1);
                                            }
                                            else
                                            {
                                                result[18] = new TestReturnValue(TestString, TestResult.PASS, "", CheckSpeakerAllocationDescriptorByte1);
                                            }

                                            // Skips to byte 3. The post-increment below reads byte
                                            // 3 for reserved bits 7-5 and leaves the index on byte
                                            // 4.
                                            Byte_Index_EDID = Byte_Index_EDID + 2;

                                            if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID++] & 0xE0) != 0)
                                            {
                                                result[16] = new TestReturnValue(TestString, TestResult.FAIL, "Speaker Descriptor byte 3 bits 7, 6, and 5 are not equal to 0,", CheckSpeakerAllocationDescriptorByte4);
                                            }
                                            else
                                            {
                                                result[16] = new TestReturnValue(TestString, TestResult.PASS, "", CheckSpeakerAllocationDescriptorByte4);
                                            }
                                            // In byte 4, ACAT in bits 7-4 must be 1, 2 or 3, and
                                            // bits 3-0 must be zero. Row 17 is written twice: a
                                            // non-zero low nibble forces FAIL, otherwise the ACAT
                                            // result stands. Example: 0x20 passes, 0x21 fails on
                                            // the low nibble and 0x40 fails on ACAT.
                                            int ACAT_Var = ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xF0) >> 4);

                                            if (ACAT_Var == 1 || ACAT_Var == 2 || ACAT_Var == 3)
                                            {
                                                result[17] = new TestReturnValue(TestString, TestResult.PASS, "", CheckSpeakerAllocationDescriptorByte3);
                                            }
                                            else
                                            {
                                                result[17] = new TestReturnValue(TestString, TestResult.FAIL, "Speaker Descriptor byte 4 bits 7, 6, 5, and 4 (ACAT) are not 0001b or 0010b or 0011b", CheckSpeakerAllocationDescriptorByte3);
                                            }

                                            if ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xF) != 0)
                                            {
                                                result[17] = new TestReturnValue(TestString, TestResult.FAIL, "Speaker Descriptor byte 4 bits 3, 2, 1, and 0 are not equal to 0", CheckSpeakerAllocationDescriptorByte3);
                                            }
                                            else if (ACAT_Var == 1 || ACAT_Var == 2 || ACAT_Var == 3)
                                            {
                                                result[17] = new TestReturnValue(TestString, TestResult.PASS, "", CheckSpeakerAllocationDescriptorByte3);
                                            }


                                        }
                                        else
                                        {
                                            result[8] = new TestReturnValue(TestString, TestResult.FAIL, "Audio Descriptor Not Found", CheckForHDMI3DAudioDescriptors);
                                        }
                                    }
                                }
                                // Once the audio block is found, the flag stays set for the rest
                                // of the extension, and stepping from Block_Start_Index undoes the
                                // descriptor walk. For any other block, Block_Start_Index equals
                                // Byte_Index_EDID, so both expressions reach the next header.
                                if (!hdmi_audio_block_found)
                                    Byte_Index_EDID = Byte_Index_EDID + DataBlockLength + 1;
                                else
                                    Byte_Index_EDID = Block_Start_Index + DataBlockLength + 1;
                            }
                            // Row 2 is set once per CEA extension after its scan. When no audio
                            // block is found, rows 3 through 18 keep whatever an earlier extension
                            // or the placeholders left.
                            if (hdmi_audio_block_found)
                            {
                                result[2] = new TestReturnValue(TestString, TestResult.PASS, "", CheckforHDMIAudioDataBlock);
                            }
                            else
                            {
                                result[2] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI Audio Data Block Not Found", CheckforHDMIAudioDataBlock);
                            }

                        }

                    }
                }
                else
                {
                    result[1] = new TestReturnValue(TestString, TestResult.SKIPPED, "", CheckMultiStreamCDFField);
                }
            }

            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Checks YCbCr 4:2:0 deep color claims against the HF-VSDB. Rows: 0 hot plug; 1 any 4:2:0
        /// deep color flag; 2 Sink_HDMI_YCBCR_420; 3 Sink_Above_340; 4 length; 5 padding; 6 order
        /// after the H14b-VSDB; 7 version; 8 Max_TMDS_Character_Rate against a computed minimum; 9
        /// and 10 reserved bits; 11-13 the deep color bits at +7. A Vendor-Specific Data Block
        /// matching neither identifier appends an extra row past the 14 placeholders instead of
        /// replacing one.
        /// </summary>
        public List<TestReturnValue> Sink_EDID_HF2_35_YCbCr420_Deep_Color_HF_VSDB()
        {
            List<TestReturnValue> result = new List<TestReturnValue>();
            TestResult OverAllTestResult;
            string TestString = "Test ID HF2-35: YCbCr420 Deep Color HF VSDB Test";
            if (!GetHotPlugStatus())
            {
                OverAllTestResult = TestResult.FAIL;
                result.Add(new TestReturnValue(TestString, OverAllTestResult, "EDID read Error or Hot Plug Not Detected", "EDID Read and Hot Plug Detect"));
            }
            else
            {
                OverAllTestResult = TestResult.SKIPPED;
                if (m_OffLineTesting)
                    result.Add(new TestReturnValue(TestString, TestResult.SKIPPED, "", "EDID Read and Hot Plug Detect"));
                else
                    result.Add(new TestReturnValue(TestString, TestResult.PASS, "", "EDID Read and Hot Plug Detect"));
            }

            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF fields Sink_HDMI_YCBCR_420_DC10 Sink_HDMI_YCBCR_420_DC12 and Sink_HDMI_YCBCR_420_DC16"));

            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF fields Sink_HDMI_YCBCR_420"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF fields Sink_Above_340"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check Vendor-Specific Data Block length"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check Vendor-Specific Data Block Padding Byte"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "HF-VSDB must be located immediately following the H14b-VSDB"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check HF-VSDB Version"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check Max_TMDS_Character_Rate(Byte 5) value"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check HF-VSDB Byte 6 Reserved Byte"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check HF-VSDB Byte 7 Reserved Byte"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF field Sink_HDMI_YCBCR_420_DC10"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF field Sink_HDMI_YCBCR_420_DC12"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF field Sink_HDMI_YCBCR_420_DC16"));

            if (OverAllTestResult == TestResult.FAIL)
                return result;

            try
            {
                //'Check CDF fields Sink_HDMI_YCBCR_420_DC10 Sink_HDMI_YCBCR_420_DC12 and Sink_HDMI_YCBCR_420_DC16

                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC10 || HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC12 ||
                    HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC16)
                {
                    // Any one of the three deep color flags enables the test. Rows 2 and 3 then
                    // require the 4:2:0 and above-340 flags as well, and are filled before any
                    // EDID byte is read.
                    result[1] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF fields Sink_HDMI_YCBCR_420_DC10 Sink_HDMI_YCBCR_420_DC12 and Sink_HDMI_YCBCR_420_DC16");
                    //'Check CDF fields Sink_HDMI_YCBCR_420
                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420)
                    {
                        result[2] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF fields Sink_HDMI_YCBCR_420");
                    }
                    else
                    {
                        result[2] = new TestReturnValue(TestString, TestResult.FAIL, "CDF Field HDMI_20_CDF_SINK_HDMI_YCBCR_420 set to \"N\"",
                             "Check CDF fields Sink_HDMI_YCBCR_420");
                    }

                    //'Check CDF fields Sink_Above_340
                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ABOVE_340)
                    {
                        result[3] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF fields Sink_Above_340");
                    }
                    else
                    {
                        result[3] = new TestReturnValue(TestString, TestResult.FAIL, "CDF Field HDMI_20_CDF_SINK_ABOVE_340 set to \"N\"", "Check CDF fields Sink_Above_340");
                    }

                    int NoOEx = HDMIHelperMethds.MainBlockBytes[126];
                    int DB_Length = 0;

                    bool hf_vsdb_found = false;

                    for (int i = 0; i < NoOEx; i++) /*Every i iteration is an 128 byte extn block processing*/
                    {
                        if (HDMIHelperMethds.MainBlockBytes[128 + (i * 128)] == 2)
                        {
                            // Reset for each CEA extension, so the ordering result on row 6 is
                            // judged within one extension.
                            hf_vsdb_found = false;
                            int StartDBIndex = 128 + (i * 128);
                            DB_Length = HDMIHelperMethds.MainBlockBytes[StartDBIndex + 2];

                            int Byte_Index_EDID = StartDBIndex + 4;
                            int MaxLen = StartDBIndex + DB_Length;
                            while (Byte_Index_EDID < MaxLen)
                            {
                                int TagCode = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xE0) >> 5;
                                int DataBlockLength = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x1F);
                                if (TagCode == 3)
                                {
                                    if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1] == 0x03 & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] == 0x0C &
                                           HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] == 0x00)
                                    {
                                        // check H14b
                                        int VSDB_IndexEDID = Byte_Index_EDID + DataBlockLength + 1;

                                        // This is the same adjacency check as in HF2-10: only the
                                        // identifier bytes of the block right after the H14b-VSDB
                                        // are compared, and the result goes to row 6 here.
                                        if (HDMIHelperMethds.MainBlockBytes[VSDB_IndexEDID + 1] != 0xD8 | HDMIHelperMethds.MainBlockBytes[VSDB_IndexEDID + 2] != 0x5D | HDMIHelperMethds.MainBlockBytes[VSDB_IndexEDID + 3] != 0xC4)
                                        {
                                            result[6] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB is not immediately following the H14b-VSDB", "HF-VSDB must be located immediately following the H14b-VSDB");
                                        }
                                        else
                                        {
                                            result[6] = new TestReturnValue(TestString, TestResult.PASS, "", "HF-VSDB must be located immediately following the H14b-VSDB");
                                            hf_vsdb_found = true;
                                        }
                                    }
                                    else if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1] == 0xD8 & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] == 0x5D & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] == 0xC4)
                                    {
                                        // An HF-VSDB reached with no matching H14b-VSDB just
                                        // before it fails row 6, and setting the flag keeps the
                                        // fail from being written twice in this extension.
                                        if (!hf_vsdb_found)
                                        {
                                            hf_vsdb_found = true;
                                            result[6] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB is not immediately following the H14b-VSDB", "First CEA Timing Extension in the EDID Test");
                                        }
                                        // This applies the same length and padding rules as
                                        // HF2-10, on rows 4 and 5. A length of exactly 7 leaves
                                        // row 5 at its placeholder.
                                        if (DataBlockLength < 7)
                                        {
                                            result[4] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB Length is less than 7", "Check Vendor-Specific Data Block length");
                                        }
                                        else if (DataBlockLength > 7)
                                        {
                                            //' Check 5
                                            bool DataNotZero = false;
                                            result[4] = new TestReturnValue(TestString, TestResult.PASS, "", "Check Vendor-Specific Data Block length");
                                            for (int s = Byte_Index_EDID + 8; s <= (Byte_Index_EDID + DataBlockLength); s++)
                                            {
                                                if (HDMIHelperMethds.MainBlockBytes[s] != 0)
                                                {
                                                    DataNotZero = true;
                                                    result[5] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB Padding Byte not set to 0", "Check Vendor-Specific Data Block Padding Byte");
                                                }
                                            }

                                            if (!DataNotZero)
                                            {
                                                result[5] = new TestReturnValue(TestString, TestResult.PASS, "", "Check Vendor-Specific Data Block Padding Byte");
                                            }



                                        }
                                        else if (DataBlockLength == 7)
                                        {
                                            result[4] = new TestReturnValue(TestString, TestResult.PASS, "", "Check Vendor-Specific Data Block length");
                                        }

                                        if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 4] != 1)  //' check for HF VSDB_version 1
                                        {
                                            result[7] = new TestReturnValue(TestString, TestResult.FAIL, "Illegal HF-VSDB Version", "Check HF-VSDB Version");
                                        }
                                        else
                                        {
                                            result[7] = new TestReturnValue(TestString, TestResult.PASS, "", "Check HF-VSDB Version");
                                        }

                                        //' Check 8
                                        double DC_420Rate = 0;
                                        // The required rate is MaxPixelClock times a factor taken
                                        // from the CDF color depth flags: 0.625 for DC10, 0.75 for
                                        // DC12 and 1.0 for DC16, with each later flag overwriting
                                        // the factor. With VIC 97 and DC12 flagged, the minimum is
                                        // 594 * 0.75 = 445.5.
                                        int MaxPixelClock = 0; //594 Mpixel/Sec
                                        // Each deep color flag requires its bit in the byte at +7:
                                        // bit 0 for DC10, bit 1 for DC12 and bit 2 for DC16. A
                                        // byte of 0x05 satisfies DC10 and DC16 but fails DC12 if
                                        // it is flagged.
                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC10)
                                        {
                                            if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 7] & 0x1) != 1))
                                            {
                                                result[11] = new TestReturnValue(TestString, TestResult.FAIL, "DCF Field HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC10 is set but HF-VSDB byte 7 bit 0 is not one", "Check CDF field Sink_HDMI_YCBCR_420_DC10");
                                            }
                                            else
                                            {
                                                result[11] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF field Sink_HDMI_YCBCR_420_DC10");
                                            }
                                            DC_420Rate = 0.625;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC12)
                                        {
                                            if ((((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 7] & 0x2) >> 1) != 1))
                                            {
                                                result[12] = new TestReturnValue(TestString, TestResult.FAIL, "DCF Field HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC12 is set but HF-VSDB byte 7 bit 1 is not one", "Check CDF field Sink_HDMI_YCBCR_420_DC12");
                                            }
                                            else
                                            {
                                                result[12] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF field Sink_HDMI_YCBCR_420_DC12");
                                            }
                                            DC_420Rate = 0.75;
                                        }
                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC16)
                                        {
                                            if ((((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 7] & 0x4) >> 2) != 1))
                                            {
                                                result[13] = new TestReturnValue(TestString, TestResult.FAIL, "DCF Field HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC16 is set but HF-VSDB byte 7 bit 2 is not one", "Check CDF field Sink_HDMI_YCBCR_420_DC16");
                                            }
                                            else
                                            {
                                                result[13] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF field Sink_HDMI_YCBCR_420_DC16");
                                            }
                                            DC_420Rate = 1.0;
                                        }

                                        // Only this group of 4:2:0 VIC flags raises MaxPixelClock
                                        // to 594. With none of them set, the computed rate is 0
                                        // and row 8 always passes.
                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_96 ||
                                            HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_97 ||
                                            HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_101 ||
                                            HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_102 ||
                                            HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_107 ||
                                            HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_YCBCR_420_Video_Formats_106)

                                        {
                                            MaxPixelClock = 594;
                                        }

                                        double TMDS_RateCalc = MaxPixelClock * DC_420Rate;

                                        // The EDID rate byte is multiplied by 5 before the
                                        // comparison. A byte of 89 gives 445, just under the 445.5
                                        // above, so it fails, while 90 gives 450 and passes.
                                        if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] * 5 < TMDS_RateCalc)  //' Check for MAx_TMDS_Character_Rate in EDID is less than Computed TMDS Character Rate
                                        {
                                            result[8] = new TestReturnValue(TestString, TestResult.FAIL, "Max_TDMS_Character_Rate in EDID is less than Computed TMDS Character Rate value", "Check Max_TMDS_Character_Rate(Byte 5) value");
                                        }
                                        else
                                        {
                                            result[8] = new TestReturnValue(TestString, TestResult.PASS, "", "Check Max_TMDS_Character_Rate(Byte 5) value");
                                        }

                                        //' Check 9
                                        if ((((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 0x20) >> 5) != 0) || (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 0x10) >> 4) != 0))
                                        {
                                            // Bits 5 and 4 of the flag byte at +6 must both be
                                            // zero; a byte of 0x30 or 0x10 fails, and 0x80 passes.
                                            result[9] = new TestReturnValue(TestString, TestResult.FAIL, "HF_VSDB Byte 6 bit 5 and bit 4 are not zero", "Check HF-VSDB Byte 6 Reserved Byte");
                                        }
                                        else
                                        {
                                            result[9] = new TestReturnValue(TestString, TestResult.PASS, "", "Check HF-VSDB Byte 6 Reserved Byte");
                                        }
                                        //' Check 10
                                        if ((((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 7] & 0xF8) >> 3) != 0))
                                        {
                                            // Bits 7-3 of the byte at +7 must be zero, so only the
                                            // three deep color bits may be set. A byte of 0x07
                                            // passes and 0x08 fails.
                                            result[10] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB Bute 7 bit7-3 are not zero", "Check HF-VSDB Byte 7 Reserved Byte");
                                        }
                                        else
                                        {
                                            result[10] = new TestReturnValue(TestString, TestResult.PASS, "", "Check HF-VSDB Byte 7 Reserved Byte");
                                        }

                                    }
                                    else
                                    {
                                        result.Add(new TestReturnValue(TestString, TestResult.FAIL, "VSDB block has illegal IEEE tags", "First CEA Timing Extension in the EDID Test"));
                                    }
                                }

                                Byte_Index_EDID = Byte_Index_EDID + DataBlockLength + 1;
                            }
                        }

                    }

                }
                else
                {
                    result[1] = new TestReturnValue(TestString, TestResult.SKIPPED,
                             "CDF fields Sink_HDMI_YCBCR_420_DC10 Sink_HDMI_YCBCR_420_DC12 and Sink_HDMI_YCBCR_420_DC16 are all \"N\"", "Check CDF fields Sink_HDMI_YCBCR_420_DC10 Sink_HDMI_YCBCR_420_DC12 and Sink_HDMI_YCBCR_420_DC16");
                }

            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Checks Independent View support. Rows: 0 hot plug; 1 SINK_IndepView; 2 H14b-VSDB
        /// present; 3 its 3D_present bit; 4 HF-VSDB present; 5 the HF-VSDB Independent_view bit.
        /// Block order is not checked here: each Vendor-Specific Data Block is recognized by its
        /// identifier bytes alone.
        /// </summary>
        public List<TestReturnValue> Sink_EDID_HF2_41_Independent_View_HF_VSDB()
        {
            List<TestReturnValue> result = new List<TestReturnValue>();
            TestResult OverAllTestResult;
            string TestString = "Test ID HF2-41: Independent View HF-VSDB Test";
            if (!GetHotPlugStatus())
            {
                OverAllTestResult = TestResult.FAIL;
                result.Add(new TestReturnValue(TestString, OverAllTestResult, "EDID read Error or Hot Plug Not Detected", "EDID Read and Hot Plug Detect"));
            }
            else
            {
                OverAllTestResult = TestResult.SKIPPED;
                if (m_OffLineTesting)
                    result.Add(new TestReturnValue(TestString, TestResult.SKIPPED, "", "EDID Read and Hot Plug Detect"));
                else
                    result.Add(new TestReturnValue(TestString, TestResult.PASS, "", "EDID Read and Hot Plug Detect"));
            }

            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF fields SINK_IndepView"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check for H14b-VSDB in the EDID"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check for 3D_present field in H14b-VSDB"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check for HF-VSDB in the EDID"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check for Independent_View field in HF-VSDB"));

            if (OverAllTestResult == TestResult.FAIL)
                return result;

            try
            {
                // With SINK_IndepView clear, no EDID byte is read and only row 1 changes, to
                // SKIPPED.
                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_INDEPVIEW)
                {
                    result[1] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF fields SINK_IndepView");
                    int NoOEx = HDMIHelperMethds.MainBlockBytes[126];
                    int DB_Length = 0;
                    bool hf_vsdb_found = false;
                    bool hd_vsdb_found = false;
                    for (int i = 0; i < NoOEx; i++) /*Every i iteration is an 128 byte extn block processing*/
                    {
                        if (HDMIHelperMethds.MainBlockBytes[128 + (i * 128)] == 2)
                        {
                            // Both presence flags are reset for each CEA extension, so rows 2 and
                            // 4 describe only the last CEA extension scanned.
                            hf_vsdb_found = false;
                            hd_vsdb_found = false;
                            int StartDBIndex = 128 + (i * 128);
                            DB_Length = HDMIHelperMethds.MainBlockBytes[StartDBIndex + 2];

                            int Byte_Index_EDID = StartDBIndex + 4;
                            int MaxLen = StartDBIndex + DB_Length;
                            while (Byte_Index_EDID < MaxLen)
                            {
                                int TagCode = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xE0) >> 5;
                                int DataBlockLength = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x1F);
                                if (TagCode == 3)
                                {
                                    if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1] == 0x03 & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] == 0x0C & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] == 0x00)
                                    {
                                        hd_vsdb_found = true;
                                        //' H14b_VSDB
                                        //'get Bit 7 & 6 s
                                        int Byte9Value;
                                        // Bits 7 and 6 of the byte at +8 each place two more bytes
                                        // before the byte holding 3D_present, which sits at +9
                                        // when neither is set. Example: +8 = 0xC0 moves it to +13,
                                        // and 0x80 there passes.
                                        int H14bVDSB_3DVideo = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 8] & 0x80) >> 7;
                                        int H14bVDSB_3DVideo2 = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 8] & 0x40) >> 6;
                                        int AdditionalByte = 0;
                                        if (H14bVDSB_3DVideo == 1)
                                            AdditionalByte = AdditionalByte + 2;

                                        if (H14bVDSB_3DVideo2 == 1)
                                            AdditionalByte = AdditionalByte + 2;

                                        Byte9Value = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 9 + AdditionalByte] & 0x80) >> 7;


                                        if (Byte9Value == 1)
                                        {
                                            result[3] = new TestReturnValue(TestString, TestResult.PASS, "", "Check for 3D_present field in H14b-VSDB");
                                        }
                                        else
                                        {
                                            result[3] = new TestReturnValue(TestString, TestResult.FAIL, "HF-HDMI VSDB 3D Present Field Value is Zero", "Check for 3D_present field in H14b-VSDB");
                                        }
                                    }
                                    // This is a separate if rather than an else, so every tag 3
                                    // block is tested for both identifiers. A block cannot match
                                    // both, so at most one branch runs for it.
                                    if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1] == 0xD8 & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] == 0x5D & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] == 0xC4)
                                    {
                                        hf_vsdb_found = true;
                                        // Bit 2 of the HF-VSDB flag byte at +6 is
                                        // Independent_view. A byte of 0x84 passes and 0x80 fails.
                                        int Byte7Value = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 0x4) >> 2;

                                        if (Byte7Value == 1)
                                        {
                                            result[5] = new TestReturnValue(TestString, TestResult.PASS, "", "Check for Independent_View field in HF-VSDB");
                                        }
                                        else
                                        {
                                            result[5] = new TestReturnValue(TestString, TestResult.FAIL, "HF_VSDB Independent_View Field Value is Zero", "Check for Independent_View field in HF-VSDB");
                                        }
                                    }

                                }
                                Byte_Index_EDID = Byte_Index_EDID + DataBlockLength + 1;
                            }
                            // The presence rows are decided after each CEA extension's scan, so
                            // the last CEA extension's findings remain.
                            if (!hf_vsdb_found)
                            {
                                result[4] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI 2.0 VSDB not found", "Check for HF-VSDB in the EDID");
                            }
                            else
                            {
                                result[4] = new TestReturnValue(TestString, TestResult.PASS, "", "Check for HF-VSDB in the EDID");
                            }
                            if (!hd_vsdb_found)
                            {
                                result[2] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI 1.4 VSDb not found", "Check for H14b-VSDB in the EDID");
                            }
                            else
                            {
                                result[2] = new TestReturnValue(TestString, TestResult.PASS, "", "Check for H14b-VSDB in the EDID");
                            }

                        }

                    }
                }
                else
                {
                    result[1] = new TestReturnValue(TestString, TestResult.SKIPPED, "", "Check CDF fields SINK_IndepView");
                }
            }

            catch (Exception)
            {
            }
            return result;
        }


        /// <summary>
        /// Checks that the 21:9 VICs flagged in the CDF, and the formats announced through HDMI_VIC
        /// in the H14b-VSDB, also appear as SVDs in Video Data Blocks. Rows: 0 hot plug; 1 CDF
        /// gate; 2 the 21:9 VIC comparison; 3 the H14b-VSDB HDMI_VIC comparison.
        /// </summary>
        public List<TestReturnValue> Sink_EDID_HF_26_Video_Format_Declaration_Test()
        {
            List<TestReturnValue> result = new List<TestReturnValue>();
            // HDMI_VIC, hdmi_present_not_set and CDF_VIC_NotPresentEDID are declared for the whole
            // method, so they build up across CEA extensions. An HDMI_VIC seen in the first
            // extension is still checked against the SVDs of the second.
            List<int> HDMI_VIC = new List<int>();
            // Despite its name, this becomes true when an H14b-VSDB has its HDMI_Video_present bit
            // set, and it stays true for later extensions.
            bool hdmi_present_not_set = false;
            bool CDF_VIC_NotPresentEDID = false;
            TestResult OverAllTestResult;
            string TestString = "Test ID HF2-26: Video Format Declaration Test";
            if (!GetHotPlugStatus())
            {
                OverAllTestResult = TestResult.FAIL;
                result.Add(new TestReturnValue(TestString, OverAllTestResult, "EDID read Error or Hot Plug Not Detected", "EDID Read and Hot Plug Detect"));
            }
            else
            {
                OverAllTestResult = TestResult.SKIPPED;
                if (m_OffLineTesting)
                    result.Add(new TestReturnValue(TestString, TestResult.SKIPPED, "", "EDID Read and Hot Plug Detect"));
                else
                    result.Add(new TestReturnValue(TestString, TestResult.PASS, "", "EDID Read and Hot Plug Detect"));
            }

            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Check CDF fields SINK_Video_Formats_21by9 and Sink_Above_340"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Compare VIC defined in  SINK_Video_Formats_21by9 CDF Fields and those present in EDID"));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", "Compare Video Format listed in the H14b-VSDB with those present in EDID"));

            if (OverAllTestResult == TestResult.FAIL)
                return result;

            try
            {
                // Either the 21:9 flag or Sink_Above_340 enables the test, but the 21:9 comparison
                // itself still runs only under the 21:9 flag.
                if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_VIDEO_FORMATS_21BY9 || HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ABOVE_340)
                {
                    result[1] = new TestReturnValue(TestString, TestResult.PASS, "", "Check CDF fields SINK_Video_Formats_21by9 and Sink_Above_340");
                    int blocks = HDMIHelperMethds.MainBlockBytes[126];
                    int DB_Length = 0;

                    for (int i = 0; i < blocks; i++) /*Every i iteration is an 128 byte extn block processing*/
                    {
                        if (HDMIHelperMethds.MainBlockBytes[128 + (i * 128)] == 2)
                        {
                            // CDFVIC holds the SVDs read from this extension's Video Data Blocks,
                            // not values from the CDF, and it is rebuilt for each extension.
                            List<int> CDFVIC = new List<int>();
                            List<int> HDMI_VIC1 = new List<int>();

                            int StartDBIndex = 128 + (i * 128);
                            DB_Length = HDMIHelperMethds.MainBlockBytes[StartDBIndex + 2];

                            int Byte_Index_EDID = StartDBIndex + 4;
                            int MaxLen = StartDBIndex + DB_Length;
                            while (Byte_Index_EDID < MaxLen)
                            {
                                int TagCode = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xE0) >> 5;
                                int DataBlockLength = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x1F);

                                if (TagCode == 2)
                                {
                                    // SVDs are masked with 0x7F as in the other tests and
                                    // appended, so a CDF VIC may be found in any Video Data Block
                                    // seen so far in this extension.
                                    for (int k = Byte_Index_EDID + 1; k < Byte_Index_EDID + 1 + DataBlockLength; k++)
                                    {
                                        CDFVIC.Add(HDMIHelperMethds.MainBlockBytes[k] & 0x7F);
                                    }

                                    // The comparison runs once per Video Data Block against all
                                    // SVDs collected so far and rewrites row 2 each time. With two
                                    // Video Data Blocks, the verdict after the second one stands,
                                    // and a CDF-flagged VIC in neither block fails.
                                    bool CDF_VICNotPresentEDID = false;


                                    // As in GetVICsSpecifiedInCDF, a per-VIC flag is ignored when
                                    // the 21:9 group flag is clear. In that case row 2 keeps its
                                    // placeholder.
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_VIDEO_FORMATS_21BY9)
                                    {
                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_65)
                                        {
                                            if (!CDFVIC.Contains(65))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_66)
                                        {
                                            if (!CDFVIC.Contains(66))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_67)
                                        {
                                            if (!CDFVIC.Contains(67))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_68)
                                        {
                                            if (!CDFVIC.Contains(68))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_69)
                                        {
                                            if (!CDFVIC.Contains(69))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_70)
                                        {
                                            if (!CDFVIC.Contains(70))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_71)
                                        {
                                            if (!CDFVIC.Contains(71))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_72)
                                        {
                                            if (!CDFVIC.Contains(72))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_73)
                                        {
                                            if (!CDFVIC.Contains(73))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_74)
                                        {
                                            if (!CDFVIC.Contains(74))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_75)
                                        {
                                            if (!CDFVIC.Contains(75))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_76)
                                        {
                                            if (!CDFVIC.Contains(76))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_77)
                                        {
                                            if (!CDFVIC.Contains(77))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_78)
                                        {
                                            if (!CDFVIC.Contains(78))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_79)
                                        {
                                            if (!CDFVIC.Contains(79))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_80)
                                        {
                                            if (!CDFVIC.Contains(80))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_81)
                                        {
                                            if (!CDFVIC.Contains(81))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_82)
                                        {
                                            if (!CDFVIC.Contains(82))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_83)
                                        {
                                            if (!CDFVIC.Contains(83))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_84)
                                        {
                                            if (!CDFVIC.Contains(84))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_85)
                                        {
                                            if (!CDFVIC.Contains(85))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_86)
                                        {
                                            if (!CDFVIC.Contains(86))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_87)
                                        {
                                            if (!CDFVIC.Contains(87))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_88)
                                        {
                                            if (!CDFVIC.Contains(88))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_89)
                                        {
                                            if (!CDFVIC.Contains(89))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_90)
                                        {
                                            if (!CDFVIC.Contains(90))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_91)
                                        {
                                            if (!CDFVIC.Contains(91))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_92)
                                        {
                                            if (!CDFVIC.Contains(92))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_103)
                                        {
                                            if (!CDFVIC.Contains(103))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_104)
                                        {
                                            if (!CDFVIC.Contains(104))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_105)
                                        {
                                            if (!CDFVIC.Contains(105))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_106)
                                        {
                                            if (!CDFVIC.Contains(106))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_Video_Formats_21by9_107)
                                        {
                                            if (!CDFVIC.Contains(107))
                                                CDF_VICNotPresentEDID = true;
                                        }

                                        if (CDF_VICNotPresentEDID)
                                        {
                                            result[2] = new TestReturnValue(TestString, TestResult.FAIL, "VIC not Present in EDID ", "Compare VIC defined in  SINK_Video_Formats_21by9 CDF Fields and those present in EDID");

                                        }
                                        else
                                        {
                                            result[2] = new TestReturnValue(TestString, TestResult.PASS, "", "Compare VIC defined in  SINK_Video_Formats_21by9 CDF Fields and those present in EDID");

                                        }


                                    }


                                }

                                if (TagCode == 3)
                                {
                                    if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1] == 0x03 & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] == 0x0C & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] == 0x00)
                                    {
                                        int H14bVDSB_3DVideo;
                                        int H14bVDSB_3DVideo2;
                                        int H14bVDSB_HDMIVideo;

                                        int AdditionalByte = 0;

                                        // The three top bits of +8 are read. Bits 7 and 6 each add
                                        // two bytes, and bit 5 (HDMI_Video_present) adds two more,
                                        // which reaches the byte whose bits 7-5 give the HDMI_VIC
                                        // count. With +8 = 0x20 the count byte is +10, and the
                                        // HDMI_VICs follow from +11.
                                        H14bVDSB_3DVideo = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 8] & 0x80) >> 7;
                                        H14bVDSB_3DVideo2 = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 8] & 0x40) >> 6;
                                        H14bVDSB_HDMIVideo = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 8] & 0x20) >> 5;

                                        if (H14bVDSB_3DVideo == 1) AdditionalByte = AdditionalByte + 2;

                                        if (H14bVDSB_3DVideo2 == 1) AdditionalByte = AdditionalByte + 2;

                                        if (H14bVDSB_HDMIVideo == 1)
                                        {
                                            hdmi_present_not_set = true;
                                            AdditionalByte = AdditionalByte + 2;

                                            int HDMI_VIC_Index = Byte_Index_EDID + 8 + AdditionalByte;

                                            // Example: a count byte of 0x40 gives 2, so the two
                                            // bytes after it are added to HDMI_VIC as read.
                                            int NumberOfHMDIVDFormats = (HDMIHelperMethds.MainBlockBytes[HDMI_VIC_Index] & 0xE0) >> 5;

                                            HDMI_VIC_Index = HDMI_VIC_Index + 1;

                                            for (int k = 0; k < NumberOfHMDIVDFormats; k++)
                                            {
                                                HDMI_VIC.Add((int)HDMIHelperMethds.MainBlockBytes[HDMI_VIC_Index + k]);
                                            }

                                        }
                                        else
                                        {
                                            // With HDMI_Video_present clear, row 3 fails here. The
                                            // comparison after the scan replaces this only when
                                            // some H14b-VSDB, in this or an earlier extension, had
                                            // the bit set.
                                            result[3] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI_Video_Present bit not set", "Compare Video Format listed in the H14b-VSDB with those present in EDID");
                                        }
                                    }
                                }



                                Byte_Index_EDID = Byte_Index_EDID + DataBlockLength + 1;

                            }
                            // Each HDMI_VIC from 1 to 4 must have a paired SVD in this extension:
                            // 1 with 95, 2 with 94, 3 with 93 and 4 with 98. Other HDMI_VIC values
                            // are not checked. CDF_VIC_NotPresentEDID is never cleared, so one
                            // miss keeps row 3 failing for all later extensions.
                            if (hdmi_present_not_set)
                            {

                                if (HDMI_VIC.Contains(1)) //' Check 2
                                {
                                    if (!CDFVIC.Contains(95))
                                    {
                                        CDF_VIC_NotPresentEDID = true;
                                    }
                                }
                                if (HDMI_VIC.Contains(2)) //' Check 2
                                {
                                    if (!CDFVIC.Contains(94))
                                    {
                                        CDF_VIC_NotPresentEDID = true;
                                    }
                                }
                                if (HDMI_VIC.Contains(3)) //' Check 2
                                {
                                    if (!CDFVIC.Contains(93))
                                    {
                                        CDF_VIC_NotPresentEDID = true;
                                    }
                                }
                                if (HDMI_VIC.Contains(4)) //' Check 2
                                {
                                    if (!CDFVIC.Contains(98))
                                    {
                                        CDF_VIC_NotPresentEDID = true;
                                    }
                                }

                                if (CDF_VIC_NotPresentEDID)
                                {
                                    result[3] = new TestReturnValue(TestString, TestResult.FAIL, "HDMI_VIC not present in EDID", "Compare Video Format listed in the H14b-VSDB with those present in EDID");
                                }
                                else
                                {
                                    result[3] = new TestReturnValue(TestString, TestResult.PASS, "", "Compare Video Format listed in the H14b-VSDB with those present in EDID");
                                }
                            }
                        }
                    }
                }
                else
                {
                    result[1] = new TestReturnValue(TestString, TestResult.SKIPPED, "", "Check CDF fields SINK_Video_Formats_21by9 and Sink_Above_340");
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Checks every HF-VSDB field against the CDF. Rows: 0 hot plug; 1 HF-VSDB present or
        /// required; 2 length; 3 order after the H14b-VSDB; 4 version; 5 and 17
        /// Max_TMDS_Character_Rate; 6 and 19 reserved bits; 7 RR_Capable needing SCDC_Present; 8-16
        /// one capability bit each against its CDF flag; 18 padding.
        /// </summary>
        public List<TestReturnValue> Sink_EDID_HF2_53_VSDB_Requirement_Test()
        {
            List<TestReturnValue> result = new List<TestReturnValue>();
             TestResult OverAllTestResult;
            string TestString = "Test ID HF2-53: VSDB Requirement Test";
            if (!GetHotPlugStatus())
            {
                OverAllTestResult = TestResult.FAIL;
                result.Add(new TestReturnValue(TestString, OverAllTestResult, "EDID read Error or Hot Plug Not Detected", "EDID Read and Hot Plug Detect"));
            }
            else
            {
                OverAllTestResult = TestResult.SKIPPED;
                if (m_OffLineTesting)
                    result.Add(new TestReturnValue(TestString, TestResult.SKIPPED, "", "EDID Read and Hot Plug Detect"));
                else
                    result.Add(new TestReturnValue(TestString, TestResult.PASS, "", "EDID Read and Hot Plug Detect"));
            }

            string CheckforHFVSDB = "Check for HF VSDB Data Block";
            string VerifyHFVSDBBlockLength = "Verify HF VSDB Block Length";
            string CheckifHFVSDBPresentafter14VSDB = "Check if HF VSDB is present after 1.4 VSDB";
            string CheckHFVSDBVersion = "Check HF VSDB Version";
            string CheckMaxTMDSCharRateinHFVSDB = "Check Max_TMDS_Character_Rate in HF VSDB";
            string CheckHFVSDBReservedBytes = "Check HF VSDB Reserved Bytes";
            string SCDCPresentRRCapableHFVSDB = "Check SCDC_Present and RR_Capable bits in HF VSDB";
            string SCDCPresentHFVSDB = "Check SCDC_Present in HF VSDB";
            string RRCapableHFVSDB = "Check RR_Capable in HF VSDB";
            string Checkifbit8setappropriately = "Check LTE_340Mcsc_scramble in HF VSDB";
            string Checkifbit9setappropriately = "Check Independent_view in HF VSDB";
            string Checkifbit10setappropriately = "Check Dual_View in HF VSDB";
            string Checkifbit11setappropriately = "Check 3D_OSD_Disparity in HF VSDB";
            string Checkifbit14setappropriately = "Check DC_48bit_420 in HF VSDB";
            string Checkifbit13setappropriately = "Check DC_36bit_420 in HF VSDB";
            string Checkifbit12setappropriately = "Check DC_30bit_420 in HF VSDB";
            string CheckMaxTMDSCharRateinHFVSDBagain = "Check Max_TMDS_Character_Rate in HF VSDB";
            string CheckHFVSDBPaddingBytes = "Check HF VSDB Padding Bytes";
            string CheckHFVSDByte7ReservedBits = "Byte 7 Reserved Bits Check";
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "",  CheckforHFVSDB));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", VerifyHFVSDBBlockLength));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckifHFVSDBPresentafter14VSDB));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHFVSDBVersion));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckMaxTMDSCharRateinHFVSDB));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHFVSDBReservedBytes));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", SCDCPresentRRCapableHFVSDB));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", SCDCPresentHFVSDB));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", RRCapableHFVSDB));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", Checkifbit8setappropriately));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", Checkifbit9setappropriately));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", Checkifbit10setappropriately));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", Checkifbit11setappropriately));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", Checkifbit14setappropriately));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", Checkifbit13setappropriately));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", Checkifbit12setappropriately));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckMaxTMDSCharRateinHFVSDBagain));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHFVSDBPaddingBytes));
            result.Add(new TestReturnValue(TestString, OverAllTestResult, "", CheckHFVSDByte7ReservedBits));

            if (OverAllTestResult == TestResult.FAIL)
                return result;

            try
            {
                // There is no CDF gate here: the HF-VSDB is examined whenever a CEA extension
                // exists, and the CDF flags only decide what each bit must be.
                int NoOEx = HDMIHelperMethds.MainBlockBytes[126];
                int DB_Length = 0;
                bool hf_vsdb_found = false;

                for (int i = 0; i < NoOEx; i++) /*Every i iteration is an 128 byte extn block processing*/
                {
                    if (HDMIHelperMethds.MainBlockBytes[128 + (i * 128)] == 2)
                    {
                        // Reset for each CEA extension, so row 1 and the order check depend only
                        // on the extension being scanned.
                        hf_vsdb_found = false;
                        List<int> CDFVIC = new List<int>();
                        List<int> HDMI_VIC1 = new List<int>();

                        int StartDBIndex = 128 + (i * 128);
                        DB_Length = HDMIHelperMethds.MainBlockBytes[StartDBIndex + 2];

                        int Byte_Index_EDID = StartDBIndex + 4;
                        int MaxLen = StartDBIndex + DB_Length;
                        while (Byte_Index_EDID < MaxLen)
                        {
                            int TagCode = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0xE0) >> 5;
                            int DataBlockLength = (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID] & 0x1F);
                            
                            if (TagCode == 3)
                            {
                                if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1] == 0x03 & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] == 0x0C &
                                       HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] == 0x00)
                                {
                                    // check H14b
                                    int VSDB_IndexEDID = Byte_Index_EDID + DataBlockLength + 1;

                                    // As in the other HF-VSDB tests, only the identifier bytes of
                                    // the block right after the H14b-VSDB are compared, here
                                    // before any index shift.
                                    if (HDMIHelperMethds.MainBlockBytes[VSDB_IndexEDID + 1] != 0xD8 | HDMIHelperMethds.MainBlockBytes[VSDB_IndexEDID + 2] != 0x5D | HDMIHelperMethds.MainBlockBytes[VSDB_IndexEDID + 3] != 0xC4)
                                    {
                                        result[3] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB is not immediately following the H14b-VSDB", CheckifHFVSDBPresentafter14VSDB);
                                    }
                                    else
                                    {
                                        result[3] = new TestReturnValue(TestString, TestResult.PASS, "", CheckifHFVSDBPresentafter14VSDB);
                                        hf_vsdb_found = true;
                                    }
                                }
                                if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 1] == 0xD8 & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 2] == 0x5D & HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] == 0xC4)
                                {
                                    // This increment makes every offset below one greater than it
                                    // looks. +3 reads the version at header+4, +4 the rate at
                                    // header+5, and +5 and +6 the two flag bytes at header+6 and
                                    // header+7.
                                    Byte_Index_EDID++;
                                    //valid hf_vsdb
                                    if (!hf_vsdb_found)
                                    {
                                        hf_vsdb_found = true;
                                        result[3] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB is not immediately following the H14b-VSDB", CheckifHFVSDBPresentafter14VSDB);
                                    }
                                    // Any length of 7 or more passes row 2, and only longer blocks
                                    // have their padding checked.
                                    if (DataBlockLength < 7)
                                    {
                                        result[2] = new TestReturnValue(TestString, TestResult.FAIL, "HF VSDB Length is less than 7", VerifyHFVSDBBlockLength);
                                    }
                                    else
                                    {
                                        result[2] = new TestReturnValue(TestString, TestResult.PASS, "", VerifyHFVSDBBlockLength);
                                        if (DataBlockLength > 7)
                                        {
                                            bool DataNotZero = false;
                                            // Padding runs from s = 7 while s < length, which is
                                            // header+8 through header+length after the increment,
                                            // the same range as the other HF-VSDB tests. Any
                                            // non-zero byte fails row 18, which keeps its
                                            // placeholder when the length is exactly 7.
                                            for (int s = 7; s < DataBlockLength; s++)
                                            {
                                                if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + s] != 0)
                                                {
                                                    DataNotZero = true;
                                                }
                                            }
                                            if (DataNotZero)
                                            {
                                                result[18] = new TestReturnValue(TestString, TestResult.FAIL, "Padding Not Equal to zero", CheckHFVSDBPaddingBytes);
                                            }
                                            else
                                            {
                                                result[18] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHFVSDBPaddingBytes);
                                            }
                                        }
                                    }
                                    if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 3] != 1)
                                    {
                                        result[4] = new TestReturnValue(TestString, TestResult.FAIL, "HF VSDB Version not equal to one", CheckHFVSDBVersion);
                                    }
                                    else
                                    {
                                        result[4] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHFVSDBVersion);
                                    }
                                    // if sink int supports max_TMDS > 340Mcsc
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ABOVE_340)
                                    {
                                        // With Sink_Above_340 set, a rate byte of 0 fails row 17.
                                        // With the flag clear, row 17 keeps its placeholder.
                                        if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 4] == 0)
                                        {
                                            result[17] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_Above_340 is Y and Max_TMDS_Character_Rate is 0", CheckMaxTMDSCharRateinHFVSDBagain);
                                        }
                                        else
                                        {
                                            result[17] = new TestReturnValue(TestString, TestResult.PASS, "", CheckMaxTMDSCharRateinHFVSDBagain);
                                        }
                                    }

                                    // Values 1 through 0x44 (68) fail row 5, since 68 * 5 = 340. A
                                    // value of 0 passes here, and 0x45 (345) or above passes.
                                    if (HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 4] <= 0x44 &
                                         HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 4] > 0)
                                    {
                                        result[5] = new TestReturnValue(TestString, TestResult.FAIL, "Max_TMDS_Character_Rate in the range of 5-340 Mcsc", CheckMaxTMDSCharRateinHFVSDB);
                                    }
                                    else
                                    {
                                        result[5] = new TestReturnValue(TestString, TestResult.PASS, "", CheckMaxTMDSCharRateinHFVSDB);
                                    }
                                    // Reserved bits are bits 5-4 of the first flag byte and bits
                                    // 7-3 of the second. Row 19 repeats the second part alone, so
                                    // a stray bit there fails both row 6 and row 19.
                                    if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 0x30) != 0) || ((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 0xF8) != 0))
                                    {
                                        result[6] = new TestReturnValue(TestString, TestResult.FAIL, "HF VSDB Reserved bits not zero", CheckHFVSDBReservedBytes);
                                    }
                                    else
                                    {
                                        result[6] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHFVSDBReservedBytes);
                                    }
                                    // Fails only when SCDC_Present (bit 7) is 0 and RR_Capable
                                    // (bit 6) is 1. A byte of 0x40 fails, while 0xC0 and 0x00
                                    // pass.
                                    if ((((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 0x80) >> 7) == 0) & (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 0x40) >> 6) != 0))
                                    {
                                        result[7] = new TestReturnValue(TestString, TestResult.FAIL, "RR_Capable without SCDC_Present not allowed", SCDCPresentRRCapableHFVSDB);
                                    }
                                    else
                                    {
                                        result[7] = new TestReturnValue(TestString, TestResult.PASS, "", SCDCPresentRRCapableHFVSDB);
                                    }
                                    if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 0xF8) != 0))
                                    {
                                        result[19] = new TestReturnValue(TestString, TestResult.FAIL, "Byte 7 Reserved Bits not set to zero", CheckHFVSDByte7ReservedBits);

                                    }
                                    else
                                    {
                                        result[19] = new TestReturnValue(TestString, TestResult.PASS, "", CheckHFVSDByte7ReservedBits);
                                    }

                                    // From here on, each capability bit must equal its CDF flag: a
                                    // set flag requires the bit to be 1 and a clear flag requires
                                    // 0. Rows 8 through 16 each get exactly one PASS or FAIL per
                                    // HF-VSDB.
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_SCDC)
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 0x80) >> 7) == 0)
                                        {
                                            result[8] = new TestReturnValue(TestString, TestResult.FAIL, "CDF fiels SINK_SCDC set but SCDCS_present bit not set in EDID", SCDCPresentHFVSDB);
                                        }
                                        else
                                        {
                                            result[8] = new TestReturnValue(TestString, TestResult.PASS, "", SCDCPresentHFVSDB);
                                        }
                                    }
                                    else
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 0x80) >> 7) == 0)
                                        {
                                            result[8] = new TestReturnValue(TestString, TestResult.PASS, "", SCDCPresentHFVSDB);
                                        }
                                        else
                                        {
                                            result[8] = new TestReturnValue(TestString, TestResult.FAIL, "CDF fiels SINK_SCDC not set but SCDCS_present bit set in EDID", SCDCPresentHFVSDB);
                                        }

                                    }


                                    // Row 9 compares RR_Capable (mask 0x40) with
                                    // Sink_SCDC_Read_Request. Row 7 separately covers RR_Capable
                                    // without SCDC_Present.
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_SCDC_Read_Request)
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 0x40) >> 6) == 0)
                                        {
                                            result[9] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_SCDC_Read_Request is Y and RR_Capable is set to 0", RRCapableHFVSDB);
                                        }
                                        else
                                        {
                                            result[9] = new TestReturnValue(TestString, TestResult.PASS, "", RRCapableHFVSDB);
                                        }

                                    }
                                    else
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 0x40) >> 6) == 0)
                                        {
                                            result[9] = new TestReturnValue(TestString, TestResult.PASS, "", RRCapableHFVSDB);
                                        }
                                        else
                                        {
                                            result[9] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_SCDC_Read_Request is N and RR_Capable is set to 1", RRCapableHFVSDB);
                                        }

                                    }
                                    // LTE_340Mcsc_scramble is bit 3 (mask 8) of the first flag
                                    // byte. A byte of 0x88 satisfies a set flag, and 0x80
                                    // satisfies a clear one.
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_LTE_340_MCSC_SCRAMBLING)
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 8) >> 3) == 0)
                                        {
                                            result[10] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_LTE_340Mcsc_Scrambling is Y and LTE_340Mcsc_scramble is set to 0", Checkifbit8setappropriately);
                                        }
                                        else
                                        {
                                            result[10] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit8setappropriately);
                                        }
                                    }
                                    else
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 8) >> 3) == 0)
                                        {
                                            result[10] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit8setappropriately);
                                        }
                                        else
                                        {
                                            result[10] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_LTE_340Mcsc_Scrambling is N and LTE_340Mcsc_scramble is set to 1", Checkifbit8setappropriately);
                                        }
                                    }

                                    // Independent_view is bit 2 (mask 4) of the first flag byte. A
                                    // byte of 0x84 matches a set SINK_IndepView, and 0x80 matches
                                    // a clear one.
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_INDEPVIEW)
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 4) >> 2) == 0)
                                        {
                                            result[11] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field SINK_IndepView is Y and Independent_view is set to 0", Checkifbit9setappropriately);
                                        }
                                        else
                                        {
                                            result[11] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit9setappropriately);
                                        }
                                    }
                                    else
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 4) >> 2) == 0)
                                        {
                                            result[11] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit9setappropriately);
                                        }
                                        else
                                        {
                                            result[11] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field SINK_IndepView is N and Independent_view is set to 1", Checkifbit9setappropriately);
                                        }

                                    }

                                    // Dual_View is bit 1 (mask 2) of the first flag byte. A byte
                                    // of 0x82 matches a set SINK_DualView, and 0x80 matches a
                                    // clear one.
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_DUALVIEW)
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 2) >> 1) == 0)
                                            result[12] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field SINK_DualView is Y and Dual_View is set to 0", Checkifbit10setappropriately);
                                        else
                                        {
                                            result[12] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit10setappropriately);
                                        }
                                    }
                                    else
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 2) >> 1) == 0)
                                        {
                                            result[12] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit10setappropriately);
                                        }
                                        else
                                        {
                                            result[12] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field SINK_DualView is N and Dual_View is set to 1", Checkifbit10setappropriately);
                                        }

                                    }

                                    // 3D_OSD_Disparity is bit 0 of the first flag byte. A byte of
                                    // 0x81 matches a set SINK_OSD_Disparity, and 0x80 matches a
                                    // clear one.
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_OSD_DISPARITY)
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 1) == 0))
                                        {
                                            result[13] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field SINK_OSD_Disparity is Y and 3D_OSD_Disparity is set to 0", Checkifbit11setappropriately);
                                        }
                                        else
                                        {
                                            result[13] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit11setappropriately);
                                        }
                                    }
                                    else
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 5] & 1) == 0))
                                        {
                                            result[13] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit11setappropriately);
                                        }
                                        else
                                        {
                                            result[13] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field SINK_OSD_Disparity is N and 3D_OSD_Disparity is set to 1", Checkifbit11setappropriately);
                                        }
                                    }

                                    // The second flag byte's low three bits map to rows 14-16 in
                                    // descending bit order: bit 2 for DC16, bit 1 for DC12 and bit
                                    // 0 for DC10. A byte of 0x03 passes all three rows when DC12
                                    // and DC10 are flagged and DC16 is not.
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC16)
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 0x4) >> 2) == 0)
                                        {
                                            result[14] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_HDMI_YCBCR_420_DC16 is Y and DC_48bit_420) is set to 0", Checkifbit14setappropriately);
                                        }
                                        else
                                        {
                                            result[14] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit14setappropriately);
                                        }
                                    }
                                    else
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 0x4) >> 2) == 0)
                                        {
                                            result[14] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit14setappropriately);
                                        }
                                        else
                                        {
                                            result[14] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_HDMI_YCBCR_420_DC16 is N and DC_48bit_420 is set to 1", Checkifbit14setappropriately);
                                        }
                                    }

                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC12)
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 2) >> 1) == 0)
                                        {
                                            result[15] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_HDMI_YCBCR_420_DC12 is Y and DC_36bit_420 is set to 0", Checkifbit13setappropriately);
                                        }
                                        else
                                        {
                                            result[15] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit13setappropriately);
                                        }
                                    }
                                    else
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 2) >> 1) == 0)
                                        {
                                            result[15] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit13setappropriately);
                                        }
                                        else
                                        {
                                            result[15] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_HDMI_YCBCR_420_DC12 is N and DC_36bit_420 is set to 1", Checkifbit13setappropriately);
                                        }

                                    }
                                    if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC10)
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 1) == 0))
                                        {
                                            result[16] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_HDMI_YCBCR_420_DC10 is Y and DC_30bit_420 is set to 0", Checkifbit12setappropriately);
                                        }
                                        else
                                        {
                                            result[16] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit12setappropriately);
                                        }
                                    }
                                    else
                                    {
                                        if (((HDMIHelperMethds.MainBlockBytes[Byte_Index_EDID + 6] & 1) == 0))
                                        {
                                            result[16] = new TestReturnValue(TestString, TestResult.PASS, "", Checkifbit12setappropriately);
                                        }
                                        else
                                        {
                                            result[16] = new TestReturnValue(TestString, TestResult.FAIL, "CDF field Sink_HDMI_YCBCR_420_DC10 is N and DC_30bit_420 is set to 1", Checkifbit12setappropriately);
                                        }
                                    }

                                }

                            }
                            Byte_Index_EDID = Byte_Index_EDID + DataBlockLength + 1;
                        }
                    }
                    // Row 1 is decided after every extension, including non-CEA ones, where
                    // hf_vsdb_found keeps its value from the previous extension. A missing HF-VSDB
                    // fails only when one of the listed CDF capabilities needs it; otherwise the
                    // row is SKIPPED.
                    if (hf_vsdb_found)
                    {
                        result[1] = new TestReturnValue(TestString, TestResult.PASS, "", CheckforHFVSDB);
                    }
                    else
                    {
                        if (HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_INDEPVIEW | HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC10 |
                              HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC12 | HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_HDMI_YCBCR_420_DC16 |
                              HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_OSD_DISPARITY | HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_DUALVIEW | HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_ABOVE_340
                              | HDMI20_CDF_FIELDS.HDMI_20_CDF_SINK_LTE_340_MCSC_SCRAMBLING)
                        {
                            result[1] = new TestReturnValue(TestString, TestResult.FAIL, "HF-VSDB required but missing", CheckforHFVSDB);
                        }
                        else
                        {
                            result[1] = new TestReturnValue(TestString, TestResult.SKIPPED, "HF VSDB Not Present", CheckforHFVSDB);
                        }

                    }

                }

            }
            catch (Exception)
            {
            }
            return result;
        }
    }
}
