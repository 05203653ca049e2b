<%@ Page Language="C#" Inherits="study.User.uRegister_Teacher" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>注册教师</title>
    <script type="text/javascript">
        function check() {
            var f = document.getElementById('uForm');
            var name = document.getElementById('uName');
            if (name.value == '' || f.uPwd.value == '' || f.uRealName.value == '' || f.uAge.value == '') { alert('请填写用户名、密码、姓名和生日'); return false; }
            if (f.uPwd.value != f.uPwdOk.value) { alert('两次输入的密码不一致'); return false; }
            if (!name.disabled) {
                var x = new XMLHttpRequest();
                x.open('GET', 'Register.aspx?uName=' + encodeURIComponent(name.value) + '&t=' + new Date().getTime(), false);
                x.send(null);
                if (x.responseText != '1') { alert('该用户名已被注册'); return false; }
            }
            return true;
        }
    </script>
</head>
<body>
    <form id="uForm" runat="server" onsubmit="return check();">
        <div id="teaImage" runat="server"><h3 id="tea" runat="server">老师注册</h3></div>
        <p>角　色：<select id="bgRole" runat="server"><option value="2">教师</option><option value="4">领导</option></select></p>
        <p>用户名：<input type="text" id="uName" runat="server" maxlength="20" /></p>
        <p>密　码：<input type="password" id="uPwd" runat="server" maxlength="20" /></p>
        <p>确　认：<input type="password" id="uPwdOk" runat="server" maxlength="20" /></p>
        <p>部　门：<asp:DropDownList ID="DropDownList1" runat="server" /></p>
        <p>姓　名：<input type="text" id="uRealName" runat="server" maxlength="20" /></p>
        <p>性　别：<input type="radio" id="man" name="sex" runat="server" checked="true" />男
            <input type="radio" id="woman" name="sex" runat="server" />女</p>
        <p>生　日：<input type="text" id="uAge" runat="server" />（如 1990-01-01）</p>
        <p>手　机：<input type="text" id="uPhone" runat="server" /></p>
        <p><input type="submit" id="uSubmit" runat="server" value="注册" onserverclick="uSubmit_ServerClick" />
            <a href="uUserManagement.aspx">教师管理</a></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
    <script type="text/javascript">
        if (document.getElementById('bgMsgs').value != '') alert(document.getElementById('bgMsgs').value);
    </script>
</body>
</html>
