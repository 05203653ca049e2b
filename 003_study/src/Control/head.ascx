<%@ Control Language="C#" Inherits="study.Control.sysHead" %>
<span id="bgShowName" runat="server"></span> <span id="bgHelp" runat="server"></span>
