/*
 * Chooses whether timestamp debugging creates a file or writes data into it.
 */
namespace AppFrameWork
{
    public enum TimeStampDebugMode
    {
        CreateFile = 0,
        WriteDataInFile = 1
    }
}
