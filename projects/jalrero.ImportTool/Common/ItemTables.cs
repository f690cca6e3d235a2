using System;
using System.IO;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace jalrero.ImportTool.Common
{
    /// <summary>
    /// 工具数据库的商品、任务表：工具的升级脚本只修改已有的表，表本身由商品模块的建表脚本（DB/items.sql）建立（已有的表不变）
    /// </summary>
    public static class ItemTables
    {
        /// <summary>
        /// 在工具数据库中建立商品、任务表
        /// </summary>
        /// <param name="connStr">工具数据库连接文本</param>
        public static void Create(string connStr)
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DB", "items.sql");
            new Session(DbTypeEnum.Access, connStr).ExecuteNonQuery(File.ReadAllText(script));
        }
    }
}
