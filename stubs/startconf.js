// Stand-in for startconf(), the function of the visitor's video-conference client that Course/cWList.aspx's
// live class (实时课堂) calls; that client and its host are not on these machines. It only says which conference
// it would open. start.sh serves this file at /stubs/startconf.js.
function startconf(confId, userName, classIds, pwd) {
    alert('此处将打开视频会议 ' + (confId || '(未指定)') + '，参会人：' + userName);
}
