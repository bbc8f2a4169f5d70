<%@ Page Language="C#" AutoEventWireup="false" Inherits="vote.admin.UserReg" %>
<%@ Register TagPrefix="uc" TagName="UserReg" Src="UserReg.ascx" %>
<html>
<head><title>添加管理员</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc:UserReg id="UserReg1" runat="server" />
</form>
</body>
</html>
