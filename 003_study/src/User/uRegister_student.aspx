<%@ Page Language="C#" Inherits="study.User.uRegister_student" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>导入学生</title>
    <style type="text/css">dl { width: 660px; } dd { float: left; margin: 0; }</style>
    <script type="text/javascript">
        function showDiv(id) { document.getElementById(id).style.display = ''; }
        function inport() {
            var x = new XMLHttpRequest();
            x.open('GET', 'uRegister_student.aspx?typeOptions=insert&t=' + new Date().getTime(), false);
            x.send(null);
            var r = x.responseText;
            if (r.indexOf('True|') == 0) { alert('导入成功' + (r.length > 5 ? '\n' + r.substring(5) : '')); location = '../TeachingManagement/uUserManagement_student.aspx'; }
            else alert(r);
        }
    </script>
</head>
<body>
    <form id="form2" runat="server" enctype="multipart/form-data">
        <h3>导入学生</h3>
        <p>CSV 文件，每行：用户名,密码,姓名,性别,生日,手机</p>
        <p><input type="file" name="stuFile" /> <input type="submit" value="上传预览" /></p>
        <div>
            <dl style="overflow:hidden"><%= str %></dl>
        </div>
        <div id="inport" style="display:none"><input type="button" value="导入这些学生" onclick="inport()" /></div>
    </form>
</body>
</html>
