/*
 * Holds packet-table state for the view: packet and PD message row lists, an expanded sub-tree
 * map, a scroll limit, and a 500 ms polling timer with a live-mode flag. ClearData empties the row
 * lists and zeroes the scroll limit. Reset does the same and also replaces the timer and the
 * sub-tree map.
 */
using SelvaDex;
using HDMIProtocolDecode;
using Newtonsoft.Json;
using System.Timers;

namespace SideBandApp.Models
{
	public class CCPacket
	{
		public int scrollMaxValue { get; set; }

		public bool LiveModeRunningStatus = false;

		private System.Timers.Timer liveModePollingTimer = new System.Timers.Timer(500);



		public bool IsOfflineMode = false;
		public List<PktIMsg> tableData = new();

		public List<PDMessage> tableDataPD = new();
		public List<PDMessage> tableDataPDUI = new();

		public System.Timers.Timer LiveModePollingTimer { get => liveModePollingTimer; set => liveModePollingTimer = value; }

		public Dictionary<string, List<HDMIMsg>> subTreeDataExapnded = new();


		public List<PktIMsg> getUSB4PacketsData(int startIndex, int endIndex)
		{
			Console.WriteLine("getUSB4PacketsData( {0} , {1} )", startIndex, endIndex);

			// Returns the shared tableData list after emptying it, so callers get the same list
			// instance the class holds.
			tableData.Clear();
			return tableData;

		}

		public long getUSB4PktTableDataCount()
		{
			long temp = Brivatra.AppController.AppController.GetPacketCount();
			Console.WriteLine("USB DATA COUNT FROM BE {0}",temp);
			return temp;
		}

		public void ClearData()
		{
			tableData.Clear();
			tableDataPD.Clear();
			tableDataPDUI.Clear();
			scrollMaxValue = 0;
		}

		public void Reset()
		{
			liveModePollingTimer = new System.Timers.Timer(500);

			LiveModeRunningStatus = false;

			ClearData();
			subTreeDataExapnded = new();
		}
	}
}
