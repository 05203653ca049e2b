<%@ Page Language="C#" Inherits="study.User.uMain" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>个人资料</title>
    <script type="text/javascript">
        function addFellow(id, name) { location = '../Friend/fAddFellow.aspx?uId=' + id + '&uName=' + name; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <div style="float:left;width:140px">
            <div id="bgImgs" runat="server"></div>
            <div id="setupDiv" runat="server"></div>
        </div>
        <div style="float:left">
            <div id="divstate1" runat="server">
                <h3 id="bgMyName" runat="server"></h3>
                <div id="bgstatus" runat="server"><a href="uMood.aspx">更新心情</a> <a href="../Install/Default.aspx">修改资料</a></div>
                <div id="bgmode" runat="server"></div>
                <p>性别：<span id="bgSex" runat="server"></span> 生日：<span id="bgAge" runat="server"></span>
                    居住：<span id="bgAddress" runat="server"></span> 最近登录：<span id="bgloginTime" runat="server"></span></p>
            </div>
            <div id="youFellowM" runat="server"></div>
            <div id="infoDiv" runat="server"></div>
        </div>
    </form>
</body>
</html>
