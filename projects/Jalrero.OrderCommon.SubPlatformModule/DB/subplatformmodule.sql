-- Jalrero.OrderCommon.SubPlatformModule: the express reconciliation's fare rules per area (one row per area of a rule); the orders it prices are the tool's bill_order.
create table if not exists Bill_expressReconciliation (id integer primary key autoincrement, reconciliationId nvarchar(100) null,
  valuationMethod nvarchar(50) null, areaId nvarchar(50) null, areaName nvarchar(100) null, baseNum decimal(18,2) null,
  basePrice decimal(18,2) null, insertNum decimal(18,2) null, insertPrice decimal(18,2) null, createTime datetime null);
