<%@ Page Language="C#" Inherits="study.Course.DownCourse" %>
