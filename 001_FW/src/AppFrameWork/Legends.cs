using System.Drawing;
namespace AppFrameWork
{
    /// <summary>
    /// This is a model class to handle legends.
    /// </summary>
    public class Legends
    {
        /// <summary>
        /// Name of the Legend.
        /// </summary>
        public string Name;

        /// <summary>
        /// Value of the Legend.
        /// </summary>
        public string Value;

        /// <summary>
        /// This is to store the color of a legend
        /// </summary>
        public System.Drawing.Color Color;

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public Legends()
        {
            // Defaults are empty strings rather than null, and White for the color, so a
            // parameterless instance has usable values.
            Name = "";
            Value = "";
            Color = Color.White;
        }

        /// <summary>
        /// Paramterized constructor.
        /// </summary>
        /// <param name="name">Name property</param>
        /// <param name="value">Value property</param>
        /// <param name="color">Color property</param>
        public Legends(string name, string value, System.Drawing.Color color)
        {
            // Values are stored as given. A null name or value is not replaced with an empty
            // string here.
            Name = name;
            Value = value;
            Color = color;
        }
    }
}
