<%@ Page Language="C#" Inherits="study.Install.iLogo" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>头像设置</title>
    <script type="text/javascript">
        function show(n) { for (var i = 1; i <= 3; i++) document.getElementById('step' + i).style.display = i == n ? '' : 'none'; }
        function Step1() { show(1); }
        function Step2() {
            show(2);
            var img = document.getElementById('ImageIcon');
            var set = function () {
                var w = document.getElementById('txt_width'), h = document.getElementById('txt_height');
                if (w.value == '') { w.value = img.width; h.value = img.height; }
            };
            if (img.complete) set(); else img.onload = set;
            img.onclick = function (e) {
                var r = img.getBoundingClientRect();
                document.getElementById('txt_left').value = Math.round(e.clientX - r.left);
                document.getElementById('txt_top').value = Math.round(e.clientY - r.top);
            };
        }
        function Step3() { show(3); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3 id="bgTitle" runat="server">头像设置</h3>
        <p id="minMeun" runat="server"><a href="Default.aspx?minId=0">基本资料</a>&nbsp;┊&nbsp;<a href="Default.aspx?minId=1">个人信息</a>&nbsp;┊&nbsp;<a href="Default.aspx?minId=2">修改密码</a>&nbsp;┊&nbsp;头像相片</p>
        <div id="step1" style="display:none">
            <p>当前头像：<asp:Image ID="imgphoto" runat="server" Width="120" Height="120" /></p>
            <p>上传新头像（jpg、jpeg、bmp、gif）：<asp:FileUpload ID="fuPhoto" runat="server" />
                <asp:Button ID="btnUpload" runat="server" Text="上传" OnClick="btnUpload_Click1" /></p>
        </div>
        <div id="step2" style="display:none">
            <p>点击图片选择剪切的左上角，再确定剪切的大小：</p>
            <p><asp:Image ID="ImageIcon" runat="server" /></p>
            <p>图片显示宽 <asp:TextBox ID="txt_width" runat="server" Columns="4" /> 高 <asp:TextBox ID="txt_height" runat="server" Columns="4" />
                左 <asp:TextBox ID="txt_left" runat="server" Columns="4" Text="0" /> 上 <asp:TextBox ID="txt_top" runat="server" Columns="4" Text="0" />
                剪切宽 <asp:TextBox ID="txt_DropWidth" runat="server" Columns="4" Text="120" /> 高 <asp:TextBox ID="txt_DropHeight" runat="server" Columns="4" Text="120" />
                <asp:TextBox ID="txt_Zoom" runat="server" style="display:none" /></p>
            <p><asp:Button ID="btn_Image" runat="server" Text="剪切并保存" OnClick="btn_Image_Click" /></p>
        </div>
        <div id="step3" style="display:none">
            <p>头像已保存：<img src="<%= userPath + UId + "/" + UId + "max.jpg" %>" width="120" height="120" alt="" />
                <img src="<%= userPath + UId + "/" + UId + "min.jpg" %>" width="50" height="50" alt="" /></p>
            <p><a href="iLogo.aspx">重新设置</a> <a href="../User/uMain.aspx">查看我的资料</a></p>
        </div>
    </form>
</body>
</html>
