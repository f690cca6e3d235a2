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
  renrafenUserName nvarchar(2000) null,
  crtdate datetime null,
  shorttitle nvarchar(2000) null,
  auctionpoint nvarchar(2000) null,
  repairname nvarchar(2000) null,
  productid int null,
  sizemappingtemplateid nvarchar(2000) null,
  picuploadid integer,
  oldname nvarchar(4000),
  syssortkeys nvarchar(4000),
  isautopub integer,
  isrepair integer,
  isreturn integer,
  isrmd integer,
  isticket integer,
  isvirtual integer,
  kcitemid integer,
  photomodified integer,
  synchstate integer,
  substock integer,
  validdate integer,
  discount integer,
  weight decimal(18,2),
  cityname nvarchar(4000),
  detailurl nvarchar(4000),
  kcitemname nvarchar(4000),
  paytype nvarchar(4000),
  provincename nvarchar(4000),
  selltypename nvarchar(4000),
  shipwayname nvarchar(4000),
  shopsortids nvarchar(4000),
  shopsortnames nvarchar(4000),
  size nvarchar(4000),
  ticketname nvarchar(4000),
  onlinekey nvarchar(4000),
  showurl nvarchar(4000),
  syssortname nvarchar(4000),
  aftersaleid integer,
  marketprice decimal(18,2),
  attachimages nvarchar(4000) null,
  is3d nvarchar(50) null,
  listtime datetime,
  delisttime datetime,
  synchdetail integer,
  ispaipainewstock integer
);
-- the video tool's dao (part 042) reads the owner under its other name: kept equal to sszgusername
CREATE TRIGGER IF NOT EXISTS sp_item_owner_insert AFTER INSERT ON sp_item BEGIN UPDATE sp_item SET renrafenUserName = new.sszgusername WHERE id = new.id; END;
CREATE TRIGGER IF NOT EXISTS sp_item_owner_update AFTER UPDATE OF sszgusername ON sp_item BEGIN UPDATE sp_item SET renrafenUserName = new.sszgusername WHERE id = new.id; END;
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
  url nvarchar(2000) null,
  props nvarchar(2000) null,
  propsstr nvarchar(2000) null,
  packinglist nvarchar(2000) null,
  marketdate datetime null,
  state int null,
  status int null,
  editinfo nvarchar(2000) null,
  del int null,
  createddate datetime null,
  syssortid int null,
  syssortname nvarchar(2000) null,
  binds nvarchar(2000) null,
  customerprops nvarchar(2000) null,
  "desc" ntext null,
  outerid nvarchar(2000) null,
  propertyalias nvarchar(2000) null,
  saleprops nvarchar(2000) null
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
  sizemapping nvarchar(2000) null,
  sizegroup nvarchar(4000)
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
  photo nvarchar(2000) null,
  adcontent nvarchar(4000),
  costprice decimal(18,2),
  iscanvat integer,
  itemnum nvarchar(4000),
  packlisting nvarchar(4000),
  pricerise decimal(18,2),
  service nvarchar(4000),
  upccode nvarchar(4000)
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
  picfile nvarchar(2000) null,
  custompropertyaliasname nvarchar(4000),
  custompropertyvalueid integer,
  custompropertyvaluename nvarchar(4000),
  modifytime datetime,
  sysid integer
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
  modifytime datetime null,
  propertyid integer,
  name nvarchar(4000),
  value nvarchar(4000),
  issellpro integer,
  aliasname nvarchar(4000),
  neworold nvarchar(4000),
  productidtype nvarchar(4000),
  saleprice decimal(18,2),
  salepricebegindate datetime,
  salepriceenddate datetime,
  skuid nvarchar(4000),
  standardproductid nvarchar(4000),
  state integer,
  newskuinfo nvarchar(2000) null
);
CREATE TABLE IF NOT EXISTS sp_pictures (
  id integer primary key autoincrement,
  itemid int null,
  picindex int null,
  localpath nvarchar(2000) null,
  url nvarchar(2000) null,
  keys nvarchar(2000) null,
  colorid integer,
  colorname nvarchar(4000),
  shopid integer
);
CREATE TABLE IF NOT EXISTS sp_ixvonexItem (
  id integer primary key autoincrement,
  itemid int null,
  skuarray nvarchar(2000) null,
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
  isprocessingoffer bit,
  ispicauthoffer bit,
  ispriceauthoffer bit,
  imagelist nvarchar(4000),
  productfeaturelist nvarchar(4000),
  createtime datetime,
  modifytime datetime
);
CREATE TABLE IF NOT EXISTS sp_itemContent (
  id integer primary key autoincrement,
  itemid int null,
  content nvarchar(2000) null,
  wirelessdesc nvarchar(2000) null,
  modifydate datetime null,
  uploadfailmsg nvarchar(4000),
  faultreason nvarchar(4000),
  wireless_desc ntext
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
  custompropertyname nvarchar(2000) null,
  allowpic integer,
  modifytime datetime,
  sysid integer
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
  itemid int null,
  colorid nvarchar(4000),
  colorname nvarchar(4000),
  ismainpic integer,
  ismodify integer,
  localpath nvarchar(4000),
  picindex integer,
  url nvarchar(4000)
);
CREATE TABLE IF NOT EXISTS sp_childTask (
  fromshopid integer,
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
CREATE TABLE IF NOT EXISTS sp_waitDownloadItem (
  modifytime datetime,
  sysid integer,
  downloadfailmsg nvarchar(4000),
  sszgusername nvarchar(4000),
  id integer primary key autoincrement,
  downloadstate integer,
  onlinekey nvarchar(4000),
  shopid integer,
  name nvarchar(4000),
  detailurl nvarchar(4000),
  taskid int
);
CREATE TABLE IF NOT EXISTS qq_precedence (
  id integer primary key autoincrement,
  syssortid integer
);
CREATE TABLE IF NOT EXISTS sp_wirelessDesc (
  id integer primary key autoincrement,
  itemid int,
  wireless_desc ntext,
  modifytime datetime
);
CREATE TABLE IF NOT EXISTS sp_task (
  id integer primary key autoincrement,
  shopid int,
  sysid int,
  remark nvarchar(4000),
  num int,
  datatype integer,
  uploadstate int default 0,
  modifytime datetime,
  shopaccount nvarchar(200),
  istmall int,
  createtime datetime
);
CREATE TABLE IF NOT EXISTS sp_uploadTaskDetail (
  id integer primary key autoincrement,
  taskid int,
  shopid int,
  shopname nvarchar(200),
  sysid int,
  itemid int,
  itemname nvarchar(2000),
  uploadtype int,
  uploadtypename nvarchar(200),
  uploadstate int default 0,
  uploadfailmsg nvarchar(4000),
  onlinekey nvarchar(200),
  modifyprice nvarchar(20),
  modifypic nvarchar(20),
  createtime datetime,
  modifytime datetime,
  del int default 0,
  sszgusername nvarchar(200),
  completedtime datetime
);
CREATE TABLE IF NOT EXISTS cp_pic (
  id integer primary key autoincrement,
  cpitemid int,
  picindex int,
  url nvarchar(2000),
  modifydate datetime
);
CREATE TABLE IF NOT EXISTS cp_sellproPic (
  id integer primary key autoincrement,
  cpitemid int,
  shopid int,
  sysid int,
  pic nvarchar(2000),
  props nvarchar(2000)
);

CREATE TABLE IF NOT EXISTS sp_defaultValue (
  id integer primary key autoincrement,
  shopid int null,
  shipway nvarchar(50) null,
  shipslow decimal(18,2) null,
  shipfast decimal(18,2) null,
  shipems decimal(18,2) null,
  shiptplid int null,
  shopsorttype int null,
  shopsortid int null,
  province nvarchar(2000) null,
  city nvarchar(2000) null,
  sendgoodsaddressid int null,
  weight numeric(18,4) null,
  modifytime datetime null
);
CREATE TABLE IF NOT EXISTS sp_taskParms (
  id integer primary key autoincrement,
  taskid int,
  itemstate int,
  genaratewhenhas int,
  createtime datetime,
  modifytime datetime
);
CREATE TABLE IF NOT EXISTS sp_generateItem (
  id integer primary key autoincrement,
  taskid int,
  shopid int,
  sysid int,
  onlinekey nvarchar(4000),
  name nvarchar(4000),
  detailurl nvarchar(4000),
  generatestate int default 0,
  modifytime datetime
);
CREATE TABLE IF NOT EXISTS historydata (
  id integer primary key autoincrement,
  shopid int,
  sysid int,
  onlinekey nvarchar(100),
  itemname nvarchar(200),
  itemcode nvarchar(100),
  detailurl nvarchar(500),
  sszgusername nvarchar(4000),
  tosysid int,
  toshopid int,
  modifytime datetime
);
CREATE TABLE IF NOT EXISTS shop_item (id integer primary key autoincrement, shopid int null, sysid int null,
  onlinekey nvarchar(100) null, name nvarchar(200) null, code nvarchar(100) null, state int null,
  onsell nvarchar(10) null, onselldate datetime null, onsellhour nvarchar(10) null, onsellmin nvarchar(10) null,
  listtime datetime null, delisttime datetime null, validdate nvarchar(10) null,
  shopsortids nvarchar(1000) null, shopsortnames nvarchar(2000) null,
  syssortid int null, syssortkeys nvarchar(100) null, syssortname nvarchar(200) null,
  photo nvarchar(500) null, isrmd nvarchar(10) null, nums int null, price decimal(18,2) null, showurl nvarchar(500) null,
  shipway nvarchar(50) null, shipwayname nvarchar(100) null, useshiptpl nvarchar(10) null, shiptplid nvarchar(50) null,
  shipslow decimal(18,2) null, shipfast decimal(18,2) null, shipems decimal(18,2) null,
  del int null default 0, crtdate datetime null, modifydate datetime null);
CREATE TABLE IF NOT EXISTS videodetails (
  id integer primary key autoincrement,
  itemid int,
  onlinekey nvarchar(100),
  name nvarchar(200),
  videopath nvarchar(1000),
  createtime datetime
);
