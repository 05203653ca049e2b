<%@ Page Language="C#" Inherits="studyWeb.SysAdmin.aRegister" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>公司注册</title>
    <script type="text/javascript">
        function check() {
            if (document.getElementById('cName').value == '') { alert('请输入公司名称'); return false; }
            var t = document.getElementById('cRigeTeach').value, s = document.getElementById('cRigeStudent').value;
            if (!/^\d+$/.test(t) || !/^\d+$/.test(s)) { alert('注册人数请输入数字'); return false; }
            return true;
        }
        window.onload = function () {
            var m = document.getElementById('bgMsgs').value;
            if (m == '修改成功') { alert(m); location = 'aCompany_management.aspx'; }
        };
    </script>
</head>
<body>
    <form id="cForm" runat="server" onsubmit="return check();">
        <h3>公司注册</h3>
        <p>公司名称：<input type="text" id="cName" runat="server" /></p>
        <p>联系电话：<input type="text" id="cPhone" runat="server" /></p>
        <p>联系人：<input type="text" id="cLinkMan" runat="server" /></p>
        <p>邮　箱：<input type="text" id="cEmail" runat="server" /></p>
        <p>地　址：<input type="text" id="cAddress" runat="server" /></p>
        <p>教师人数：<input type="text" id="cRigeTeach" runat="server" value="0" /></p>
        <p>学生人数：<input type="text" id="cRigeStudent" runat="server" value="0" /></p>
        <p><input type="submit" id="cSubmit" runat="server" value="注册" onserverclick="cSubmit_ServerClick" /></p>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>
