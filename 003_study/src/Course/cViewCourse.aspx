<%@ Page Language="C#" Inherits="study.Course.cViewCourse" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>课件学习</title>
</head>
<body style="margin: 0">
    <% if (wareUrl == "") { %><p style="color: red">您访问的课件不存在</p><% } else { %>
    <iframe src="<%= HttpUtility.HtmlAttributeEncode(wareUrl) %>" style="width: 100%; height: 98vh; border: 0"></iframe><% } %>
</body>
</html>
