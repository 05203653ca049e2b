<%@ Control Language="C#" Inherits="study.Control.Head" %>
<span id="bgShowNames" runat="server"></span> <span id="bgHelps" runat="server"></span>
