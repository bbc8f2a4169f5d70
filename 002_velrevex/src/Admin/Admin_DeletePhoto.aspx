<%@ Page Language="C#" AutoEventWireup="false" Inherits="velrevex.Admin.Admin_DeletePhoto" %>
