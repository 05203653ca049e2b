<%@ Page Language="C#" Inherits="study.Initial.myStudy" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<frameset rows="80,*" frameborder="0">
    <frame name="top" src="../Client/top.aspx" scrolling="no" />
    <frameset cols="200,*" frameborder="0">
        <frame name="left" src="../Client/menuLeft.aspx" />
        <frame name="main" src="myHome.aspx" />
    </frameset>
</frameset>
</html>
