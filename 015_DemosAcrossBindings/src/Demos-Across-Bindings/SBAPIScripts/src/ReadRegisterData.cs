/*
 * Connects to the tester and runs the same common-register read twice, once labelled CONFIG and
 * once CURRENT, printing a one-line summary after each. ConvertArguments supplies a one-entry
 * list, so HandleRegisterData always takes its read path and returns 0. The command type only
 * changes the printed label.
 */
using LanriNex.BRIVATRA_API_Lib;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SBAPIScripts
{

    /// <summary>
    /// Script Implementation For ReadDPCDRegData Handling
    /// Demonstration Of Samples Using ReadDPCDRegData  
    /// </summary>
    public class ReadRegisterData
    {
        GRLEMAPI objController = null;
        public void RunScript()
        {
            objController = new GRLEMAPI();

            bool connectstate = objController.ConnectStatusChanged("192.168.255.1");

            int numArgs = 1;

            int retVal = HandleRegisterData(ConvertArguments(1), "CONFIG");
            int retVal1 = HandleRegisterData(ConvertArguments(1), "CURRENT");
        }
        private List<string> ConvertArguments(int argumentCount)
        {
            List<string> convertedArgs = new List<string>();

            for (int i = 0; i < argumentCount; i++)
            {
                // Every entry is the same text, "0x333", which is only echoed in the printed
                // summary and is not parsed or sent.
                convertedArgs.Add("0x333");
            }

            return convertedArgs;
        }

        private int HandleRegisterData(List<string> registerArgs, string commandType)
        {
            string[] arguments = registerArgs.ToArray(); // Convert List to array for easier access
            // With fewer than three entries argtype stays empty, and it appears only in the error
            // text.
            string argtype = arguments.Length > 2 ? arguments[2] : string.Empty; // Argument type can be uint, int, double or string
            string msg = string.Empty;
            bool res = true;

            if (arguments.Length >= 1)
            {
                DPCDProcessingInfo DPCD_Msg1 = new DPCDProcessingInfo();
                var retVal = objController.ReadRegisterData(res, TypeOfRegisterData.Common, out DPCD_Msg1);

                // With one argument and CONFIG, this prints "COMMAND : CONFIG, REGISTER TYPE :
                // Common, REGISTER : 0x333".
                WriteResultToConsole(registerArgs.Count, commandType, TypeOfRegisterData.Common, registerArgs[0]);
            }
            else
            {
                Console.WriteLine($"Error: Invalid Argument {argtype}");
                msg = $" Error at line 559 in ReadregisterData {argtype}";
                // -1 is returned only for an empty list.
                return -1;
            }

            return 0;
        }
        private void WriteResultToConsole(int argumentCount, string commandType, TypeOfRegisterData registerType, string register)
        {
            // One argument prints the short form. More than one adds START ADDRESS, which repeats
            // the first argument. Zero prints nothing.
            if (argumentCount == 1)
                Console.WriteLine("COMMAND : " + commandType + ", REGISTER TYPE : " + registerType + ", REGISTER : " + register);
            else if (argumentCount > 1)
                Console.WriteLine("COMMAND : " + commandType + ", REGISTER TYPE : " + registerType + ", REGISTER : " + register + ", START ADDRESS : " + register);
        }
    }
}
