/*
 * Holds shared UI state for the sideband pages: layout sizes, panel visibility flags, HPD
 * settings, file names, IP settings and height style strings. Selection methods update a field and
 * raise OnChange so subscribed views are notified. CallApexChart, ChangeExerciserState, MouseOver
 * and MouseOut each raise one dedicated event. Reset returns most fields to their initial values
 * but leaves event subscriptions in place.
 */
using static SideBandApp.Models.BaseModal;

namespace SideBandApp.Models
{
    public class BaseModal
    {
        /// <summary>
        /// Called when a value is changed.
        /// </summary>
        public event Action OnChange;

        /// <summary>
        /// Called when a Mouse Hover Action Done.
        /// </summary>
        public event Action OnMouseHover;
        public event Action OnMouseOut;

        public bool ButtonClicked { get; set; } = false;

        public bool displayPopup = false;

        /// <summary>
        /// Called when to Get Popup Details to Display
        /// </summary>
        public PopUpModal PopupValues;

        /// <summary>
        /// Starts as "Packet", and Reset restores that value.
        /// </summary>
        public string selectedTableView = "Packet";

        /// <summary>
        /// The three layout sizes start at 33 each, and Reset sets them back to 33.
        /// </summary>
        public int layoutSizeSrc { get; set; } = 33;
        public int layoutSizeSnk { get; set; } = 33;
        public int layoutSizeSnf { get; set; } = 33;

        public string PageDisable = "";

        public string VicData = "";
        public string CompVicData = "";

        public bool isPdMode { get; set; } = false;

        public bool isExerciser { get; set; } = false;

        public bool isHdmi = false;
        public bool isPDExerSelected = false;

        public bool rowClicked { get; set; } = false;

        /// <summary>
        /// The protocol overview and test summary start visible and all other panels start hidden.
        /// Reset builds a new dictionary with the same entries, so a reference kept from before
        /// Reset still points to the old map.
        /// </summary>
        public IDictionary<string, bool> hideOverViews = new Dictionary<string, bool>()
    {
        { "hideProtocolOverview", false }, { "hideAnalyzerTestSummary", false },
        { "hideProtocolList", true },{ "hidePacketDetail", true }, { "hideByteEditor", true },
        { "hideRegisterGrid",true },{ "hideAuxConfig",true }
     };

        public List<TestCaseList> SelectedTestCaseList = new List<TestCaseList>();

        public string IPAddress = "";

        /// <summary>
        /// Default static address; Reset restores the same value but leaves IPAddress unchanged.
        /// </summary>
        public string StaticIPAddress = "192.168.255.1";

        public string dpFileName { get; set; } = "";

        public bool isHPDON = true;
        public bool isHPDOFF = false;

        /// <summary>
        /// Starts at 20; Reset restores 20 together with the HPD on and off flags.
        /// </summary>
        public int HPDPulse = 20;

        public string hPDpulseLength = "";

        public string EdidFilename = "";

        public bool isDefaultAPIPassed = true;

        public int CheckModeSelectedValue = 0;

        //For SCDC
        public string SCDCSFieldHeight = "";


        //For DP
        public string DPHeight = "";

        public string DPFieldHeight = "";

        public string DPGridHeight = "";

        public string EDIDGridHeight = "";

        public string SCDCSGridHeight = "";

        public string DPCDGridHeight = "";

        public bool isDynamicIPSelected = false;
        public bool isHDMISelected = false;

        public bool isHPDPusleSelected = false;

        /// <summary>
        /// Invokes ApexChartInvoke without a null check, so at least one subscriber must be
        /// attached first or a NullReferenceException is thrown. ChangeExerciserState, MouseOver
        /// and MouseOut follow the same rule for their own events.
        /// </summary>
        public void CallApexChart()
        {
            ApexChartInvoke.Invoke();
        }

        public void ChangeExerciserState()
        {
            ExerciserStateChanged.Invoke();
        }
        public event Action ExerciserStateChanged;
        public event Action ApexChartInvoke;

        public void MouseOver()
        {
            OnMouseHover.Invoke();
        }

        public void MouseOut()
        {
            OnMouseOut.Invoke();
        }

        /// <summary>
        /// Each selection method below stores its argument or mode in one field and then raises
        /// OnChange. OnChange is null-checked, so with no subscribers the call only updates the
        /// field.
        /// </summary>
        public void isPDExerciserSelected(bool isExerciser)
        {
            isPDExerSelected= isExerciser;
            OnChange?.Invoke();
        }

        public void OnPDSelect()
        {
            isPdMode = true;
            OnChange?.Invoke();
        }

        /// <summary>
        /// The argument is stored in isHdmi as given, without inversion.
        /// </summary>
        public void IsDDCPacketsSelected(bool isHdmiNotSelected)
        {
            isHdmi = isHdmiNotSelected;
            OnChange?.Invoke();
        }

        public void OnExerciserSelect(bool Exerciser)
        {
            isExerciser = Exerciser;
            OnChange?.Invoke();
        }

        /// <summary>
        /// Also clears the three DP height strings; OnHDMISinkSource and OnDPSelect clear the same
        /// strings without touching isPdMode.
        /// </summary>
        public void OnPDDeselect()
        {
            isPdMode = false;
            DPHeight = "";
            DPFieldHeight = "";
            DPGridHeight = "";
            OnChange?.Invoke();
        }

        public void OnHDMISinkSource()
        {
            DPHeight = "";
            DPFieldHeight = "";
            DPGridHeight = "";
            OnChange?.Invoke();
        }

        public void OnDPSelect()
        {
            DPHeight = "";
            DPFieldHeight = "";
            DPGridHeight = "";
            OnChange?.Invoke();
        }   

        /// <summary>
        /// Unlike the selection methods, this does not raise OnChange, so no listener is notified.
        /// </summary>
        public void setPageDisable(string val)
        {
            PageDisable = val;
        }

		/// <summary>
		/// Does not raise OnChange. IPAddress, isDynamicIPSelected, isHDMISelected and PopupValues
		/// keep their values, while ObjectDataOnHover is cleared to null.
		/// </summary>
		public void Reset()
		{
			ButtonClicked = false;
			selectedTableView = "Packet";
			PageDisable = "";
			layoutSizeSrc = 33;
			layoutSizeSnk = 33;
			layoutSizeSnf = 33;
			VicData = "";
			CompVicData = "";
			rowClicked = false;
			hideOverViews = new Dictionary<string, bool>()
			{
				{ "hideProtocolOverview", false },
				{ "hideAnalyzerTestSummary", false },
				{ "hideProtocolList", true },
				{ "hidePacketDetail", true },
				{ "hideByteEditor", true },
                { "hideRegisterGrid", true },
                { "hideAuxConfig", true }
            };
			SelectedTestCaseList = new List<TestCaseList>();

			dpFileName = "";

			displayPopup = false;

			CheckModeSelectedValue = 0;

            EdidFilename = "";

			SCDCSFieldHeight = "";

            DPHeight = "";

            DPFieldHeight = "";

            DPGridHeight = "";

            EDIDGridHeight = "";

            SCDCSGridHeight = "";

            DPCDGridHeight = "";

			isPdMode = false;

			isExerciser = false;

			isHdmi = false;
            isHPDON = true;
            isHPDOFF = false;
            StaticIPAddress = "192.168.255.1";

			isDefaultAPIPassed = true;
            isHPDPusleSelected = false;
            HPDPulse = 20;
            hPDpulseLength = "";
            ObjectDataOnHover = null;

			isPDExerSelected=false;

		}

        /// <summary>
        /// Untyped slot that Reset sets to null, so readers must handle null and cast the value.
        /// </summary>
        public object ObjectDataOnHover;

    }
}
