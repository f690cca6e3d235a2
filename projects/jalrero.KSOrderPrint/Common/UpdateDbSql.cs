/*
 * Builds the database upgrade script as one XML string. A root element holds version elements,
 * each with a value attribute and sql children, and each child's text is one statement.
 * GetUpdateSql joins the per-version strings in the order written there, not sorted by version, so
 * any ordering or filtering by version is left to whatever reads the XML. Every statement carries
 * allowFail true. The add and create statements fail on a database that already has the column or
 * table.
 */
namespace jalrero.KSOrderPrint.Common
{
    public static class UpdateDbSql
    {
        /// <summary>
        /// 创建数据库升级日志
        /// 其中1.00.03-1.00.24版本升级时修改过的数据库结构需更新到最新版本
        /// 同时下面需继续再创建新版升级日志供后续版本升级
        /// </summary>
        public static string GetUpdateSql()
        {
            string strXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            // The order is 1.00.06, 1.00.24, 1.00.25, 1.00.31, 1.00.08, 1.00.16, 1.00.07. A new
            // version needs its own method added to this chain, or its SQL never appears.
            strXml += GetUpdateSqlOf10006()+
                    GetUpdateSqlOf10024() +
                    GetUpdateSqlOf10025() +
                    GetUpdateSqlOf10031() +
                    GetUpdateSqlOf10008() +
                    GetUpdateSqlOf10016() +
                    GetUpdateSqlOf10007();
            strXml += "</root>";
            return strXml;
        }
        //1.00.06 DB升级日志
        private static string GetUpdateSqlOf10006()
        {
            // This makes the column nvarchar(100) and allows NULL; unlike the add statements, it
            // does not fail when repeated.
            return @"<version value=""1.00.06"">
                            <sql allowFail=""true"">
                           alter table sys_invoiceTmp alter column hello nvarchar(100) null
                            </sql>
                        </version>";
        }
        //1.00.24 DB升级日志
        private static string GetUpdateSqlOf10024()
        {
            // "add" without "column" suits SQLite (nsdata.db) and SQL Server alike. With
            // allowFail, a failing statement does not stop the upgrade.
            return @"<version value=""1.00.24"">
                            <sql allowFail=""true"">
                           alter table bill_order add ppCod nvarchar(100) null
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add qrCodeUrl nvarchar(100) null
                            </sql>
                        </version>";
        }
        //1.00.25 DB升级日志
        private static string GetUpdateSqlOf10025()
        {
            // shopId, not the identity id, is the primary key, so each shop can hold only one
            // default row; id still numbers rows upward from 1.
            return @"<version value=""1.00.25"">
                            <sql allowFail=""true"">
                           create table sys_ShopDefault 
							(
							id int identity(1,1),
							shopId int Not Null primary key,
							shopName nvarchar(250),
							deliveryAddressId int,
							peopleInfo nvarchar(300),
							remark nvarchar(300),
							modifyTime datetime
							)
                            </sql>
                        </version>";
        }
        //1.00.31 DB升级日志
        private static string GetUpdateSqlOf10031()
        {
            // On SQL Server, a nullable column added with DEFAULT leaves existing rows NULL, and 0
            // fills only later inserts that omit the column. printedShopId under 1.00.08 works the
            // same way.
            return @"<version value=""1.00.31"">
                            <sql allowFail=""true"">
                           alter table bill_order add isBillOfLoadingPrinted int DEFAULT 0
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add isTmcMessageProduceOk int DEFAULT 0
                            </sql>
                        </version>";
        }
        //1.00.08 DB升级日志
        private static string GetUpdateSqlOf10008()
        {
            return @"<version value=""1.00.08"">
                            <sql allowFail=""true"">
                           alter table bill_order add shortAddress nvarchar(100) null
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add printedShopId int DEFAULT 0
                            </sql>
                        </version>";
        }
        //1.00.16 DB升级日志
        private static string GetUpdateSqlOf10016()
        {
            // isPackage has no default, so old and new rows stay NULL until written.
            return @"<version value=""1.00.16"">
                            <sql allowFail=""true"">
                            alter table bill_order add isPackage int null
                            </sql>
                           </version>";
        }
        //1.00.07 DB升级日志
        private static string GetUpdateSqlOf10007()
        {
            // Both columns are text, so page indexes and batch times are stored as strings of up
            // to 1000 and 100 characters.
            return @"<version value=""1.00.07"">
                            <sql allowFail=""true"">
                            alter table bill_order add printPageIndex  nvarchar(1000) null
                            </sql>
                             <sql allowFail=""true"">
                            alter table bill_order add printBatchTime  nvarchar(100) null
                            </sql>
                           </version>";
        }


    }
}
