namespace AppFrameWork
{
    public enum OperationModeSelection
    {
        /// <summary>
        /// A member without a number is one above the member written just before it. So Source is 1
        /// because the alias above it is Sink (0), then CableTesting is 2, DP_DFP 3, Designer 4 and
        /// Inactive 8.
        /// </summary>
        Sink,
        DP_Sink = Sink,
        SinkMode = Sink,
        E_SINK = Sink,
        SST = Sink,                     // DP legacy bar: SINK side of its toggle
        Operation_Mode_1 = Sink,
        HDMI_SinkTesting = Sink,
        OperationMode_SinkMonitor = Sink,
        Source,
        /// <summary>
        /// The digit in Operation_Mode_N is not its value: Operation_Mode_0 is 1, Operation_Mode_1
        /// is 0 and Operation_Mode_2 is 3.
        /// </summary>
        Operation_Mode_0 = Source,
        HDMI_SourceTesting = Source,
        OperationMode_SourceEmulator = Source,
        SourceMode = Source,
        DP_Source = Source,
        E_SOURCE = Source,
        MST = Source,                   // DP legacy bar: SOURCE side
        CableTesting,
        CableSinkMode = CableTesting,
        Cable = CableTesting,
        HDMI_CableTesting = CableTesting,
        OperationMode_CableMode = CableTesting,
        RMCAT = CableTesting,           // the cable panes' per-port editors (EDIDComponent, SCDCSEditorHeader)
        ExerciserMode = CableTesting,
        DP_DFP,             // third tester role, PacketCapture.TesterRole 3
        Capture = DP_DFP,
        Operation_Mode_2 = DP_DFP,
        Designer,
        OfflineMode,
        PassiveSniff,
        Analyzer,
        Inactive
    }
}
