// Components the app's pages and editors open but that nothing declared, in their plainest working form.
using DPAuxDecoder.Models;
using DPDecoder.Models;
using PktIMsg = HDMIProtocolDecode.PktIMsg;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using SelvaDex;
using SideBandApp.Models;

namespace SideBandApp.Components
{
    /// <summary>Editor value of one register subfield (SCDCS, EDID-CEA or DPCD), as the text box, combo box and check box edit it.</summary>
    public abstract class SubFieldEditorBase : ComponentBase
    {
        /// <summary>
        /// Passed with false to ExerciserModal.CheckDisabledisreq; the result is what the derived
        /// editors bind to readonly or disabled.
        /// </summary>
        [Parameter] public bool isdisabled { get; set; }
        /// <summary>
        /// Despite its name this holds an SCDCS sub element. When it is set it wins over
        /// EDIDCEASubField in every accessor below. If both are null, the accessors dereference
        /// null.
        /// </summary>
        [Parameter] public SCDCSpldsubEle DPCDSubField { get; set; }
        [Parameter] public EDIDCEApldsubEle EDIDCEASubField { get; set; }
        [Inject] protected IToastService toastService { get; set; }
        [Inject] protected Models.Exerciser.ExerciserModal ExerciserModal { get; set; }

        /// <summary>
        /// Both bit bounds come from whichever subfield is set, so they describe the same field
        /// that Value reads and writes.
        /// </summary>
        protected int StBit => DPCDSubField?.StBit ?? EDIDCEASubField.StBit;
        protected int EndBit => DPCDSubField?.EndBit ?? EDIDCEASubField.EndBit;
        /// <summary>
        /// Largest value that fits the field's bit width EndBit - StBit + 1. For example, StBit 2
        /// and EndBit 5 give 4 bits, so 2^4 - 1 = 15.
        /// </summary>
        protected int MaxValue => (int)Math.Pow(2, EndBit - StBit + 1) - 1;
        protected bool Disabled => ExerciserModal.CheckDisabledisreq(isdisabled, false);

        protected int Value
        {
            get => DPCDSubField?.Value ?? EDIDCEASubField.Value;
            set
            {
                // The subfield's Value and the first payload byte are both updated, so the decoded
                // value and the bytes that are written back stay in step.
                if (DPCDSubField != null) DPCDSubField.Value = value; else EDIDCEASubField.Value = value;
                // the library writes SCDCS / EDID-CEA back from the sub element's PldData[0] (014 DPSinkRegisterDecodeEngine)
                List<byte> pld = DPCDSubField?.PldData ?? EDIDCEASubField.PldData;
                // An empty payload gets its first byte added. Only the low 8 bits are kept: 0x1FF
                // becomes 0xFF.
                if (pld.Count == 0) pld.Add((byte)value); else pld[0] = (byte)value;
            }
        }

        /// <summary>Combo box keys are hex ("0A") or binary ("01b").</summary>
        protected static int KeyValue(string key) => key.Contains('b') ? Convert.ToInt32(key.Trim('b'), 2) : Convert.ToInt32(key, 16);
    }

    /// <summary>
    /// Hex text box for one subfield. Input is applied only when it fits the field, and the label
    /// shows the field's limit.
    /// </summary>
    public class SCDCSTextBox : SubFieldEditorBase
    {
        [Parameter] public SubField MacthingSubFld { get; set; }

        /// <summary>
        /// Drops every non-hex character before parsing, so "0x1F" becomes "01F", which is 31.
        /// Empty or over-range input shows a warning and leaves Value as it was.
        /// </summary>
        private void Update(string text)
        {
            string hex = System.Text.RegularExpressions.Regex.Replace(text ?? "", "[^a-fA-F0-9]", "");
            if (hex == "" || Convert.ToInt64(hex, 16) > MaxValue)
            {
                toastService.ShowWarning("Please enter inputs within valid range", "");
                return;
            }
            // The Int32 parse cannot exceed the field here, because the check above already
            // bounded the number by MaxValue.
            Value = Convert.ToInt32(hex, 16);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "style", "height:19px");
            builder.AddAttribute(2, "type", "text");
            builder.AddAttribute(3, "readonly", Disabled);
            // Shows the current value as uppercase hex with no prefix; 31 is shown as "1F".
            builder.AddAttribute(4, "value", Value.ToString("X"));
            builder.AddAttribute(5, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Update(e.Value?.ToString())));
            builder.CloseElement();
            builder.OpenElement(6, "label");
            // For a 4-bit field this reads " Max Hex: F".
            builder.AddContent(7, " Max Hex: " + MaxValue.ToString("X"));
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Drop-down for one subfield. The options are the JSON entries' display texts, and each
    /// entry's key is the numeric value stored when that option is picked.
    /// </summary>
    public class SCDCSComboBox : SubFieldEditorBase
    {
        [Parameter] public SubField JsonSubField { get; set; }

        /// <summary>
        /// Finds the first entry whose display text equals the picked text and stores its parsed
        /// key. A text with no match leaves Value unchanged.
        /// </summary>
        private void Select(string text)
        {
            foreach (var entry in JsonSubField.ComboBoxEntries)
                if (entry.Value == text) { Value = KeyValue(entry.Key); break; }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "select");
            builder.AddAttribute(1, "class", "outcome");
            builder.AddAttribute(2, "disabled", Disabled);
            builder.AddAttribute(3, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Select(e.Value?.ToString())));
            // A null entry table renders an empty select instead of failing.
            foreach (var entry in JsonSubField.ComboBoxEntries ?? new Dictionary<string, string>())
            {
                builder.OpenElement(4, "option");
                // The option is marked selected when its parsed key ("0A" is 10, "01b" is 1)
                // equals the current Value.
                builder.AddAttribute(5, "selected", KeyValue(entry.Key) == Value);
                builder.AddContent(6, entry.Value);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Check box for a one-bit subfield. It is checked for any nonzero value and writes back 1 or
    /// 0.
    /// </summary>
    public class CheckBox : SubFieldEditorBase
    {
        [Parameter] public SubField JsonSubField { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "checkbox");
            builder.AddAttribute(2, "disabled", Disabled);
            builder.AddAttribute(3, "checked", Value != 0);
            // A checkbox change delivers a bool. Assigning through Value also updates the first
            // payload byte.
            builder.AddAttribute(4, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Value = (bool)e.Value ? 1 : 0));
            builder.CloseElement();
            builder.OpenElement(5, "label");
            // With no JSON subfield the label has no text.
            builder.AddContent(6, JsonSubField?.BitDescription);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// DPCD drop-down. It is not a SubFieldEditorBase, so it has no disabled state, and picking an
    /// option sets only the subfield's Value.
    /// </summary>
    public class DPCDComboBox : ComponentBase
    {
        [Parameter] public SubField JsonSubField { get; set; }
        [Parameter] public DPCDPldSubEle DPCDSubField { get; set; }
        [Parameter] public DPCDPldMainEle DPCDPldMainEle { get; set; }
        [Inject] private Models.Exerciser.ExerciserModal ExerciserModal { get; set; }

        private void Select(string text)
        {
            foreach (var entry in JsonSubField.ComboBoxEntries)
                if (entry.Value == text)
                {
                    // Same key rule as KeyValue: a key containing 'b' is binary after trimming,
                    // anything else is hex.
                    DPCDSubField.Value = entry.Key.Contains('b') ? Convert.ToInt32(entry.Key.Trim('b'), 2) : Convert.ToInt32(entry.Key, 16);
                    // Each pick appends the register's address to DpcdAddressLoc. The exerciser
                    // page's write passes that list to DPCDWrite and then clears it.
                    ExerciserModal.DpcdAddressLoc.Add(DPCDPldMainEle.Addr);
                    break;
                }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "select");
            builder.AddAttribute(1, "class", "outcome");
            builder.AddAttribute(2, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Select(e.Value?.ToString())));
            foreach (var entry in JsonSubField.ComboBoxEntries ?? new Dictionary<string, string>())
            {
                // Keys are parsed again on every render to find which option matches
                // DPCDSubField.Value.
                int key = entry.Key.Contains('b') ? Convert.ToInt32(entry.Key.Trim('b'), 2) : Convert.ToInt32(entry.Key, 16);
                builder.OpenElement(3, "option");
                builder.AddAttribute(4, "selected", key == DPCDSubField.Value);
                builder.AddContent(5, entry.Value);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    /// <summary>Register memory as a hex grid, 16 bytes a row.</summary>
    public class ByteGrid : ComponentBase
    {
        /// <summary>
        /// Bytes keyed by register address. Only addresses present in the dictionary are drawn.
        /// </summary>
        [Parameter] public Dictionary<uint, byte> rawdata { get; set; }
        [Parameter] public int RowCnt { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "byte-grid");
            // Sorts by address and groups by address / 16, so 0x25 falls in row 2. Rows with no
            // bytes are left out. A row holds only the bytes that are present, so any missing
            // address shifts the later cells left.
            foreach (var row in (rawdata ?? new Dictionary<uint, byte>()).OrderBy(kv => kv.Key).GroupBy(kv => kv.Key / 16))
            {
                builder.OpenElement(2, "tr");
                builder.OpenElement(3, "td");
                // The row label is the group's first address; row 2 is shown as "0020". X4 is a
                // minimum width, so addresses of 0x10000 and above show more digits.
                builder.AddContent(4, (row.Key * 16).ToString("X4"));
                builder.CloseElement();
                foreach (var cell in row)
                {
                    builder.OpenElement(5, "td");
                    builder.AddContent(6, cell.Value.ToString("X2"));
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    /// <summary>One row of the analyzer's packet table (TreeTable): PD/DP-AUX or HDMI DDC.</summary>
    public class TableRow : ComponentBase
    {
        /// <summary>
        /// Takes precedence over dataHDMI. If neither is set, the row renders no cells.
        /// </summary>
        [Parameter] public PDMessage data { get; set; }
        [Parameter] public PktIMsg dataHDMI { get; set; }
        [Parameter] public EventCallback<int> isRowActive { get; set; }

        private static void Cell(RenderTreeBuilder b, object content) { b.OpenElement(0, "td"); b.AddContent(1, content); b.CloseElement(); }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (data != null)
            {
                Cell(builder, data.GlobalIndex);
                Cell(builder, Brivatra.Helper.CommonHelper.GetTimestampDetails(data.dStartTime));
                Cell(builder, Brivatra.Helper.CommonHelper.GetTimestampDetails(data.dStopTime));
                // The tester-message column appears only on the exerciser page, so this row has
                // one more cell there than in other modes.
                if (AppFrameWork.FWAppObj.FWHost.AppModePage == AppFrameWork.AppModePage.Exerciser)
                    Cell(builder, data.IsTesterMsg ? "Yes" : "No");
                Cell(builder, data.msgType);
                Cell(builder, data.msgPwrRole);
                Cell(builder, data.GetPakcetDescription());
            }
            else if (dataHDMI != null)
            {
                Cell(builder, dataHDMI.iPktInd);
                Cell(builder, Brivatra.Helper.CommonHelper.GetTimestampDetails(dataHDMI.dStartTime));
                Cell(builder, Brivatra.Helper.CommonHelper.GetTimestampDetails(dataHDMI.dStopTime));
                Cell(builder, "0x" + dataHDMI.Address.ToString("X2"));
                Cell(builder, dataHDMI.txnType);
                Cell(builder, dataHDMI.txnOper);
                // HPD transactions carry no payload to show, so their message description fills
                // the last cell instead.
                Cell(builder, dataHDMI.txnType == TelviNor.TxnType.HPD ? dataHDMI.MsgDesc : dataHDMI.GetPayloadData());
            }
        }
    }

    /// <summary>The analyzer's packet-detail pane: a close button and the packet's detail tree.</summary>
    public class SelectedPacketDetail : ComponentBase
    {
        [Parameter] public EventCallback<string> OnClick { get; set; }
        [Parameter] public PDMessage packetDetailData { get; set; }
        [Parameter] public PktIMsg HDMIpacketDetailData { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "panel-heading");
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "header-label");
            builder.AddContent(4, "Packet Details");
            builder.CloseElement();
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "hide-label");
            // Clicking the dash tells the parent "hidePacketDetail" through OnClick.
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create(this, () => OnClick.InvokeAsync("hidePacketDetail")));
            builder.AddContent(8, "—");
            builder.CloseElement();
            builder.CloseElement();
            // The tree receives both packet kinds, and one of them is usually null.
            builder.OpenComponent<PacketDetailsTree>(9);
            builder.AddAttribute(10, "packetDetailData", packetDetailData);
            builder.AddAttribute(11, "packetDetailDataHDMI", HDMIpacketDetailData);
            builder.CloseComponent();
        }
    }

    /// <summary>The test-case tree of the analyzer's test summary; a ticked case goes into BaseModal.SelectedTestCaseList.</summary>
    public class TestCaseListMainTree : ComponentBase
    {
        /// <summary>
        /// Renders one level of test cases and recurses into itself for each case that has
        /// children.
        /// </summary>
        [Parameter] public List<TestCaseList> TestCaseList { get; set; }
        [Parameter] public bool isChild { get; set; }
        [Parameter] public bool IsParentTestCaseSelected { get; set; }
        [Parameter] public string ParentKey { get; set; }
        [Inject] private BaseModal BaseModal { get; set; }

        /// <summary>
        /// Adds only when the case is not already contained, so ticking twice does not add it
        /// twice.
        /// </summary>
        private void Toggle(TestCaseList testCase, bool selected)
        {
            if (selected) { if (!BaseModal.SelectedTestCaseList.Contains(testCase)) BaseModal.SelectedTestCaseList.Add(testCase); }
            else BaseModal.SelectedTestCaseList.Remove(testCase);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // A null list renders nothing, not even the ul.
            if (TestCaseList == null) return;
            builder.OpenElement(0, "ul");
            // Nested levels are indented by 18px; the top level has no indent and no bullets.
            builder.AddAttribute(1, "style", isChild ? "padding-left:18px" : "padding-left:0;list-style:none");
            foreach (var testCase in TestCaseList)
            {
                // A child of a selected parent is shown ticked even when it is not itself in
                // SelectedTestCaseList.
                bool selected = IsParentTestCaseSelected || BaseModal.SelectedTestCaseList.Contains(testCase);
                builder.OpenElement(2, "li");
                // Keys each li by its test case object, so re-renders match the rows by case
                // rather than by position.
                builder.SetKey(testCase);
                builder.OpenElement(3, "input");
                builder.AddAttribute(4, "type", "checkbox");
                builder.AddAttribute(5, "checked", selected);
                builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Toggle(testCase, (bool)e.Value)));
                builder.CloseElement();
                // A case titled "A" with ctsVersion "V" is labelled " A (V)"; with no version it
                // is just " A".
                builder.AddContent(7, " " + testCase.title + (string.IsNullOrEmpty(testCase.ctsVersion) ? "" : " (" + testCase.ctsVersion + ")"));
                if (testCase.children != null && testCase.children.Count > 0)
                {
                    // The child level is marked isChild for indenting and receives this case's
                    // selected state, so ticking a parent shows the whole subtree ticked.
                    builder.OpenComponent<TestCaseListMainTree>(8);
                    builder.AddAttribute(9, "TestCaseList", testCase.children);
                    builder.AddAttribute(10, "isChild", true);
                    builder.AddAttribute(11, "IsParentTestCaseSelected", selected);
                    builder.AddAttribute(12, "ParentKey", testCase.key);
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
