-- The Jingua mall order tool's database (Tool/JGORDER/DB/nsdata.db): the table of its orders (jalrero.JGOrderPrint.DbEntity.Bill_order) with the
-- columns its Daos read and write; CommonData.Initial applies this script.
create table if not exists bill_order (id integer primary key autoincrement, shopid int null, ordercode nvarchar(500) null, state int null, tradetime datetime null, paytime datetime null, payment decimal(18,2) null, receivername nvarchar(500) null, receivermobile nvarchar(500) null, buyeraddress nvarchar(500) null, buyermessage nvarchar(500) null, modifytime datetime null);
