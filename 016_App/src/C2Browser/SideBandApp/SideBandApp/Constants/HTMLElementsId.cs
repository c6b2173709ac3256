/*
 * Holds the HTML element id used for the tree table's scroll bar.
 */
namespace SideBandApp.Constants
{
    public static class HTMLElementsId
    {
        public static readonly string TreeTableScrollBarId = "ex3";
    }
}
