-- Jalrero.OrderCommon.DeliveryTmp: the delivery-note (发货单) templates of the order database, and the system templates that user templates are based on.
create table if not exists sys_invoiceTmp (id integer primary key autoincrement, tmpname nvarchar(100) null, tmpcode nvarchar(100) null,
  issystemtmp bit null, show bit null, basetmpid int null, basetmpname nvarchar(100) null, del int null default 0, modifytime datetime null);
insert into sys_invoiceTmp (id, tmpname, issystemtmp, show, basetmpid, del, modifytime)
  select 4, '发货单', 1, 1, 0, 0, '2014-07-03 17:30:32' where not exists (select 1 from sys_invoiceTmp where id = 4);
insert into sys_invoiceTmp (id, tmpname, issystemtmp, show, basetmpid, del, modifytime)
  select 9, '简洁发货单', 1, 1, 0, 0, '2014-07-03 17:30:32' where not exists (select 1 from sys_invoiceTmp where id = 9);
