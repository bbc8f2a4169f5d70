<%@ Application Inherits="vote.Global" %>
