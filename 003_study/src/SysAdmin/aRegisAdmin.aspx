<%@ Page Language="C#" Inherits="study.SysAdmin.aRegisAdmin" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>添加运营商</title>
    <script type="text/javascript">
        var nameOk = false;
        function checkName() {
            var n = document.getElementById('adminName').value, msg = document.getElementById('nameMsg');
            nameOk = false;
            if (n == '') { msg.innerHTML = '请输入用户名'; return; }
            var x = new XMLHttpRequest();
            x.open('GET', 'aRegisAdmin.aspx?type=regisAdmin&adminName=' + encodeURIComponent(n) + '&t=' + new Date().getTime(), true);
            x.onreadystatechange = function () {
                if (x.readyState != 4) return;
                nameOk = x.responseText == '0';
                msg.innerHTML = nameOk ? '该用户名可以使用' : '该用户名已被使用';
            };
            x.send(null);
        }
        function check() {
            if (!nameOk) { alert('请输入可以使用的用户名'); return false; }
            var p = document.getElementById('pwd').value;
            if (p == '' || p != document.getElementById('pwdOk').value) { alert('两次输入的密码不一致'); return false; }
            if (document.getElementById('realName').value == '') { alert('请输入真实姓名'); return false; }
            return true;
        }
    </script>
</head>
<body>
    <form id="form1" runat="server" onsubmit="return check();">
        <h3>添加运营商</h3>
        <p>用户名：<input type="text" id="adminName" runat="server" onblur="checkName()" /> <span id="nameMsg" style="color:red"></span></p>
        <p>密　码：<input type="password" id="pwd" runat="server" /></p>
        <p>确认密码：<input type="password" id="pwdOk" runat="server" /></p>
        <p>类　型：<select id="stype" runat="server"><option value="1">超级管理员</option><option value="2">普通管理员</option></select></p>
        <p>真实姓名：<input type="text" id="realName" runat="server" /></p>
        <p>电　话：<input type="text" id="phone" runat="server" /></p>
        <p>邮　箱：<input type="text" id="email" runat="server" /></p>
        <p>地　址：<input type="text" id="address" runat="server" /></p>
        <p><input type="submit" id="enter" runat="server" value="下一步" onserverclick="enter_ServerClick" /></p>
    </form>
</body>
</html>
