/*
 * Collects measurement readings as channel and value pairs in insertion order, with duplicate
 * channels allowed. The list is created in the constructor, so AddKeyValuePairs can append right
 * after construction.
 */
using SelvaDex;
using System;
using System.Collections.Generic;

namespace NorveVo
{
    public class MessageVoltCurrent
    {
        public List<MeasurementKeyValuePair> KeyValuePairs = null;
        public MessageVoltCurrent()
        {
            this.KeyValuePairs = new List<MeasurementKeyValuePair>();
        }
        public void AddKeyValuePairs(MeasurementKeyValuePair KeyValuePair)
        {
            KeyValuePairs.Add(KeyValuePair);
        }

    }
    public class MeasurementKeyValuePair
    {
       public MeasurementChannel measCH = MeasurementChannel.NONE;
       /// <summary>
       /// The constructor always assigns both fields, so these initial values are replaced.
       /// </summary>
       public double measurmentValue = Double.NaN;
       public MeasurementKeyValuePair(MeasurementChannel channel, double value)
        {
            this.measCH = channel;
            this.measurmentValue = value;
        }
   }
}
