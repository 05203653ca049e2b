<%@ Page Language="C#" Inherits="study.Course.cRecomList" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>推荐课程</title>
    <style type="text/css">dd { float: left; margin: 0 0 6px 0; }</style>
    <script type="text/javascript">
        function applyLook(cId) { window.open('cApplyLook.aspx?cId=' + cId, 'look', 'width=500,height=300'); }
        function applyCourse(cId, cName) { window.open('cApplyCourse.aspx?cId=' + cId + '&cName=' + cName, 'apply', 'width=500,height=300'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">推荐课程</h3>
        <dl>
            <dd style="width: 7.3%">序号</dd><dd style="width: 30%">课程名称</dd><dd style="width: 10%">老师</dd>
            <dd style="width: 15%">类型</dd><dd style="width: 15%">开始日期</dd><dd style="width: 22%">操作</dd>
            <%= strText %>
        </dl>
        <div style="clear: both"></div>
        <uc1:Page ID="pages" runat="server" />
    </form>
</body>
</html>
