namespace AppFrameWork
{
    public enum OperationModeSelection
    {
        Sink,
        Source,
        CableTesting
    }
}
