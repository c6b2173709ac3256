/*
 * Raises toast notifications as events. Each Show method maps to one ToastLevel and goes through
 * ShowToast, which raises OnShow with the level, message and heading.
 */
using SideBandApp.Data;

namespace SideBandApp.Models
{
    public class ToastService : IToastService
    {
        /// <summary>
        /// Called when a toast is to be shown.
        /// </summary>
        public event Action<ToastLevel, string, string> OnShow;

        public void ShowError(string message, string heading = "")
        {
            ShowToast(ToastLevel.Error, message, heading);
        }

        public void ShowInfo(string message, string heading = "")
        {
            ShowToast(ToastLevel.Info, message, heading);
        }

        public void ShowSuccess(string message, string heading = "")
        {
            ShowToast(ToastLevel.Success, message, heading);
        }

        public void ShowWarning(string message, string heading = "")
        {
            ShowToast(ToastLevel.Warning, message, heading);
        }

        /// <summary>
        /// The heading defaults to empty; with no OnShow subscribers, the null-conditional invoke
        /// makes the call do nothing.
        /// </summary>
        public void ShowToast(ToastLevel level, string message, string heading = "")
        {
            OnShow?.Invoke(level, message, heading);
        }
    }
}
