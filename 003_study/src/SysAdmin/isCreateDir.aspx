<%@ Page Language="C#" Inherits="study.SysAdmin.isCreateDir" %>
