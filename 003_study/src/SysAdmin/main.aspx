<%@ Page Language="C#" Inherits="study.SysAdmin.main" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<frameset rows="80,*" frameborder="0">
    <frame name="top" src="../Admin/top.aspx" scrolling="no" />
    <frameset cols="200,*" frameborder="0">
        <frame name="left" src="../Admin/menuLeft.aspx" />
        <frame name="main" src="aCompany_management.aspx" />
    </frameset>
</frameset>
</html>
