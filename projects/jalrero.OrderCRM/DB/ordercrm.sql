-- The SMS marketing tool's tables (its entities in part 059), created in the tool's database DB/nsdata.sdf on start (CommonData.Initial).
-- The columns that the tool's own upgrade SQL adds later (ToolDao.UpdateSql11006: remark/state/templateId, remark/signId/state) are left to it.
-- sys_smssignature.modifytime is text: UpdateSql1002 writes DateTime.Now.ToString() there, in the current culture.
create table if not exists sys_userInfo(id integer primary key autoincrement, userName nvarchar(100), verificationCode nvarchar(50), isUse int default 0, modifyTime datetime);
create table if not exists sys_memberInfo(memberId integer primary key autoincrement, memberName nvarchar(100), mobile nvarchar(50), PayCount int default 0, PayAccount decimal default 0, memberGrades int default 1, recentlyTime datetime, shopid int default 0, isBlacklist int, memberNick nvarchar(100), groupname nvarchar(500), modifyTime datetime, ismarksend nvarchar(50));
create table if not exists sys_memberGrade(id integer primary key autoincrement, gradeCode int, gradeName nvarchar(50), payCount int default 0, payAccount decimal default 0);
create table if not exists sys_membergroup(id integer primary key autoincrement, groupname nvarchar(100), grouptype int default 0, tradecount nvarchar(50), tradeaccount nvarchar(50), recentlystarttime datetime, recentlyendtime datetime, membergrade int default 0, addtime datetime);
create table if not exists sys_ShopDefault(id integer primary key autoincrement, shopid int, shopname nvarchar(100), deliveryAddressId int, peopleinfo nvarchar(500), remark nvarchar(1000), modifytime datetime);
create table if not exists sys_smsSendBatch(id integer primary key autoincrement, sendbatchNo nvarchar(50), templateType int, modifytime datetime);
create table if not exists sys_smssignature(id integer primary key autoincrement, signaturename nvarchar(100), modifytime nvarchar(50));
create table if not exists sys_smsTemplate(id integer primary key autoincrement, templateproductid nvarchar(50), templatetype int, templateskuid int, templateskuname nvarchar(100), templatemessage nvarchar(2000), isdefault int default 0, templatesignature nvarchar(100), issys int default 0, modifytime datetime);
create table if not exists sys_smsTemplateSkuType(id integer primary key autoincrement, templatetype int, templateskuid int, templateskuname nvarchar(100), modifytime datetime);
create table if not exists sys_templatetags(id integer primary key autoincrement, templateCode int, templateName nvarchar(100), tagname nvarchar(100), tagcode nvarchar(100), modifytime datetime);
