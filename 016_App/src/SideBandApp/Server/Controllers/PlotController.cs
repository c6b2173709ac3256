/*
 * Serves captured line packets to a plot client in batches, and lets it upload a saved waveform
 * trace, reload it and check the load state, through routes under api/Plot. Upload and reload both
 * resolve the file inside the host's trace folder by file name only, so a file written by
 * PutWaveformFile can then be reloaded by sending that name to PutLoadWaveformFile.
 */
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
            // ToArray takes a snapshot of the message list before filtering; only packets after
            // lastPacketIndex that stop at or before stopTime are kept, so lastPacketIndex 10 with
            // stopTime 2.5 returns index 11 onward ending by 2.5, and a caller passing its highest
            // Index gets only newer packets.
            List<CClinePacket> packets = Brivatra.AppController.AppController.ObjCtrlrHlpr.m_objCClinestreamer_PortA.TotalmsgList.ToArray().Where(m => m.PlotIndex > lastPacketIndex && m.dStopTime <= stopTime)
                .Select(m => new CClinePacket { Index = m.PlotIndex, StartTime = m.dStartTime, StopTime = m.dStopTime, IsTesterPkt = m.IsTesterMsg, PktType = m.msgType.ToString(), Description = m.MsgDesc, SOPType = m.sopType.ToString() }).ToList();
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
            return packets;
        }

        [HttpPut("PutWaveformFile")]
        public void WaveformFilePut(IFormFile WaveformFile)
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            // Path.GetFileName keeps only the last part of the client's file name, and
            // FileMode.Create overwrites a trace of the same name.
            using (FileStream stream = new FileStream(Path.Combine(FWAppObj.FWHost.PD_TraceFiles, Path.GetFileName(WaveformFile.FileName)), FileMode.Create))
                WaveformFile.CopyTo(stream);

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
        }

        [HttpPut("PutLoadWaveformFile")]
        public void PutLoadWaveformFile([FromBody] WaveformFile WaveformFile)
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            // Only the file name part of FilePath is used, joined to the same trace folder the
            // upload writes to.
            Brivatra.AppController.AppController.c2SnifferNew.ReloadSavedTrace(Path.Combine(FWAppObj.FWHost.PD_TraceFiles, Path.GetFileName(WaveformFile.FilePath)));

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
        }

        [HttpGet("GetFileReadStatus")]
        public HostState GetFileReadStatus()
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
            // Reads the load state from the data store of the same sniffer object that
            // PutLoadWaveformFile asks to reload.
            return Brivatra.AppController.AppController.c2SnifferNew.GetDataStoreHandle.SignalLoadstate;
        }
    }
}
