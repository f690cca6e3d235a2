// UpdateDbSql: the upgrade script and password of the tool's database (DB/nsdata.sdf) that ToolPresenter.OnInitialTool hands to UpgradeToolDb;
// no part of this tool holds it (after the FCC tool's copy, projects/jalrero.SoldaFen). Its one version is the tool's table script DB/caigoudan.sql.
using System.IO;
using System.Text;
using Renrafen.CommonUtil;

namespace jalrero.CaiGouDan.Common
{
    /// <summary>
    /// 工具数据库升级脚本：一个root元素，每个版本一个version元素，其中的sql元素按顺序执行
    /// </summary>
    public static class UpdateDbSql
    {
        /// <summary>
        /// 数据库密码（Base64），与其他订单工具一样取自配置 AppConfig/SerConn/Pwd
        /// </summary>
        public static string Pwd
        {
            get { return AppConfig.GetConfig("AppConfig", "SerConn", "Pwd"); }
        }

        public static string GetUpdateSql()
        {
            string script = File.ReadAllText(Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(UpdateDbSql).Assembly.Location), "DB"), "caigoudan.sql"), Encoding.UTF8);
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><root><version value=\"1.00.01\"><sql allowFail=\"true\"><![CDATA[" + script + "]]></sql></version></root>";
        }
    }
}
