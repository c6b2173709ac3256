/*
 * Describes one report image: title, description, file location and pixel size.
 */
namespace SelvaDex.ReportHelpers
{
    public class ReportPictureData
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string Location { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
