using System.Linq;

namespace AppFrameWork
{
    /// <summary>
    /// RefType and ReferenceType share names and values, so a cast between them keeps the meaning.
    /// </summary>
    public enum RefType
    {
        ABSOLUTE = 0,   // When value is max offset from nominal
        PERCENTAGE = 1
    }

    public enum ReferenceType
    {
        ABSOLUTE = 0,   // When value is max offset from nominal
        PERCENTAGE = 1
    }
}
