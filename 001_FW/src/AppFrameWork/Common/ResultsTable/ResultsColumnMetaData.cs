/*
 * ResultsColumnMetaData is a mutable description of one results-table column. It holds a key name,
 * a display name, a ResultsTableField type, a format string, visibility, width, a filter flag, the
 * IsWfmLinkRequired flag and a StartIndex/StopIndex pair. The constructors differ only in how many
 * of these they take, and each leaves the rest at fixed defaults.
 */
using System;
namespace AppFrameWork
{
    public class ResultsColumnMetaData
    {
        #region Fixed data members

        private string m_Name;
        private string m_DisplayName;
        private ResultsTableField m_Type;
        private string m_FormatString;
        private bool m_IsWfmLinkRequired;

        /// <summary>
        /// No constructor sets StartIndex or StopIndex, so both start at 0 until assigned through
        /// the properties.
        /// </summary>
        private double m_StartIndex;
        private double m_StopIndex;

        private bool m_Visible;
        private int m_Width;

        private bool m_IsFilterdColumn; 
        #endregion

        #region Public Properties
        
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        }

        public ResultsTableField Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public string FormatString
        {
            get { return m_FormatString; }
            set { m_FormatString = value; }
        }

        public bool IsWfmLinkRequired
        {
            get { return m_IsWfmLinkRequired; }
            set { m_IsWfmLinkRequired = value; }
        }

        public double StartIndex
        {
            get { return m_StartIndex; }
            set { m_StartIndex = value; }
        }

        public double StopIndex
        {
            get { return m_StopIndex; }
            set { m_StopIndex = value; }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        public int ColumnWidth
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public bool IsFilterdColumn
        {
            get { return m_IsFilterdColumn; }
            set { m_IsFilterdColumn = value; }
        }

        #endregion

        /// <summary>
        /// Defaults are empty names, visible, no IsWfmLinkRequired, the STRING type and width 300.
        /// FormatString stays null and the filter flag stays false.
        /// </summary>
        public ResultsColumnMetaData()
        {
            m_Name = "";
            m_DisplayName = "";
            m_Visible = true;
            m_IsWfmLinkRequired = false;
            m_Type = ResultsTableField.STRING;
            m_Width = 300;
        }

        /// <summary>
        /// Width falls back to 300 as in the default constructor, and the filter flag stays false.
        /// </summary>
        public ResultsColumnMetaData(string name, string dispName, bool visible, bool wfmLinkReq, ResultsTableField type)
        {
            m_Name = name;
            m_DisplayName = dispName;
            m_Visible = visible;
            m_IsWfmLinkRequired = wfmLinkReq;
            m_Type = type;
            m_Width = 300;
        }

        public ResultsColumnMetaData(string name, string dispName, bool visible, bool wfmLinkReq, ResultsTableField type,int iWidth)
        {
            m_Name = name;
            m_DisplayName = dispName;
            m_Visible = visible;
            m_IsWfmLinkRequired = wfmLinkReq;
            m_Type = type;
            m_Width = iWidth;
        }

        /// <summary>
        /// This is the only constructor that sets the filter flag; the others leave it false.
        /// </summary>
        public ResultsColumnMetaData(string name, string dispName, bool visible, bool wfmLinkReq, ResultsTableField type, int iWidth, bool bIsFilteredColumn)
        {
            m_Name = name;
            m_DisplayName = dispName;
            m_Visible = visible;
            m_IsWfmLinkRequired = wfmLinkReq;
            m_Type = type;
            m_Width = iWidth;
            m_IsFilterdColumn = bIsFilteredColumn;
        }
    }
}
