<%@ Control Language="C#" Inherits="studyWeb.Control.Page" %>
<%= strPage %>
