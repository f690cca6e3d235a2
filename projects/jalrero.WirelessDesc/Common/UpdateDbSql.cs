/*
 * Builds the database upgrade script as a single XML string: a root element holding one version
 * element per release, each with sql children flagged allowFail="true". The statements add
 * nullable columns to the sp_item, cp_item and sp_property tables, or widen existing columns.
 * GetUpdateSql concatenates the per-release fragments in ascending version order.
 */
namespace jalrero.WirelessDesc.Common
{
    public static class UpdateDbSql
    {
        /// <summary>
        /// Builds the result by plain string concatenation, so the output is one document: the
        /// declaration and root opening, then the 1.00.12, 1.00.13, 1.00.15 and 1.00.16 version
        /// blocks, then the root closing.
        /// </summary>
        public static string GetUpdateSql()
        {
            // The XML declaration must come first and the root element opened here is only closed
            // at the end of this method. Leaving out either part gives malformed XML.
            string updateSql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";

            // Each fragment is appended in ascending version order, so the version elements appear
            // oldest first.
            updateSql += GetUpdateSqlOf10012();

            updateSql += GetUpdateSqlOf10013();

            updateSql += GetUpdateSqlOf10015();

            updateSql += GetUpdateSqlOf10016();

                    // Closes the root element opened at the start. Each appended fragment is a
                    // complete version element, so the document stays balanced.
                    updateSql += @"</root>";
            return updateSql;
        }

        /// <summary>
        /// 1.0.16升级脚本
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10016()
        {
            // Inside a verbatim string each doubled quote becomes one quote, and line breaks and
            // indentation are kept as text in the sql elements. This block adds seven nvarchar(50)
            // nullable columns to sp_item and widens props and propsStr on cp_item to
            // nvarchar(3000).
            string updateSql = @"<version value=""1.00.16"">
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
        /// <summary>
        /// 1.0.15升级脚本
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10015()
        {
            // This block has six statements: taskId and itemId int plus editInfo nvarchar(500) on
            // cp_item, sizeMappingTemplateId on sp_item, and sizeGroup and sizeMapping on
            // sp_property.
            string updateSql = @"<version value=""1.00.15"">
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
        /// <summary>
        /// 1.0.13升级脚本
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10013()
        {
            // Adds a single picUrl nvarchar(250) column to sp_property. The tab before null is
            // ordinary whitespace in the SQL text.
            string updateSql = @"<version value=""1.00.13"">
                            <sql allowFail=""true"">
                             alter table sp_property add column picUrl nvarchar(250)	null
                            </sql>
                        </version>";
            return updateSql;
        }

        /// <summary>
        /// 1.0.12升级脚本
        /// </summary>
        /// <returns></returns>
        private static string GetUpdateSqlOf10012()
        {
            // Adds one sellpoint nvarchar(150) nullable column to sp_item. Like every other
            // statement, it is marked allowFail="true".
            string updateSql = @"<version value=""1.00.12"">
                                        <sql allowFail=""true"">
                                        alter table sp_item add sellpoint nvarchar(150) null
                                        </sql>
                                    </version>";
            return updateSql;
        }
    }

}
