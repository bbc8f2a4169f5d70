<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.Headerphotoview" %>
相册<%= Naviget() %>
