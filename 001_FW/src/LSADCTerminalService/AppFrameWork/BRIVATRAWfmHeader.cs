/*
 * Converts a waveform file header between its public fields and a byte buffer, with each field at
 * a fixed byte offset. To load, the byte[] constructor calls ParseHeader(byte[]), which fills the
 * fields from m_HeaderBuffer through ParseHeader() and then passes the channel calibration to
 * FWHost's RTDataManager. To save, the default constructor allocates a 200-byte buffer, the caller
 * sets fields (calibration through AddCalibrationData), and WriteHeaderInBuffer encodes them.
 * ParseHeader and WriteHeaderInBuffer share m_HeaderBuffer and must use the same offsets and
 * widths.
 */
using System;
using System.Linq;
using System.Text;

namespace AppFrameWork
{
	public class BRIVATRAWfmHeader
	{
		
		/// <summary>
		/// Only the first 11 UTF-8 bytes are stored and read back, so a longer string such as the
		/// default one comes back as its first 11 characters.
		/// </summary>
		public string FmtVersion;
		public BRIVATRAWfmType WfmType;
		public long RecordLength;
		public long RecordLengthNormalized;
		public double SampleIntervel;

		/// <summary>
		/// Fields fill bytes 0 to 155, so the buffer needs at least 156 bytes; bytes 134 to 139,
		/// and those from 156 on, are never read or written.
		/// </summary>
		public byte[] m_HeaderBuffer;
		/// <summary>
		/// Sizes the buffer in the default constructor; the value is also stored at bytes 27 to 28,
		/// and parsing replaces it with the stored one.
		/// </summary>
		public short Offset = 200;
		public short BitesPerPoint = 64;
		public double TriggerPosition ;
		public double ADCMultiplyer = 10.0;
		public bool IscurrentFactor = false;
		public double ADCoffetValue ;
		public double StartTime = -1;
		public double StopTime = -1;

		public double ADCsampleRate;
		public double ADCsampleRateInTicks = 0.0;
		public long StartTickIndex = 0;
		public long StopTickIndex = 0;

		public int subSampleRatio ;
		public int TimeStampIncrementPerSample;
		public double CableComponsation = 0.0;

		public short ChannelNumber = 0;
		public double ChannelCaliConstant = 0.0;
		public double ChannelCaliGradient = 0.0;

		public BRIVATRAWfmHeader()
		{
			m_HeaderBuffer = new byte[this.Offset];
			FmtVersion = "##BRIVATRA:001##";
			// Overrides the field initializer of 64, so a new header reports 12.
			this.BitesPerPoint = 12;
		}
		public BRIVATRAWfmHeader(byte[] headerBytes)
		{
			m_HeaderBuffer = headerBytes;
			// This call sets m_HeaderBuffer again and also registers the calibration data.
			this.ParseHeader(headerBytes);
		}
		public bool ParseHeader()
		{
			bool rc = true;
			try
			{
				// Numbers are decoded with BitConverter in the machine's byte order, matching how
				// WriteHeaderInBuffer encodes them.
				this.FmtVersion = System.Text.Encoding.UTF8.GetString(this.m_HeaderBuffer, 0, 11);
				this.RecordLength = BitConverter.ToInt64(this.m_HeaderBuffer, 11);
				this.SampleIntervel = BitConverter.ToDouble(this.m_HeaderBuffer, 19);
				this.Offset = BitConverter.ToInt16(this.m_HeaderBuffer, 27);
				this.TriggerPosition = BitConverter.ToDouble(this.m_HeaderBuffer, 29);
				this.BitesPerPoint = BitConverter.ToInt16(this.m_HeaderBuffer, 37);
				this.ADCMultiplyer = BitConverter.ToDouble(this.m_HeaderBuffer, 39);
				this.IscurrentFactor =BitConverter.ToBoolean(this.m_HeaderBuffer, 47);
				this.ADCoffetValue = BitConverter.ToDouble(this.m_HeaderBuffer, 48);
				this.StartTime = BitConverter.ToDouble(this.m_HeaderBuffer, 56);
				this.StopTime = BitConverter.ToDouble(this.m_HeaderBuffer, 64);
				this.ADCsampleRate = BitConverter.ToDouble(this.m_HeaderBuffer, 72);
				this.subSampleRatio = BitConverter.ToInt32(this.m_HeaderBuffer, 80);
				this.TimeStampIncrementPerSample = BitConverter.ToInt32(this.m_HeaderBuffer, 84);
				// An int that matches no named member still converts without error.
				this.WfmType = (BRIVATRAWfmType)Enum.ToObject(typeof(BRIVATRAWfmType), BitConverter.ToInt32(this.m_HeaderBuffer, 88));
				this.RecordLengthNormalized =  BitConverter.ToInt64(this.m_HeaderBuffer, 92);
				this.ADCsampleRateInTicks =  BitConverter.ToDouble(this.m_HeaderBuffer, 100);
				this.StartTickIndex =  BitConverter.ToInt64(this.m_HeaderBuffer, 108);
				this.StopTickIndex =  BitConverter.ToInt64(this.m_HeaderBuffer, 116);
				this.CableComponsation = BitConverter.ToDouble(this.m_HeaderBuffer, 124);
				this.ChannelNumber = BitConverter.ToInt16(this.m_HeaderBuffer, 132);
				this.ChannelCaliConstant =  BitConverter.ToDouble(this.m_HeaderBuffer, 140);
				this.ChannelCaliGradient =  BitConverter.ToDouble(this.m_HeaderBuffer, 148);
			
				string strData =  $"Channel Number {(LSADC_Channel)((int)ChannelNumber)} {ChannelNumber}, {ChannelCaliConstant}, {ChannelCaliGradient}";
				FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.DEBUG,"Load capture file " + strData , DebLogIdentifierHost.TraceFile);
			}
			catch (Exception e)
			{
				// A null or short buffer lands here: fields read before the failing one keep their
				// new values, later ones keep their old values, and rc stays true.
				FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "BRIVATRA-WFM waveform header mismatch ! " + e.ToString(), DebLogIdentifierHost.NONE);
			}
			return rc;
		}

		/// <summary>
		/// Always returns true, and calibration is registered even after a parse exception, using
		/// whatever channel values the fields hold at that point.
		/// </summary>
		public bool ParseHeader(byte[] headerBytes)
		{
			bool rc = true;
			this.m_HeaderBuffer = headerBytes;
			ParseHeader();
			AddCalibrationDataIntoRTDataManager();
			return rc;
		}

		/// <summary>
		/// Writes each field at the offset ParseHeader reads it from and leaves other bytes
		/// unchanged. rc is never set, so the method returns false. BlockCopy throws, with no catch
		/// here, if FmtVersion encodes to fewer than 11 bytes or the buffer holds fewer than 156.
		/// </summary>
		public bool WriteHeaderInBuffer()
		{
			bool rc = false;

			Encoding enc = System.Text.Encoding.UTF8;
			byte[] fmtBytes = enc.GetBytes(this.FmtVersion);
			byte[] recordLengBytes = BitConverter.GetBytes(this.RecordLength);
			byte[] sampIntervel = BitConverter.GetBytes(this.SampleIntervel);
			byte[] offset = BitConverter.GetBytes(this.Offset);
			byte[] triggerPos = BitConverter.GetBytes(this.TriggerPosition);
			byte[] bitesPerPoint = BitConverter.GetBytes(this.BitesPerPoint);
			byte[] adcMuiltiplyer = BitConverter.GetBytes(this.ADCMultiplyer);
			byte[] iscurrent = BitConverter.GetBytes(this.IscurrentFactor);
			byte[] adcOffset = BitConverter.GetBytes(this.ADCoffetValue);
			byte[] startTime = BitConverter.GetBytes(this.StartTime);
			byte[] stopTime = BitConverter.GetBytes(this.StopTime);
			byte[] adcSampleRate = BitConverter.GetBytes(this.ADCsampleRate);
			byte[] subSampleRatio = BitConverter.GetBytes(this.subSampleRatio);
			byte[] timeStampIncrement = BitConverter.GetBytes(this.TimeStampIncrementPerSample);
			byte[] dataType = BitConverter.GetBytes((int)this.WfmType);

			byte[] recordLengthTrimmed = BitConverter.GetBytes(this.RecordLengthNormalized);

			byte[] adcSampleRateinTicks = BitConverter.GetBytes(this.ADCsampleRateInTicks);
			byte[] startTick = BitConverter.GetBytes(this.StartTickIndex);
			byte[] stopTick = BitConverter.GetBytes(this.StopTickIndex);

			byte[] cableCompansation = BitConverter.GetBytes(this.CableComponsation);
			byte[] chanelIndex = BitConverter.GetBytes(this.ChannelNumber);
			byte[] caliConstant = BitConverter.GetBytes(this.ChannelCaliConstant);
			byte[] caliGradient = BitConverter.GetBytes(this.ChannelCaliGradient);


			Buffer.BlockCopy(fmtBytes, 0, this.m_HeaderBuffer, 0, 11);
			Buffer.BlockCopy(recordLengBytes, 0, this.m_HeaderBuffer, 11, 8);
			Buffer.BlockCopy(sampIntervel, 0, this.m_HeaderBuffer, 19, 8);
			Buffer.BlockCopy(offset, 0, this.m_HeaderBuffer, 27, 2);
			Buffer.BlockCopy(triggerPos, 0, this.m_HeaderBuffer, 29, 8);
			Buffer.BlockCopy(bitesPerPoint, 0, this.m_HeaderBuffer, 37, 2);
			Buffer.BlockCopy(adcMuiltiplyer, 0, this.m_HeaderBuffer, 39, 8);
			Buffer.BlockCopy(iscurrent, 0, this.m_HeaderBuffer, 47, 1);
			Buffer.BlockCopy(adcOffset, 0, this.m_HeaderBuffer, 48, 8);
			Buffer.BlockCopy(startTime, 0, this.m_HeaderBuffer, 56, 8);
			Buffer.BlockCopy(stopTime, 0, this.m_HeaderBuffer, 64, 8);
			Buffer.BlockCopy(adcSampleRate, 0, this.m_HeaderBuffer, 72, 8);
			Buffer.BlockCopy(subSampleRatio, 0, this.m_HeaderBuffer, 80, 4);
			Buffer.BlockCopy(timeStampIncrement, 0, this.m_HeaderBuffer, 84, 4);
			Buffer.BlockCopy(dataType, 0, this.m_HeaderBuffer, 88, 4);
			Buffer.BlockCopy(recordLengthTrimmed, 0, this.m_HeaderBuffer, 92, 8);
			Buffer.BlockCopy(adcSampleRateinTicks, 0, this.m_HeaderBuffer, 100, 8);
			Buffer.BlockCopy(startTick, 0, this.m_HeaderBuffer, 108, 8);
			Buffer.BlockCopy(stopTick, 0, this.m_HeaderBuffer, 116, 8);
			Buffer.BlockCopy(cableCompansation, 0, this.m_HeaderBuffer, 124, 8);
			Buffer.BlockCopy(chanelIndex, 0, this.m_HeaderBuffer, 132, 2);
			Buffer.BlockCopy(caliConstant, 0, this.m_HeaderBuffer, 140, 8);
			Buffer.BlockCopy(caliGradient, 0, this.m_HeaderBuffer, 148, 8);

			return rc;
		}

		
		/// <summary>
		/// Stores this header's calibration in the shared RTDataManager and replaces any entry
		/// already there for the channel; a zero gradient is instead reported to status and to the
		/// log.
		/// </summary>
		private void AddCalibrationDataIntoRTDataManager()
		{
			//Ignore adding time channel calibration data to RTDataManager
			if (ChannelNumber != (short)LSADC_Channel.Time)
			{
				//Ignore adding Undefined (0) channel calibration to RTDataManager
				if (ChannelCaliGradient != 0.0)
				{
					// ContainsKey decides between overwriting the channel's entry and adding a new
					// one.
					if (FWAppObj.FWHost.RTDataManager.ChannelCalibrationInfo.ContainsKey((LSADCChannel)((int)ChannelNumber)))
					{
						FWAppObj.FWHost.RTDataManager.ChannelCalibrationInfo[(LSADCChannel)((int)ChannelNumber)] = new CalibrationData((LSADCChannel)((int)this.ChannelNumber), this.ChannelCaliConstant, this.ChannelCaliGradient);
					}
					else
					{
						FWAppObj.FWHost.RTDataManager.ChannelCalibrationInfo.Add((LSADCChannel)((int)ChannelNumber), new CalibrationData((LSADCChannel)((int)this.ChannelNumber), this.ChannelCaliConstant, this.ChannelCaliGradient));					
					}

					// Set after either branch has put the entry in place, since the
					// CalibrationData constructor takes no cable value.
					FWAppObj.FWHost.RTDataManager.ChannelCalibrationInfo[(LSADCChannel)((int)ChannelNumber)].CableComponsation = this.CableComponsation;			
				}
				else
				{
					FWAppObj.FWHost.UpdateStatusDelegate(new StatusObject("Error in calibration values stored in waveformfile, Application may not be able to plot waveform data !", 5));
					FWAppObj.FWHost.WriteToDebugLogger(DebugModeType.STATUS, "BRIVATRAWfmHeader-> Error while reading calibration values from file !", DebLogIdentifierHost.NONE);
				}
			}
		}
		/// <summary>
		/// Only sets fields; the values reach neither RTDataManager nor the buffer until
		/// WriteHeaderInBuffer runs. The cast to short wraps channel numbers above 32767.
		/// </summary>
		public void AddCalibrationData(int channelNumber, double constantOffset, double gradient, double cableCompansation)
		{
			this.ChannelNumber = (short)channelNumber;
			this.ChannelCaliConstant = constantOffset;
			this.ChannelCaliGradient = gradient;
			CableComponsation = cableCompansation;
		}
	}
}
