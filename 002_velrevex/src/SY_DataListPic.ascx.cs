/*
 * Binds DataList1, on the first request only, to up to seven Article rows marked ispic, newest
 * ArticleID first, from the Jet database at the dbPath app setting; CutLen separately shortens
 * text by display width.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace velrevex
{
	/// <summary>
	///		SY_DataListPic 的摘要说明。
	/// </summary>
	public class SY_DataListPic : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.DataList DataList1;
	

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)
			{
				//打开数据库
				string OleDbPath=System.Configuration.ConfigurationSettings.AppSettings["dbPath"];
				string dbFile=Server.MapPath(OleDbPath);
				string StrConn="Provider=Microsoft.Jet.OleDb.4.0;Data Source="+dbFile;
				System.Data.OleDb.OleDbConnection MyConnection=new System.Data.OleDb.OleDbConnection(StrConn);


				//从数据库读取数据
				string strSql="SELECT top 7 * FROM Article where ispic=true order by ArticleID desc";
				//创建数据适配器
				System.Data.OleDb.OleDbDataAdapter MyCommand=new System.Data.OleDb.OleDbDataAdapter(strSql,MyConnection);


				DataSet mydataset=new DataSet();
				// Fill opens the still-closed connection itself and closes it afterwards, so no
				// Open call is needed.
				MyCommand.Fill(mydataset,"Article");
				//创建数据列表
				DataList1.DataSource=mydataset.Tables["Article"];
				DataList1.DataBind();
			}
		}

		public string CutLen(string str,int Length)
		{
			int i=0,j=0;
			char  c;
			for(int m=0;m<str.Length;m++)
			{
				c=str[m];
				// Characters above 127 count as two width units, others as one.
				if(c>127) 
					i+=2;
				else 
					i++;
				if(i>Length)
				{
					// Width i has passed Length; of the j characters that fit, two more are
					// dropped for the dots, so "abcdef" with Length 4 becomes "ab...".
					str=str.Substring(0,j-2)+"...";
					break;
				}
				j++;
			}
			return str;
		}
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
