/*
 * Holds one group's start and stop times and its first and last sample values.
 */
namespace AppFrameWork
{
	public class QDDetails
	{
		public double QDGroupStartTime;
		public double QDGroupStopTime;
		public double QDGroupFirstSampleValue;
		public double QDGroupLastSampleValue;
		public int QDGroupFileOffset;
		public int QDGroupSize;

		/// <summary>
		/// Also stores the group's file offset and size; only copies its arguments.
		/// </summary>
		public QDDetails(double groupStatTime,double groupStopTime, double firstSampelValue, double lastSampleValue, int fileOffset, int qdGroupCount)
		{
			QDGroupStartTime = groupStatTime;
			QDGroupStopTime = groupStopTime;
			QDGroupFirstSampleValue = firstSampelValue;
			QDGroupLastSampleValue = lastSampleValue;
			QDGroupFileOffset = fileOffset;
			QDGroupSize = qdGroupCount;
		}
	}
}
