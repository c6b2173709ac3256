using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Http;
using AppFrameWork;
using SideBandApp.Models;
using System.Collections.Generic;

namespace SideBandApp.Controller
{
    [Route("api/[controller]")]
    [EnableCors("MyPolicy")]
    [ApiController]
    public class PlotController
    {
        bool IsOfflineMode = false;

        [HttpGet("GetCCLinePackets")]
        public List<CClinePacket> GetCCLinePackets([FromQuery] double stopTime, [FromQuery] int lastPacketIndex)
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
            return new List<CClinePacket>();
        }

        [HttpPut("PutWaveformFile")]
        public async void WaveformFilePut(IFormFile WaveformFile)
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
        }

        [HttpPut("PutLoadWaveformFile")]
        public void PutLoadWaveformFile([FromBody] WaveformFile WaveformFile)
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
        }

        [HttpGet("GetFileReadStatus")]
        public HostState GetFileReadStatus()
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
            return HostState.Closed;
        }
    }
}
