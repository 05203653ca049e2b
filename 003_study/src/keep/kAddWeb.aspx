<%@ Page Language="C#" Inherits="study.keep.kAddWeb" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>添加收藏</title>
    <script type="text/javascript">
        function showPass() { alert('保存成功'); location = 'Default.aspx?ktId=' + document.getElementById('DropDownList1').value; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <p>标题：<asp:TextBox ID="bgTitle" runat="server" Columns="40" /></p>
        <p>网址：<asp:TextBox ID="bgWeb" runat="server" Columns="40" Text="http://" /></p>
        <p>分类：<asp:DropDownList ID="DropDownList1" runat="server">
            <asp:ListItem Value="0">精彩网页</asp:ListItem>
            <asp:ListItem Value="1">视频</asp:ListItem>
            <asp:ListItem Value="2">音乐</asp:ListItem>
            <asp:ListItem Value="3">站点</asp:ListItem>
            <asp:ListItem Value="4">相片</asp:ListItem>
            <asp:ListItem Value="5">我的秘密收藏</asp:ListItem>
        </asp:DropDownList></p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="添加" OnClick="bgSubmit_Click" /> <a href="Default.aspx">返回</a></p>
    </form>
</body>
</html>
