/*
 * Describes a threshold crossing: an edge type, a reference level and a hysteresis band around it,
 * given either in absolute units or as percentages of a high-to-low span. Changing Reference or
 * Hysterisis later does not recompute HighRef or LowRef.
 */
using System;
using System.Runtime;

namespace AppFrameWork {

	public class Edge {

		private EdgeType m_Type;
		private double m_Reference;
		private double m_Hysterisis;
		private double m_HighRef;
		private double m_LowRef;

		public EdgeType Type {
			get { return m_Type; }
			set { m_Type = value; }
		}
		public double Reference {
			get { return m_Reference; }
			set { m_Reference = value; }
		}
		public double Hysterisis {
			get { return m_Hysterisis; }
			set { m_Hysterisis = value; }
		}
		public Edge(double absReference, double absHysterisys, EdgeType edgeType) {
			m_Reference = absReference;
			m_Hysterisis = absHysterisys;
			m_HighRef = m_Reference + m_Hysterisis;
			m_LowRef = m_Reference - m_Hysterisis;

			m_Type = edgeType;
		}
		/// <summary>
		/// Example: high 5, low 0, 50 percent and 10 percent give a reference of 2.5, a hysteresis
		/// of 0.5, HighRef 3.0 and LowRef 2.0.
		/// </summary>
		public Edge(double percentReference, double percentHysterisys, 
			double high, double low, EdgeType edgeType) {
			m_Reference = low + ((high - low) * (percentReference / 100.0));
			m_Hysterisis = Math.Abs((high - low) * (percentHysterisys / 100.0));
			m_HighRef = m_Reference + m_Hysterisis;
			m_LowRef = m_Reference - m_Hysterisis;

			m_Type = edgeType;
		}
		public double HighRef {
			get { return m_HighRef; }
			set { m_HighRef = value; }
		}
		public double LowRef {
			get { return m_LowRef; }
			set { m_LowRef = value; }
		}
	}

}
