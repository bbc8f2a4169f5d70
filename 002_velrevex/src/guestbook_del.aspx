<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.guestbook_del" %>
