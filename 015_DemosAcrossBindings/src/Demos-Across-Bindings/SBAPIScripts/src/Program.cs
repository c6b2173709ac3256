/*
 * Runs a console menu loop that reads a script name, maps it onto ScriptEnum and calls RunScript
 * on a new instance of the matching demo class. GetConsoleOutPut prints the menu and returns the
 * typed line. Main upper-cases that line, checks it against the enum names and walks an if/else
 * chain to pick the class. The loop ends only when input returns null, and unknown names print an
 * error before the menu is shown again. Scripts run one at a time on the calling thread, and an
 * exception a script does not catch leaves Main and ends the program.
 */
using System;
using LanriNex.BRIVATRA_API_Lib;
using LanriNex;
using DPAuxDecoder.Enums;
using NorveVo;
using DPAuxDecoder;
using SelvaDex;
using System.Linq;
using Brivatra.Core.APIController;
using AppFrameWork;

namespace SBAPIScripts
{
    /// <summary>
    /// Class Representing The Main Script CLass
    /// Which Selects The Test  As Per The Console Input  
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Script Enum
        /// </summary>
        internal enum ScriptEnum
        {
            /// <summary>
            /// Main selects by name only, so the numeric values, counting from 0 in declaration
            /// order, play no part in choosing a script. Adding a script needs a member here, a
            /// branch in Main and a line in the menu text.
            /// </summary>
            SINKEDID = 0,
            SOURCEEDID,
            CABLEEDID,
            SINKSCDCS,
            SOURCESCDCS,
            CABLESCDCS,
            VDMCONFIG,
            CONNECT,
            DPALTMODESCRIPT,
            USBPDTEST,
            READREGISTERDATA,
            WRITEREGISTERDATA,
            RECURRSIVEREAD,
            WRITECHECK,
            DDCPACKETSCRIPT,
            WRITEHF_VSDB_BLOCK,
            INITIALIZETESTENGINE,
            SETCOLORENODING,
            DDCPACKETSCRIPTHPDONOFF,
            GETDPCDREGDATA,
            LINKTRAININGENABLE1_4,
            DEFAULTDPCDSET,
            LINKTRAININGENABLEDP2_0,
            /// <summary>
            /// TESTSCRIPT is last in the enum but first in Main's chain; chain order does not
            /// change which branch runs, since each branch compares against one distinct value.
            /// </summary>
            TESTSCRIPT
        }
        /// <summary>
        /// Command-line args are not read, so all selection comes from console input.
        /// FWAppObj.FWHost is assigned once before the loop, ahead of every script, including
        /// scripts that assign it again themselves.
        /// </summary>
        public static void Main(string[] args)
        {
            FWAppObj.FWHost = new Host("");
            // The only exit from this loop is a null line from GetConsoleOutPut.
            while (true)
            {
                String str = "";
                // The null-conditional ?. keeps the null that ReadLine returns at end of input
                // from throwing in ToUpper, and that null then ends the loop.
                str = GetConsoleOutPut()?.ToUpper();
                if (str == null) break;
                // Enum.IsDefined with a string matches member names exactly and case-sensitively,
                // which is why the input was upper-cased. "sinkedid" becomes "SINKEDID" and
                // matches, while "0" or a name with surrounding spaces does not.
                if (Enum.IsDefined(typeof(ScriptEnum), str))
                {
                    // Enum.Parse cannot fail here, because IsDefined has already confirmed the
                    // exact name.
                    ScriptEnum scriptenum = (ScriptEnum)Enum.Parse(typeof(ScriptEnum), str);
                   
                    // For the given input calling all the task functions
                    if (scriptenum.Equals(ScriptEnum.TESTSCRIPT))
                    {
                        TestScript readdirect = new TestScript();
                        readdirect.RunScript();

                    }

                    else if (scriptenum.Equals(ScriptEnum.SINKSCDCS))
                    {
                        SinkSCDCSReadWrite sinkrw = new SinkSCDCSReadWrite();
                        sinkrw.RunScript();

                    }
                    else if (scriptenum.Equals(ScriptEnum.SINKEDID))
                    {
                        SinkEDIDReadWrite sinkedid = new SinkEDIDReadWrite();
                        sinkedid.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.SOURCEEDID))
                    {
                        SourceEDIDRead srcedread = new SourceEDIDRead();
                        srcedread.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.SOURCESCDCS))
                    {
                        SourceSCDCSReadWrite sourcescdcs = new SourceSCDCSReadWrite();
                        sourcescdcs.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.CABLEEDID))
                    {
                        CableEDIDOper cbedidread = new CableEDIDOper();
                        cbedidread.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.CABLESCDCS))
                    {
                        CableSCDCSOper cbscdcs = new CableSCDCSOper();
                        cbscdcs.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.WRITECHECK))
                    {
                        // The WRITECHECK member runs FileReadWrite; here the enum name does not
                        // follow the class name.
                        FileReadWrite readdecomwrite = new FileReadWrite();
                        readdecomwrite.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.VDMCONFIG))
                    {
                        ConfigVDMmsg vdmcfg = new ConfigVDMmsg();
                        vdmcfg.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.CONNECT))
                    {
                        ConnectToTester conntest = new ConnectToTester();
                        conntest.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.DPALTMODESCRIPT))
                    {
                        DPAltModeScript dpaltmod = new DPAltModeScript();
                        dpaltmod.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.USBPDTEST))
                    {
                        USBPDScript usbpdtst = new USBPDScript();
                        usbpdtst.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.READREGISTERDATA))
                    {
                        // READREGISTERDATA and WRITEREGISTERDATA run the script classes of the
                        // same names, not the controller methods.
                        ReadRegisterData readregisterdata = new ReadRegisterData();
                        readregisterdata.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.WRITEREGISTERDATA))
                    {
                        WriteRegisterData writeregisterdata = new WriteRegisterData();
                        writeregisterdata.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.RECURRSIVEREAD))
                    {
                        // RECURRSIVEREAD must be typed with its doubled R to match the member.
                        RecurrsiveRead recurrread = new RecurrsiveRead();
                        recurrread.RunScript();
                    }

                    else if (scriptenum.Equals(ScriptEnum.DDCPACKETSCRIPT))
                    {
                        // DDCPACKETSCRIPT runs DDCPacketScriptHPDPulse, while
                        // DDCPACKETSCRIPTHPDONOFF below runs DDCPacketScriptHPDONOFF.
                        DDCPacketScriptHPDPulse ddcscript = new DDCPacketScriptHPDPulse();
                        ddcscript.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.WRITEHF_VSDB_BLOCK))
                    {
                        WriteHF_VSDB_Block hfwrtblk = new WriteHF_VSDB_Block();
                        hfwrtblk.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.INITIALIZETESTENGINE))
                    {
                        InitializeTestEngine intest = new InitializeTestEngine();
                        intest.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.SETCOLORENODING))
                    {
                        // SETCOLORENODING keeps the class's spelling, so typing SETCOLORENCODING,
                        // the spelling of the API method, is rejected.
                        SetColorEnoding clrenco = new SetColorEnoding();
                        clrenco.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.DDCPACKETSCRIPTHPDONOFF))
                    {
                        DDCPacketScriptHPDONOFF ddcscrpthpdonoff = new DDCPacketScriptHPDONOFF();
                        ddcscrpthpdonoff.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.GETDPCDREGDATA))
                    {
                        GetDPCDRegData ddcscrptregdt = new GetDPCDRegData();
                        ddcscrptregdt.RunScript();
                    }
                    else if (scriptenum.Equals(ScriptEnum.LINKTRAININGENABLE1_4))
                    {
                        LinkTrainingEnable1_4 ddclnktrntooff = new LinkTrainingEnable1_4();
                        ddclnktrntooff.RunScript();
                    }
                    else if(scriptenum.Equals(ScriptEnum.DEFAULTDPCDSET))
                    {
                        DefaultDPCDSet ddcdeftdpcdd = new DefaultDPCDSet();
                        ddcdeftdpcdd.RunScript();
                    }
                    else if(scriptenum.Equals(ScriptEnum.LINKTRAININGENABLEDP2_0))
                    {
                        LinktrainingEnableDP2_0 lnktrndp2 = new LinktrainingEnableDP2_0();
                        lnktrndp2.RunScript();
                    }
                }
                else
                {
                    // Any input that matches no member name lands here, empty input included, and
                    // the loop then shows the menu again.
                    Console.WriteLine("The given Script input is not in the list or give proper input from the option list");
                }

            }
        }

        
        /// <summary>
        /// Prints the option list and returns Console.ReadLine's raw result, which is null at end
        /// of input. The text is fixed rather than generated from ScriptEnum, so the two must be
        /// kept in step by hand.
        /// </summary>
        static public string GetConsoleOutPut()
        {

            Console.WriteLine("\n");
            Console.WriteLine("Write any one option and Click Enter");
            Console.WriteLine("------------------------------------");

            // Each option name printed here is accepted only if it matches an enum member name
            // exactly, apart from case.
            Console.WriteLine("SINKEDID        ---  To Verify Sink Edid ");
            Console.WriteLine("TESTSCRIPT        ---  To test sample Random cases ");
            Console.WriteLine("SOURCEEDID        ---  To Verify Source Edid ");
            Console.WriteLine("CABLEEDID        ---  To Verify Cable Edid ");
            Console.WriteLine("SINKSCDCS       ---  To Verify Sink SCDCS");
            Console.WriteLine("SOURCESCDCS       ---  To Verify Source SCDCS");
            Console.WriteLine("CABLESCDCS       ---  To Verify Cable SCDCS");
            Console.WriteLine("VDMCONFIG       ---  To Verify Vdm Part");
            Console.WriteLine("CONNECT       ---  To Verify Connection to Tester");
            Console.WriteLine("DPALTMODESCRIPT       ---  To Verify DP Alt Mode Functionality");
            Console.WriteLine("USBPDTEST       ---  To Verify To Verify USB PD Functionality");
            Console.WriteLine("READREGISTERDATA       ---  To Verify Read Register data");
            Console.WriteLine("WRITEREGISTERDATA       ---  To Verify Write Register data");
            Console.WriteLine("RECURRSIVEREAD   ---   To Verify EDID Data 100x times");
            Console.WriteLine("DDCPACKETSCRIPT   ---   To Verify DDC Packets HPD pulse");
            Console.WriteLine("WRITEHF_VSDB_BLOCK   ---  to verify writehf_vsdb_block ");
            Console.WriteLine("INITIALIZETESTENGINE   ---   Verify initialization of test engine");
            Console.WriteLine("SETCOLORENODING   ----  verify setcolorencoding api ");
            Console.WriteLine("DDCPACKETSCRIPTHPDONOFF   ----  To Verify DDC Packets HPD ON OFF ");
            Console.WriteLine("GETDPCDREGDATA   ----  To Read custom register data direct");
            Console.WriteLine("LINKTRAININGENABLE1_4   ----  To make link training enable for DP1.4 ");
            Console.WriteLine("DEFAULTDPCDSET   ----  To Revert back to default DPCD set ");
            Console.WriteLine("LINKTRAININGENABLEDP2_0   ----  To make link training enable for DP2.0 ");

            Console.WriteLine("\n");
            return Console.ReadLine();
        }

    }
}
