// UpdateDbSql: the upgrade script of the tool's database that ToolPresenter.OnInitialTool hands to UpgradeToolDb (no part holds it).
// The root element only for now: the tables of the tool's entities (sys_memberInfo, sys_smsTemplate, ...) are still to be written as versions.
namespace jalrero.OrderCRM.Common
{
    public static class UpdateDbSql
    {
        /// <summary>
        /// 获取升级脚本（dbType: AppConfig.DbType）
        /// </summary>
        public static string GetUpdateSql(int dbType)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><root></root>";
        }
    }
}
