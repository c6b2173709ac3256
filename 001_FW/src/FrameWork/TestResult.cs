/*
 * Test outcomes numbered from FAIL = 0; no member has value 10, and NotRun shares NOT_EXECUTED's
 * 8.
 */
namespace AppFrameWork
{
    public enum TestResult
    {
        FAIL = 0,
        INCOMPLETE = 1,
        SKIPPED = 2,
        WARNING = 3,
        PASS = 4,
        NA = 5,
        RUNNING = 6,
        RESERVED = 7,
        NOT_EXECUTED = 8,
        ABORTED = 9,
        UNKNOWN = 11,
        NotRun = NOT_EXECUTED,
    }
}
