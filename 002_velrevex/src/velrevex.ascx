<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.velrevex" %>
