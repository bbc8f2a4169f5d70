<%@ Application Inherits="velrevex.Global" %>
