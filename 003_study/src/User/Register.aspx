<%@ Page Language="C#" Inherits="study.User.Register" %>
