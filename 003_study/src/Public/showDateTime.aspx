<%@ Page Language="C#" Inherits="study.Public.showDateTime" %>
