<%@ Page Language="C#" Inherits="study.Analyze.viewOneself" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>个人统计</title></head>
<body>
    <form id="form1" runat="server">
        <h3 id="bgTitle" runat="server">个人统计</h3>
        <table>
            <tr><td><span id="bgCourTitle" runat="server">学习课程</span></td><td><span id="bgCourse" runat="server"></span></td></tr>
            <tr><td><span id="bgExamTitle" runat="server">参加考试</span></td><td><span id="bgExam" runat="server"></span></td></tr>
            <tr><td>参与投票</td><td><span id="bgVote" runat="server"></span></td></tr>
            <tr><td>我的好友</td><td><span id="bgFriend" runat="server"></span></td></tr>
            <tr><td>网络收藏</td><td><span id="bgKeep" runat="server"></span></td></tr>
            <tr><td>通讯录</td><td><span id="bgConcatn" runat="server"></span></td></tr>
        </table>
        <p><a href="Oneself.aspx">返回</a></p>
    </form>
</body>
</html>
