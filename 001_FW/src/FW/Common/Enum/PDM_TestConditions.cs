/*
 * PDM test conditions with fixed numbers 0 to 16, each carrying a Description attribute. For
 * members 0 to 15 the Description text equals the member name, so a lookup by name or by
 * Description yields the same string; None (16) has an empty Description.
 */
using System.ComponentModel;

namespace AppFrameWork
{
    public enum PDM_TestConditions
    {
        [Description("Rev2Src")]
        Rev2Src = 0,
        [Description("Rev2Snk")]
        Rev2Snk = 1,
        [Description("Rev3Src")]
        Rev3Src = 2,
        [Description("Rev3Snk")]
        Rev3Snk = 3,
        [Description("Rev3ChkdSrc")]
        Rev3ChkdSrc = 4,
        [Description("Rev3ChkdSnk")]
        Rev3ChkdSnk = 5,
        [Description("Rev3UnchkdSrc")]
        Rev3UnchkdSrc = 6,
        [Description("Rev3UnchkdSnk")]
        Rev3UnchkdSnk = 7,
        [Description("CabFlippedSrc")]
        CabFlippedSrc = 8,
        [Description("CabFlippedSnk")]
        CabFlippedSnk = 9,
        /// <summary>
        /// Members 10 to 15 combine a revision with a Vc level of Min, Mid or Max. Because the
        /// numbers are set explicitly, reordering these lines does not change any value.
        /// </summary>
        [Description("Rev2VcMin")]
        Rev2VcMin = 10,
        [Description("Rev2VcMid")]
        Rev2VcMid = 11,
        [Description("Rev2VcMax")]
        Rev2VcMax = 12,
        [Description("Rev3VcMin")]
        Rev3VcMin = 13,
        [Description("Rev3VcMid")]
        Rev3VcMid = 14,
        [Description("Rev3VcMax")]
        Rev3VcMax = 15,
        [Description("")]
        None = 16,
    }
}
