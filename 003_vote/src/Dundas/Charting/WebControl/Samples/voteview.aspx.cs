/*
 * Shows one poll's results as a pie chart. It reads the poll's title, option text and vote counts
 * from vote.Mdb by the voteid query value, then splits the '|'-separated option and count strings
 * into parallel arrays that feed one pie series on Chart1. Each slice and legend entry links back
 * to this page with the same voteid and the point's index in pointIndex. On that request, the
 * matching slice is drawn exploded.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Drawing;
using Dundas.Charting.WebControl;

namespace Dundas.Charting.WebControl.Samples
{
    /// <summary>
    /// 以饼图显示投票结果，点击扇区将其分离显示
    /// </summary>
    public class ImageMapPieToolTip : System.Web.UI.Page
    {
        protected Chart Chart1;

        private void Page_Load(object sender, EventArgs e)
        {
            // A missing voteid makes the indexer return null, so ToString throws here. A
            // non-numeric voteid fails in Convert.ToInt32 below.
            string voteId = Request.QueryString["voteid"].ToString();
            string connString = "provider=Microsoft.jet.OLEDB.4.0;data Source=" + Server.MapPath("vote.Mdb") + ";";
            string sqlstr = "select votenum,vote,votetitle from vote where voteid=?";
            OleDbConnection myConn = new OleDbConnection(connString);
            OleDbCommand myComm = new OleDbCommand(sqlstr, myConn);
            myComm.Parameters.Add(new OleDbParameter("?", Convert.ToInt32(voteId)));
            myConn.Open();
            OleDbDataReader myReader = null;
            myReader = myComm.ExecuteReader();
            // The result of Read is not checked, so when no row matches, the field reads below
            // throw.
            myReader.Read();
            // There are fixed 50 slots. A poll with more options, or with fewer counts than
            // options, throws inside the loop.
            double[] values = new double[50];
            string[] labels = new string[50];
            string voteText = "";
            // Appending to "" turns a DBNull field into an empty string instead of failing.
            voteText = voteText + myReader["vote"];
            string title = "";
            title = title + myReader["votetitle"];
            string voteNum = "";
            voteNum = voteNum + myReader["votenum"];
            string[] options;
            string[] counts;
            int index;
            Series series;
            int pointIndex;
            // For example, vote "Yes|No" and votenum "3|5" give labels {Yes, No} and values {3,
            // 5}, paired by position.
            options = voteText.Split(new char[] { '|' });
            counts = voteNum.Split(new char[] { '|' });
            for (index = 0; index < options.Length; index++)
            {
                values[index] = Convert.ToInt64(counts[index]);
                labels[index] = options[index];
            }
            myReader.Close();
            myConn.Close();

            series = Chart1.Series.Add("My series");
            series.ChartType = "Pie";
            series.ShadowOffset = 2;
            series.BorderColor = Color.DarkGray;
            series.CustomAttributes = "LabelStyle=Outside";
            // The chart replaces these keywords for each point with its label and value.
            series.ToolTip = "#VALX: #VAL{} 人投票";
            series.LegendToolTip = "#PERCENT";
            // #INDEX becomes each point's index, so a click reloads the page with pointIndex set
            // for that slice.
            series.Href = "voteview.aspx?voteid=" + voteId + "&pointIndex=#INDEX";
            series.LegendHref = "voteview.aspx?voteid=" + voteId + "&pointIndex=#INDEX";
            Chart1.Title = title;
            // Only the poll's options are bound, not all 50 slots.
            Array.Resize(ref labels, options.Length);
            Array.Resize(ref values, options.Length);
            series.Points.DataBindXY(labels, new IEnumerable[] { values });

            if (Page.Request["pointIndex"] != null)
            {
                pointIndex = int.Parse(Page.Request["pointIndex"]);
                // Only an index inside the bound points is used. A non-numeric pointIndex already
                // throws in int.Parse.
                if (pointIndex >= 0 && pointIndex < series.Points.Count)
                {
                    DataPoint point = series.Points[pointIndex];
                    point.CustomAttributes = point.CustomAttributes + "Exploded=true";
                }
            }
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            Load += new EventHandler(Page_Load);
        }
    }
}
