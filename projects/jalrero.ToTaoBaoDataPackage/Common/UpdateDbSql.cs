/*
 * Builds one XML string listing database schema changes by version. The root element holds version
 * elements, each with sql elements that add nullable columns to sp_item, cp_item and sp_property
 * or widen cp_item columns. GetUpdateSql concatenates the per-version fragments in a fixed order,
 * and every sql element carries allowFail="true".
 */
namespace jalrero.ToTaoBaoDataPackage.Common
{
    public static class UpdateDbSql
    {
        /// <summary>
        /// 所有版本的soft_version信息及sql
        /// </summary>
        /// <returns></returns>
        public static string GetUpdateSql()
        {
            // The declaration and opening root tag come first and the closing tag last, so each
            // fragment must be one complete version element for the result to be well-formed XML.
            string sSql = "<?xml version=\"1.0\" encoding=\"utf-8\"?><root>";
            #region add
            // Fragments are appended in call order, with 1.00.12 and 1.00.13 placed before 1.00.03
            // and 1.00.04 rather than in version order. Adding a version means adding its call to
            // this sequence.
            sSql += GetUpdateSqlOf10012();
            sSql += GetUpdateSqlOf10013();
            #endregion
            sSql += GetUpdateSqlOf10003();
            sSql += GetUpdateSqlOf10004();
            sSql += "</root>";
            return sSql;
        }

        private static string GetUpdateSqlOf10004()
        {
            // Version 1.00.04 adds seven nullable nvarchar(50) columns to sp_item and widens the
            // props and propsStr columns of cp_item to nvarchar(3000). Whitespace in these
            // verbatim strings, including line breaks and indentation, is carried into the sql
            // element text unchanged.
            string sSql1 = @"<version value=""1.00.04"">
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
            return sSql1;
        }
        /// cp_item:商品发布表
        /// 版本：1.00.03
        private static string GetUpdateSqlOf10003()
        {

            // Version 1.00.03 adds nullable taskId and itemId int columns and an editInfo column
            // to cp_item. It also adds sizeMappingTemplateId to sp_item and the sizeGroup and
            // sizeMapping columns to sp_property.
            string sSql1 = @"<version value=""1.00.03"">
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
            return sSql1;
        }

        #region 2.0

        private static string GetUpdateSqlOf10013()
        {
            // Version 1.00.13 holds a single statement, which adds a nullable picUrl nvarchar(250)
            // column to sp_property.
            string sSql1 = @"<version value=""1.00.13"">
                            <sql allowFail=""true"">
                             alter table sp_property add column picUrl nvarchar(250)	null
                            </sql>
                        </version>";

            return sSql1;
        }

        private static string GetUpdateSqlOf10012()
        {
            // Version 1.00.12 holds a single statement, which adds a nullable sellpoint
            // nvarchar(150) column to sp_item.
            string sSql1 = @"<version value=""1.00.12"">
                                        <sql allowFail=""true"">
                                        alter table sp_item add sellpoint nvarchar(150) null
                                        </sql>
                                    </version>";
            return sSql1;
        }

        #endregion
    }
}
