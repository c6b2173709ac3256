/*
 * Execution states; NotSet is 2, so the default value 0 reads as Active.
 */
namespace AppFrameWork
{
    public enum TestExecutionState
    {
        Active = 0,
        ReConnect = 1,
        NotSet = 2
    }
}
