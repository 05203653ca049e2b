<%@ Page Language="C#" Inherits="study.SysAdmin.aStudentRegister" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>注册学生</title>
    <script type="text/javascript">
        function check() {
            var f = document.getElementById('stuForm');
            var name = document.getElementById('uName');
            if (name.value == '' || f.stuPwd.value == '' || f.stuRealName.value == '' || f.stuAge.value == '') { alert('请填写用户名、密码、姓名和生日'); return false; }
            if (f.stuPwd.value != f.stuPwdOk.value) { alert('两次输入的密码不一致'); return false; }
            if (!name.disabled) {
                var x = new XMLHttpRequest();
                x.open('GET', '../User/Register.aspx?uName=' + encodeURIComponent(name.value) + '&t=' + new Date().getTime(), false);
                x.send(null);
                if (x.responseText != '1') { alert('该用户名已被注册'); return false; }
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="stuForm" runat="server" onsubmit="return check();">
        <div id="stuImage" runat="server"><h3 id="stu" runat="server">学生注册</h3></div>
        <p>用户名：<input type="text" id="uName" runat="server" maxlength="20" /></p>
        <p>密　码：<input type="password" id="stuPwd" runat="server" maxlength="20" /></p>
        <p>确　认：<input type="password" id="stuPwdOk" runat="server" maxlength="20" /></p>
        <p>部　门：<asp:DropDownList ID="DropDownList1" runat="server" /></p>
        <p>姓　名：<input type="text" id="stuRealName" runat="server" maxlength="20" /></p>
        <p>性　别：<input type="radio" id="man" name="sex" runat="server" checked="true" />男
            <input type="radio" id="woman" name="sex" runat="server" />女</p>
        <p>生　日：<input type="text" id="stuAge" runat="server" />（如 1990-01-01）</p>
        <p>手　机：<input type="text" id="stuPhone" runat="server" /></p>
        <p><input type="submit" id="sumit" runat="server" value="确定" onserverclick="sumit_ServerClick" />
            <a href="../TeachingManagement/uUserManagement_student.aspx">学生管理</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        if (document.getElementById('bgMsgs').value != '') alert(document.getElementById('bgMsgs').value);
    </script>
</body>
</html>
