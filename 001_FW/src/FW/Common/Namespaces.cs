// Namespaces that files of the repo import (using) but in which nothing of theirs is declared.
// A namespace reaches a referencing project only with a type in it, hence the internal markers.
namespace Spectral { }
namespace BrivatraAppFw { }
namespace AppFrameWork.Class_Files { }
namespace AppFrameWork.AppObjects { }
namespace AppFrameWork.DefaultDictionary { internal static class NamespaceMarker { } }
namespace AppFrameWork.FWHelper { internal static class NamespaceMarker { } }
namespace AppFrameWork.TestExecution { internal static class NamespaceMarker { } }
namespace AppFrameWork.DataItems.Settings.TestContext { internal static class NamespaceMarker { } }
namespace AppFrameWork.Code.DataItems.Settings.TestContext { internal static class NamespaceMarker { } }
namespace AppFrameWork.Models { internal static class NamespaceMarker { } }
namespace AppFrameWork.Pages { internal static class NamespaceMarker { } }
namespace AppFrameWork.AccessLayer.DISPLAY { internal static class NamespaceMarker { } }
namespace AppFrameWork.global_defines { internal static class NamespaceMarker { } }

namespace AppFrameWork
{
    /// <summary>Imported with using static; no member is used.</summary>
    public static class FWEnum { }

    /// <summary>Imported with using static; no member is used.</summary>
    public static class ExecResData { }

    /// <summary>Imported with using static; no member is used.</summary>
    public static class DeviceUpdateProgress { }

    /// <summary>Tester role stored in the capture metadata (PacketCapture.TesterRole): 1 source, 2 sink, 3 DRP/DFP, 0 none.</summary>
    public enum DataDecodeRole
    {
        SourceMode = 1,
        SinkMode = 2,
        DRPMode = 3
    }
}
