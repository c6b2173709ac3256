namespace AppFrameWork
{
    public enum PDOperSelect
    {
        Sink,
        Source
    }
}
