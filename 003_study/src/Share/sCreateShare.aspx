<%@ Page Language="C#" Inherits="study.Share.sCreateShare" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>上传资料</title>
    <script type="text/javascript">
        // after a post: the upload button is ready again
        function onSubmits(id) { var b = document.getElementById(id); if (b) b.value = '上传'; }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h3>上传资料</h3>
        <p>资料名称：<input type="text" id="bgName" runat="server" maxlength="50" /></p>
        <p>选择文件：<asp:FileUpload ID="bgImg2" runat="server" /> (不大于3M)</p>
        <p><asp:Button ID="bgSubmit" runat="server" Text="上传" OnClick="bgSubmit_Click" OnClientClick="this.value='上传中...';" /></p>
    </form>
</body>
</html>
