-- dzmdinfo: the table of the e-waybill module in the order tool's own database (the DB/nsdata file that SessionHelper.GetSessionBySysId
-- opens): bill_LogisticsNoCount, the e-waybill numbers taken per order (Jalrero.OrderCommon.Common.DbEntity.Bill_LogisticsNoCounts,
-- LogisticsNoCountDao and OrderPrintByCaiNiaoDao), made by Dao/DzmdInfoDb where those daos open that database.
-- The module's other tables are the order tool's (bill_order, bill_product, bill_deliveryAddress) and the order-common database's,
-- which Jalrero.OrderCommon.Common creates (bill_waybillCount, bill_SplitRecord, bill_shipSorting, bill_Express, sys_shipTemplate).

CREATE TABLE IF NOT EXISTS bill_LogisticsNoCount (id integer primary key autoincrement, orderCode nvarchar(100) null, logisticsNo nvarchar(4000) null, shopId int null, shopName nvarchar(200) null, modifytime datetime null);
