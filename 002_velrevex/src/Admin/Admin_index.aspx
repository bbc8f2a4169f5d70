<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_index" %>
<%@ Register TagPrefix="uc1" TagName="admin_search" Src="admin_search.ascx" %>
<html>
<head><title>网站后台管理</title></head>
<body>
<iframe src="Admin_header.aspx" width="100%" height="40" frameborder="0" scrolling="no"></iframe>
<form id="Form1" method="post" runat="server">
<table width="100%">
<tr>
<td valign="top" width="200">
	<uc1:admin_search id="Search" runat="server"></uc1:admin_search>
	<p><b>系统</b><br>
	<a href="admin_user.aspx?username=<%= Server.UrlEncode(Convert.ToString(Session["AdminName"])) %>" target="main">管理员信息</a><br>
	<a href="admin_log.aspx" target="main">登录日志</a><br>
	<a href="velrevex001.aspx" target="main">首页模板</a><br>
	<a href="admin_trace.aspx" target="main">系统跟踪</a><br>
	<a href="Admin_EditC.aspx" target="main">后台首页</a><br>
	<a href="Admin_AddSystemBase.aspx" target="main">添加网站信息</a><br>
	<a href="Admin_EditSystemBase.aspx" target="main">修改网站信息</a><br>
	<a href="Admin_ADD_gontel_gg.aspx" target="main">公司信息与简介</a><br>
	<a href="Admin_logout.aspx" target="_top">退出登录</a></p>
	<p><b>频道与栏目</b><br>
	<a href="Admin_AddChannel.aspx" target="main">添加频道</a><br>
	<a href="Admin_ListChannel.aspx" target="main">频道管理</a><br>
	<a href="Admin_AddClass.aspx" target="main">添加栏目</a><br>
	<a href="Admin_ListClass.aspx" target="main">栏目管理</a></p>
	<p><b>新闻</b><br>
	<a href="Admin_AddNews.aspx" target="main">添加新闻</a><br>
	<a href="Admin_ListNews.aspx" target="main">新闻管理</a></p>
	<p><b>图片</b><br>
	<a href="Admin_AddPhoto.aspx" target="main">添加图片</a><br>
	<a href="Admin_ListPhoto.aspx" target="main">图片管理</a></p>
	<p><b>软件</b><br>
	<a href="Admin_AddSoft.aspx" target="main">添加软件</a><br>
	<a href="Admin_ListSoft.aspx" target="main">软件管理</a></p>
	<p><b>影片</b><br>
	<a href="Admin_AddMovie.aspx" target="main">添加影片</a><br>
	<a href="Admin_ListMovie.aspx" target="main">影片管理</a></p>
	<p><b>友情链接</b><br>
	<a href="Admin_linklei.aspx" target="main">添加链接类别</a><br>
	<a href="Admin_linkLeilist.aspx" target="main">链接类别管理</a><br>
	<a href="Admin_Addlink.aspx" target="main">添加链接</a><br>
	<a href="Admin_ListLink.aspx" target="main">链接管理</a></p>
	<p><b>管理员</b><br>
	<a href="Admin_AddUser.aspx" target="main">添加管理员</a><br>
	<a href="Admin_ListUser.aspx" target="main">管理员管理</a></p>
	<p><b>评论</b><br>
	<a href="Admin_Addpl.aspx" target="main">添加评论</a><br>
	<a href="admin_listpl.aspx" target="main">评论管理</a></p>
	<p><b>公告</b><br>
	<a href="Admin_GonGao.aspx" target="main">添加公告</a><br>
	<a href="Admin_ListGonGao.aspx" target="main">公告管理</a></p>
	<p><b>投票、留言与备份</b><br>
	<a href="../votelist.aspx" target="main">投票管理</a><br>
	<a href="../voteedit.aspx?voteid=1" target="main">修改推荐投票</a><br>
	<a href="../guestbook_list.aspx" target="main">留言管理</a><br>
	<a href="../backup.aspx" target="main">数据库备份</a></p>
</td>
<td valign="top">
	<iframe name="main" src="Admin_EditC.aspx" width="100%" height="600" frameborder="0"></iframe>
</td>
</tr>
</table>
</form>
<iframe src="Admin_bottom.aspx" width="100%" height="40" frameborder="0" scrolling="no"></iframe>
</body>
</html>
