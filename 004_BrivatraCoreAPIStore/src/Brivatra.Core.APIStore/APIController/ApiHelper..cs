/*
 * Converts a BufferSize enum value into its size in kilobytes as a plain int, with 0 standing for
 * any value the switch does not list.
 */
using System;
using System.Reflection;
using AppFrameWork;

namespace Brivatra.Core.APIController
{
    public class ApiHelper
    {
        public ApiHelper()
        {

        }
        public int GetBufferSizeAsInt(BufferSize bufferSize)
        {
            int ss = 0;
            try
            {
                // For example, BufferSize._32k yields 32; an unlisted or out-of-range value leaves
                // ss at 0.
                switch (bufferSize)
                {
                    case BufferSize._1k: ss = 1; break;
                    case BufferSize._8k: ss = 8; break;
                    case BufferSize._16k: ss = 16; break;
                    case BufferSize._32k: ss = 32; break;
                    case BufferSize._64k: ss = 64; break;
                }
            }
            catch (Exception ex)
            {
                // Logs the method name followed by the exception text, and the method still
                // returns ss.
                FWAppObj.FWHost.WriteToDebugLogger(default(DebugModeType), MethodBase.GetCurrentMethod()
                 .Name + ex.ToString(), default(DebLogIdentifierHost));
            }
            return ss;

        }
    }
}
