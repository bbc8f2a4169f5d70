<%@ WebService Language="C#" Class="vote.Service1" %>
