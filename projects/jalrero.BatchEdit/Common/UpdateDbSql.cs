/*
 * Builds one XML document of schema-upgrade SQL. GetUpdateSql opens a root element, appends one
 * version element per helper, then closes it. Each version element holds a version value and one
 * or more sql elements, every one flagged allowFail="true" and holding a single ALTER TABLE
 * statement against sp_ or cp_ tables. The helpers only return string literals; nothing here runs
 * the SQL or parses the XML.
 */
namespace jalrero.BatchEdit.Common
{
    public static class  UpdateDbSql
    {
        /// <summary>
        /// Versions appear in the output in append order: 1.00.01, 1.00.03, 1.00.04, 1.00.13,
        /// 1.00.12, 1.00.14. A new version needs its own helper and its own append line placed
        /// before the closing tag.
        /// </summary>
        public static string GetUpdateSql()
        {
            // The XML declaration and opening root must come first and the closing root tag last.
            // Each fragment is inserted between them as raw text, so one fragment that is not
            // well-formed spoils the whole document.
            string strReturn = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            strReturn += GetUpdateSqlOf10001();
            strReturn += GetUpdateSqlOf10003();
            strReturn += GetUpdateSqlOf10004();
            strReturn += GetUpdateSqlOf10013();
            strReturn += GetUpdateSqlOf10012();
            strReturn += GetUpdateSqlOf10014();
            strReturn += "</root>";
            return strReturn;
        }
        /// <summary>
        /// Adds seven nullable nvarchar(50) columns to sp_item and widens props and propsStr on
        /// cp_item to nvarchar(3000). Because these are verbatim strings, the line breaks and
        /// indentation around each statement become part of the sql element's text.
        /// </summary>
        private static string GetUpdateSqlOf10014()
        {
            string strReturn = @"<version value=""1.00.14"">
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

            return strReturn;
        }
        /// <summary>
        /// One statement adds a nullable nvarchar(250) picUrl column to sp_property; the tab before
        /// null sits inside the SQL text.
        /// </summary>
        private static string GetUpdateSqlOf10013()
        {
            string strReturn = @"<version value=""1.00.13"">
                            <sql allowFail=""true"">
                             alter table sp_property add column picUrl nvarchar(250)	null
                            </sql>
                        </version>";

            return strReturn;
        }
        /// <summary>
        /// Adds taskId, itemId and editInfo to cp_item, sizeMappingTemplateId to sp_item, and
        /// sizeGroup and sizeMapping to sp_property, all nullable. Each statement sits in its own
        /// sql element, so each carries its own allowFail flag.
        /// </summary>
        private static string GetUpdateSqlOf10012()
        {
            string strReturn = @"<version value=""1.00.12"">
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

            return strReturn;
        }
        /// <summary>
        /// Uses ADD without the COLUMN keyword, unlike the 1.00.12 to 1.00.14 fragments. Adds
        /// wapPicUploadId and Barcode to sp_item, Barcode to sp_sellProperty, and an ntext
        /// wirelessdesc column to sp_itemContent.
        /// </summary>
        private static string GetUpdateSqlOf10001()
        {
            string strReturn = @"<version value=""1.00.01"">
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

            return strReturn;
        }

        /// <summary>
        /// Adds one nullable nvarchar(100) HealthProductNo column to Sp_foodSecurity.
        /// </summary>
        private static string GetUpdateSqlOf10003()
        {
            string strReturn = @"<version value=""1.00.03"">
                                    <sql allowFail=""true"">
                                    ALTER TABLE Sp_foodSecurity ADD HealthProductNo nvarchar(100) null
                                    </sql>
                                </version>";

            return strReturn;
        }
        /// <summary>
        /// Adds a nullable nvarchar(150) sellpoint column to sp_item; GetUpdateSql appends it
        /// third.
        /// </summary>
        private static string GetUpdateSqlOf10004()
        {
            string strReturn = @"<version value=""1.00.04"">
                                        <sql allowFail=""true"">
                                        alter table sp_item add sellpoint nvarchar(150) null
                                        </sql>
                                    </version>";

            return strReturn;
        }
    }
}
