<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.listChanelSoft" %>
<%@ Register TagPrefix="uc1" TagName="headerChannelSoft" Src="headerChannelSoft.ascx" %>
<%@ Register TagPrefix="webdiyer" Namespace="Wuqi.Webdiyer" Assembly="velrevex" %>
<html>
<head><title>下载专区</title></head>
<body>
<form id="Form1" method="post" runat="server">
<table width="760" align="center">
	<tr><td><uc1:headerChannelSoft id="headerChannelSoft1" runat="server"></uc1:headerChannelSoft></td></tr>
	<tr><td>
		<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" Width="100%">
			<Columns>
				<asp:TemplateColumn HeaderText="软件名称">
					<ItemTemplate><a href='SoftView.aspx?ID=<%# DataBinder.Eval(Container.DataItem,"Soft_ID") %>' target="_blank"><%# DataBinder.Eval(Container.DataItem,"Soft_Name") %></a></ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="Soft_daxiao" HeaderText="大小"></asp:BoundColumn>
				<asp:TemplateColumn HeaderText="等级">
					<ItemTemplate><img src='img/Star<%# DataBinder.Eval(Container.DataItem,"Soft_star") %>.gif'></ItemTemplate>
				</asp:TemplateColumn>
				<asp:BoundColumn DataField="UpdateTime" HeaderText="更新时间"></asp:BoundColumn>
				<asp:BoundColumn DataField="hits" HeaderText="下载次数"></asp:BoundColumn>
			</Columns>
		</asp:DataGrid>
	</td></tr>
	<tr><td align="center"><webdiyer:AspNetPager id="haha" runat="server"></webdiyer:AspNetPager></td></tr>
</table>
</form>
</body>
</html>
