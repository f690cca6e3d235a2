/*
 * Builds one XML document of schema changes, grouped by version. GetUpdateSql joins the fragments
 * from each private method under a single root element. Each fragment is a version element holding
 * one or more sql elements, each carrying one statement marked allowFail="true". Statements are
 * joined as raw text with no escaping, so a statement containing '<' or '&' would make the XML
 * invalid.
 */
namespace jalrero.CopyTool.Common
{
    /// <summary>
    /// Every member is static and keeps no state, so the same string comes back on every call.
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// Fragments are joined with no whitespace between them, so the result reads &lt;?xml
        /// ...?&gt;&lt;root&gt;&lt;version value="1.00.03"&gt;...&lt;/version&gt;&lt;version
        /// value="1.00.04"&gt;... and ends with &lt;/root&gt;. The output order is 1.00.03 to
        /// 1.00.06, then 1.00.10, 1.00.13, 1.00.11, 1.00.12, then 1.00.15 to 1.00.19. It follows
        /// the calls below, not the version numbers, so a new version must be added as an explicit
        /// call or it never appears.
        /// </summary>
        public static string GetUpdateSql()
        {
            string updkSql = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                            "<root>";

            updkSql += GetUpdateSqlOf10003();
            updkSql += GetUpdateSqlOf10004();
            updkSql += GetUpdateSqlOf10005();
            updkSql += GetUpdateSqlOf10006();

            updkSql += GetUpdateSqlof10010();
            updkSql += GetUpdateSqlOf10013();
            updkSql += GetUpdateSqlOf10011();
            updkSql += GetUpdateSqlOf10012();
            updkSql += GetUpdateSqlOf10015();
            updkSql += GetUpdateSqlOf10016();
            updkSql += GetUpdateSqlOf10017();
            updkSql += GetUpdateSqlOf10018();
            updkSql += GetUpdateSqlOf10019();
            // The root element is closed only after every fragment has been added; a fragment
            // added after this line would fall outside the root element.
            updkSql += "</root>";
            return updkSql;
        }

        private static string GetUpdateSqlOf10019()
        {
            // Creates cp_sellpro and cp_Spec, each with an identity primary key and a nullable
            // cpItemId linking rows back to an item. Each table has its own sql element, so one
            // create can fail without stopping the other.
            string updkSql = "<version value=\"1.00.19\">" +
            "<sql allowFail=\"true\">" +
                                " CREATE TABLE [cp_sellpro]" +
                                  "(" +
                                      "[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY," +
                                      "[cpItemId] int NULL," +
                                      "[sellpro] nvarchar(1000) NULL," +
                                      "[spec] nvarchar(2000) NULL,"+
                                      "[modifyDate] datetime NULL"+
                                  ") " +
                              "</sql>"+
                              
                              "<sql allowFail=\"true\">" +
                                " CREATE TABLE [cp_Spec]" +
                                  "(" +
                                      "[id] int IDENTITY(1,1) NOT NULL PRIMARY KEY," +
                                      "[cpItemId] int NULL," +
                                      "[Value] nvarchar(100) NULL," +
                                      "[Name] nvarchar(100) NULL,"+
                                      "[Specs] nvarchar(2000) NULL,"+
                                      "[modifyDate] datetime NULL"+
                                  ")" +
                              "</sql>" +

                        "</version>";
            return updkSql;
        }

        private static string GetUpdateSqlOf10018()
        {
            // Adds sendGoodsAddressId and weight to sp_defaultValue as two separate statements, so
            // an existing column only makes its own statement fail.
            string updkSql = "<version value=\"1.00.18\">" +
            "<sql allowFail=\"true\">" +
                            " alter table sp_defaultValue add column sendGoodsAddressId int null"+
                            "</sql>" +
                            "<sql allowFail=\"true\">" +
                             " alter table sp_defaultValue add column weight numeric(18,4) null" +
                            "</sql>" +
                        "</version>";
            return updkSql;
        }

        /// <summary>
        /// Puts a primary key on the id column of sp_ixvonexItem, which was created in 1.00.15
        /// without one.
        /// </summary>
        private static string GetUpdateSqlOf10017()
        {
            // The constraint is named id, the same as the column it covers.
            string updkSql = "<version value=\"1.00.17\">" +
            "<sql allowFail=\"true\">" +
                             " ALTER TABLE sp_ixvonexItem ADD CONSTRAINT id PRIMARY KEY(id)" +
                            "</sql>" +
                        "</version>";
            return updkSql;
        }

        private static string GetUpdateSqlOf10016()
        {
            // Adds one nullable column, newSkuInfo, to sp_sellProperty, holding up to 2000
            // characters.
            string updkSql = "<version value=\"1.00.16\">" +
            "<sql allowFail=\"true\">" +
                             " alter table sp_sellProperty add column newSkuInfo nvarchar(2000) null" +
                            "</sql>" +
                        "</version>";
            return updkSql;
        }

        /// <summary>
        /// Creates sp_ixvonexItem and adds AttachImages to sp_item. Two separate sql elements let
        /// one fail while the other still runs.
        /// </summary>
        private static string GetUpdateSqlOf10015()
        {
            // The table has an identity id but no key here. skuArray, imageList and
            // productFeatureList use ntext, while the other text columns have fixed limits.
            string updkSql = "<version value=\"1.00.15\">" +
                            "<sql allowFail=\"true\">" +
                             " CREATE TABLE sp_ixvonexItem"+
							"("+
								"id int IDENTITY(1,1) NOT NULL,"+
								"offerId bigint NULL,"+
								"sellType nvarchar(20) NULL,"+
								"isOfferSupportOnlineTrade bit NULL,"+
								"tradingType nvarchar(50) NULL,"+
								"isSupportMix bit NULL,"+
								"unit nvarchar(20) NULL,"+
								"priceRanges nvarchar(200) NULL,"+
								"sendGoodsId int NULL,"+
								"productUnitWeight bigint NULL,"+
								"freightType nvarchar(20) NULL,"+
								"isSkuOffer bit NULL,"+
								"isSkuTradeSupported bit NULL,"+
								"skuArray ntext NULL,"+
								"itemId int NULL,"+
								"isProcessingOffer bit NULL,"+
								"isPicAuthOffer bit NULL,"+
								"isPriceAuthOffer bit NULL,"+
								"imageList ntext NULL,"+
								"productFeatureList ntext NULL,"+
								"createTime datetime NULL,"+
								"modifyTime datetime NULL"+
							")"+
                            "</sql>" +
							"<sql allowFail=\"true\">" +
                             " alter table sp_item add column AttachImages nvarchar(1000) null" +
                            "</sql>" +
                        "</version>";
            return updkSql;
        }

        private static string GetUpdateSqlOf10012()
        {
           
            // Adds seven nullable nvarchar(50) columns to sp_item, one per statement. It then
            // widens cp_item.props and cp_item.propsStr to nvarchar(3000) with alter column rather
            // than add.
            string updkSql = "<version value=\"1.00.12\">" +
                            "<sql allowFail=\"true\">" +
                             " alter table sp_item add column shortTitle nvarchar(50) null"+
                            "</sql>" +
                            "<sql allowFail=\"true\">"+
                            "alter table sp_item add column secondKill nvarchar(50) null"+
                            "</sql>"+
                             "<sql allowFail=\"true\">" +
                             "alter table sp_item add column Is3D nvarchar(50) null"+
                            "</sql>" +
                             "<sql allowFail=\"true\">" +
                             "alter table sp_item add column isEx nvarchar(50) null"+
                            "</sql>" +
                             "<sql allowFail=\"true\">" +
                             "alter table sp_item add column isTaoBaoShow nvarchar(50) null"+
                            "</sql>" +
                             "<sql allowFail=\"true\">" +
                             "alter table sp_item add column isRefundRate nvarchar(50) null"+
                            "</sql>" +
                             "<sql allowFail=\"true\">" +
                             "alter table sp_item add column refundRate nvarchar(50) null"+
                            "</sql>" +
                            "<sql allowFail=\"true\">" +
                            "alter table cp_item alter column props nvarchar(3000)" +
                            "</sql>" +
                            "<sql allowFail=\"true\">"+
                            " alter table cp_item alter column propsStr nvarchar(3000)"+
                            "</sql>" +

                        "</version>";
           return updkSql;
        }

        private static string GetUpdateSqlOf10011()
        {
            // Adds taskId, itemId and editInfo to cp_item, sizeMappingTemplateId to sp_item, and
            // sizeGroup and sizeMapping to sp_property. There are six statements, each in its own
            // sql element.
            string updkSql = "<version value=\"1.00.11\">" +
                            "<sql allowFail=\"true\">" +
                             " alter table cp_item add column taskId int null"+
                            "</sql>" +
                            "<sql allowFail=\"true\">" +
                             " alter table cp_item add column itemId int null"+
                            "</sql>" +
                             "<sql allowFail=\"true\">" +
                             " alter table cp_item add column editInfo nvarchar(500) null"+
                            "</sql>" +
                             "<sql allowFail=\"true\">" +
                             " alter table sp_item add column sizeMappingTemplateId nvarchar(100) null"+
                            "</sql>" +
                             "<sql allowFail=\"true\">" +
                             " alter table sp_property add column sizeGroup nvarchar(100) null"+
                            "</sql>" +
                             "<sql allowFail=\"true\">" +
                             " alter table sp_property add column sizeMapping nvarchar(2000) null"+
                            "</sql>" +

                        "</version>";
            return updkSql;
        }

        private static string GetUpdateSqlOf10013()
        {
            // Adds a nullable picUrl column of up to 250 characters to sp_property; this is the
            // only statement in this version.
            string updkSql = "<version value=\"1.00.13\">" +
                            "<sql allowFail=\"true\">" +
                             " alter table sp_property add column picUrl nvarchar(250)	null"+
                            "</sql>" +
                        "</version>";
            return updkSql;
        }

        private static string GetUpdateSqlof10010()
        {
            // Creates sp_jdItem and sp_jdSkuPic, each with an identity id and a named primary key
            // constraint. Both tables carry an itemId column. Prices in sp_jdItem use the money
            // type, and service and packListing use ntext.
            string updkSql = "<version value=\"1.00.10\">" +
                            "<sql allowFail=\"true\">" +
                              "CREATE TABLE [sp_jdItem](" +
	"[id] [int] IDENTITY(1,1) NOT NULL,"+
	"[itemId] [int] NULL,"+
	"[itemName] [nvarchar](100) NULL,"+
	"[adContent] [nvarchar](100) NULL,"+
	"[costPrice] [money] NULL,"+
	"[marketPrice] [money] NULL,"+
	"[jdPrice] [money] NULL,"+
	"[priceRise] [money] NULL,"+
	"[weight] [money] NULL,"+
	"[length] [int] NULL,"+
	"[high] [int] NULL,"+
	"[wide] [int] NULL,"+
	"[itemNum] [nvarchar](100) NULL,"+
	"[upcCode] [nvarchar](100) NULL,"+
	"[stockNum] [int] NULL,"+
	"[photo] [nvarchar](600) NULL,"+
	"[isCanVat] [bit] NULL,"+
	"[service] [ntext] NULL,"+
	"[packListing] [ntext] NULL,"+
	"CONSTRAINT [PK_sp_jdItem] PRIMARY KEY ([id])"+
	") " +
                            "</sql>"+
                            "<sql allowFail=\"true\">"+
                            "CREATE TABLE [sp_jdSkuPic]("+
	"[id] [int] IDENTITY(1,1) NOT NULL,"+
	"[itemId] [int] NULL,"+
	"[localPath] [nvarchar](200) NULL,"+
	"[url] [nvarchar](200) NULL,"+
	"[picIndex] [int] NULL,"+
	"[isModify] [int] NULL,"+
	"[colorId] [nvarchar](100) NULL,"+
	"[colorName] [nvarchar](100) NULL,"+
	"[isMainPic] [int] NULL,"+
	"CONSTRAINT [PK_sp_jdSkuPic] PRIMARY KEY ([id])"+
	")	"+
                            "</sql>" +
                           "</version>";

            return updkSql;
        }

        private static string GetUpdateSqlOf10003()
        {
            // Adds picUploadId to sp_item using ALTER TABLE ... ADD, without the column keyword.
            string updkSql= "<version value=\"1.00.03\">" +
                                    "<sql allowFail=\"true\">" +
                                    "ALTER TABLE sp_item ADD picUploadId int NULL"+
                                    "</sql>"+ 
                                "</version>";
            return updkSql;
        }

        private static string GetUpdateSqlOf10004()
        {
            // Adds four columns: wapPicUploadId and Barcode to sp_item, Barcode to
            // sp_sellProperty, and wirelessdesc as ntext to sp_itemContent. Each runs as its own
            // statement.
            string updkSql = "<version value=\"1.00.04\">" +
                                    "<sql allowFail=\"true\">" +
                                    "ALTER TABLE sp_item ADD wapPicUploadId int NULL"+
                                    "</sql>" +
                                    "<sql allowFail=\"true\">" +
                                    "ALTER TABLE sp_item ADD Barcode nvarchar(50) null"+
                                    "</sql>"+
                                    "<sql allowFail=\"true\">" +
                                    "ALTER TABLE sp_sellProperty ADD Barcode nvarchar(50) null"+
                                    "</sql>"+
                                    "<sql allowFail=\"true\">"+
                                    "alter table sp_itemContent add wirelessdesc ntext"+
                                    "</sql>"+
                                "</version>";
            return updkSql;
        }

        private static string GetUpdateSqlOf10005()
        {
            // Adds a nullable HealthProductNo column of up to 100 characters to Sp_foodSecurity.
            string updkSql = "<version value=\"1.00.05\">" +
                                    "<sql allowFail=\"true\">" +
                                    "ALTER TABLE Sp_foodSecurity ADD HealthProductNo nvarchar(100) null"+
                                    "</sql>"+
                                "</version>";
            return updkSql;
        }

        private static string GetUpdateSqlOf10006()
        {
            // Adds a nullable sellpoint column of up to 150 characters to sp_item.
            string updkSql = "<version value=\"1.00.06\">" +
                                        "<sql allowFail=\"true\">" +
                                        "alter table sp_item add sellpoint nvarchar(150) null"+
                                        "</sql>"+
                                    "</version>";
            return updkSql;

        }
    }

}
