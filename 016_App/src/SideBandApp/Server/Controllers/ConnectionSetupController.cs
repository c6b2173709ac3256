/*
 * Lets a web client pick a tester by IP address, connect to it and read back its connection
 * details, through routes under api/ConnectionSetup. Addresses live in the shared property bag
 * taken from ControllerHelper: a successful connect makes the address current and moves it to the
 * front of the recent list, which GetIPAddressHistory later returns. Both status actions log
 * exceptions instead of throwing them, and each returns a ConnectionSetupInfo filled only as far
 * as the steps before any failure got.
 */
using Microsoft.AspNetCore.Cors;
using Microsoft.AspNetCore.Mvc;
using System.Net;
using AppFrameWork;
using SideBandApp.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SideBandApp.Controller
{
    [EnableCors("MyPolicy")]
    [Route("api/[controller]")]
    [ApiController]
    public class ConnectionSetupController
    {
        private readonly PropertyBag _propertyBag = ControllerHelper.PropertyBag;

        [HttpGet("GetIPAddressHistory")]
        public List<C2AddressModel> GetIPAddressHistory()
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            List<C2AddressModel> recentIps = new List<C2AddressModel>();
            try
            {
                // A missing list comes back as null; the null-conditional check then yields false
                // rather than throwing.
                List<string> ips = _propertyBag.GetPropertyValue(PropertyItem.RecentIPs);
                if (ips?.Count > 0)
                {
                    foreach (string ip in ips)
                    {
                        // Saved addresses are sent in stored order, so the most recently connected
                        // one comes first; each gets false as its second argument.
                        recentIps.Add(new C2AddressModel(ip, false));
                    }
                }
                if (recentIps.Count == 0)
                {
                    recentIps.Add(new C2AddressModel("192.168.255.1", false));
                }
            }
            catch (Exception ex)
            { FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, ex.ToString(), DebLogIdentifierHost.Invoke); }
            // This second check covers the path where reading the property bag threw and the list
            // is still empty, so the client receives at least one address in every case.
            if (recentIps.Count == 0)
            {
                recentIps.Add(new C2AddressModel("192.168.255.1", false));
            }
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
            return recentIps;
        }


        /// <summary>
        /// An address in the path selects this action; a request with no path segment goes to the
        /// parameterless ConnectionStatusGet below.
        /// </summary>
        [HttpGet("{IpAddress}")]
        public ActionResult<ConnectionSetupInfo> ConnectionStatusGet(string IpAddress)
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);

            ConnectionSetupInfo connSetup = new ConnectionSetupInfo(DateTime.MinValue, DateTime.MinValue);

            try
            {
                List<string> ips = _propertyBag.GetPropertyValue(PropertyItem.RecentIPs);

                if (!String.IsNullOrEmpty(IpAddress) && IPAddress.TryParse(IpAddress, out IPAddress? ip) && IpAddress.Split('.').Count() == 4)
                {
                    connSetup.TesterIpAddress = IpAddress;
                    // The address is handed to the connection code before ConnectDMA runs; when
                    // ConnectDMA returns false, TesterStatus keeps whatever the constructor gave
                    // it.
                    Brivatra.AppController.AppController.SetIpAddress(IpAddress);
                    if (Brivatra.AppController.AppController.ConnectDMA())
                    {
                        connSetup.TesterStatus = "Connected";
                        connSetup.FirmwareVersion = Brivatra.AppController.AppController.objEthExecEngine.FWVersion;
                        connSetup.SerialNumber = Brivatra.AppController.AppController.objEthExecEngine.SerialNo;
                        // Only a successful connect saves the address, so failed addresses are not
                        // added to the history by this action.
                        ControllerHelper.RememberTesterAddress(_propertyBag, IpAddress);
                    }
                }
                else
                {
                    connSetup.TesterStatus = "Invalid IP address format : " + IpAddress;
                }
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, ex.ToString(), DebLogIdentifierHost.Invoke);
                // Any exception, from the property bag, the parse or the connect, lands here, is
                // reported as unreachable, and skips the Stop log entry.
                connSetup.TesterStatus = "IP address \"" + IpAddress + "\" unreachable";
            }


            return connSetup;
        }

        [HttpGet]
        public ActionResult<ConnectionSetupInfo> ConnectionStatusGet()
        {
            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Start", DebLogIdentifierHost.UI);
            ConnectionSetupInfo connSetup = new ConnectionSetupInfo(DateTime.MinValue, DateTime.MinValue);

            try
            {
                // Reports the address saved as current, not one from the request, alongside the
                // device's live connection state.
                string? ip = _propertyBag.GetPropertyValue(PropertyItem.IPAddress);
                // If the engine or its data handler throws, the exception is logged and the
                // status, address, version and serial fields stay unset in the returned info.
                connSetup.TesterStatus = Brivatra.AppController.AppController.objEthExecEngine._dataHandleObj.IsDeviceConnected() ? "Connected" : "Disconnected";
                connSetup.TesterIpAddress = ip;
                connSetup.FirmwareVersion = Brivatra.AppController.AppController.objEthExecEngine.FWVersion;
                connSetup.SerialNumber = Brivatra.AppController.AppController.objEthExecEngine.SerialNo;
            }
            catch (Exception ex)
            {
                FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, ex.ToString(), DebLogIdentifierHost.Invoke);
            }

            FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.Informational, System.Reflection.MethodBase.GetCurrentMethod().Name + " - Stop", DebLogIdentifierHost.UI);
            return connSetup;
        }
    }
}
