-- The item tables of a tool's database (sp_item and the tables beside it) that the item modules read and write, columns from their entities.
CREATE TABLE IF NOT EXISTS sp_item (
  id integer primary key autoincrement,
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
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_sysSort (
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_property (
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_sellProperty (
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_pictures (
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_childTask (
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
  id integer primary key autoincrement,
  downloadstate integer
);
CREATE TABLE IF NOT EXISTS sp_foodSecurity (
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_ixvonexItem (
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS sp_customPropertyValue (
  id integer primary key autoincrement
);
CREATE TABLE IF NOT EXISTS qq_precedence (
  id integer primary key autoincrement,
  syssortid integer
);
