<%@ Page Language="C#" Inherits="study.Course.cApplyCourse" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>申请学习</title>
    <script type="text/javascript">
        function showPass() { alert('您的申请已提交，请等待老师审批'); window.close(); }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>申请学习课程</h3>
        <p><asp:TextBox ID="bgText" runat="server" TextMode="MultiLine" Rows="5" Columns="50" />
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="bgText" ErrorMessage="请填写申请说明" ForeColor="Red" /></p>
        <p><asp:Button ID="Button1" runat="server" Text="提交申请" OnClick="Button1_Click" /></p>
    </form>
</body>
</html>
