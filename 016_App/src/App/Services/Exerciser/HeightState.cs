/*
 * Immutable holder for a CSS height style string, set only by the constructor.
 */
namespace SideBandApp.Models.Exerciser
{
    public class HeightState
    {
        public string Height { get; }
        public HeightState(string height)
        {
            Height = height;
        }
    }
}
