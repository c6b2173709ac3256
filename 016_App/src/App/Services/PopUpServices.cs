/*
 * Describes a popup dialog through a title, message, icon, image path, buttons and save flags, and
 * is built by two static factories.
 */
namespace SideBandApp.Models
{
    public class PopUpModal
    {
        public string PopupImagePath { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }

        public bool SaveWithFileName { get; set; }

        public bool SaveWithFile { get; set; }

        public PopUpButtons Buttons { get; set; }

        /// <summary>
        /// The icon defaults to PopUpIcon.None when the object is created directly.
        /// </summary>
        public PopUpIcon PopUpIconInput { get; set; } = PopUpIcon.None;

        /// <summary>
        /// Copies the arguments into a new instance; savewithfilename goes to SaveWithFileName, and
        /// SaveWithFile stays false.
        /// </summary>
        public static PopUpModal GetPopUpValues(string title, string message, PopUpIcon icon, string imagePath, PopUpButtons buttons, bool savewithfilename)
        {
            PopUpModal popupmodel = new PopUpModal();
            popupmodel.Title = title;
            popupmodel.Message = message;
            popupmodel.PopUpIconInput = icon;
            popupmodel.PopupImagePath = imagePath;
            popupmodel.Buttons = buttons;
            popupmodel.SaveWithFileName = savewithfilename;
            return popupmodel;
        }


		/// <summary>
		/// Same as GetPopUpValues, except that savewithfilename goes to SaveWithFile and
		/// SaveWithFileName stays false. Callers must pick the factory that matches the flag they
		/// later read.
		/// </summary>
		public static PopUpModal GetPopUpValue(string title, string message, PopUpIcon icon, string imagePath, PopUpButtons buttons, bool savewithfilename)
		{
			PopUpModal popupmodel = new PopUpModal();
			popupmodel.Title = title;
			popupmodel.Message = message;
			popupmodel.PopUpIconInput = icon;
			popupmodel.PopupImagePath = imagePath;
			popupmodel.Buttons = buttons;
			popupmodel.SaveWithFile = savewithfilename;
			return popupmodel;
		}
	}
}
