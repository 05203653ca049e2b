<%@ Page Language="C#" Inherits="study.Course.videoPlay" %>
