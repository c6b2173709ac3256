// The app's own types that its files use but nothing declared (IToastService is not Blazored.Toast's).
namespace SideBandApp.Models
{
    public enum ToastLevel { Info, Success, Warning, Error }

    public interface IToastService
    {
        event Action<ToastLevel, string, string> OnShow;
        void ShowError(string message, string heading = "");
        void ShowInfo(string message, string heading = "");
        void ShowSuccess(string message, string heading = "");
        void ShowWarning(string message, string heading = "");
        void ShowToast(ToastLevel level, string message, string heading = "");
    }

    public enum PopUpIcon { None, Error, Hand, Stop, Question, Exclamation, Warning, Asterisk, Information }

    public enum PopUpButtons { OK, OKCancel, AbortRetryIgnore, YesNoCancel, YesNo, RetryCancel, Click }
}

namespace SideBandApp.Components.DPAuxConfig.AUXModel
{
    public class AltModesFlds
    {
        public string FieldName { get; set; }
        public List<SubFieldDP> SubFields { get; set; } = new List<SubFieldDP>();
    }

    public class SubFieldDP
    {
        public string SubFieldName { get; set; }
        public int FieldType { get; set; }
        public string Value { get; set; } = "";
        public Dictionary<string, string> ComboBoxEntries { get; set; } = new Dictionary<string, string>();
    }
}

namespace DPAuxDecoder.Models
{
    /// <summary>Field names of a decoded EDID: the whole-EDID payload is the container DecodeI2CAuxPayload makes with I2CFieldId.None.</summary>
    public static class EDIDFldName
    {
        public const DPAuxDecoder.Enums.I2CFieldId EDID = DPAuxDecoder.Enums.I2CFieldId.None;
    }
}
