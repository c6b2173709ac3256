/*
 * Holds a per-instance register metadata list; boolvalue and comboboxId are static and shared
 * across all instances.
 */
using DPAuxDecoder.Models;

namespace SideBandApp.Models
{
    public class SCDCSModel
    {
        public static bool boolvalue { get; set; }
        public static int comboboxId = 0;
        public List<RegisterMetaData> registerMetaDatas = new List<RegisterMetaData>();
    }
}
