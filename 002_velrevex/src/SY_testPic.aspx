<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.SY_testPic" %>
<%@ Register TagPrefix="uc1" TagName="SY_DataListPic" Src="SY_DataListPic.ascx" %>
<html>
<head><title>图片新闻</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:SY_DataListPic id="SY_DataListPic1" runat="server"></uc1:SY_DataListPic>
</form>
</body>
</html>
