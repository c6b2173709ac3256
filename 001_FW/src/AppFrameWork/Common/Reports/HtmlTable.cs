/*
 * Plain data types describe an HTML report. HtmlTable holds a list of HtmlRow objects, and each
 * row holds HtmlColumn cells plus link, target, header and title flags. HtmlDetailResult pairs an
 * HtmlTitleAndLink record with a list of HtmlLineDetail lines. Only HtmlColumn does any work: it
 * turns leading and trailing whitespace, plus an extra count, into "&nbsp" entities placed before
 * the text. HtmlTable.AddTableRow is the one builder method; everything else is filled through
 * constructors and settable properties. Lists passed in are stored as the same list objects, not
 * copied.
 */
using System.Collections.Generic;
using System.Drawing;

namespace AppFrameWork
{
    public class HtmlLineDetail
    {
        /// <summary>
        /// String parameters default to the four-letter text "null", not a null reference, and
        /// HtmlRow and AddTableRow use the same text for an absent link.
        /// </summary>
        public HtmlLineDetail(string lineDetail = "null",int noOfSpaces = 0,TestResult testResultDetails = TestResult.NOT_EXECUTED ,string linkDisplayString="null",string linkDataValue="null")
        {
            LineDetail = lineDetail;
            NoOfSpaces = noOfSpaces;
            TestResultDetails = testResultDetails;
            LinkDataValue = linkDataValue;
            LinkDisplayString = linkDisplayString;
        }
        
        public int NoOfSpaces { get; set; }
        public string LinkDisplayString { get; set; }
        public TestResult TestResultDetails { get; set; }
        public string LinkDataValue { get; set; }
        public string LineDetail { get; set; }

        /// <summary>
        /// The constructor never sets this, so it stays null until assigned.
        /// </summary>
        public string ImageLoc {  get; set; }
    }

    public class HtmlTitleAndLink
    {
        #region Properties
        public string HeadDetailData { get; set; }
        public string HeadResultData { get; set; }
        public string Linkdatavalue { get; set; }
        public string Linktargetvalue { get; set; }
        public string ImageLoc { get; set; }
        public TestResult TestResultDetails { get; set; }
        #endregion
        /// <summary>
        /// Leaves every property at its default: strings are null and TestResultDetails holds the
        /// enum's default value.
        /// </summary>
        public HtmlTitleAndLink()
        {
            
        }
    }

    public class HtmlDetailResult
    {
        #region Fields
        public List<HtmlLineDetail> ListHtmlLineDetail;
        #endregion
        /// <summary>
        /// The caller's list object is kept as is, so rows the caller adds to it later also appear
        /// here, and a null argument leaves ListHtmlLineDetail null.
        /// </summary>
        public HtmlDetailResult(HtmlTitleAndLink htmlTitleAndLink,List<HtmlLineDetail> listhtmllinedetail)
        {
            ObjhtmlTitleAndLinkDetail = htmlTitleAndLink;
            ListHtmlLineDetail = new List<HtmlLineDetail>();
            ListHtmlLineDetail = listhtmllinedetail;
        }

        #region Properties
        public string WaveformLoc { get;set; }
        /// <summary>
        /// The private setter means only the constructor assigns it.
        /// </summary>
        public HtmlTitleAndLink ObjhtmlTitleAndLinkDetail { get; private set; }       
        #endregion
    }

    public class HtmlRow
    {
        #region Fields
        public bool IsHeader;
        #endregion
        /// <summary>
        /// The -1 indexes and the "null" text mark a row with no link or target. ColSpan stays 0
        /// here, whereas AddTableRow sets -1 unless told otherwise.
        /// </summary>
        public HtmlRow()
        {
            HtmlColumn = new List<HtmlColumn>();
            LinkIndex = -1;
            TargetIndex = -1;
            LinkDataValue = "null";
            LinkTargetDataValue = "null";
            IsHeader = false;
            IsTitlePacket = false;
        }

        #region Properties
        public List<HtmlColumn> HtmlColumn { get; set; }
        public int ColSpan { get; set; }
        public int LinkIndex { get; set; }
        public int TargetIndex { get; set; }
        public string ImageLinkLoc { get; set; }
        public string LinkDataValue { get; set; }
        public string LinkTargetDataValue { get; set; }

        public bool IsTitlePacket { get; set; }
        #endregion


       
    }

    public class HtmlColumn
    {
        /// <summary>
        /// ColumnData is the original text with one "&amp;nbsp" prefixed for each whitespace
        /// character Trim removes at either end, plus autospace more. Example: "  ab " (length 5)
        /// trims to "ab" (length 2), so with autospace 1 it gets 3 + 1 = 4 entities before the
        /// untrimmed "  ab ". A null columndata throws at the Length call.
        /// </summary>
        public HtmlColumn(string columndata, int columnwidth = 100, int autospace = 0, bool columncolor = false, HorizontalAlign halign = HorizontalAlign.Left, Color backColor = default)
        {
            if (backColor.Name == "0")
                backColor = Color.FromArgb(255, 196, 170, 155);

            string StrTemp = columndata;
            int StrLength1 = StrTemp.Length;
            string Tempdata = columndata.Trim();
            int StrLength2 = Tempdata.Length;
            int space = StrLength1 - StrLength2;
            string IndentData = "";
            if (space > 0)
            {
                for (int i = 0; i < space; i++)
                    IndentData += "&nbsp";
            }
            for (int i = 0; i < autospace; i++)
                IndentData += "&nbsp";
            // The untrimmed text is appended, so the original spaces still follow the entities.
            IndentData = IndentData + columndata;

            this.HAlign = halign;
            this.ColumnWidth = columnwidth;
            this.ColumnData = IndentData;
            this.IsColumnColor = columncolor;
        }

        #region Properties
        public int ColumnWidth { get; set; }
        public string ColumnData { get; set; }
        public bool IsColumnColor { get; set; }
        public HorizontalAlign HAlign { get; set; }
        public string ImageLink { get; set; }
        #endregion
    }

    public class HtmlTable
    {
        /// <summary>
        /// The defaults give a borderless table of width 100 with no cell spacing, padding 2 and an
        /// empty row list.
        /// </summary>
        public HtmlTable(string tablename = "", int width = 100, int border = 0, int cellspacing = 0, int cellpadding = 2)
        {
            this.TableHeader = tablename;
            this.TableData = new List<HtmlRow>();
            this.Width = width;
            this.Border = border;
            this.Cellspacing = cellspacing;
            this.Cellpadding = cellpadding;
        }

        #region Properties
        public int Width { get; set; }
        public int Border { get; set; }
        public int Cellspacing { get; set; }
        public int Cellpadding { get; set; }
        public string TableHeader { get; set; }
        public List<HtmlRow> TableData { get; set; }
        #endregion

        /// <summary>
        /// Wraps the given columns and link settings into one HtmlRow and appends it to TableData,
        /// so rows keep call order. The column list is stored by reference.
        /// </summary>
        public void AddTableRow(List<HtmlColumn> lstHtmlColumn, bool isHeader = false, int linkindex = -1, string linkdatavalue="null", int linktargetndex = -1,string linktargetvalue="null",int colspan = -1,bool isTitlePacket=false)
        {
            HtmlRow tablerow = new HtmlRow {HtmlColumn = lstHtmlColumn,IsHeader = isHeader,LinkIndex = linkindex,LinkDataValue = linkdatavalue,TargetIndex = linktargetndex,LinkTargetDataValue = linktargetvalue,ColSpan = colspan, IsTitlePacket = isTitlePacket};
            this.TableData.Add(tablerow);
        }
    }
}
