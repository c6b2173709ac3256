/*
 * Holds the settings that describe a waveform file: scaling (YMult, YOffset, vertical gain and
 * division), timing (sample interval, trigger position and delay), record length, and a set of
 * byte offsets into a file header. The constructor fills in defaults. The WfmType setter rewrites
 * the scaling defaults and the header offsets, and applies a second table for types 2 and 3. That
 * setter also resets YMult, YOffset and SampleInterval, so set WfmType before storing any values
 * read from a file. CsvWfmFormat, below, stores SampleInterval and RecordLength here and reads
 * back TriggerPosition and DataStartOffset.
 */
using System.Runtime;

namespace AppFrameWork {
	public class CsvWfmFileDescriptor {
		private int m_NumberOfBytesPerSample;
		private int m_LengthTillEOF;
		private bool m_IsFastFrameCapture;
		private int m_CurveBufferStartLocation;
		private double m_TriggerPosition;
		private double m_TriggerDelay;
		private double m_VerticalGain;
		private double m_YVerticalDivison;
		private int m_WfmType; // 0 = NONE, 1 = 8bit, 2= 16 bit, 3 = 32 bit
		private double m_SampleInterval;
		private double m_YOffset;
		private double m_YMult;
		private long m_RecordLength;
		private bool m_IsFastAcqWfm;
		private int m_OffsetToEOFLocation;
		private int m_OffsetToBytePerPoint;
		private int m_OffsetToCurveBuffer;
		private int m_OffsetToVerticalGain;
		private int m_OffsetToVertOffset;
		private int m_OffsetToTriggerPosition;
		private int m_OffsetToTriggerDelay;
		private int m_OffsetToSampleInterval;
		private int m_OffsetToRecordLength;
		private int m_DataStartOffset;
		/// <summary>
		/// Neither the constructor nor the WfmType setter sets this, so it stays 0 unless it is
		/// assigned.
		/// </summary>
		private double m_OffsetToTotalVerticalDivision;
		private int m_FastAcqNumberOfFrames;
		private int m_OffsetToFFDetails;
		private int m_OffsetToNumberOFAcqFastFrames;
		private int m_OffsetToFastFrameTriggerTimeStamp;

		public int NumberOfBytesPerSample
		{
			get { return m_NumberOfBytesPerSample; }
			set { m_NumberOfBytesPerSample = value; }
		}
		public int LengthTillEOF {
			get { return m_LengthTillEOF; }
			set { m_LengthTillEOF = value; }
		}
		/// <summary>
		/// This property is private, so only this class can read or change the flag.
		/// </summary>
		private bool IsFastFrameCapture {
			get { return m_IsFastFrameCapture; }
			set { m_IsFastFrameCapture = value; }
		}
		public int CurveBufferStartLocation {
			get { return m_CurveBufferStartLocation; }
			set { m_CurveBufferStartLocation = value; }
		}
		public double TriggerPosition {
			get { return m_TriggerPosition; }
			set { m_TriggerPosition = value; }
		}
		public double TriggerDelay {
			get { return m_TriggerDelay; }
			set { m_TriggerDelay = value; }
		}
		public double YVerticalDivison {
			get { return m_YVerticalDivison; }
			set { m_YVerticalDivison = value; }
		}
		public double VerticalGain {
			get { return m_VerticalGain; }
			set { m_VerticalGain = value; }
		}

		/// <summary>
		/// These defaults differ from the setter's: here DataStartOffset is 0 and YVerticalDivison
		/// is 1. The setter gives 804 and 256 for any type other than 2 or 3.
		/// </summary>
		public CsvWfmFileDescriptor() :
			base() {

			// This assigns the field directly, so the setter's offset table is not applied. A
			// later WfmType = 1 would change DataStartOffset to 804 and YVerticalDivison to 256.
			m_WfmType = 1;
			m_SampleInterval = 1;
			m_YMult = 1;
			m_VerticalGain = 1;
			m_YOffset = 0;
			m_LengthTillEOF = 0;
			m_NumberOfBytesPerSample = 1;
			m_RecordLength = 1000;
			m_LengthTillEOF = 0;
			m_IsFastFrameCapture = false;
			m_CurveBufferStartLocation = 0;
			m_TriggerPosition = 0;
			m_OffsetToEOFLocation = 11;
			m_OffsetToBytePerPoint = 15;
			m_OffsetToCurveBuffer = 16;
			m_OffsetToVerticalGain = 166;
			m_OffsetToVertOffset = 174;
			m_OffsetToTriggerPosition = 306;
			m_OffsetToTriggerDelay = 314;
			m_OffsetToSampleInterval = 478;
			m_OffsetToRecordLength = 494;
			m_DataStartOffset = 0;
			m_OffsetToNumberOFAcqFastFrames = 72;
			m_OffsetToFFDetails = 78;
			m_OffsetToNumberOFAcqFastFrames = 150;
			m_OffsetToFastFrameTriggerTimeStamp = 820;
			m_YVerticalDivison = 1;
		}

		/// <summary>
		/// Every assignment first restores the base table and then overrides it for types 2 and 3.
		/// Any other value, including 0 and 1, keeps the base table.
		/// </summary>
		public int WfmType {
			get { return m_WfmType; }
			set {
				m_WfmType = value;

				// These four values are reset as well, so values read from a file must be stored
				// after WfmType is set, or they are overwritten.
				m_YMult = 1;
				m_YOffset = 0;
				m_YVerticalDivison = 256;
				m_SampleInterval = 1;

				// initialise the header offsets..
				m_OffsetToEOFLocation = 11;
				m_OffsetToBytePerPoint = 15;
				m_OffsetToCurveBuffer = 16;
				m_OffsetToVerticalGain = 166;
				m_OffsetToVertOffset = 174;
				m_OffsetToTriggerPosition = 306;
				m_OffsetToTriggerDelay = 314;
				m_OffsetToSampleInterval = 478;
				m_OffsetToRecordLength = 494;
				m_DataStartOffset = 804;
				m_OffsetToNumberOFAcqFastFrames = 72;
				m_OffsetToFFDetails = 78;
				m_OffsetToNumberOFAcqFastFrames = 150;
				m_OffsetToFastFrameTriggerTimeStamp = 820;

				// then redefine as per Wfm Format
				if (m_WfmType == 2) {
					// 2 bytes per sample
					m_YVerticalDivison = 1;
					// Type 2 moves each offset assigned here 2 bytes later than the base table,
					// for example vertical gain from 166 to 168 and data start from 804 to 806.
					// Offsets not assigned here keep their base values.
					m_OffsetToVerticalGain = 168;
					m_OffsetToVertOffset = 176;
					m_OffsetToTriggerPosition = 308;
					m_OffsetToTriggerDelay = 316;
					m_OffsetToSampleInterval = 480;
					m_OffsetToRecordLength = 496;
					m_DataStartOffset = 806;
					m_OffsetToFastFrameTriggerTimeStamp = 822;
				}
				else if (m_WfmType == 3) {
					// 4 bytes per sample
					m_YVerticalDivison = 1;
					// Type 3 moves the offsets by varying amounts: vertical gain and offset by 2,
					// the trigger fields by 6, sample interval and record length by 10, and data
					// start by 34 to 838.
					m_OffsetToVerticalGain = 168;
					m_OffsetToVertOffset = 176;
					m_OffsetToTriggerPosition = 312;
					m_OffsetToTriggerDelay = 320;
					m_OffsetToSampleInterval = 488;
					m_OffsetToRecordLength = 504;
					m_DataStartOffset = 838;
					m_OffsetToFastFrameTriggerTimeStamp = 838;
				}
			}
		}
		/// <summary>
		/// CsvWfmFormat stores the parsed header sample interval here and copies it into its
		/// SampleRate.
		/// </summary>
		public double SampleInterval {
			get { return m_SampleInterval; }
			set { m_SampleInterval = value; }
		}
		public double YOffset {
			get { return m_YOffset; }
			set { m_YOffset = value; }
		}
		public double YMult {
			get { return m_YMult; }
			set { m_YMult = value; }
		}
		/// <summary>
		/// Defaults to 1000. CsvWfmFormat stores the parsed record length here after truncating it
		/// to a whole number.
		/// </summary>
		public long RecordLength {
			get { return m_RecordLength; }
			set { m_RecordLength = value; }
		}
		public bool IsFastAcqWfm {
			get { return m_IsFastAcqWfm; }
			set { m_IsFastAcqWfm = value; }
		}
		public int OffsetToEofLocation {
			get { return m_OffsetToEOFLocation; }
			set { m_OffsetToEOFLocation = value; }
		}
		public int OffsetToBytePerPoint {
			get { return m_OffsetToBytePerPoint; }
			set { m_OffsetToBytePerPoint = value; }
		}
		public int OffsetToCurveBuffer {
			get { return m_OffsetToCurveBuffer; }
			set { m_OffsetToCurveBuffer = value; }
		}
		public int OffsetToVerticalGain {
			get { return m_OffsetToVerticalGain; }
			set { m_OffsetToVerticalGain = value; }
		}
		public int OffsetToVertOffset {
			get { return m_OffsetToVertOffset; }
			set { m_OffsetToVertOffset = value; }
		}
		public int OffsetTriggerPosition {
			get { return m_OffsetToTriggerPosition; }
			set { m_OffsetToTriggerPosition = value; }
		}
		public int OffsetToTriggerDelay {
			get { return m_OffsetToTriggerDelay; }
			set { m_OffsetToTriggerDelay = value; }
		}
		public int OffsetToSampleInterval {
			get { return m_OffsetToSampleInterval; }
			set { m_OffsetToSampleInterval = value; }
		}
		public int OffsetToRecordLength {
			get { return m_OffsetToRecordLength; }
			set { m_OffsetToRecordLength = value; }
		}
		/// <summary>
		/// CsvWfmFormat seeks its reader to this byte offset before it starts counting sample
		/// lines.
		/// </summary>
		public int DataStartOffset {
			get { return m_DataStartOffset; }
			set { m_DataStartOffset = value; }
		}
		public double OffsetToTotalVerticalDivision {
			get { return m_OffsetToTotalVerticalDivision; }
			set { m_OffsetToTotalVerticalDivision = value; }
		}
		public int FastAcqNumberOfFrames {
			get { return m_FastAcqNumberOfFrames; }
			set { m_FastAcqNumberOfFrames = value; }
		}
		public int OffsetToFFDetails {
			get { return m_OffsetToFFDetails; }
			set { m_OffsetToFFDetails = value; }
		}
		public int OffsetToNumberOFAcqFastFrames {
			get { return m_OffsetToNumberOFAcqFastFrames; }
			set { m_OffsetToNumberOFAcqFastFrames = value; }
		}
		public int OffsetToFastFrameTriggerTimeStamp {
			get { return m_OffsetToFastFrameTriggerTimeStamp; }
			set { m_OffsetToFastFrameTriggerTimeStamp = value; }
		}
	}

}
