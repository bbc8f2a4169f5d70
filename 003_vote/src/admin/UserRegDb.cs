/*
 * Runs one database command per call against the Jet file named by the dbPath app setting. Each
 * method opens its own connection, executes, closes and returns an integer. UserRegSelect returns
 * the first column of the first row, as used with count(*). UserReg returns the number of rows
 * affected. The params overloads bind their values in order to the ? placeholders.
 */
namespace vote.admin
{
	using System;
	using System.Data.OleDb;
	using System.Configuration;


	/// <summary>
	/// 注册用户类
	/// </summary>
	public class UserRegDb
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public UserRegDb()
		{
			
		}

		/// <summary>
		/// 用户注册查询
		/// </summary>
		/// <param name="UserRegSqlSelect">查询语句</param>		
		public int UserRegSelect(string UserRegSqlSelect)
		{
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];			
			// The path is mapped through HttpContext.Current because this class is not a page. It
			// therefore works only while a web request is being handled.
			string strConn = "Provider=Microsoft.Jet.Oledb.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(dbPath);
			OleDbConnection myConn=new OleDbConnection(strConn);
			OleDbCommand myCommand=new OleDbCommand(UserRegSqlSelect,myConn);
			myConn.Open();
			// The scalar is turned into text and then parsed. A query that yields no rows gives
			// null here, and ToString throws.
			int count=Convert.ToInt32(myCommand.ExecuteScalar().ToString());
			myConn.Close();
			return count;
		}

		/// <summary>
		/// 用户注册查询（带参数）
		/// </summary>
		/// <param name="UserRegSqlSelect">查询语句</param>
		/// <param name="values">按顺序对应的参数值</param>
		public int UserRegSelect(string UserRegSqlSelect, params string[] values)
		{
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];			
			string strConn = "Provider=Microsoft.Jet.Oledb.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(dbPath);
			OleDbConnection myConn=new OleDbConnection(strConn);
			OleDbCommand myCommand=new OleDbCommand(UserRegSqlSelect,myConn);
			for(int i=0;i<values.Length;i++)
				myCommand.Parameters.Add(new OleDbParameter("@p"+i,values[i]==null ? "" : values[i]));
			myConn.Open();
			int count=Convert.ToInt32(myCommand.ExecuteScalar().ToString());
			myConn.Close();
			return count;
		}

		/// <summary>
		/// 用户注册
		/// </summary>
		/// <param name="UserRegSql">插入语句</param>
		public int UserReg(string UserRegSql)
		{
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];			
			string strConn = "Provider=Microsoft.Jet.Oledb.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(dbPath);
			OleDbConnection myConn=new OleDbConnection(strConn);
			OleDbCommand myCommand=new OleDbCommand(UserRegSql,myConn);
			myConn.Open();
			// Returns the rows affected, for example 1 after a single-row insert.
			int num=myCommand.ExecuteNonQuery();
			myConn.Close();
			return num;
		}

		/// <summary>
		/// 用户注册（带参数）
		/// </summary>
		/// <param name="UserRegSql">插入语句</param>
		/// <param name="values">按顺序对应的参数值</param>
		public int UserReg(string UserRegSql, params string[] values)
		{
			string dbPath=ConfigurationSettings.AppSettings["dbPath"];			
			string strConn = "Provider=Microsoft.Jet.Oledb.4.0;Data Source="+System.Web.HttpContext.Current.Server.MapPath(dbPath);
			OleDbConnection myConn=new OleDbConnection(strConn);
			OleDbCommand myCommand=new OleDbCommand(UserRegSql,myConn);
			for(int i=0;i<values.Length;i++)
				myCommand.Parameters.Add(new OleDbParameter("@p"+i,values[i]==null ? "" : values[i]));
			myConn.Open();
			int num=myCommand.ExecuteNonQuery();
			myConn.Close();
			return num;
		}
		
	}

}
