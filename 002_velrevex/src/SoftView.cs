/*
 * Shows one row of the soft table, chosen by the numeric ID query value, on the first request
 * only, and then adds 1 to that row's Hits. NewsBodyA reads the row over one open connection,
 * fills the labels and builds link markup, passing web addresses through LinkUrl. It also sets
 * ATitle to the displayed name.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data.OleDb;

namespace velrevex
{
	public class SoftView : System.Web.UI.Page
	{	
		public int CID;

		protected System.Web.UI.WebControls.Label Soft_Name;
		protected System.Web.UI.WebControls.Label Soft_daxiao;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label Soft_admin;
		protected System.Web.UI.WebControls.Label Soft_language;
		protected System.Web.UI.WebControls.Label Soft_huanjin;
		protected System.Web.UI.WebControls.Label Soft_WebSiteName;
		protected System.Web.UI.WebControls.Label Soft_Mail;
		protected System.Web.UI.WebControls.Label UpdateTime;
		protected System.Web.UI.WebControls.Label Soft_pass;
		protected System.Web.UI.WebControls.Label Soft_jibie;
		protected System.Web.UI.WebControls.Label hits;
		protected System.Web.UI.WebControls.Label Soft_jianjie;
		protected System.Web.UI.WebControls.Image Image2;
		protected System.Web.UI.WebControls.Label Soft_WWW;
		protected System.Web.UI.WebControls.Label Soft_WWWtest;
		protected System.Web.UI.WebControls.Label Soft_uploadsoft001;
		protected System.Web.UI.WebControls.Label Soft_uploadsoft002;

		public string ATitle;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack) NewsBodyA();
		}

		
		private void NewsBodyA()
		{
			// Convert.ToInt32 turns a missing ID into 0 and throws FormatException on non-numeric
			// text.
			int ID=Convert.ToInt32(Request.QueryString["ID"]);
			
			string dbPath;
			dbPath=ConfigurationSettings.AppSettings["dbPath"];
			string strConnect = "Provider=Microsoft.Jet.OleDb.4.0;Data Source=" + Server.MapPath(dbPath); //建立连接
			OleDbConnection conn = new OleDbConnection(strConnect);
			conn.Open();
			
			string strsql="select * from soft where Soft_ID="+ID;

			OleDbCommand cmd=new OleDbCommand(strsql,conn);
			OleDbDataReader softview=cmd.ExecuteReader();
			if(softview.Read())
			{
					Soft_Name.Text=softview["Soft_Name"].ToString();
					Soft_daxiao.Text=softview["Soft_daxiao"].ToString();
					// Image names come straight from column values: a Soft_star of 3 gives
					// img/Star3.gif.
					Image1.ImageUrl="img/Star"+softview["Soft_star"]+".gif";
					Image2.ImageUrl="Admin/uploadpic/"+softview["Soft_uploadpic"]+"";
					Soft_admin.Text=softview["Soft_admin"].ToString();
					Soft_language.Text=softview["Soft_language"].ToString();
					Soft_huanjin.Text=softview["Soft_huanjin"].ToString();
					Soft_WebSiteName.Text=softview["Soft_WebSiteName"].ToString();
					Soft_Mail.Text="<A href=\"mailto:"+Server.HtmlEncode(Convert.ToString(softview["Soft_Mail"]))+"\">Email</a>";
					Soft_WWW.Text="<a href=\""+LinkUrl(softview["Soft_WWW"])+"\" target=_blank>开发商主页</a>";
					Soft_WWWtest.Text="<a href=\""+LinkUrl(softview["Soft_WWWtest"])+"\" target=_blank>程序演示</a>";
					// Both download links point at the same Soft_uploadsoft file under
					// Admin/uploadpic; only their captions differ.
					Soft_uploadsoft001.Text="<a href=\"Admin/uploadpic/"+Server.HtmlEncode(Convert.ToString(softview["Soft_uploadsoft"]))+"\" target=_blank>北方网通</a>";
					Soft_uploadsoft002.Text="<a href=\"Admin/uploadpic/"+Server.HtmlEncode(Convert.ToString(softview["Soft_uploadsoft"]))+"\" target=_blank>南方电信</a>";

					UpdateTime.Text=Convert.ToDateTime(softview["UpdateTime"]).ToShortDateString();

					Soft_pass.Text=softview["Soft_pass"].ToString();
					Soft_jibie.Text=softview["Soft_jibie"].ToString();
					// The count shown is the value read before the increment further down.
					hits.Text=softview["hits"].ToString();
					Soft_jianjie.Text=softview["Soft_jianjie"].ToString();
					ATitle=Soft_Name.Text.ToString();

		
			}
			// The reader is closed before the same command and connection run the update. The
			// update runs even when no row matched, and in that case it changes nothing.
			softview.Close();
			cmd.CommandText="update soft set Hits=Hits+1 where Soft_ID="+ID;
			cmd.ExecuteNonQuery();
			conn.Close();
			
		}

		internal static string LinkUrl(object value)
		{
			string url=Convert.ToString(value).Trim();
			int colon=url.IndexOf(':');
			if(colon>=0)
			{
				int sep=url.IndexOfAny(new char[]{'/','?','#'});
				if(sep<0 || colon<sep)
				{
					string scheme=url.Substring(0,colon).ToLower();
					if(scheme!="http" && scheme!="https" && scheme!="ftp")
						url="";
				}
			}
			return HttpUtility.HtmlEncode(url);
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
