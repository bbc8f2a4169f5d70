using System;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;

namespace velrevex
{
	/// <summary>
	/// voteview 的摘要说明。
	/// </summary>
	public class voteview : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button btnstart;
		protected System.Web.UI.WebControls.Button btnclose;
		protected Dundas.Charting.WebControl.Chart Chart1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			string s=Request.QueryString["voteid"].ToString();

			string mySqlConn="provider=Microsoft.jet.OLEDB.4.0;data Source="+Server.MapPath("vote.Mdb")+";";


			// OLE DB binds the ? by position, not by name, so the one parameter added below fills
			// it.
			string mySqlStr="select votenum,vote,votetitle from vote where voteid=?";     

			OleDbConnection dataCon=new OleDbConnection(mySqlConn);

	
			OleDbCommand myCommand=new OleDbCommand(mySqlStr,dataCon);    
			myCommand.Parameters.Add("@voteid", OleDbType.Integer).Value=int.Parse(s);
			dataCon.Open();

	
			OleDbDataReader ratingReader=null;
			ratingReader=myCommand.ExecuteReader();   

			// Only the first matching row is read.
			ratingReader.Read();
            

	
	
			String myData="";
			myData=myData+ratingReader["vote"];
	    
	
			String myTitle="";
			myTitle=myTitle+ratingReader["votetitle"];
	    

			String myNum="";
			myNum=myNum+ratingReader["votenum"];
	

	



			// The vote and votenum fields hold lists split by '|' that pair up by position. For
			// example, "Yes|No" with "3|5" gives the slices Yes=3 and No=5.
			string[] Vote=myData.Split('|');
			string[] num=myNum.Split('|');
			double [] yValues = new double[Vote.Length];
			string [] xValues = new string[Vote.Length];
			for(int i=0;i<Vote.Length;i++) 
			{
				yValues[i] = System.Convert.ToInt64(num[i]);
				xValues[i]= Vote[i];
			}
	
	
			ratingReader.Close(); 
			dataCon.Close();
			Dundas.Charting.WebControl.Series series=Chart1.Series.Add("My series");

			//Set series chart type
			series.ChartType = "Pie";

			//Show shadow
			series.ShadowOffset = 2;

			//Set point border color
			series.BorderColor = System.Drawing.Color.DarkGray;

			//Put labels outside the circle
			series.CustomAttributes = "LabelStyle=Outside";

			//Enable clickable points with tooltips
			series.ToolTip = "#VALX: #VAL{} 人投票";
			series.LegendToolTip = "#PERCENT";

			//Add href clickable area to the pie slice
			series.Href = "voteview.aspx?voteid="+s+"&pointIndex=#INDEX";
			// Dundas puts each point's index, counting from 0, in place of #INDEX, so a click
			// reloads this page with the slice to explode.
			series.LegendHref = "voteview.aspx?voteid="+s+"&pointIndex=#INDEX";

			//Show chart title
			Chart1.Title=myTitle;
			//Bind chart series using XY Value pair
			Chart1.Series["My series"].Points.DataBindXY(xValues, yValues);

			//add chunk to first call
			if (!IsPostBack)
			{
				

				// This closes the window on the client side when the button is clicked.
				btnclose.Attributes.Add("onclick","window.close()");
			}

			//Explode required pie slice
			if(this.Page.Request["pointIndex"] != null)
			{
				int index = int.Parse(this.Page.Request["pointIndex"]);

				//Explode pie slice
				if(index >= 0  && index < series.Points.Count)
				{
					Dundas.Charting.WebControl.DataPoint point = series.Points[index];

					//Explode pie slice
					point.CustomAttributes += "Exploded=true";
				}
			}

		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.btnstart.Click += new System.EventHandler(this.btnstart_Click);
			this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnstart_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("default.aspx");
		}

		private void btnclose_Click(object sender, System.EventArgs e)
		{}
	}
}
