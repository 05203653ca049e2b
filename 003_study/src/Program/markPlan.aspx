<%@ Page Language="C#" Inherits="study.Program.markPlan" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>审核培训计划</title>
    <style type="text/css">dl.list dd { float: left; margin: 0; padding: 3px 0; } dl.list { overflow: hidden; }</style>
    <script type="text/javascript">
        function veiwMarkPlan(pId, type) { location = 'veiwPlan.aspx?pid=' + pId + '&type=' + type; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">审核培训计划</h3>
        <div id="imageShow" runat="server">
            计划名称：<input type="text" id="bgName" runat="server" />
            <input type="button" id="Button1" runat="server" value="查询" onserverclick="Button1_ServerClick" />
        </div>
        <dl class="list">
            <dd style="width: 8.3%;">序号</dd><dd style="width: 36%;">计划名称</dd><dd style="width: 12%;">制定人</dd>
            <dd style="width: 22%;">培训时间</dd><dd style="width: 11%;">状态</dd><dd style="width: 10%;">操作</dd>
            <%= strText %>
        </dl>
        <uc1:Page ID="pages" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>
