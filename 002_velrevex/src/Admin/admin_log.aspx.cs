/*
 * Shows the login log written by Admin_Login to a logged-in administrator as a one-column grid.
 * suyuan reads the log into a DataView once and keeps it in the application cache. A dependency on
 * the log file drops that entry when the file changes, so a new login line causes the next request
 * to read the file again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Data.OleDb;
using System.Data.SqlClient;
 
 
using System.Data.SqlTypes;
using System.IO;
namespace velrevex.Admin	
{
	/// <summary>
	/// admin_log 的摘要说明。
	/// </summary>
	public class admin_log : System.Web.UI.Page
	{
	 
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
	 
		private void Page_Load(object sender, System.EventArgs e)
		{
			// A missing AdminName redirects to the login page; the redirect ends the response, so
			// suyuan is not reached.
			if (Session["AdminName"]== null)
			{
				Response.Redirect("Admin_Login.aspx");
				 
			}
		 
		   if (!IsPostBack)
		   {
			suyuan();
		   }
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
	 
		public void suyuan()
		{
			// Cache is shared by the whole application, so one cached view serves every
			// administrator until the log file changes.
			DataView MyDataView=(DataView)Cache["MyData"];
			if(MyDataView==null)
			{
				DataSet MyDataSet=new DataSet();
				// Admin_Login appends text lines to the logfile: one row per line.
				FileStream myFileStream=new FileStream(Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["logfile"]),FileMode.Open,FileAccess.Read);
				StreamReader myStreamReader=new StreamReader(myFileStream);
				MyDataSet.Tables.Add().Columns.Add("登录记录");
				while(myStreamReader.Peek()>=0) MyDataSet.Tables[0].Rows.Add(new object[]{myStreamReader.ReadLine()});
				myFileStream.Close();
				MyDataView=new DataView(MyDataSet.Tables[0]);

				// The CacheDependency on the same path removes the entry whenever the file is
				// written, which is how new logins appear.
				Cache.Insert("MyData",MyDataView,new CacheDependency(Server.MapPath(System.Configuration.ConfigurationSettings.AppSettings["logfile"])));
			}

			DataGrid1.DataSource=MyDataView;
			DataGrid1.DataBind();
		}
	}
}
