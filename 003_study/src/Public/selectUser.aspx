<%@ Page Language="C#" Inherits="study.Public.selectUser" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>选择人员</title></head>
<body>
    <form id="form1" runat="server">
        <p>姓名：<input type="text" id="bgName" runat="server" />
            <asp:Button ID="Button3" runat="server" Text="查找" OnClick="Button3_Click" /></p>
        <table>
            <tr><td>可选人员</td><td></td><td>已选人员</td></tr>
            <tr>
                <td><asp:ListBox ID="lbx_List" runat="server" SelectionMode="Multiple" Rows="12" Width="150" /></td>
                <td><asp:Button ID="Button1" runat="server" Text="&gt;&gt;" OnClick="Button1_Click" /><br />
                    <asp:Button ID="Button2" runat="server" Text="&lt;&lt;" OnClick="Button2_Click" /></td>
                <td><asp:ListBox ID="lbx_Select" runat="server" SelectionMode="Multiple" Rows="12" Width="150" /></td>
            </tr>
        </table>
        <p><asp:Button ID="Button4" runat="server" Text="确定" OnClick="Button4_Click" />
            <input type="button" value="取消" onclick="new parent.dialog().reset();" /></p>
        <input type="hidden" id="bgUserIds" runat="server" />
        <input type="hidden" id="bgUserNames" runat="server" />
    </form>
</body>
</html>
