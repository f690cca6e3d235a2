-- The item tables of a tool's database (sp_item and the tables beside it) that the item modules read and write, columns from their entities.
CREATE TABLE IF NOT EXISTS sp_item (
  picuploadid integer,
  oldname nvarchar(4000),
  syssortkeys nvarchar(4000),
  id integer primary key autoincrement,
  shopid integer,
  sysid integer,
  del integer,
  state integer,
  nums integer,
  isautopub integer,
  isrepair integer,
  isreturn integer,
  isrmd integer,
  isticket integer,
  isvirtual integer,
  kcitemid integer,
  limitnums integer,
  onsell integer,
  photomodified integer,
  synchstate integer,
  shiptplid integer,
  useshiptpl integer,
  substock integer,
  taskid integer,
  validdate integer,
  discount integer,
  neworold integer,
  shipway integer,
  price decimal(18,2),
  pricerise decimal(18,2),
  shipems decimal(18,2),
  shipfast decimal(18,2),
  shipslow decimal(18,2),
  weight decimal(18,2),
  crtdate datetime,
  modifydate datetime,
  onselldate datetime,
  city nvarchar(4000),
  cityname nvarchar(4000),
  detailurl nvarchar(4000),
  kcitemname nvarchar(4000),
  onsellhour nvarchar(4000),
  onsellmin nvarchar(4000),
  operatetypes nvarchar(4000),
  paytype nvarchar(4000),
  province nvarchar(4000),
  provincename nvarchar(4000),
  repairname nvarchar(4000),
  sellpoint nvarchar(4000),
  selltype nvarchar(4000),
  selltypename nvarchar(4000),
  shipwayname nvarchar(4000),
  shopsortids nvarchar(4000),
  shopsortnames nvarchar(4000),
  size nvarchar(4000),
  ticketname nvarchar(4000),
  barcode nvarchar(4000),
  code nvarchar(4000),
  name nvarchar(4000),
  onlinekey nvarchar(4000),
  photo nvarchar(4000),
  showurl nvarchar(4000),
  sszgusername nvarchar(4000),
  syssortid integer,
  syssortname nvarchar(4000)
);
CREATE TABLE IF NOT EXISTS sp_itemContent (
  itemid integer,
  content nvarchar(4000),
  modifydate datetime,
  wirelessdesc nvarchar(4000),
  uploadfailmsg nvarchar(4000),
  faultreason nvarchar(4000),
  id integer primary key autoincrement,
  wireless_desc ntext
);
CREATE TABLE IF NOT EXISTS sp_sysSort (
  itemid integer,
  syssortid integer,
  id integer primary key autoincrement,
  modifytime datetime
);
CREATE TABLE IF NOT EXISTS sp_property (
  itemid integer,
  sysid integer,
  propertyid integer,
  name nvarchar(4000),
  value nvarchar(4000),
  propertykeys nvarchar(4000),
  id integer primary key autoincrement,
  modifytime datetime
);
CREATE TABLE IF NOT EXISTS sp_sellProperty (
  itemid integer,
  sysid integer,
  propertyid integer,
  name nvarchar(4000),
  value nvarchar(4000),
  sellproinfos nvarchar(4000),
  issellpro integer,
  price decimal(18,2),
  nums integer,
  code nvarchar(4000),
  aliasname nvarchar(4000),
  modifytime datetime,
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_pictures (
  itemid integer,
  picindex integer,
  url nvarchar(4000),
  localpath nvarchar(4000),
  keys nvarchar(4000),
  colorid integer,
  colorname nvarchar(4000),
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_childTask (
  fromfile nvarchar(4000),
  frompicfolder nvarchar(4000),
  fromsysid integer,
  modifytime datetime,
  id integer primary key autoincrement,
  taskid integer,
  toshopid integer,
  tosysid integer
);
CREATE TABLE IF NOT EXISTS sp_transferRecord (
  id integer primary key autoincrement,
  sourceitemid integer,
  sourceitemname nvarchar(4000),
  sourceitemshowurl nvarchar(4000),
  sourcesortid integer,
  sourcesortname nvarchar(4000),
  sszgusername nvarchar(4000),
  targetitemid integer,
  targetshopid integer,
  targetshopsortid integer,
  targetshopsortname nvarchar(4000),
  targetsortid integer,
  targetsortname nvarchar(4000),
  targetsysid integer
);
CREATE TABLE IF NOT EXISTS sp_shopSort (
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_waitDownloadItem (
  modifytime datetime,
  sysid integer,
  downloadfailmsg nvarchar(4000),
  sszgusername nvarchar(4000),
  id integer primary key autoincrement,
  downloadstate integer,
  onlinekey nvarchar(4000),
  shopid integer
);
CREATE TABLE IF NOT EXISTS sp_foodSecurity (
  id integer primary key autoincrement,
  itemid integer
);
CREATE TABLE IF NOT EXISTS sp_ixvonexItem (
  itemid integer,
  offerid integer,
  selltype nvarchar(4000),
  isoffersupportonlinetrade bit,
  tradingtype nvarchar(4000),
  issupportmix bit,
  unit nvarchar(4000),
  priceranges nvarchar(4000),
  sendgoodsid integer,
  productunitweight integer,
  freighttype nvarchar(4000),
  isskuoffer bit,
  isskutradesupported bit,
  skuarray nvarchar(4000),
  isprocessingoffer bit,
  ispicauthoffer bit,
  ispriceauthoffer bit,
  imagelist nvarchar(4000),
  productfeaturelist nvarchar(4000),
  createtime datetime,
  modifytime datetime,
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_customPropertyValue (
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS qq_precedence (
  id integer primary key autoincrement,
  syssortid integer
);
-- Read by the export's wireless query and by the module Daos beside the entities' tables: the wireless description table and the tasks (sp_task) the items belong to.
CREATE TABLE IF NOT EXISTS sp_wirelessDesc (
  id integer primary key autoincrement,
  itemid int,
  wireless_desc ntext
);
CREATE TABLE IF NOT EXISTS sp_task (
  id integer primary key autoincrement,
  shopid int,
  remark nvarchar(4000)
);
