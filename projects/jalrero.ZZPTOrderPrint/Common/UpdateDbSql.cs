// UpdateDbSql: the upgrade script of the tool's database (DB/nsdata.sdf) that ToolPresenter.OnInitialTool hands to UpgradeToolDb; no part
// of this tool holds it (after the PDD-factory tool's copy). Its statements are the lines of DB/zzptorder.sql beside the tool's assembly, all in version 1.00.01.
using System.IO;
using System.Security;
using System.Text;

namespace jalrero.ZZPTOrderPrint.Common
{
    /// <summary>
    /// 工具数据库升级脚本：一个root元素，每个版本一个version元素，其中的sql元素按顺序执行
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// 获取升级脚本
        /// </summary>
        public static string GetUpdateSql()
        {
            string file = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(UpdateDbSql).Assembly.Location), "DB"), "zzptorder.sql");
            StringBuilder xml = new StringBuilder(@"<?xml version=""1.0"" encoding=""utf-8""?><root><version value=""1.00.01"">");
            foreach (string line in File.ReadAllLines(file))
            {
                string sql = line.Trim().TrimEnd(';');
                if (sql.Length > 0 && !sql.StartsWith("--"))
                {
                    xml.Append(@"<sql allowFail=""true"">").Append(SecurityElement.Escape(sql)).Append("</sql>");
                }
            }
            return xml.Append("</version></root>").ToString();
        }
    }
}
