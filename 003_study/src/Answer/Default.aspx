<%@ Page Language="C#" Inherits="study.Answer.Default" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>答疑室</title>
    <script type="text/javascript">
        function joinAnswer_ById(a) { location = 'joinAnswer.aspx?a=' + a; }
        function joinAnswer_ById_no() { alert('该答疑室已锁定，暂时不能参加'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">答疑室</h3>
        <span id="imageShow" runat="server"></span>
        <p>答疑室名称：<input type="text" id="bgScan" runat="server" /> <input type="button" id="Button1" runat="server" value="查询" onserverclick="Button1_ServerClick" /></p>
        <table style="width:100%">
            <tr><th>序号</th><th>答疑室</th><th>开始日期</th><th>结束日期</th><th>创建人</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>
