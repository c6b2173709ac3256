/*
 * Holds one decoded value as a double alongside its raw uint spec value and unit. Values are read
 * through get-only properties and changed only through the Update methods, and the two-argument
 * constructor leaves the unit NOT_SET.
 */
namespace SelvaDex
{
    public class VIFElementClass
    {
        private double _DecodedVal;
        private uint _SpecVal;
        private MeasurementUnit _units;

        public VIFElementClass(double DecodedVal, uint SpecVal, MeasurementUnit unit)
        {
            _DecodedVal = DecodedVal;
            _SpecVal = SpecVal;
            _units = unit;
        }
        public VIFElementClass(double DecodedVal, uint SpecVal)
        {
            _DecodedVal = DecodedVal;
            _SpecVal = SpecVal;
            _units = MeasurementUnit.NOT_SET;
        }
        public double DecodedVal
        {
            get { return _DecodedVal; }
        }

        public uint SpecVal
        {
            get { return _SpecVal; }
        }

        public MeasurementUnit Units
        {
            get { return _units; }
        }

        /// <summary>
        /// The Update methods change this instance in place, so every holder of the reference sees
        /// the new value.
        /// </summary>
        public void UpdateDecodedVal(double din)
        {
            _DecodedVal = din;
        }

        public void UpdateSpecValue(uint uiInp)
        {
            _SpecVal = uiInp;
        }

        public void UpdateUnit(MeasurementUnit uni)
        {
            _units = uni;
        }

    }
}
