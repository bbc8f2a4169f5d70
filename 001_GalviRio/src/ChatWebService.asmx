<%@ WebService Language="C#" Class="GalviRio.ChatWebService" %>
