<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.chat_default" %>
<html>
<head><title>聊天室</title></head>
<frameset rows="*">
	<frame name="screen" src="chat/TheChatScreenWin.aspx">
</frameset>
</html>
