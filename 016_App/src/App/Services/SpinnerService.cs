namespace SideBandApp.Models
{
    /// <summary>
    /// Relays show and hide requests to subscribers; with no subscriber, Show and Hide do nothing.
    /// </summary>
    public class SpinnerService
    {
        /// <summary>
        /// Called when the spinner needs to be shown.
        /// </summary>
        public event Action OnShow;

        /// <summary>
        /// Called when the spinner needs to be hidden.
        /// </summary>
        public event Action OnHide;

        public void Show()
        {
            OnShow?.Invoke();
        }

        public void Hide()
        {
            OnHide?.Invoke();
        }
    }
}
