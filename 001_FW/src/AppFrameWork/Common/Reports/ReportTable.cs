/*
 * ReportTable builds a plain text table in memory. AddHeader appends a column title and its size
 * to two parallel lists, so HeaderRow[i] and Size[i] describe the same column. AddTableRow appends
 * each row as a list of strings, and nothing checks that a row has one cell per header. The
 * constructor starts with empty lists, an empty title and TableHeadingRequired set to false.
 */
using System.Collections.Generic;

namespace AppFrameWork
{
    public class ReportTable
	{
		#region Fixed data members

		private string m_TableHeader;
		private bool	m_TableHeadingRequired;

		private List<int>					m_Size;
		private List<string>				m_HeaderRow;
		private List<List<string>>		m_TableData;

		#endregion

		#region Public Properties

		public string TableHeader
		{
			get{return m_TableHeader;}
			set{m_TableHeader = value;}
		}

		public bool TableHeadingRequired
		{
			get{return m_TableHeadingRequired;}
			set{m_TableHeadingRequired = value;}
		}

        public List<int> Size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        public List<string> HeaderRow
        {
            get { return m_HeaderRow; }
            set { m_HeaderRow = value; }
        }

        public List<List<string>> TableData
        {
            get { return m_TableData; }
            set { m_TableData = value; }
        }

		#endregion

		public ReportTable()
		{
			m_Size = new List<int>();
			m_HeaderRow = new List<string>();
			m_TableData = new List<List<string>>();
			m_TableHeadingRequired = false;
			m_TableHeader = "";
		}

		public void AddHeader(string headerString, int size)
		{
			m_HeaderRow.Add(headerString);
			m_Size.Add(size);
		}

		public void AddTableRow(List<string> objRow)
		{
			m_TableData.Add(objRow);
		}
	}
}
