<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.flag" %>
