-- The study site's database (SQLite). The site runs this file when App_Data/study.db is absent.
-- Dates are stored as text "yyyy-MM-dd HH:mm:ss".

-- 运营商 (system operators)
create table z_sysadmin (
  sId integer primary key autoincrement,
  sName text not null unique,
  sPwd text not null,
  sRealName text,
  sType integer,
  sPhone text,
  sEmail text,
  sAddress text
);

-- 公司
create table z_compayinfo (
  cId integer primary key autoincrement,
  cName text,
  cEmail text,
  cPhone text,
  cAddress text,
  cLinkMan text,
  cRigeTeach integer default 0,
  cRigeStudent integer default 0,
  cRegisterCode text,
  cDateTime datetime default (datetime('now', 'localtime'))
);

-- 角色: 1 学生, 2 教师, 3 管理员 (company administrator), 4 领导, 5 运营商
create table z_Role (
  rId integer primary key,
  rName text
);
insert into z_Role values (1, '学生'), (2, '教师'), (3, '管理员'), (4, '领导'), (5, '运营商');

-- 用户 (with the details of Install/Default.aspx); cId company, rId role, sId/sName department
create table z_userinfo (
  uId integer primary key autoincrement,
  uName text not null unique,
  uPwd text not null,
  uRealName text,
  uSex text,
  uAge text,
  uPhone text,
  uEmail text,
  cId integer,
  rId integer,
  sId integer default 0,
  sName text,
  uDateTime datetime,
  uImgMax text default 'public/max.jpg',
  uImgMin text default 'public/min.jpg',
  uMood text,
  uLoginTime datetime,
  udEmail text,
  udAddress text,
  udLocation text,
  udSchool text,
  udQQ text,
  udHobby text,
  udHotto text,
  udAssess text
);

-- 菜单组 and 菜单项; mUrl is relative to Client/menuLeft.aspx
create table z_menusMain (
  mmId integer primary key,
  mmTitle text
);
create table z_menus (
  mId integer primary key,
  mmId integer,
  mTitle text,
  mUrl text
);
-- 公司的菜单 and 角色的菜单: a user sees the items that both sets hold
create table z_menusCompany (
  cId integer,
  mmId integer,
  mId integer
);
create table z_menusRole (
  rId integer,
  mmId integer,
  mId integer
);

insert into z_menusMain values (1, '个人办公'), (2, '课程学习'), (3, '在线答疑'), (4, '公司办公'), (5, '学习统计'), (6, '人员管理');
insert into z_menus values
  (101, 1, '我的首页', '../Initial/myHome.aspx'),
  (102, 1, '短消息', '../Message/Default.aspx'),
  (103, 1, '写消息', '../Message/mWriter.aspx'),
  (104, 1, '发件箱', '../Message/mSendBox.aspx'),
  (105, 1, '好友请求', '../Message/mFellowView.aspx'),
  (106, 1, '我的好友', '../Friend/Default.aspx'),
  (107, 1, '查找好友', '../Friend/Seek.aspx'),
  (108, 1, '好友分组', '../Friend/fType.aspx'),
  (109, 1, '通讯录', '../Contact/Default.aspx'),
  (110, 1, '通讯录分组', '../Contact/cType.aspx'),
  (111, 1, '网络收藏', '../keep/Default.aspx'),
  (112, 1, '我的资料', '../User/uMain.aspx'),
  (113, 1, '个人设置', '../Install/Default.aspx'),
  (114, 1, '修改头像', '../Install/iLogo.aspx'),
  (115, 1, '我的心情', '../User/uMood.aspx'),
  (116, 1, '我的老师/学生', '../Assist/Default.aspx'),
  (201, 2, '我的课程', '../Course/cList.aspx'),
  (202, 2, '推荐课程', '../Course/cRecomList.aspx'),
  (203, 2, '课程管理', '../Course/cCourseManger.aspx'),
  (204, 2, '添加课程', '../Course/cAddCourse.aspx'),
  (205, 2, '课件管理', '../Course/wareList.aspx'),
  (206, 2, '推荐管理', '../Course/cRecommend.aspx'),
  (207, 2, '课程申请审批', '../Course/cApplyEndo.aspx'),
  (301, 3, '答疑室', '../Answer/Default.aspx'),
  (302, 3, '答疑室管理', '../Answer/manAnswer.aspx'),
  (303, 3, '添加答疑室', '../Answer/addAnswer.aspx'),
  (401, 4, '公告', '../Notify/nNotifyMana.aspx'),
  (402, 4, '发布公告', '../Notify/nNotify.aspx'),
  (403, 4, '培训计划', '../Program/manPlan.aspx'),
  (404, 4, '添加培训计划', '../Program/add_plan.aspx'),
  (405, 4, '培训需求', '../Require/manRequire.aspx'),
  (406, 4, '添加培训需求', '../Require/addRequire.aspx'),
  (407, 4, '资料共享', '../Share/Default.aspx'),
  (408, 4, '上传资料', '../Share/sCreateShare.aspx'),
  (409, 4, '投票', '../Vote/Default.aspx'),
  (410, 4, '发起投票', '../Vote/vAdd_Vote.aspx'),
  (501, 5, '学习记录', '../studyRecord/studyRecord.aspx'),
  (502, 5, '考试记录', '../studyRecord/examRecord.aspx'),
  (503, 5, '个人统计', '../Analyze/Oneself.aspx'),
  (504, 5, '人员统计', '../Analyze/Oneself.aspx'),
  (505, 5, '系统统计', '../Analyze/SysAnalyze.aspx'),
  (601, 6, '部门管理', '../Department/manSection.aspx'),
  (602, 6, '添加部门', '../Department/addSection.aspx'),
  (603, 6, '教师管理', '../User/uUserManagement.aspx'),
  (604, 6, '注册教师', '../User/uRegister_Teacher.aspx'),
  (605, 6, '学生管理', '../TeachingManagement/uUserManagement_student.aspx'),
  (606, 6, '注册学生', '../SysAdmin/aStudentRegister.aspx'),
  (607, 6, '导入学生', '../User/uRegister_student.aspx');

-- the menus each role sees on a fresh site (the operator may change them)
insert into z_menusRole select 1, mmId, mId from z_menus where mId in (101,102,103,104,105,106,107,108,109,110,111,112,113,114,115,116,201,202,301,401,403,405,407,409,501,503);
insert into z_menusRole select 2, mmId, mId from z_menus where mId in (101,102,103,104,105,106,107,108,109,110,111,112,113,114,115,116,201,202,203,204,205,207,301,302,303,401,403,405,407,409,501,503);
insert into z_menusRole select 3, mmId, mId from z_menus;
insert into z_menusRole select 4, mmId, mId from z_menus where mmId in (1, 2, 4, 5) and mId not in (203, 204, 205, 206, 207);

-- 短消息: the message, and one inbox row per receiver
create table z_message (
  mId text primary key,
  cId integer,
  send_uId integer,
  send_uReal text,
  mTitle text,
  mContent text,
  receive_uIds text,
  receive_uReals text,
  mType integer,
  mDateTime datetime,
  send_del integer default 0
);
create table z_message_receive (
  rId integer primary key autoincrement,
  mId text,
  receive_uId integer,
  receive_uReal text
);

-- 学习记录: stType is the course's kind (3 exam); stCount the visits
create table z_studyRecord (
  stId integer primary key autoincrement,
  cId integer,
  cName text,
  stType integer,
  uId integer,
  uReal text,
  rId integer,
  companyId integer,
  stTime datetime,
  stCount integer default 1
);

-- FTP账户 (studyBLL.ServU): one per teacher or company administrator
create table z_ftp (
  uId integer primary key,
  fName text,
  fPwd text,
  fDisable integer,
  fHomeDir text,
  fRelPaths integer,
  fExpire text,
  fGroup text,
  fMaxUsers integer,
  fMaxUpload integer,
  fMaxDownload integer,
  fWritable integer,
  fQuota integer,
  fListable integer
);

-- messages, friends, contacts and bookmarks
-- a message is known to the pages by its rowid (mView.aspx?mId=, mSendBox.aspx?mId=); send_del above marks it
-- deleted from the sender's outbox only. 短消息回复:
create table z_message_back (
  bId integer primary key autoincrement,
  mNo integer,
  cId integer,
  uId integer,
  uReal text,
  bContent text,
  bDateTime datetime
);
-- 好友分组: group 1 is the public group every user has
create table z_friendType (
  ftId integer primary key autoincrement,
  uId integer,
  ftName text
);
insert into z_friendType (ftId, uId, ftName) values (1, 0, '我的好友');
-- 好友: fuId is a friend of uId, in uId's group ftId
create table z_friend (
  fId integer primary key autoincrement,
  uId integer,
  ftId integer,
  fuId integer,
  fuName text,
  fDateTime datetime
);
-- 好友请求: uId asks fuId
create table z_friendInvite (
  iId integer primary key autoincrement,
  uId integer,
  uName text,
  fuId integer,
  fuName text,
  uContent text,
  iDateTime datetime
);
-- 通讯录分组 and 联系人
create table z_contactType (
  ctId integer primary key autoincrement,
  uId integer,
  ctName text
);
create table z_contact (
  cId integer primary key autoincrement,
  ctId integer,
  ctName text,
  uId integer,
  cName text,
  cRealName text,
  cMobile text,
  cPhone text,
  cFacsimile text,
  cQQ text,
  cEmail text,
  cAddress text,
  cSummary text
);
-- 网络收藏: kType 0 精彩网页, 1 视频, 2 音乐, 3 站点, 4 相片, 5 我的秘密收藏
create table z_keep (
  kId integer primary key autoincrement,
  kTitle text,
  kUrl text,
  kType integer,
  uId integer,
  uReal text,
  kDate datetime
);

-- 答疑室 (question rooms): the room (aType 0 open, else locked), its messages (amType 0 public,
-- 1 private: only the sender and the receiver see it) and the users in it (auOnline 1 while in the room;
-- auLastAmId the last message the user has been sent)
create table z_answers (
  aId integer primary key autoincrement,
  aName text,
  uId integer,
  uReal text,
  companyId integer,
  aStartTime datetime,
  aEndTime datetime,
  aType integer default 0,
  aDateTime datetime
);
create table z_answers_msg (
  amId integer primary key autoincrement,
  aId integer,
  send_uId integer,
  send_uReal text,
  receive_uId integer,
  receive_uReal text,
  amComment text,
  amType integer,
  amDateTime datetime
);
create table z_answers_user (
  aId integer,
  uId integer,
  uReal text,
  companyId integer,
  auOnline integer,
  auLastAmId integer default 0
);

-- notices, training plans, requirements, shared files, votes
-- 通告
create table z_notify (
  nId integer primary key autoincrement,
  cId integer,
  nTitle text,
  nContent text,
  nDateTime datetime,
  uId integer,
  uRealName text
);
-- 培训计划: pType 0 周度 1 月度 2 季度 3 年度; pStutas 0 待审 1 已通过 2 不通过; pYtrainDate "start/end"
create table z_plan (
  pId integer primary key autoincrement,
  cId integer,
  pName text,
  pType integer,
  pContext text,
  pGoal text,
  pJoin integer,
  pCost integer,
  pYtrainDate text,
  pTeacher_uId integer,
  pTeacher_uReal text,
  uId integer,
  uReal text,
  pDateTime datetime,
  pStutas integer default 0,
  pExam_uId integer,
  pExam_uReal text,
  pExam_Date datetime,
  pExam_comment text
);
-- 培训需求: rStutas 0 待审 1 已通过 2 不通过
create table z_require (
  rId integer primary key autoincrement,
  cId integer,
  rName text,
  rContext text,
  uId integer,
  uReal text,
  rDateTime datetime,
  rStutas integer default 0,
  rExam_uId integer,
  rExam_Real text,
  rExam_Time datetime,
  rExam_Comment text
);
-- 资料共享: sUrl the site path of the file, sCount its downloads
create table z_share (
  sId integer primary key autoincrement,
  cId integer,
  sTitle text,
  sUrl text,
  sSize text,
  sCount integer default 0,
  sDateTime datetime
);
-- 投票: vMaxCount the answers one may pick, vType 1 single 2 multiple choice; its answers; one row per answer a user picked
create table z_Vote (
  vId integer primary key autoincrement,
  cId integer,
  vTitle text,
  vComment text,
  vStartTime datetime,
  vEndTime datetime,
  vMaxCount integer,
  vType integer,
  userId integer
);
create table z_Vote_sub (
  sId integer primary key autoincrement,
  vId integer,
  sTitle text
);
create table z_Vote_user (
  id integer primary key autoincrement,
  vId integer,
  sId integer,
  uId integer,
  vDateTime datetime
);

-- departments and teacher–student links
-- 部门 of a company; users keep a copy of the name (z_userinfo.sName)
create table z_section (
  sId integer primary key autoincrement,
  cId integer,
  sName text
);
-- 师生关系: a student (uId) and his teacher (tId)
create table z_student_teacher (
  stId integer primary key autoincrement,
  uId integer,
  uRealName text,
  tId integer,
  tRealName text
);
-- Assist/Default.aspx (我的老师/学生) serves students and teachers only
delete from z_menusRole where mId=116 and rId in (3, 4);

-- courses (cType 1 课件点播, 2 实时课堂; cDown 1 courseware may be downloaded; cClose 1 closed),
-- the users each is assigned to, recommendations, applications, courseware and comments
create table z_course (
  cId integer primary key autoincrement,
  companyId integer,
  cName text,
  cType integer,
  uId integer,
  uRealName text,
  cImg text,
  cStartTime datetime,
  cEndTime datetime,
  cDown integer default 1,
  cComment text,
  cClose integer default 0,
  cDateTime datetime
);
create table z_courseAssign (
  aId integer primary key autoincrement,
  cId integer,
  cName text,
  uId integer,
  uRealName text
);
create table z_courseRecommend (
  crId integer primary key autoincrement,
  cId integer,
  companyId integer,
  crDateTime datetime
);
create table z_courseApply (
  aId integer primary key autoincrement,
  companyId integer,
  uId integer,
  uRealName text,
  cId integer,
  cName text,
  aComment text,
  aDateTime datetime
);
create table z_courseWare (
  cwId integer primary key autoincrement,
  cId integer,
  cwName text,
  cwStartTime datetime,
  cwEndtime datetime,
  cwUrl text
);
create table z_courseComment (
  ccId integer primary key autoincrement,
  cId integer,
  companyId integer,
  uId integer,
  uRealName text,
  ccContent text,
  ccDateTime datetime
);
