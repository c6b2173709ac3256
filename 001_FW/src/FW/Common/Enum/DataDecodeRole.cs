namespace AppFrameWork
{
    /// <summary>Tester role stored in the capture metadata (PacketCapture.TesterRole): 1 source, 2 sink, 3 DRP/DFP, 0 none.</summary>
    public enum DataDecodeRole
    {
        SourceMode = 1,
        SinkMode = 2,
        DRPMode = 3
    }
}
