<%@ Control Language="C#" AutoEventWireup="false" Inherits="velrevex.gundongGG" %>
<marquee scrollamount="2" onmouseover="this.stop()" onmouseout="this.start()"><%=GonGaoA()%></marquee>
