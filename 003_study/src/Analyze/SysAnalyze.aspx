<%@ Page Language="C#" Inherits="study.Analyze.SysAnalyze" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系统统计</title></head>
<body>
    <form id="form1" runat="server">
        <h3 id="titles" runat="server">系统统计</h3>
        <span id="imageShow" runat="server"></span>
        <h4 id="bgTitle" runat="server">本单位的统计</h4>
        <table>
            <tr><td><span id="bgCourTitle" runat="server">开设课程</span></td><td><span id="bgCourse" runat="server"></span></td></tr>
            <tr><td>分配课程</td><td><span id="bgArrange" runat="server"></span></td></tr>
            <tr><td>资料共享</td><td><span id="bgShare" runat="server"></span></td></tr>
            <tr><td><span id="bgExamTitle" runat="server">考试</span></td><td><span id="bgExam" runat="server"></span></td></tr>
            <tr><td>学员</td><td><span id="bgStu" runat="server"></span></td></tr>
            <tr><td>教师</td><td><span id="bgTea" runat="server"></span></td></tr>
            <tr><td>投票</td><td><span id="bgVote" runat="server"></span></td></tr>
            <tr><td>公告</td><td><span id="bgNotify" runat="server"></span></td></tr>
        </table>
        <input type="hidden" id="bgMsgs" runat="server" />
    </form>
</body>
</html>
