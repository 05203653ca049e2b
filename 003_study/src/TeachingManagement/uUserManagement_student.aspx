<%@ Page Language="C#" Inherits="study.TeachingManagement.uUserManagement_student" %>
<%@ Register Src="~/Control/Page.ascx" TagName="Page" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>学生管理</title>
    <script type="text/javascript">
        function modifyRec(id) { location = '../SysAdmin/aStudentRegister.aspx?uid=' + id; }
        function deleteRec(id) { if (confirm('确定删除该学生吗？')) location = 'uUserManagement_student.aspx?type=del&uId=' + id; }
        function updateKeep(id, name, tId) {
            window.open('../keep/showAllTeacher.aspx?uid=' + id + '&uRName=' + encodeURIComponent(name) + '&utId=' + (tId || ''), 'keep', 'width=360,height=420');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>学生管理</h3>
        <p><select id="findMode" runat="server"><option value="0">全部学生</option><option value="1">按用户名</option><option value="2">按姓名</option><option value="3">按部门</option></select>
            <input type="text" id="findMeg" runat="server" />
            <select id="bgSection" runat="server"></select>
            <asp:Button ID="but_submit" runat="server" Text="查询" OnClick="but_submit_Click" />
            <a href="../SysAdmin/aStudentRegister.aspx">注册学生</a> <a href="../User/uRegister_student.aspx">导入学生</a></p>
        <table>
            <tr><th>序号</th><th>用户名</th><th>姓名</th><th>性别</th><th>部门</th><th>老师</th><th>分配老师</th><th>操作</th></tr>
            <%= builder %>
        </table>
        <uc1:Page ID="showdata" runat="server" />
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        if (document.getElementById('bgMsgs').value != '') { alert(document.getElementById('bgMsgs').value); location = 'uUserManagement_student.aspx'; }
    </script>
</body>
</html>
