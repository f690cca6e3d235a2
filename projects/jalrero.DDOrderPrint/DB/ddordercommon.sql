-- The order modules' database (Tool/ORDERCOMMON/DB/nsdata.sdf) and the Dangdang tool's: the
-- split-print records of the e-waybill module (Bill_SplitRecord, with the waybill it reads them by), made before the order modules' upgrade,
-- whose older form of this table lacks waybillCode. CommonData.Initial applies this script there.
create table if not exists bill_SplitRecord (id integer primary key autoincrement, orderCode nvarchar(100) null, waybillCode nvarchar(100) null, printIndex int null, printType nvarchar(20) null, isSplitPrinted int null, isSinglePrinted int null, createTime datetime null);
