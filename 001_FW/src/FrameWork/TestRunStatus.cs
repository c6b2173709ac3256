/*
 * Progress of a test run, from not executing (0) through executing to done (2).
 */
namespace AppFrameWork
{
    public enum TestRunStatus
    {
        NOT_EXECUTING = 0,
        EXECUTING = 1,
        DONE = 2
    }
}
