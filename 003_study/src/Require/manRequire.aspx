<%@ Page Language="C#" Inherits="study.Require.manRequire" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>培训需求</title>
    <style type="text/css">dl.list dd { float: left; margin: 0; padding: 3px 0; } dl.list { overflow: hidden; }</style>
    <script type="text/javascript">
        function veiwRequireExam(rId, type) { location = 'veiwRequireMark.aspx?rid=' + rId + '&type=' + type; }
        function deleRequire_id(rId) { if (confirm('确定要删除这个培训需求吗？')) location = 'manRequire.aspx?rId=' + rId; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">培训需求</h3>
        <div id="imageShow" runat="server">
            需求名称：<input type="text" id="bgName" runat="server" />
            <input type="button" id="Button1" runat="server" value="查询" onserverclick="Button1_ServerClick" />
            <a href="addRequire.aspx">添加培训需求</a>
        </div>
        <dl class="list">
            <dd style="width: 5.0%;">序号</dd><dd style="width: 24%;">需求名称</dd><dd style="width: 12%;">提出人</dd><dd style="width: 13%;">提出时间</dd>
            <dd style="width: 7%;">状态</dd><dd style="width: 12%;">审核人</dd><dd style="width: 13%;">审核时间</dd><dd style="width: 13%;">操作</dd>
            <%= strText %>
        </dl>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') { alert(msg); location = 'manRequire.aspx'; }
    </script>
</body>
</html>
