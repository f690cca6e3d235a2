// UpdateDbSql: the upgrade script of the tool's database that ToolPresenter.OnInitialTool hands to UpgradeToolDb; no part of this tool holds
// it. Its one version is the tool's table script DB/flworder.sql (its tables and first rows, each statement idempotent), which
// CommonData.Initial also applies to the database it opens.
using System.IO;
using System.Text;

namespace jalrero.TalvoVia.Common
{
    /// <summary>
    /// 工具数据库升级脚本：一个root元素，每个版本一个version元素，其中的sql元素按顺序执行
    /// </summary>
    public static class UpdateDbSql
    {
        public static string GetUpdateSql()
        {
            string script = File.ReadAllText(Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(UpdateDbSql).Assembly.Location), "DB"), "flworder.sql"), Encoding.UTF8);
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><version value=\"1.00.01\"><sql allowFail=\"true\"><![CDATA[" + script + "]]></sql></version></root>";
        }
    }
}
