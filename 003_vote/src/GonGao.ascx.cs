/*
 * Builds an HTML list of announcement links from the GonGao table in the Jet database named by the
 * dbPath app setting. Each row adds a bullet marker, an anchor to gg.aspx carrying the row's ID
 * and showing its Title, and a line break.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
namespace vote
{
	/// <summary>
	///		GonGao 的摘要说明。
	/// </summary>
	public class GonGao : System.Web.UI.UserControl
	{	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!IsPostBack)   
				GonGaoA();
		}

		/// <summary>
		/// The result starts as null and grows only inside the loop, so an empty table returns
		/// null. Two rows return two " *  &lt;a ...&gt;Title&lt;/a&gt;&lt;br&gt;" segments joined.
		/// </summary>
		public string GonGaoA()
		{
            string dbPath=ConfigurationSettings.AppSettings["dbPath"];			
			string strCon = "Provider=Microsoft.Jet.OleDb.4.0;Data Source="+ Server.MapPath(dbPath);
			OleDbConnection myConn=new OleDbConnection(strCon);
			myConn.Open();
			string gonggao=null;
			string mysql="select * from GonGao";
			OleDbCommand myComd1 = new OleDbCommand(mysql,myConn);
			OleDbDataReader read1=myComd1.ExecuteReader();
			while (read1.Read())
			{
				gonggao+=" *  ";		
				gonggao=gonggao + "<a href='gg.aspx?id=" + read1["ID"] + "' target=_blank>" + read1["Title"] + "</a>";
				gonggao+="<br>";
			}
			read1.Close();
			myConn.Close();
			return gonggao;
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
