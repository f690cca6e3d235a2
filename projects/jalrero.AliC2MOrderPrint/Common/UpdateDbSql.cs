/*
 * Builds one XML document of schema upgrade scripts: a root element holding version elements, each
 * with one or more sql elements marked allowFail="true". GetUpdateSql concatenates the per-version
 * fragments into that document. The fragments appear in concatenation order, which is not
 * ascending by version (1.00.31 comes before 1.00.08). Each new version needs its own method plus
 * an entry in that concatenation. The SQL is raw XML text, so any '<' or '&' inside it would have
 * to be escaped. Inside the verbatim strings, attribute quotes are written doubled.
 */
using System.Data.Common;

namespace jalrero.AliC2MOrderPrint.Common
{
    public static class UpdateDbSql
    {
        public static string GetUpdateSql()
        {
            // The order of these calls is the order of the version elements in the output.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                "<root>" +
                GetUpdateSqlOf10006() +
                GetUpdateSqlOf10024() +
                GetUpdateSqlOf10025() +
                GetUpdateSqlOf10031() +
                GetUpdateSqlOf10008() +
                GetUpdateSqlOf10016() +
                GetUpdateSqlOf10054() +
                GetUpdateSqlOf10062() +
                "</root>";
        }

        /// <summary>
        /// 脚本
        /// </summary>
        static string GetUpdateSqlOf10006()
        {
            // Changes an existing column on sys_invoiceTmp to a nullable nvarchar(100).
            return @"<version value=""1.00.06"">
                            <sql allowFail=""true"">
                           alter table sys_invoiceTmp alter column hello nvarchar(100) null
                            </sql>
                        </version>";
        }

        static string GetUpdateSqlOf10024()
        {
            // Adds two nullable nvarchar(100) columns to bill_order, each in its own sql element.
            return @"<version value=""1.00.24"">
                            <sql allowFail=""true"">
                           alter table bill_order add column ppCod nvarchar(100) null
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add column qrCodeUrl nvarchar(100) null
                            </sql>
                        </version>";
        }

        static string GetUpdateSqlOf10025()
        {
            // Creates sys_ShopDefault with shopId as the primary key; the identity column id is
            // not the key.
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

        static string GetUpdateSqlOf10031()
        {
            // Adds two int flag columns to bill_order, each defaulting to 0.
            return @"<version value=""1.00.31"">
                            <sql allowFail=""true"">
                           alter table bill_order add column isBillOfLoadingPrinted int DEFAULT 0
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add column isTmcMessageProduceOk int DEFAULT 0
                            </sql>
                        </version>";
        }

        static string GetUpdateSqlOf10008()
        {
            // Adds a nullable text column and an int column defaulting to 0 to bill_order.
            return @"<version value=""1.00.08"">
                            <sql allowFail=""true"">
                           alter table bill_order add column shortAddress nvarchar(100) null
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add column printedShopId int DEFAULT 0
                            </sql>
                        </version>";
        }

        static string GetUpdateSqlOf10016()
        {
            // Adds one nullable int column to bill_order.
            return @"<version value=""1.00.16"">
                            <sql allowFail=""true"">
                            alter table bill_order add column isPackage int null
                            </sql>
                           </version>";
        }
        //增加订单打印日志
        static string GetUpdateSqlOf10054()
        {
            // Creates bill_LogisticsNoCount, whose identity id is the primary key, then adds a
            // nvarchar(4000) column to bill_order.
            return @"<version value=""1.00.54"">
                            <sql allowFail=""true"">
                           create table bill_LogisticsNoCount 
							(
							id int identity(1,1) primary key,
							shopId int Not Null,
							orderCode nvarchar(255),
							logisticsNo nvarchar(1000),
							modifyTime datetime,
                            shopName nvarchar(100)
							)
                            </sql>
                            <sql allowFail=""true"">
                            alter table bill_order add column productSellPropertys  nvarchar(4000) null
                            </sql>
                        </version>";
        }
        static string GetUpdateSqlOf10062()
        {
            // Adds two nullable nvarchar columns to bill_order, of sizes 1000 and 100.
            return @"<version value=""1.00.62"">
                            <sql allowFail=""true"">
                            alter table bill_order add column printPageIndex  nvarchar(1000) null
                            </sql>
                             <sql allowFail=""true"">
                            alter table bill_order add column printBatchTime  nvarchar(100) null
                            </sql>
                           </version>";
        }
    }

}
