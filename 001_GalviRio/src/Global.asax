<%@ Application Inherits="GalviRio.Global" %>
