<%@ Page Language="C#" Inherits="study.Program.manPlan" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>培训计划</title>
    <style type="text/css">dl.list dd { float: left; margin: 0; padding: 3px 0; } dl.list { overflow: hidden; }</style>
    <script type="text/javascript">
        function veiwMarkPlan(pId, type) { location = 'veiwPlan.aspx?pid=' + pId + '&type=' + type; }
        function deleProgram_id(pId) { if (confirm('确定要删除这个培训计划吗？')) location = 'manPlan.aspx?pId=' + pId; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">培训计划</h3>
        <div id="imageShow" runat="server">
            计划名称：<input type="text" id="bgName" runat="server" />
            <input type="button" id="Button1" runat="server" value="查询" onserverclick="Button1_ServerClick" />
            <a href="add_plan.aspx">添加培训计划</a>
        </div>
        <dl class="list">
            <dd style="width: 5.2%;">序号</dd><dd style="width: 27%;">计划名称</dd><dd style="width: 10%;">类型</dd><dd style="width: 12%;">制定人</dd>
            <dd style="width: 7%;">状态</dd><dd style="width: 12%;">审核人</dd><dd style="width: 13%;">审核时间</dd><dd style="width: 12.8%;">操作</dd>
            <%= strText %>
        </dl>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        var msg = document.getElementById('bgMsgs').value;
        if (msg != '') { alert(msg); location = 'manPlan.aspx'; }
    </script>
</body>
</html>
