<%@ Control Language="C#" AutoEventWireup="false" Inherits="vote.GonGao" %>
<%= GonGaoA() %>
