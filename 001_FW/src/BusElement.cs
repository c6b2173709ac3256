/*
 * Holds one element of a bus trace: a start and stop position, a string payload, an integer
 * payload kept in m_10BitValue, a descrambled value, a direction flag and a color index. Every
 * constructor goes through Initialze, which sets the direction to true and clears the descrambled
 * value. GetResultTableArray flattens the element into one row for a result table.
 */
using System.Collections;
using System.Runtime;

namespace AppFrameWork {
	public class BusElement : IBusElement {

		/// <summary>
		/// The fields are public and are also wrapped by the properties below, so a write through
		/// either path lands in the same storage.
		/// </summary>
		public int m_DeScrambledValue;
		public string m_Data;
		public int m_10BitValue;
		public double m_StartIndex;
		public double m_StopIndex;
		public bool m_IsRightDirected;
		public byte m_ColorIndex; 

		public int Data_DeScrambledValue	{
			get { return m_DeScrambledValue; }
			set { m_DeScrambledValue = value; }
		}
		public int Data_10BitValue {
			get { return m_10BitValue; }
			set { m_10BitValue = value; }
		}
		public byte ColorIndex {
			get { return m_ColorIndex; }
			set { m_ColorIndex = value; }
		}
		public bool IsRightDirected {
			get { return m_IsRightDirected; }
			set { m_IsRightDirected = value; }
		}
		public double StartIndex {
			get { return m_StartIndex; }
			set { m_StartIndex = value; }
		}
		public double StopIndex {
			get { return m_StopIndex; }
			set { m_StopIndex = value; }
		}
		public string Data {
			get { return m_Data; }
			set { m_Data = value; }
		}

		public BusElement() :
			base() {
			Initialze(0,0,"",0,true,0);
		}
		/// <summary>
		/// Leaves the stop index at 0 and the integer payload at 0.
		/// </summary>
		public BusElement(double index, string data) {
			Initialze(index,0,data,0,true,0);
		}
		public BusElement(double stIndex,double spIndex,string data,byte color) {
			Initialze(stIndex,spIndex,data,0,true,color);
		}
		public BusElement(double stIndex, double spIndex, int data10Bit,byte color) {
			Initialze(stIndex,spIndex,"",data10Bit,true,color);
		}
		public BusElement(double stIndex, double spIndex, int i10BitValue)
		{
			Initialze(stIndex, spIndex, "", i10BitValue, true, 0);
		}
		/// <summary>
		/// Returns five boxed items in a fixed order: start, stop, Data, direction, color. The two
		/// integer payloads are not part of the row, and an override can extend or replace it.
		/// </summary>
		public virtual ArrayList GetResultTableArray() {
			ArrayList retList = new ArrayList();

			retList.Add(m_StartIndex);
			retList.Add(m_StopIndex);
			retList.Add(Data);
			retList.Add(IsRightDirected);
			retList.Add(ColorIndex);

			return retList;
		}
		public void Initialze(double stIndex,double spIndex,string strData,int i10BitValue,bool IsRight,byte color)
		{
			m_Data = strData;
			m_StartIndex = stIndex;
			m_StopIndex = spIndex;
			m_IsRightDirected = IsRight;
			m_ColorIndex = color;
			m_10BitValue = i10BitValue;
			m_DeScrambledValue = 0;
		}

	}
}
