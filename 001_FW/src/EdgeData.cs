/*
 * Pairs a numeric edge value with its EdgeType; the default constructor gives 0 and NO_EDGE, and
 * ToString prints only the value.
 */
using System;
using System.Runtime;

namespace AppFrameWork
{
	public class EdgeData {
		private double m_EdgeValue;
		private EdgeType m_Type;

		public double EdgeValue {
			get { return m_EdgeValue; }
			set { m_EdgeValue = value; }
		}
		public EdgeType Type {
			get { return m_Type; }
			set { m_Type = value; }
		}
		public EdgeData() :
			base() {
			m_EdgeValue = 0;
			m_Type = EdgeType.NO_EDGE;
		}
		public EdgeData(double edgeVal, EdgeType type) {
			m_EdgeValue = edgeVal;
			m_Type = type;
		}
		public override string ToString() {
			return m_EdgeValue.ToString();
		}
	}
}
