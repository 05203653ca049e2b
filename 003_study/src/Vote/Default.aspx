<%@ Page Language="C#" Inherits="study.Vote.Default" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>投票</title>
    <script type="text/javascript">
        function deleVote(vId) { if (confirm('确定要删除这个投票吗？')) location = 'Default.aspx?vId=' + vId; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">投票</h3>
        <div id="imageShow" runat="server">
            投票主题：<input type="text" id="bgText" runat="server" />
            <input type="button" id="Button1" runat="server" value="查询" onserverclick="Button1_ServerClick" />
            <a href="vAdd_Vote.aspx">发起投票</a>
        </div>
        <table style="width:100%">
            <tr><th>序号</th><th>投票主题</th><th>发起人</th><th>参与</th><th>开始时间</th><th>操作</th></tr>
            <%= strText %>
        </table>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') { alert(msg); location = 'Default.aspx'; }
    </script>
</body>
</html>
