/*
 * Plain data holders: a simple model carries one raw value with an enum tag and a unit, while the
 * complex and info models each hold simple entries plus nested complex entries, so structures can
 * nest to any depth.
 */
using System.Collections.Generic;
using SelvaDex;

namespace NorveVo
{
    public class DpCdfSimpleModel
    {
        public uint Value;
        public DpCdfEnum Enum;
        public MeasurementUnit Units;
        /// <summary>
        /// New entries start as Reserved with no unit.
        /// </summary>
        public DpCdfSimpleModel()
        {
            Enum = DpCdfEnum.Reserved;
            Units = MeasurementUnit.NOT_SET;
        }

        public override string ToString()
        {
            // Prints only the tag, not the value or unit.
            return $"{Enum}";
        }
    }

    public class DpCdfComplexModel
    {
        public List<DpCdfSimpleModel> dpCdfSimpleList;
        public List<DpCdfComplexModel> dpCdfComplexList;

        public DpCdfComplexModel()
        {
            dpCdfSimpleList = new List<DpCdfSimpleModel>();
            dpCdfComplexList = new List<DpCdfComplexModel>();
        }
    }

    public class DpCdfInfoModel
    {
        public List<DpCdfSimpleModel> dpCdfSimpleList;
        public List<DpCdfComplexModel> dpCdfComplexList;

        public DpCdfInfoModel()
        {
            dpCdfSimpleList = new List<DpCdfSimpleModel>();
            dpCdfComplexList = new List<DpCdfComplexModel>();
        }
    }
}
