/*
 * Keeps the full type names of VIFElementClass and VIFElementType as static strings.
 */
using System;

namespace SelvaDex
{
    public class VIFDescConstants
    {
        public static String strVIFElementClass = typeof(VIFElementClass).ToString();
        public static String strVIFElementType = typeof(VIFElementType).ToString();

        public VIFDescConstants()
        {
           
        }
    }
}
