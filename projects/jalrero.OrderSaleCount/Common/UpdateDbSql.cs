/*
 * Builds one XML string of schema updates: a root holding version elements, each with a dotted
 * version value and one or more sql elements whose text is a DDL statement. Versions appear in
 * call order (1.00.05, 06, 24, 25, 31, 08, 16), not sorted. Every sql element is marked
 * allowFail="true", and the literals' line breaks and indentation become part of the statement
 * text.
 */
namespace jalrero.OrderSaleCount.Common
{
    public static class UpdateDbSql
    {
        public static string GetUpdateSql()
        {
            // The fragments carry no XML declaration or root of their own, so only this wrapping
            // makes the result a single well-formed document.
            string str = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            str = str + GetUpdateSqlOf10005();
            str = str + GetUpdateSqlOf10006();
            str = str + GetUpdateSqlOf10024();
            str = str + GetUpdateSqlOf10025();
            str = str + GetUpdateSqlOf10031();
            str = str + GetUpdateSqlOf10008();
            str = str + GetUpdateSqlOf10016();
            return (str + "</root>");
        }

        /// <summary>
        /// Version 1.00.06 changes sys_invoiceTmp.hello to a nullable nvarchar(100).
        /// </summary>
        private static string GetUpdateSqlOf10006()
        {
            return "<version value=\"1.00.06\">\r\n                            <sql allowFail=\"true\">\r\n                           alter table sys_invoiceTmp alter column hello nvarchar(100) null\r\n                            </sql>\r\n                        </version>";
        }

        /// <summary>
        /// Version 1.00.24 adds ppCod and qrCodeUrl to bill_order as nullable nvarchar(100), one
        /// statement each.
        /// </summary>
        private static string GetUpdateSqlOf10024()
        {
            return "<version value=\"1.00.24\">\r\n                            <sql allowFail=\"true\">\r\n                           alter table bill_order add column ppCod nvarchar(100) null\r\n                            </sql>\r\n                            <sql allowFail=\"true\">\r\n                           alter table bill_order add column qrCodeUrl nvarchar(100) null\r\n                            </sql>\r\n                        </version>";
        }

        /// <summary>
        /// Version 1.00.25 creates sys_ShopDefault keyed by shopId. It has an identity column id
        /// that starts at 1 and steps by 1, plus shop name, address id, people info, remark and
        /// modify time.
        /// </summary>
        private static string GetUpdateSqlOf10025()
        {
            return "<version value=\"1.00.25\">\r\n                            <sql allowFail=\"true\">\r\n                           create table sys_ShopDefault \r\n\t\t\t\t\t\t\t(\r\n\t\t\t\t\t\t\tid int identity(1,1),\r\n\t\t\t\t\t\t\tshopId int Not Null primary key,\r\n\t\t\t\t\t\t\tshopName nvarchar(250),\r\n\t\t\t\t\t\t\tdeliveryAddressId int,\r\n\t\t\t\t\t\t\tpeopleInfo nvarchar(300),\r\n\t\t\t\t\t\t\tremark nvarchar(300),\r\n\t\t\t\t\t\t\tmodifyTime datetime\r\n\t\t\t\t\t\t\t)\r\n                            </sql>\r\n                        </version>";
        }

        /// <summary>
        /// Version 1.00.31 adds two int flags to bill_order, each defaulting to 0.
        /// </summary>
        private static string GetUpdateSqlOf10031()
        {
            return "<version value=\"1.00.31\">\r\n                            <sql allowFail=\"true\">\r\n                           alter table bill_order add column isBillOfLoadingPrinted int DEFAULT 0\r\n                            </sql>\r\n                            <sql allowFail=\"true\">\r\n                           alter table bill_order add column isTmcMessageProduceOk int DEFAULT 0\r\n                            </sql>\r\n                        </version>";
        }

        /// <summary>
        /// Version 1.00.08 adds shortAddress nvarchar(100) and printedShopId int default 0 to
        /// bill_order.
        /// </summary>
        private static string GetUpdateSqlOf10008()
        {
            return "<version value=\"1.00.08\">\r\n                            <sql allowFail=\"true\">\r\n                           alter table bill_order add column shortAddress nvarchar(100) null\r\n                            </sql>\r\n                            <sql allowFail=\"true\">\r\n                           alter table bill_order add column printedShopId int DEFAULT 0\r\n                            </sql>\r\n                        </version>";
        }

        /// <summary>
        /// Version 1.00.16 adds a nullable int column isPackage to bill_order.
        /// </summary>
        private static string GetUpdateSqlOf10016()
        {
            return "<version value=\"1.00.16\">\r\n                            <sql allowFail=\"true\">\r\n                            alter table bill_order add column isPackage int null\r\n                            </sql>\r\n                           </version>";
        }

        /// <summary>
        /// Version 1.00.05 adds a nullable money column, productPrice, to bill_itemShortName.
        /// </summary>
        private static string GetUpdateSqlOf10005()
        {
            return "<version value=\"1.00.05\">\r\n                            <sql allowFail=\"true\">\r\n                            alter table bill_itemShortName add column productPrice money null\r\n                            </sql>\r\n                           </version>";
        }
    }
}
