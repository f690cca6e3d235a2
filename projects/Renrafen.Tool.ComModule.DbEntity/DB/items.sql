-- The item tables of a tool's database (sp_item and the tables beside it) that the item modules read and write, columns from their entities.
CREATE TABLE IF NOT EXISTS sp_item (
  id integer primary key autoincrement,
  taskid int null,
  del int null,
  shopid int null,
  sysid int null,
  state int null,
  name nvarchar(2000) null,
  code nvarchar(2000) null,
  barcode nvarchar(2000) null,
  sellpoint nvarchar(2000) null,
  neworold nvarchar(2000) null,
  province nvarchar(2000) null,
  city nvarchar(2000) null,
  selltype nvarchar(2000) null,
  price decimal(18,2) null,
  pricerise decimal(18,2) null,
  nums int null,
  limitnums int null,
  shipway nvarchar(2000) null,
  useshiptpl nvarchar(2000) null,
  shiptplid int null,
  shipslow decimal(18,2) null,
  shipfast decimal(18,2) null,
  shipems decimal(18,2) null,
  onsell nvarchar(2000) null,
  onselldate datetime null,
  onsellhour nvarchar(2000) null,
  onsellmin nvarchar(2000) null,
  operatetypes nvarchar(2000) null,
  integrity int null,
  modifyinfo nvarchar(2000) null,
  modifydate datetime null,
  photo nvarchar(2000) null,
  syssortid int null,
  sszgusername nvarchar(2000) null,
  crtdate datetime null,
  shorttitle nvarchar(2000) null,
  auctionpoint nvarchar(2000) null,
  repairname nvarchar(2000) null,
  productid int null,
  sizemappingtemplateid nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS cp_item (
  id integer primary key autoincrement,
  itemid int null,
  taskid int null,
  shopid int null,
  sysid int null,
  productid int null,
  name nvarchar(2000) null,
  code nvarchar(2000) null,
  brand nvarchar(2000) null,
  price decimal(18,2) null,
  picurl nvarchar(2000) null,
  props nvarchar(2000) null,
  propsstr nvarchar(2000) null,
  packinglist nvarchar(2000) null,
  marketdate datetime null,
  state int null,
  status int null,
  editinfo nvarchar(2000) null,
  del int null,
  createddate datetime null
);
CREATE TABLE IF NOT EXISTS sp_property (
  id integer primary key autoincrement,
  itemid int null,
  propertyid int null,
  name nvarchar(2000) null,
  value nvarchar(2000) null,
  issellpro int null,
  shopid int null,
  sysid int null,
  propertykeys nvarchar(2000) null,
  aliasname nvarchar(2000) null,
  picurl nvarchar(2000) null,
  modifytime datetime null,
  sizemapping nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS sp_jdItem (
  id integer primary key autoincrement,
  itemid int null,
  itemname nvarchar(2000) null,
  marketprice decimal(18,2) null,
  jdprice decimal(18,2) null,
  weight decimal(18,2) null,
  length int null,
  high int null,
  wide int null,
  stocknum int null,
  photo nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS sp_sysSort (
  id integer primary key autoincrement,
  itemid int null,
  syssortid int null,
  syssortname nvarchar(2000) null,
  syssortpath nvarchar(2000) null,
  shopid int null,
  sysid int null,
  modifytime datetime null
);
CREATE TABLE IF NOT EXISTS sp_customPropertyValue (
  id integer primary key autoincrement,
  itemid int null,
  custompropertyid int null,
  custompropertyname nvarchar(2000) null,
  custompropertyvalue nvarchar(2000) null,
  picfile nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS sp_sellProperty (
  id integer primary key autoincrement,
  itemid int null,
  sellproinfos nvarchar(2000) null,
  price decimal(18,2) null,
  nums int null,
  barcode nvarchar(2000) null,
  shopid int null,
  sysid int null,
  code nvarchar(2000) null,
  remark nvarchar(2000) null,
  saleattr nvarchar(2000) null,
  modifytime datetime null
);
CREATE TABLE IF NOT EXISTS sp_pictures (
  id integer primary key autoincrement,
  itemid int null,
  picindex int null,
  localpath nvarchar(2000) null,
  url nvarchar(2000) null,
  keys nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS sp_ixvonexItem (
  id integer primary key autoincrement,
  itemid int null,
  skuarray nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS sp_itemContent (
  id integer primary key autoincrement,
  itemid int null,
  content nvarchar(2000) null,
  wirelessdesc nvarchar(2000) null,
  modifydate datetime null
);
CREATE TABLE IF NOT EXISTS sp_foodSecurity (
  id integer primary key autoincrement,
  itemid int null,
  factory nvarchar(2000) null,
  factorysite nvarchar(2000) null,
  contact nvarchar(2000) null,
  mix nvarchar(2000) null,
  supplier nvarchar(2000) null,
  foodadditive nvarchar(2000) null,
  period nvarchar(2000) null,
  productdatestart datetime null,
  productdateend datetime null,
  stockdatestart datetime null,
  stockdateend datetime null,
  designcode nvarchar(2000) null,
  planstorage nvarchar(2000) null,
  prdlicenseno nvarchar(2000) null,
  healthproductno nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS sp_customProperty (
  id integer primary key autoincrement,
  itemid int null,
  custompropertyname nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS cp_sellpro (
  id integer primary key autoincrement,
  cpitemid int null,
  sellpro nvarchar(2000) null,
  spec nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS cp_Spec (
  id integer primary key autoincrement,
  cpitemid int null,
  name nvarchar(2000) null,
  value nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS sp_shopSort (
  id integer primary key autoincrement,
  itemid int null,
  shopid int null,
  shopsortid int null,
  shopsort nvarchar(2000) null,
  modifytime datetime null
);
CREATE TABLE IF NOT EXISTS sp_jdSkuPic (
  id integer primary key autoincrement,
  itemid int null
);
