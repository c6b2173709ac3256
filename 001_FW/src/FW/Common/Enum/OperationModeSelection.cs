namespace AppFrameWork
{
    public enum OperationModeSelection
    {
        Sink,
        Source,
        CableTesting,
        DP_DFP,             // third tester role, PacketCapture.TesterRole 3
        SST,
        MST,
        Designer,
        OfflineMode,
        PassiveSniff,
        RMCAT,
        Analyzer,
        ExerciserMode,
        Inactive,
        SinkMode = Sink,
        HDMI_SinkTesting = Sink,
        DP_Sink = Sink,
        E_SINK = Sink,
        OperationMode_SinkMonitor = Sink,
        Operation_Mode_1 = Sink,
        SourceMode = Source,
        HDMI_SourceTesting = Source,
        DP_Source = Source,
        E_SOURCE = Source,
        OperationMode_SourceEmulator = Source,
        Operation_Mode_0 = Source,
        Cable = CableTesting,
        CableSinkMode = CableTesting,
        HDMI_CableTesting = CableTesting,
        OperationMode_CableMode = CableTesting,
        Operation_Mode_2 = DP_DFP,
        Capture = DP_DFP
    }
}
