<%@ Page Language="C#" Inherits="study.User.uUserManagement" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>教师管理</title>
    <script type="text/javascript">
        function modifyRec(id) { location = 'uRegister_Teacher.aspx?uid=' + id; }
        function deleteRec(id) { if (confirm('确定删除该用户吗？')) location = 'uUserManagement.aspx?type=del&uId=' + id; }
        function updateKeep_stu(id) { window.open('../keep/showAllStudent.aspx?tid=' + id, 'keep', 'width=360,height=420'); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>教师管理</h3>
        <p><select id="findMode" runat="server"><option value="0">全部教师</option><option value="1">按用户名</option><option value="2">按姓名</option></select>
            <input type="text" id="findMeg" runat="server" />
            <select id="bgSection" runat="server" style="display:none"></select>
            <asp:Button ID="but_submit" runat="server" Text="查询" OnClick="but_submit_Click" />
            <a href="uRegister_Teacher.aspx">注册教师</a></p>
        <table>
            <tr><th>序号</th><th>用户名</th><th>姓名</th><th>性别</th><th>角色</th><th>部门</th><th>学生</th><th>操作</th></tr>
            <%= builder %>
        </table>
        <uc1:Page ID="showdata" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        if (document.getElementById('bgMsgs').value != '') { alert(document.getElementById('bgMsgs').value); location = 'uUserManagement.aspx'; }
    </script>
</body>
</html>
