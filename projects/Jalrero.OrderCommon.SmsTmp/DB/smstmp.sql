-- Jalrero.OrderCommon.SmsTmp: the SMS templates of the order database, the send batches and the failed sends.
create table if not exists sys_smsDefaultTemplate (id integer primary key autoincrement, shopid nvarchar(1000) null, templatetype int null,
  templateid int null, templateproductid int null, templateskuid int null, templateskuname nvarchar(100) null,
  templatemessage nvarchar(4000) null, iswork nvarchar(100) null, modifytime datetime null);
create table if not exists sys_smsSendBatch (id integer primary key autoincrement, sendbatchNo nvarchar(100) null, templateType int null, modifytime datetime null);
create table if not exists sys_SmsSendLog (id integer primary key autoincrement, pTemp nvarchar(100) null, cTemp nvarchar(100) null, mobile nvarchar(50) null,
  content nvarchar(4000) null, modifyTime nvarchar(50) null, state nvarchar(10) null, productId nvarchar(100) null, errorMsg nvarchar(1000) null,
  batchNo nvarchar(100) null, userName nvarchar(100) null);
