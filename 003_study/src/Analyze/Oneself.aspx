<%@ Page Language="C#" Inherits="study.Analyze.Oneself" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>人员统计</title>
    <script type="text/javascript">
        function viewOnself(uid, role) { location = 'viewOneself.aspx?uid=' + uid + '&role=' + role; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">人员统计</h3>
        <span id="imageShow" runat="server"></span>
        <p>姓名：<input type="text" id="bgText_Scan" runat="server" /> <input type="button" id="Button1" runat="server" value="查询" onserverclick="Button1_ServerClick" /></p>
        <table style="width:100%">
            <tr><th>序号</th><th>姓名</th><th>性别</th><th>出生日期</th><th>最近登录</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>
