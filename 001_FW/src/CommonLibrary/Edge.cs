/*
 * Stores a reference level and hysteresis for edge crossings, with LowRef and HighRef computed
 * once as Reference minus and plus Hysterisis.
 */
using System;


namespace AppFrameWork
{
    public class Edge
    {
        public double LowRef;
        public double HighRef;
        public double Reference;
        public double Hysterisis;
        private EdgeType m_Type;

        public Edge(double r, double h, EdgeType sigType)
        {
            this.Reference = r;
	        this.Hysterisis = h;
	        this.Type = sigType;
	        // For example, r = 2 and h = 1 give LowRef 1 and HighRef 3; setting Reference or
	        // Hysterisis later leaves these unchanged.
	        this.LowRef = r - h;
            this.HighRef = r + h;
        }

        public EdgeType Type { get => m_Type; set => m_Type = value; }
    }
}
