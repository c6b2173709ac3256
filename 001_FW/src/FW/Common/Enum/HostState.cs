/*
 * Host state values, written to and read from JSON as names through StringEnumConverter; Ready and
 * Idle share 0 with READY, while Error and Fail share 2 with ERROR.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
namespace AppFrameWork
{
    /// <summary>
    /// Describes the HOST state machine
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum HostState
    {
        READY = 0,
        BUSY = 1,
        ERROR = 2,
        CONNECTED = 3,
        Loading = 4,
        Capture = 5,
        Closed = 6,
        StandBy = 7,
        Ready = READY,
        Idle = READY,
        Error = ERROR,
        Fail = ERROR
    }
}
