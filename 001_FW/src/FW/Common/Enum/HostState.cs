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
        ERROR = 2
    }
}
