<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.chat.TheChatScreenWin" %>
