/*
 * Builds one XML document that lists schema changes, grouped by version. Each private helper
 * returns a single version element with a value attribute. Inside it are one or more sql elements,
 * each marked allowFail="true" and holding one SQL statement. GetUpdateSql wraps these fragments
 * in an XML declaration and a root element and joins them in the order it calls them. Every helper
 * starts from an empty string and appends one verbatim literal, so it returns just that literal.
 * The doubled quotes in each literal come out as single quote characters in the XML.
 */
namespace jalrero.ImportTool.Common
{
    public static class UpdateDbSql
    {
        /// <summary>
        /// The result is plain string concatenation in call order, and nothing sorts the version
        /// elements. Whatever reads this document sees them in the sequence written here. Adding a
        /// version means writing a helper that returns a well-formed version element and calling it
        /// between the opening root tag and the closing one.
        /// </summary>
        public static string GetUpdateSql()
        {
            string updateSql = string.Empty;
            // The escaped quotes put ordinary double quotes around the XML attribute values. Every
            // fragment appended after this line ends up as a child of root.
            updateSql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            updateSql += GetUpdateSqlOf10002();
            updateSql += GetUpdateSqlOf10003();
            updateSql += GetUpdateSqlOf10004();
            updateSql += GetUpdateSqlOf10005();

            // The 1.00.13 block from GetUpdateSqlOf10013 comes before 1.00.07, so document order
            // differs from numeric order. The output runs 1.00.02, 03, 04, 05, 13, 07, 08, 11, 12,
            // 13, 14, 18.
            updateSql += GetUpdateSqlOf10013();

            updateSql += GetUpdateSqlOf10007();
            updateSql += GetUpdateSqlOf10008();

            updateSql += GetUpdateSqlOf10011();
            updateSql += GetUpdateSqlOf10012();

            // Its constraint refers to sp_ixvonexItem, which the 1.00.11 block above creates, so
            // it has to stay after that block.
            updateSql += GetUpdateSqlOf1001300();
            updateSql += GetUpdateSqlof10014();

            updateSql += GetUpdateSqlOf10018();
            // The closing tag has to be appended after every fragment. Appending a fragment after
            // this line would place it outside root, and the string would no longer be a single
            // well-formed XML document.
            updateSql += "</root>";

            return updateSql;
        }

        /// <summary>
        /// Creates two tables, cp_sellpro and cp_Spec. Each has an int identity id that is declared
        /// the primary key inline, plus a nullable cpItemId and a nullable modifyDate. Each CREATE
        /// TABLE sits in its own sql element, so each statement carries its own allowFail flag.
        /// </summary>
        private static string GetUpdateSqlOf10018() {
            string updateSql = string.Empty;
            updateSql = updateSql + @"<version value=""1.00.18"">
							<sql allowFail=""true"">
                             CREATE TABLE [cp_sellpro]
                                (
	                                [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	                                [cpItemId] int NULL,
	                                [sellpro] nvarchar(1000) NULL,
	                                [spec] nvarchar(2000) NULL,
                                    [modifyDate] datetime NULL
                                ) 
                            </sql>

                            <sql allowFail=""true"">
                             CREATE TABLE [cp_Spec]
                                (
	                                [id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
	                                [cpItemId] int NULL,
                                    [Value] nvarchar(100) NULL,
	                                [Name] nvarchar(100) NULL,
	                                [Specs] nvarchar(2000) NULL,
                                    [modifyDate] datetime NULL
                                )
                            </sql>

                        </version>";
            return updateSql;
        }

        private static string GetUpdateSqlof10014() {
            string updateSql = string.Empty;
            // Creates sp_jdItem and sp_jdSkuPic, each in its own sql element. Both declare their
            // primary key on the identity id column through a named constraint, PK_sp_jdItem and
            // PK_sp_jdSkuPic. The indentation and tabs inside the literal become part of the SQL
            // text.
            updateSql = updateSql + @"<version value=""1.00.14"">
                            <sql allowFail=""true"">
                              CREATE TABLE [sp_jdItem](
	[id] [int] IDENTITY(1,1) NOT NULL,
	[itemId] [int] NULL,
	[itemName] [nvarchar](100) NULL,
	[adContent] [nvarchar](100) NULL,
	[costPrice] [money] NULL,
	[marketPrice] [money] NULL,
	[jdPrice] [money] NULL,
	[priceRise] [money] NULL,
	[weight] [money] NULL,
	[length] [int] NULL,
	[high] [int] NULL,
	[wide] [int] NULL,
	[itemNum] [nvarchar](100) NULL,
	[upcCode] [nvarchar](100) NULL,
	[stockNum] [int] NULL,
	[photo] [nvarchar](600) NULL,
	[isCanVat] [bit] NULL,
	[service] [ntext] NULL,
	[packListing] [ntext] NULL,
	CONSTRAINT [PK_sp_jdItem] PRIMARY KEY ([id])
	) 
                            </sql>
                            <sql allowFail=""true"">
                            CREATE TABLE [sp_jdSkuPic](
	[id] [int] IDENTITY(1,1) NOT NULL,
	[itemId] [int] NULL,
	[localPath] [nvarchar](200) NULL,
	[url] [nvarchar](200) NULL,
	[picIndex] [int] NULL,
	[isModify] [int] NULL,
	[colorId] [nvarchar](100) NULL,
	[colorName] [nvarchar](100) NULL,
	[isMainPic] [int] NULL,
	CONSTRAINT [PK_sp_jdSkuPic] PRIMARY KEY ([id])
	)	
                            </sql>
                           </version>";
            return updateSql;
        }
    

        /// <summary>
        /// Adds the primary key that the 1.00.11 sp_ixvonexItem definition lacks, and adds columns
        /// to sp_defaultValue.
        /// </summary>
        private static string GetUpdateSqlOf1001300()
        {
            string updateSql = string.Empty;
            // This element uses the same version value, 1.00.13, as the one from
            // GetUpdateSqlOf10013. The generated document therefore holds two version elements
            // with that value, at different positions. The first statement names the constraint id
            // and puts it on the id column. The other two add sendGoodsAddressId and weight to
            // sp_defaultValue.
            updateSql = updateSql + @"<version value=""1.00.13"">
							<sql allowFail=""true"">
                             ALTER TABLE sp_ixvonexItem ADD CONSTRAINT id PRIMARY KEY(id)
                            </sql>

                            <sql allowFail=""true"">
                             alter table sp_defaultValue add column sendGoodsAddressId int null
                            </sql>
                            <sql allowFail=""true"">
                             alter table sp_defaultValue add column weight numeric(18,4) null
                            </sql>

                        </version>";
            return updateSql;
        }

        private static string GetUpdateSqlOf10012()
        {
            string updateSql = string.Empty;
            // One statement, which adds the nullable newSkuInfo column, nvarchar(2000), to
            // sp_sellProperty.
            updateSql = updateSql + @"<version value=""1.00.12"">
							<sql allowFail=""true"">
                             alter table sp_sellProperty add column newSkuInfo nvarchar(2000) null
                            </sql>
                        </version>";
            return updateSql;
        }
        /// <summary>
        /// Creates sp_ixvonexItem without a primary key and adds AttachImages to sp_item.
        /// </summary>
        private static string GetUpdateSqlOf10011()
        {
            string updateSql = string.Empty;
            // The CREATE TABLE and the sp_item change are separate sql elements, so each has its
            // own allowFail flag. The id column here is an identity and NOT NULL, which lets
            // GetUpdateSqlOf1001300 later put a primary key on it.
            updateSql = updateSql + @"<version value=""1.00.11"">
                            <sql allowFail=""true"">
                             CREATE TABLE sp_ixvonexItem
							(
								id int IDENTITY(1,1) NOT NULL,
								offerId bigint NULL,
								sellType nvarchar(20) NULL,
								isOfferSupportOnlineTrade bit NULL,
								tradingType nvarchar(50) NULL,
								isSupportMix bit NULL,
								unit nvarchar(20) NULL,
								priceRanges nvarchar(200) NULL,
								sendGoodsId int NULL,
								productUnitWeight bigint NULL,
								freightType nvarchar(20) NULL,
								isSkuOffer bit NULL,
								isSkuTradeSupported bit NULL,
								skuArray ntext NULL,
								itemId int NULL,
								isProcessingOffer bit NULL,
								isPicAuthOffer bit NULL,
								isPriceAuthOffer bit NULL,
								imageList ntext NULL,
								productFeatureList ntext NULL,
								createTime datetime NULL,
								modifyTime datetime NULL
							)
                            </sql>
							<sql allowFail=""true"">
                             alter table sp_item add column AttachImages nvarchar(1000) null
                            </sql>
                        </version>";
            return updateSql;
        }
        private static string GetUpdateSqlOf10008()
        {
            string updateSql = string.Empty;
            // The first seven statements each add one nullable nvarchar(50) column to sp_item. The
            // last two redefine cp_item.props and cp_item.propsStr as nvarchar(3000).
            updateSql = updateSql + @"<version value=""1.00.08"">
                            <sql allowFail=""true"">
                             alter table sp_item add column shortTitle nvarchar(50) null
                            </sql>
                            <sql allowFail=""true"">
                            alter table sp_item add column secondKill nvarchar(50) null
                            </sql>
                             <sql allowFail=""true"">
                             alter table sp_item add column Is3D nvarchar(50) null
                            </sql>
                             <sql allowFail=""true"">
                             alter table sp_item add column isEx nvarchar(50) null
                            </sql>
                             <sql allowFail=""true"">
                             alter table sp_item add column isTaoBaoShow nvarchar(50) null
                            </sql>
                             <sql allowFail=""true"">
                             alter table sp_item add column isRefundRate nvarchar(50) null
                            </sql>
                             <sql allowFail=""true"">
                             alter table sp_item add column refundRate nvarchar(50) null
                            </sql>
                            <sql allowFail=""true"">
                            alter table cp_item alter column props nvarchar(3000)
                            </sql>
                            <sql allowFail=""true"">
                            alter table cp_item alter column propsStr nvarchar(3000)
                            </sql>
                        </version>";
            return updateSql;
        }
        private static string GetUpdateSqlOf10007()
        {
            string updateSql = string.Empty;
            // Six statements: three nullable columns added to cp_item (taskId, itemId, editInfo),
            // one to sp_item (sizeMappingTemplateId) and two to sp_property (sizeGroup,
            // sizeMapping).
            updateSql = updateSql + @"<version value=""1.00.07"">
                            <sql allowFail=""true"">
                             alter table cp_item add column taskId int null
                            </sql>
                            <sql allowFail=""true"">
                             alter table cp_item add column itemId int null
                            </sql>
                             <sql allowFail=""true"">
                             alter table cp_item add column editInfo nvarchar(500) null
                            </sql>
                             <sql allowFail=""true"">
                             alter table sp_item add column sizeMappingTemplateId nvarchar(100) null
                            </sql>
                             <sql allowFail=""true"">
                             alter table sp_property add column sizeGroup nvarchar(100) null
                            </sql>
                             <sql allowFail=""true"">
                             alter table sp_property add column sizeMapping nvarchar(2000) null
                            </sql>
                        </version>";
            return updateSql;
        }

        private static string GetUpdateSqlOf10013()
        {
            string updateSql = string.Empty;
            // One statement, which adds picUrl nvarchar(250) to sp_property. The tab before null
            // stays in the emitted SQL text.
            updateSql = updateSql + @"<version value=""1.00.13"">
                            <sql allowFail=""true"">
                             alter table sp_property add column picUrl nvarchar(250)	null
                            </sql>
                        </version>";
            return updateSql;
        }

        private static string GetUpdateSqlOf10002()
        {
            string updateSql = string.Empty;
            // One statement, which adds the nullable int column picUploadId to sp_item.
            updateSql = updateSql + @"<version value=""1.00.02"">
                                    <sql allowFail=""true"">
                                    ALTER TABLE sp_item ADD picUploadId int NULL
                                    </sql>
                                </version>";
            return updateSql;
        }
        private static string GetUpdateSqlOf10003()
        {
            string updateSql = string.Empty;
            // Four statements across three tables. sp_item gets wapPicUploadId and Barcode,
            // sp_sellProperty gets its own Barcode, and sp_itemContent gets an ntext wirelessdesc
            // column.
            updateSql = updateSql + @"<version value=""1.00.03"">
                                    <sql allowFail=""true"">
                                    ALTER TABLE sp_item ADD wapPicUploadId int NULL
                                    </sql>
                                    <sql allowFail=""true"">
                                    ALTER TABLE sp_item ADD Barcode nvarchar(50) null
                                    </sql>
                                    <sql allowFail=""true"">
                                    ALTER TABLE sp_sellProperty ADD Barcode nvarchar(50) null
                                    </sql>
                                    <sql allowFail=""true"">
                                    alter table sp_itemContent add wirelessdesc ntext
                                    </sql>
                                </version>";
            return updateSql;
        }

        private static string GetUpdateSqlOf10004()
        {
            string updateSql = string.Empty;
            // One statement, which adds HealthProductNo nvarchar(100) to Sp_foodSecurity.
            updateSql = updateSql + @"<version value=""1.00.04"">
                                    <sql allowFail=""true"">
                                    ALTER TABLE Sp_foodSecurity ADD HealthProductNo nvarchar(100) null
                                    </sql>
                                </version>";
            return updateSql;
        }

        private static string GetUpdateSqlOf10005()
        {
            string updateSql = string.Empty;
            // One statement, which adds sellpoint nvarchar(150) to sp_item.
            updateSql = updateSql + @"<version value=""1.00.05"">
                                        <sql allowFail=""true"">
                                        alter table sp_item add sellpoint nvarchar(150) null
                                        </sql>
                                    </version>";
            return updateSql;
        }

    }
}
