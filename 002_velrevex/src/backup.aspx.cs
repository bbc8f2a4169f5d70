/*
 * Lets a signed-in administrator copy DataBase/DataBase.mdb to a timestamped .bak file in a chosen
 * folder, or copy a named backup back over it. Both buttons map the folder with Server.MapPath and
 * join it with the typed name. The result must pass IsInFolder before any file is copied.
 */
namespace velrevex
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// backup 的摘要说明。
	/// </summary>
	public class backup : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.TextBox txtPath;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button btnBackup;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Session["AdminName"]==null)
				Response.Redirect("Admin/Admin_Login.aspx");
			if(!this.IsPostBack)
			{
				this.txtName.Text="velrevex";
				this.txtPath.Text="backup/";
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
			this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void btnBackup_Click(object sender, System.EventArgs e)
		{
			string dataName=this.txtName.Text.Trim();
			string backupPath=Server.MapPath(this.txtPath.Text.Trim());
			if(dataName==string.Empty)
			{
				Response.Write("<script>");
				Response.Write("alert('请输入数据库名!!!');");
				Response.Write("</script>");
				return;
			}
			if(backupPath==string.Empty)
			{
				Response.Write("<script>");
				Response.Write("alert('请输入要备份到的路径!!!');");
				Response.Write("</script>");
				return;
			}

			DateTime myDateTime = System.DateTime.Now;
			// The name part is the culture's long date text, then the time as HHmmss in brackets,
			// e.g. "(140509)" at 14:05:09.
			string fileName=myDateTime.ToLongDateString();
			fileName +="(";
			fileName +=myDateTime.Hour.ToString("00");
			fileName +=myDateTime.Minute.ToString("00");
			fileName +=myDateTime.Second.ToString("00");
			fileName+=")";

			string backupFolder=backupPath;
			backupPath+=dataName+"."+fileName+".bak";
			if(!IsInFolder(backupFolder,backupPath))
			{
				Response.Write("<script>");
				Response.Write("alert('数据库名无效!!!');");
				Response.Write("</script>");
				return;
			}
			// overwrite is false, so an existing file with the same name makes Copy throw rather
			// than be replaced.
			System.IO.File.Copy(Server.MapPath("DataBase/DataBase.mdb"),backupPath,false);

			Response.Write("备份数据库成功,路径为："+backupPath+"(注意：请记住这个路径，还原时需要它)");

		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			string dataName=this.txtName.Text.Trim();
			string backupPath=Server.MapPath(this.txtPath.Text.Trim());
			if(dataName==string.Empty)
			{
				Response.Write("<script>");
				Response.Write("alert('请输入数据库名!!!');");
				Response.Write("</script>");
				return;
			}
			
			if(backupPath==string.Empty)
			{
				Response.Write("<script>");
				Response.Write("alert('请输入要备份到的路径!!!');");
				Response.Write("</script>");
				return;
			}

			string backupFolder=backupPath;
			// For a restore, the name must be the backup's full file name, as shown after a
			// backup.
			backupPath+=dataName;
			if(!IsInFolder(backupFolder,backupPath))
			{
				Response.Write("<script>");
				Response.Write("alert('数据库名无效!!!');");
				Response.Write("</script>");
				return;
			}
			// overwrite is true, so the live database is replaced by the chosen backup.
			System.IO.File.Copy(backupPath,Server.MapPath("DataBase/DataBase.mdb"),true);
				
			Response.Write("<script>");
			Response.Write("alert('数据还原成功!!!');");
			Response.Write("</script>");
		}

		private static bool IsInFolder(string folder,string path)
		{
			// GetDirectoryName drops the last path part. A folder given with a trailing separator
			// keeps itself, and one without resolves to its parent.
			string baseDir=System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(folder));
			if(baseDir==null)
				baseDir=System.IO.Path.GetFullPath(folder);
			string sep=System.IO.Path.DirectorySeparatorChar.ToString();
			if(!baseDir.EndsWith(sep))
				baseDir+=sep;
			string full=System.IO.Path.GetFullPath(path);
			// GetFullPath resolves .. parts first, and then the path must strictly extend the
			// folder prefix, compared case-insensitively. With base D:\web\backup\,
			// D:\web\backup\a.bak passes and D:\web\a.bak fails.
			return full.Length>baseDir.Length&&string.Compare(full,0,baseDir,0,baseDir.Length,true)==0;
		}
	}
}
