/*
 * Builds one XML upgrade script: a root element that holds a version element per schema version,
 * each with one or more sql statements marked allowFail="true". GetUpdateSql joins the private
 * version builders in a fixed order: 1.00.06, 1.00.24, 1.00.25, 1.00.31, 1.00.08, 1.00.16,
 * 1.00.07. That is not ascending version order, and the output keeps this order. No state is kept,
 * so each call rebuilds the same string.
 */
namespace jalrero.ELMDDOrderPrint.Common
{
   public static class UpdateDbSql
   {
       public static string GetUpdateSql()
       {
                    // Each fragment is a verbatim string, so its line breaks and indentation stay
                    // inside the element text. The declared utf-8 encoding matters only once the
                    // string is written out as bytes.
                    string allSql = @"<?xml version=""1.0"" encoding=""utf-8""?><root>"
                    + GetUpdateSqlOf10006()
                    + GetUpdateSqlOf10024()
                    + GetUpdateSqlOf10025()

                    + GetUpdateSqlOf10031()

                    + GetUpdateSqlOf10008()

                    + GetUpdateSqlOf10016()

                    + GetUpdateSqlOf10007()

                    + "</root>";
                    return allSql;
       }

       private static string GetUpdateSqlOf10006()
       {
           // This version alters an existing column, while the later versions add new ones.
           string sql = @"<version value=""1.00.06"">
                            <sql allowFail=""true"">
                           alter table sys_invoiceTmp alter column hello nvarchar(100) null
                            </sql>
                        </version>";
           return sql;
       }

       /// <summary>
       /// Each new column has its own sql element with its own allowFail flag, so each statement
       /// stands alone.
       /// </summary>
       private static string GetUpdateSqlOf10024()
       {
           // "电子面单打包批次号"
           // "电子面单地址"
           string sql = @"<version value=""1.00.24"">
                            <sql allowFail=""true"">
                           alter table bill_order add column ppCod nvarchar(100) null
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add column qrCodeUrl nvarchar(100) null
                            </sql>
                        </version>";
           return sql;
       }

       private static string GetUpdateSqlOf10025()
       {
           // shopId is the primary key, so a second row for the same shop is rejected. The
           // identity column id numbers rows but is not the key.
           string sql = @"<version value=""1.00.25"">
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
           return sql;
       }

       private static string GetUpdateSqlOf10031()
       {
           // Both columns default to 0, so rows inserted later without a value get 0.
           string sql = @"<version value=""1.00.31"">
                            <sql allowFail=""true"">
                           alter table bill_order add column isBillOfLoadingPrinted int DEFAULT 0
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add column isTmcMessageProduceOk int DEFAULT 0
                            </sql>
                        </version>";
           return sql;
       }

       private static string GetUpdateSqlOf10008()
       {
           // "处理简单地址"
           // "成功打印的发货点"
           string sql = @"<version value=""1.00.08"">
                            <sql allowFail=""true"">
                           alter table bill_order add column shortAddress nvarchar(100) null
                            </sql>
                            <sql allowFail=""true"">
                           alter table bill_order add column printedShopId int DEFAULT 0
                            </sql>
                        </version>";
           return sql;
       }

       /// <summary>
       /// isPackage is nullable and has no default, unlike the int flags added in 1.00.31 and
       /// 1.00.08.
       /// </summary>
       private static string GetUpdateSqlOf10016()
       {
           // "是否聚合打包"
           string sql = @"<version value=""1.00.16"">
                            <sql allowFail=""true"">
                            alter table bill_order add column isPackage int null
                            </sql>
                           </version>";
           return sql;
       }

       /// <summary>
       /// printPageIndex allows up to 1000 characters, ten times the size of the other text columns
       /// in this script.
       /// </summary>
       private static string GetUpdateSqlOf10007()
       {
           // "打印分隔批次"
           // "打印分隔时间"
           string sql = @"<version value=""1.00.07"">
                            <sql allowFail=""true"">
                            alter table bill_order add column printPageIndex  nvarchar(1000) null
                            </sql>
                             <sql allowFail=""true"">
                            alter table bill_order add column printBatchTime  nvarchar(100) null
                            </sql>
                           </version>";
           return sql;
       }


   }
}
